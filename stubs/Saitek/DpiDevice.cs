// Stand-in for the editor's DPI device handle: the simulated mouse's precision aim values.
namespace Saitek.Devices
{
    public class DpiDevice
    {
        string m_linkName;

        public DpiDevice(string linkName)
        {
            m_linkName = linkName;
        }

        public string LinkName
        {
            get { return m_linkName; }
        }

        /// <summary>
        /// The simulated mouse holds no handle open, so there is nothing to release.
        /// </summary>
        public void Close()
        {
        }

        public int PrecisionX
        {
            get { return SimulatedMouse.PrecisionX; }
            set { SimulatedMouse.PrecisionX = value; }
        }

        public int PrecisionY
        {
            get { return SimulatedMouse.PrecisionY; }
            set { SimulatedMouse.PrecisionY = value; }
        }
    }
}
