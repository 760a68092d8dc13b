/*
 * Hosts the mouse's settings tabs and binds them to the connected hardware. The Device setter
 * passes the DPI device to the precision-aim control. It then scans HID interfaces for one with a
 * matching vendor and product id and a feature report, and hands that interface to the other five
 * controls. Apply and ResetToDefaults have the child controls write their values and then send a
 * two-byte save feature report through SendDataToDevice. When a tab unloads with pending changes,
 * a modal prompt asks the user to apply them, and its OK button runs Apply.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using Saitek.Devices;
using Saitek.Helpers;
using Pr0fileEditorForms;
using Saitek.Branding.Mainstream;

namespace RATTE
{
    /// <summary>
    /// Interaction logic for Settings.xaml
    /// </summary>
    public partial class Settings : UserControl
    {
        private DpiDevice m_dpiDevice = null;
        /// <summary>
        /// The HID interface found by the Device setter. It is null when none was found, and
        /// SendDataToDevice then returns -1 without sending anything, so the save report is
        /// dropped.
        /// </summary>
        private HidDevice m_dataDevice = null;
        private Threading m_threadHelper = new Threading();

        public Settings()
        {
            InitializeComponent();
            // The reset button stays disabled until the Device setter receives a non-null device.
            w_reset.IsEnabled = false;
        }

        public DpiDevice Device
        {
            set {
                m_dpiDevice = value;
                m_dataDevice = null;

                // Every child's device is cleared first, so if the scan below finds no matching
                // interface, no control keeps the handle of a previously bound mouse.
                w_dpiControl.Device = null;
                w_dpiButtons.Device = null;
                w_powerControl.Device = null;
                w_liftHeight.Device = null;
                w_sensorDamping.Device = null;
                if (m_dpiDevice == null)
                {
                    // No device so nothing to control
                    w_reset.IsEnabled = false;
                }
                else
                {
                    // If we have control then should be set to reset to their default state
                    w_reset.IsEnabled = true;
                }

                // search HIDS for similar device in case has two interfaces so we can also control non dpi stuff
                w_precisionAim.Device = value;
                // The precision-aim control receives the DPI device itself rather than a HID
                // interface. This scan runs even when value is null, so a connected matching
                // interface is still bound to the other controls.
                DeviceList devices = new DeviceList(HidDevice.InterfaceGuid);
                devices.EnumerateExistingDevices();
                foreach (Device device in devices.Devices)
                {
                    // Only interfaces with this vendor and product id are tried. If several match
                    // and have feature reports, the last one enumerated wins, because each
                    // assignment overwrites the previous one.
                    if (device.Vid == 0x0738 && device.Pid == 0x1704)
                    {
                        // Opening an interface or reading its capabilities may throw. The empty
                        // catch skips that interface and moves on to the next device.
                        try
                        {
                            // that has a feature report 
                            HidDevice hidDevice = new HidDevice(device.LinkName);
                            // Only an interface that exposes feature reports can accept the
                            // SetFeature calls used by SendDataToDevice.
                            if (hidDevice.Capabilities.FeatureReportByteLength > 0)
                            {
                                m_dataDevice = hidDevice;
                                w_dpiControl.Device = hidDevice;
                                w_dpiButtons.Device = hidDevice;
                                w_powerControl.Device = hidDevice;
                                w_liftHeight.Device = hidDevice;
                                w_sensorDamping.Device = hidDevice;
                            }
                        }
                        catch { }
                    }
                }

                // Forces a full collection each time a device is set, which reclaims the HidDevice
                // objects created for interfaces that were not kept.
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Localization runs once the template is applied, when the named child elements exist.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ApplyLocalizationStrings();
        }

        /// <summary>
        /// Sets this control's own button and tab texts in upper case, then asks each child to
        /// localize itself, so one call refreshes the whole settings tree.
        /// </summary>
        public void ApplyLocalizationStrings()
        {
            w_reset.Content = Pr0fileEditorForms.Localize.ResetToDefaults.ToUpper();
            w_mouseSettings.Content = Pr0fileEditorForms.Localize.WindowsMouseSettings.ToUpper();

            w_dpiControlTab.Header = Pr0fileEditorForms.Localize.MouseResponseDpi.ToUpper();
            w_dpiCycleTab.Header = Pr0fileEditorForms.Localize.DpiSwitch.ToUpper();
            w_precisionAimTab.Header = Pr0fileEditorForms.Localize.PrecisionAim.ToUpper();
            w_powerSavingTab.Header = Pr0fileEditorForms.Localize.PowerConsumption.ToUpper();
            w_liftHeightTab.Header = Pr0fileEditorForms.Localize.LiftOffHeight.ToUpper();
            w_sensorDampingTab.Header = Pr0fileEditorForms.Localize.SensorDamping.ToUpper();

            w_dpiControl.ApplyLocalizationStrings();
            w_dpiButtons.ApplyLocalizationStrings();
            w_precisionAim.ApplyLocalizationStrings();
            w_powerControl.ApplyLocalizationStrings();
            w_liftHeight.ApplyLocalizationStrings();
            w_sensorDamping.ApplyLocalizationStrings();
        }

        /// <summary>
        /// Only the DPI control takes part in initialization; callers are expected to pair this
        /// call with Uninitialize.
        /// </summary>
        public void Initialize()
        {
            w_dpiControl.Initialize();
        }

        public void Uninitialize()
        {
            w_dpiControl.Uninitialize();
        }

        /// <summary>
        /// Returns -1 for a missing device and otherwise whatever SetFeature returns. The callers
        /// in this class ignore the result.
        /// </summary>
        internal static int SendDataToDevice(HidDevice device, byte[] data)
        {
            if (device == null)
                return -1;

            return device.SetFeature(data);
        }

        internal static void SendSaveToDevice(HidDevice device)
        {
            SendDataToDevice(device, new byte[] { 0x01, 0x01 });
        }

        /// <summary>
        /// Every control is reset before any is applied, so each Apply call sends default values.
        /// The save report follows, as after Apply.
        /// </summary>
        private void ResetToDefaults()
        {
            w_precisionAim.Reset();
            w_dpiButtons.Reset();
            w_dpiControl.Reset();
            w_liftHeight.Reset();
            w_powerControl.Reset();
            w_sensorDamping.Reset();

            // The precision-aim control is reset here but never applied, unlike in Apply, so its
            // defaults reach the device only through a later Apply.
            w_dpiButtons.Apply();
            w_liftHeight.Apply();
            w_powerControl.Apply();
            w_sensorDamping.Apply();
            w_dpiControl.Apply();
            SendSaveToDevice(m_dataDevice);
        }

        /// <summary>
        /// Only controls flagged as needing an apply send their data. The save report goes out
        /// unconditionally, even when nothing was pending.
        /// </summary>
        private void Apply()
        {
            // Called to apply changes to the device
            if (w_dpiButtons.IsApplyNeeded)
            {
                w_dpiButtons.Apply();
            }
            if (w_dpiControl.IsApplyNeeded)
            {
                w_dpiControl.Apply();
            }

            if (w_liftHeight.IsApplyNeeded)
            {
                w_liftHeight.Apply();
            }
            if (w_powerControl.IsApplyNeeded)
            {
                w_powerControl.Apply();
            }
            if (w_precisionAim.IsApplyNeeded)
            {
                w_precisionAim.Apply();
            }
            if (w_sensorDamping.IsApplyNeeded)
            {
                w_sensorDamping.Apply();
            }
            SendSaveToDevice(m_dataDevice);
        }

        #region Event Handlers
        private void Event_MouseSettings_Click(object sender, RoutedEventArgs e)
        {
            // Starts the Windows mouse control-panel applet through the shell.
            Process.Start("main.cpl");
        }

        private void Event_Reset_Click(object sender, RoutedEventArgs e)
        {
            ResetToDefaults();
        }

        /// <summary>
        /// Fires as a tab's content unloads. If any control still has unapplied changes, the user
        /// is prompted before leaving.
        /// </summary>
        private void Event_Tab_Unloaded(object sender, RoutedEventArgs e)
        {
            // If any other tabs have changes queued up then we need to confirm application here
            if (w_dpiButtons.IsApplyNeeded  ||
               w_dpiControl.IsApplyNeeded ||
               w_liftHeight.IsApplyNeeded ||
               w_powerControl.IsApplyNeeded ||
               w_precisionAim.IsApplyNeeded ||
               w_sensorDamping.IsApplyNeeded)
            {
                Saitek.Branding.Mainstream.MessageBox messageBox = new Saitek.Branding.Mainstream.MessageBox();
                messageBox.Title = Pr0fileEditorForms.Localize.Apply.ToUpper();
                // The first application window becomes the owner, so the prompt is centered over
                // it and stays modal to it.
                messageBox.Owner = Application.Current.Windows[0];
                messageBox.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                messageBox.Text = Pr0fileEditorForms.Localize.ApplyYourSettings.ToUpper();
                // ShowDialog blocks until the box closes, so the handler is attached only while
                // the prompt is open. If the user closes the box without pressing OK, the changes
                // stay pending and the prompt appears again on the next unload.
                messageBox.OkClick += Event_OK_Click;
                messageBox.ShowDialog();
                messageBox.OkClick -= Event_OK_Click;
            }
        }
        private void Event_OK_Click(object sender, RoutedEventArgs e)
        {
            Apply();
        }
        #endregion

    }
}
