// Stand-in for the editor's programming page: holds a device's section and its loaded profile.
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Saitek.CustomArgs;
using Saitek.ProfileControl;

namespace Saitek.Branding.Mainstream
{
    public class Programming : UserControl
    {
        const string ProfileFilename = "Profile.pr0";

        string m_profileRootDirectory;

        public UIElement DeviceProgrammingSection
        {
            set { Content = value; }
        }

        public byte[] DefaultProfile { get; set; }

        public string ProfileLinksFilename { get; set; }

        public void SetTheProfileRootDirectory(string directory)
        {
            m_profileRootDirectory = directory;
        }

        // --------------------------------

        public void Initialize()
        {
            if (ProfileParts.Instance.Profile == null)
            {
                // Queued, so the device's section, initialized after this page, hears NewProfileData.
                Dispatcher.BeginInvoke(new Action(LoadDefaultProfile));
            }
        }

        /// <summary>
        /// The page holds nothing that needs releasing.
        /// </summary>
        public void Uninitialize()
        {
        }

        public void Reset()
        {
            LoadDefaultProfile();
        }

        /// <summary>
        /// Writes the loaded profile into the profile root folder.
        /// </summary>
        public void Apply()
        {
            File.WriteAllBytes(Path.Combine(m_profileRootDirectory, ProfileFilename), ProfileParts.Instance.Profile);
        }

        // --------------------------------

        private void LoadDefaultProfile()
        {
            ProfileParts.Instance.Load(DefaultProfile);
            ProfileEvents.EventsInstance.Events.NewProfileData.Raise(new NewProfileDataArgs());
        }
    }
}
