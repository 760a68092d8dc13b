// Stand-in for the editor's branded shell: the tabs that a plug-in fills with its pages.
using System;
using System.Windows;
using System.Windows.Controls;
using Saitek.Interfaces;
using Saitek.ProfileControl;

namespace Saitek.Branding.Mainstream
{
    public class Mainstream : UserControl, IApplicationView
    {
        public enum Page { Programming, Settings, Support, Update }

        const double CommandSectionSpacing = 32;

        TabControl m_tabs = new TabControl();

        public event EventHandler ViewInitialized;
        public event EventHandler ViewUninitialized;

        public Mainstream()
        {
            Content = m_tabs;
            Loaded += Event_Loaded;
            Unloaded += Event_Unloaded;
        }

        // --------------------------------

        /// <summary>
        /// The tabs stand in the order their pages are added.
        /// </summary>
        public TabItem AddPage(int page)
        {
            TabItem tab = new TabItem();
            m_tabs.Items.Add(tab);
            return tab;
        }

        /// <summary>
        /// Lays the sections one under another on the canvas that holds them.
        /// </summary>
        public void SetupCommandSection(CommandSection[] sections)
        {
            for (int i = 0; i < sections.Length; i++)
            {
                Canvas.SetLeft(sections[i], 0);
                Canvas.SetTop(sections[i], i * CommandSectionSpacing);
            }
        }

        // --------------------------------

        private void Event_Loaded(object sender, RoutedEventArgs e)
        {
            if (ViewInitialized != null)
            {
                ViewInitialized(this, EventArgs.Empty);
            }
        }

        private void Event_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewUninitialized != null)
            {
                ViewUninitialized(this, EventArgs.Empty);
            }
        }
    }
}
