/*
 * Builds the device's editor view inside the shared profile-editor shell and keeps it in step with
 * the connected device. ApplicationView creates the shell, adds four tabs, builds their pages and
 * links the programming page to the device programming section. It then syncs the device state
 * once. The shell's view events register or unregister the global language and device-changed
 * handlers and initialize or tear down each page. UpdateDevice follows the plugged-in seed, opens
 * or closes the DpiDevice, hands it to the settings and programming pages and reruns the update
 * check. The handlers and UpdateDevice use the page fields that ApplicationView assigns.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.IO;
using Saitek.CustomArgs;
using Saitek.Branding.Mainstream;
using Saitek.Interfaces;
using Saitek.Devices;
using Saitek.DeviceSeeds;
using System.Reflection;
using System.Globalization;
using Saitek;

namespace RATTE
{
    /// <summary>
    /// Controller implements the IProfileDevice interface in order to integrate the 
    /// RATTE Profile Editor with the common Profile Editor application.  
    /// </summary>
    public class Controller: IProfileDevice, IControllerDllContainsSeed
    {
        // --------------------------------

        static readonly string ControllerProfileDirectory = Folders.GalraZoRoot + "\\R.A.T.TE";
        /// <summary>
        /// Profile links file kept inside the profile directory, which ApplicationView creates
        /// before the programming page uses it.
        /// </summary>
        static readonly string ProfileLinksFilename = ControllerProfileDirectory + "\\ProgramLinks.xml";

        /// <summary>
        /// Package list that CheckForUpdates queries twice, once for the editor package and once
        /// for the firmware package.
        /// </summary>
        static readonly string PackageUpdateUrl = "http://updates.example/downloads/updates/Packages.txt ";

        // --------------------------------

        DpiDevice m_device;

        // The tabs available on the branding control.
        TabItem m_programmingTab;
        TabItem m_settingsTab;
        TabItem m_supportTab;
        TabItem m_updateTab;

        // The Programming UserControl which contains slots to
        // plug all the individual device programming modes into.
        Programming m_programming;

        // Programming for the device.
        RATTE_Programming m_ratProgramming;

        // RATTE Settings
        Settings m_settings;

        // Support page
        Support m_support;

        // Update page
        PackageUpdate m_update;

        // -------------------------------

        public Controller()
        {
        }

        // --------------------------------

        public void InstallSeed()
        {
            // Adds this device's embedded seed to the shared seed registry; UpdateDevice later
            // asks that registry whether a seed is plugged in and for its link name.
            Seeds.Instance.AddSeed(Properties.Resources.RATTE_seed);
        }

        // --------------------------------
        // The following member is required for the 
        // IProfileDevice interface, but it is not
        // used.  This controller always displays its UI
        // using the same view window, so it does not
        // need multiple views.
        //
        public ReadOnlyCollection<IProfileView> Views()
        {
            return null;
        }

        // --------------------------------
        // The following member is required for the 
        // IProfileDevice interface, but it is not
        // used.  This controller always displays its UI
        // using the same view window, so it does not
        // need multiple views.
        //
        public ReadOnlyCollection<IProfileView> Views(string skinId)
        {
            return null;
        }

        // --------------------------------

        public IApplicationView ApplicationView(string skinId)
        {
            // The directory must exist before the programming page receives it as its profile root
            // below.
            CheckAndCreateControlerProfileDirectory();

            // Create an instance of the common shell element.
            //
            Mainstream mainstream = new Mainstream();
            // The handlers register global events and initialize the page objects assigned further
            // down in this method, and they undo that on uninitialize.
            mainstream.ViewInitialized += new EventHandler(Event_ViewInitialized);
            mainstream.ViewUninitialized += new EventHandler(Event_ViewUninitialized);

            // ---

            m_programmingTab = mainstream.AddPage((int)Mainstream.Page.Programming);
            m_programming = new Programming();
            m_programming.SetTheProfileRootDirectory(ControllerProfileDirectory);
            
            m_ratProgramming = new RATTE_Programming();
            // Two-way link: the device section knows its programming host and the shell, and the
            // host holds the section in its device slot.
            m_ratProgramming.ProgrammingParent = m_programming;
            m_ratProgramming.BrandingParent = mainstream;
            m_programming.DeviceProgrammingSection = m_ratProgramming;
            // The programming page gets the built-in default profile from resources and the path
            // of the profile links file.
            m_programming.DefaultProfile = Properties.Resources.Default;
            m_programming.ProfileLinksFilename = ProfileLinksFilename;

            m_programmingTab.Content = m_programming;

            // ---

            m_settingsTab = mainstream.AddPage((int)Mainstream.Page.Settings);
            m_settings = new Settings();
            m_settingsTab.Content = m_settings;

            // ---

            m_supportTab = mainstream.AddPage((int)Mainstream.Page.Support);
            m_support = new Support();
            m_supportTab.Content = m_support;

            // ---

            m_updateTab = mainstream.AddPage((int)Mainstream.Page.Update);
            m_update = new PackageUpdate();
            m_updateTab.Content = m_update;

            // ---

            ApplyLocalizationStrings();

            // On a first call m_device is null, so every branch of UpdateDevice sets
            // deviceChanged: the pages receive the device (or null) and the update check runs
            // before the shell is returned.
            UpdateDevice();

            return mainstream;
        }

        // -------------------------------

        private void ApplyLocalizationStrings()
        {
            // Headers are upper-cased with the current culture's casing rules.
            m_programmingTab.Header = Pr0fileEditorForms.Localize.Programming.ToUpper();
            m_settingsTab.Header = Pr0fileEditorForms.Localize.Settings.ToUpper();
            m_supportTab.Header = Pr0fileEditorForms.Localize.Support.ToUpper();
            m_updateTab.Header = Pr0fileEditorForms.Localize.Update.ToUpper();
        }
        
        // -------------------------------

        private void CheckAndCreateControlerProfileDirectory()
        {
            if (!Directory.Exists(ControllerProfileDirectory))
            {
                Directory.CreateDirectory(ControllerProfileDirectory);
            }
        }

        // -------------------------------

        private void CheckForUpdates()
        {
            bool needsFirmwareUpdate = false;
            bool needsEditorUpdate = false;

            // The tab starts collapsed and is shown only if at least one of the two checks below
            // reports an update.
            m_updateTab.Visibility = Visibility.Collapsed;

            // Do we need an editor update
            Version version = System.Reflection.Assembly.GetCallingAssembly().GetName().Version;
            // The version of the assembly that called CheckForUpdates is checked as the editor
            // version against the package list.
            needsEditorUpdate = m_update.CheckForUpdatedPackage(PackageUpdateUrl,
                0x0738, 0x1704, version, PackageUpdate.PackageType.Editor);

            // Do we need a firmware update?
            if (m_device != null)
            {
                // With a device open, its driver version info is parsed through its string form
                // into a Version; with no device the firmware check uses 0.0.0.0.
                VersionInfo driverVersion = TorontoDevice.GetDriverVersion(m_device.LinkName);

                version = new Version(driverVersion.ToString());
            }
            else
            {
                version = new Version(0, 0, 0, 0);
            }

            // Same list and same two numeric arguments as the editor check; only the package type
            // differs.
            needsFirmwareUpdate = m_update.CheckForUpdatedPackage(PackageUpdateUrl,
                0x0738, 0x1704, version, PackageUpdate.PackageType.Firmware);

            // Set the tab to show Update.
            if (needsFirmwareUpdate || needsEditorUpdate)
            {
                m_updateTab.Visibility = Visibility.Visible;
            }
            else
            {
                m_updateTab.Visibility = Visibility.Collapsed; 
            }
        }

        // -------------------------------

        private void Event_ViewInitialized(object sender, EventArgs e)
        {
            // Registration here pairs with Unregister in Event_ViewUninitialized, so showing the
            // view again does not add the handlers a second time.
            ProfileEvents.EventsInstance.Events.LanguageChanged.Register(Event_LanguagedChanged);
            ProfileEvents.EventsInstance.Events.DeviceChanged.Register(Event_DeviceChanged);

            m_programming.Initialize();
            m_ratProgramming.Initialize();
            m_settings.Initialize();
            m_support.Initialize();
            m_update.Initialize();

            // The update check runs only after m_update has been initialized.
            CheckForUpdates();
        }

        // -------------------------------

        private void Event_ViewUninitialized(object sender, EventArgs e)
        {
            ProfileEvents.EventsInstance.Events.LanguageChanged.Unregister(Event_LanguagedChanged);
            ProfileEvents.EventsInstance.Events.DeviceChanged.Unregister(Event_DeviceChanged);

            m_programming.Uninitialize();
            m_ratProgramming.Uninitialize();
            m_settings.Uninitialize();
            m_support.Uninitialize();
            m_update.Uninitialize();
        }

        // --------------------------------

        private void UpdateDevice()
        {
            bool deviceChanged = false;

            // Four cases: no device yet opens one; a device with a different link name is closed
            // and replaced; the same link name keeps the device and reports no change; no seed
            // plugged in closes and clears the device.
            if (Seeds.Instance.CurSeedPluggedIn)
            {
                try
                {
                    if (m_device == null)
                    {
                        m_device = new DpiDevice(Seeds.Instance.PluggedInSeed.LinkName);
                        deviceChanged = true;
                    }
                    else if (String.Compare(m_device.LinkName, Seeds.Instance.PluggedInSeed.LinkName, true, CultureInfo.InvariantCulture) != 0)
                    {
                        // Link names are compared case-insensitively with the invariant culture,
                        // so names that differ only in case count as the same device.
                        m_device.Close();
                        m_device = new DpiDevice(Seeds.Instance.PluggedInSeed.LinkName);
                        deviceChanged = true;
                    }
                }
                catch
                {
                    // Any exception while closing or opening leaves no device but still counts as
                    // a change, so the pages below receive null.
                    m_device = null;
                    deviceChanged = true;
                }
            }
            else
            {
                // Counted as a change even when m_device was already null.
                if (m_device != null) { m_device.Close(); }
                m_device = null;
                deviceChanged = true;
            }

            // The settings and programming pages get the same DpiDevice instance, and the update
            // check reruns only when the device actually changed.
            if (deviceChanged)
            {
                m_settings.Device = m_device;
                m_ratProgramming.Device = m_device;

                CheckForUpdates();
            }
        }

        // -------------------------------

        private void Event_LanguagedChanged(NoArgs args)
        {
            // Shell tab headers first, then each page's own texts.
            ApplyLocalizationStrings();
            m_settings.ApplyLocalizationStrings();
            m_ratProgramming.ApplyLocalizationStrings();
            m_support.ApplyLocalizationStrings();
            m_update.ApplyLocalizationStrings();
        }

        // -------------------------------

        private void Event_DeviceChanged(DeviceChangedArgs args)
        {
            // The event arguments are ignored; the state is re-read from the seed registry.
            UpdateDevice();
        }
    }
}
