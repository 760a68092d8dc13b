// Stand-in for the editor's device enumeration: it finds the one simulated mouse.
using System;
using System.Collections.Generic;

namespace Saitek.Devices
{
    public class DeviceList
    {
        List<Device> m_devices = new List<Device>();

        /// <summary>
        /// The simulated mouse is the only device plugged in, whatever the interface class asked.
        /// </summary>
        public DeviceList(Guid interfaceGuid)
        {
        }

        public List<Device> Devices
        {
            get { return m_devices; }
        }

        public void EnumerateExistingDevices()
        {
            m_devices.Clear();
            m_devices.Add(new Device(SimulatedMouse.Vid, SimulatedMouse.Pid, SimulatedMouse.LinkName));
        }
    }

    // --------------------------------

    public class Device
    {
        public Device(int vid, int pid, string linkName)
        {
            Vid = vid;
            Pid = pid;
            LinkName = linkName;
        }

        public int Vid { get; private set; }
        public int Pid { get; private set; }
        public string LinkName { get; private set; }
    }
}
