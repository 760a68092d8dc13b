// Stand-in for the editor's seed list: knows a device by the VID and PID of its seed.
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using Saitek.Devices;

namespace Saitek.DeviceSeeds
{
    public class Seeds
    {
        public static readonly Seeds Instance = new Seeds();

        int m_vid = -1;
        int m_pid = -1;

        /// <summary>
        /// A seed is XML whose root has the device's Vid and Pid as hex attributes.
        /// </summary>
        public void AddSeed(byte[] seed)
        {
            XElement root = XDocument.Load(new MemoryStream(seed)).Root;
            m_vid = int.Parse((string)root.Attribute("Vid"), NumberStyles.HexNumber);
            m_pid = int.Parse((string)root.Attribute("Pid"), NumberStyles.HexNumber);
        }

        public bool CurSeedPluggedIn
        {
            get { return PluggedInSeed != null; }
        }

        /// <summary>
        /// The listed device that the last added seed describes, or null.
        /// </summary>
        public Device PluggedInSeed
        {
            get
            {
                DeviceList devices = new DeviceList(HidDevice.InterfaceGuid);
                devices.EnumerateExistingDevices();
                foreach (Device device in devices.Devices)
                {
                    if (device.Vid == m_vid && device.Pid == m_pid)
                    {
                        return device;
                    }
                }
                return null;
            }
        }
    }
}
