// Stand-in for the editor's HID access: feature reports of the simulated mouse, kept in memory.
using System;

namespace Saitek.Devices
{
    public class HidDevice
    {
        /// <summary>
        /// The system's interface class of HID devices.
        /// </summary>
        public static readonly Guid InterfaceGuid = new Guid("4d1e55b2-f16f-11cf-88cb-001111000030");

        HidCapabilities m_capabilities = new HidCapabilities(8);

        /// <summary>
        /// Every link opens the one simulated mouse.
        /// </summary>
        public HidDevice(string linkName)
        {
        }

        public HidCapabilities Capabilities
        {
            get { return m_capabilities; }
        }

        /// <summary>
        /// Byte 0 is the report ID. Returns 0 on success.
        /// </summary>
        public int SetFeature(byte[] report)
        {
            SimulatedMouse.StoreReport(report);
            return 0;
        }

        /// <summary>
        /// Byte 0 of the buffer names the report (byte 1 the mode, for the DPI report). The buffer
        /// is filled from what the mouse holds for it, zeros past that and where it holds nothing.
        /// Returns 0 on success.
        /// </summary>
        public int GetFeature(ref byte[] report)
        {
            byte[] stored = SimulatedMouse.StoredReport(report);
            byte[] answer = new byte[report.Length];
            Array.Copy(stored, answer, Math.Min(stored.Length, answer.Length));
            report = answer;
            return 0;
        }
    }

    // --------------------------------

    public class HidCapabilities
    {
        public HidCapabilities(int featureReportByteLength)
        {
            FeatureReportByteLength = featureReportByteLength;
        }

        public int FeatureReportByteLength { get; private set; }
    }
}
