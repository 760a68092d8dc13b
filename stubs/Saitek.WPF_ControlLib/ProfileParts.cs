// Stand-in for the editor's loaded profile: its modes (Shift nodes) and the chosen one.
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using SaiNode.Schema.SD;

namespace Saitek.ProfileControl
{
    public class ProfileParts
    {
        public static readonly ProfileParts Instance = new ProfileParts();

        List<SaiNode.Base> m_shiftList = new List<SaiNode.Base>();

        public List<SaiNode.Base> ShiftList
        {
            get { return m_shiftList; }
        }

        public Shift ShiftState { get; set; }

        /// <summary>
        /// The loaded profile as it was read; null while none is loaded.
        /// </summary>
        public byte[] Profile { get; private set; }

        /// <summary>
        /// A profile is XML whose root holds one Shift element, with a Name, for each mode.
        /// </summary>
        public void Load(byte[] profile)
        {
            XDocument document = XDocument.Load(new MemoryStream(profile));
            m_shiftList.Clear();
            foreach (XElement shift in document.Root.Elements("Shift"))
            {
                m_shiftList.Add(new Shift((string)shift.Attribute("Name")));
            }
            ShiftState = null;
            Profile = profile;
        }
    }
}
