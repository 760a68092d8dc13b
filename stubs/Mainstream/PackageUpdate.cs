// Stand-in for the editor's update page: reads a package list and shows what is newer.
using System;
using System.Globalization;
using System.Net;
using System.Windows.Controls;
using Pr0fileEditorForms;

namespace Saitek.Branding.Mainstream
{
    public class PackageUpdate : UserControl
    {
        public enum PackageType { Editor, Firmware }

        TextBlock m_heading = new TextBlock();
        // One line a package type, naming its newer version.
        TextBlock[] m_newerPackages = { new TextBlock(), new TextBlock() };

        public PackageUpdate()
        {
            StackPanel layout = new StackPanel();
            layout.Children.Add(m_heading);
            foreach (TextBlock line in m_newerPackages)
            {
                layout.Children.Add(line);
            }
            Content = layout;
        }

        // --------------------------------

        /// <summary>
        /// The list at url has one line a package: hex VID, hex PID, type and version. True where
        /// this device's line for the type has a newer version; a list that can't be read is no
        /// update.
        /// </summary>
        public bool CheckForUpdatedPackage(string url, int vid, int pid, Version version, PackageType type)
        {
            m_newerPackages[(int)type].Text = String.Empty;

            string list;
            try
            {
                using (WebClient client = new WebClient())
                {
                    list = client.DownloadString(url);
                }
            }
            catch (WebException)
            {
                return false;
            }

            foreach (string line in list.Split('\n'))
            {
                string[] fields = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length == 4
                    && int.Parse(fields[0], NumberStyles.HexNumber) == vid
                    && int.Parse(fields[1], NumberStyles.HexNumber) == pid
                    && fields[2] == type.ToString()
                    && new Version(fields[3]) > version)
                {
                    m_newerPackages[(int)type].Text = type + " " + fields[3];
                    return true;
                }
            }
            return false;
        }

        // --------------------------------

        public void Initialize()
        {
            ApplyLocalizationStrings();
        }

        /// <summary>
        /// The page holds nothing that needs releasing.
        /// </summary>
        public void Uninitialize()
        {
        }

        public void ApplyLocalizationStrings()
        {
            m_heading.Text = Localize.Update;
        }
    }
}
