// Stand-in for the mouse itself: one simulated device whose state all device handles share.
using System.Collections.Generic;

namespace Saitek.Devices
{
    internal static class SimulatedMouse
    {
        public const int Vid = 0x0738;
        public const int Pid = 0x1704;
        public const string LinkName = @"\\?\hid#vid_0738&pid_1704#simulated";
        public const string FirmwareVersion = "1.0.0.0";

        // The DPI report is kept once for each mode it names.
        const byte DpiReportId = 0x0E;

        static Dictionary<int, byte[]> s_featureReports = new Dictionary<int, byte[]>();

        public static int PrecisionX;
        public static int PrecisionY;

        // --------------------------------

        public static void StoreReport(byte[] report)
        {
            s_featureReports[ReportKey(report)] = (byte[])report.Clone();
        }

        /// <summary>
        /// What was last stored for the report the buffer names, or nothing where nothing was.
        /// </summary>
        public static byte[] StoredReport(byte[] report)
        {
            byte[] stored;
            if (s_featureReports.TryGetValue(ReportKey(report), out stored))
            {
                return stored;
            }
            return new byte[0];
        }

        static int ReportKey(byte[] report)
        {
            if (report[0] == DpiReportId)
            {
                return (report[0] << 8) | report[1];
            }
            return report[0] << 8;
        }
    }
}
