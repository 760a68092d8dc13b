// Stand-in for the profile editor's folder list: only the profile root that RATTE reads.
using System;

namespace Saitek
{
    public static class Folders
    {
        /// <summary>
        /// The editor keeps its profiles under the user's documents folder.
        /// </summary>
        public static readonly string GalraZoRoot = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
    }
}
