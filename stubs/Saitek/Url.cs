// Stand-in for the profile editor's link helper: opens an address with the system's handler.
using System.Diagnostics;

namespace Saitek.Internet
{
    public static class Url
    {
        /// <summary>
        /// owner is the caller asking; the system opens the address on its own, so it is not used.
        /// </summary>
        public static void Launch(string url, object owner)
        {
            Process.Start(url);
        }
    }
}
