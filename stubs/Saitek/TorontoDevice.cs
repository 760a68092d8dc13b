// Stand-in for the editor's firmware query: the simulated mouse's firmware version.
namespace Saitek.Devices
{
    public static class TorontoDevice
    {
        public static VersionInfo GetDriverVersion(string linkName)
        {
            return new VersionInfo(SimulatedMouse.FirmwareVersion);
        }
    }

    // --------------------------------

    public class VersionInfo
    {
        string m_version;

        public VersionInfo(string version)
        {
            m_version = version;
        }

        /// <summary>
        /// The version as "a.b.c.d".
        /// </summary>
        public override string ToString()
        {
            return m_version;
        }
    }
}
