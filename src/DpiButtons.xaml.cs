/*
 * Shows and changes a single on/off setting of a HID device, which is reached through feature
 * report 5. Assigning Device reads the report and mirrors it into the w_dpiCycle check box. Apply
 * writes the check box state back in a two-byte report. The stored encoding is inverted: byte 0
 * means checked and byte 1 means unchecked. m_savedSetting holds the last value read or sent, and
 * the Apply button is enabled only while the check box differs from it.
 */
namespace RATTE
{
    using Pr0fileEditorForms;
    using Saitek.Devices;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public partial class DpiButtons : UserControl
    {
        /// <summary>
        /// Device used for every report; while null the control is disabled and the send calls
        /// receive null.
        /// </summary>
        private HidDevice m_device;
        /// <summary>
        /// Last state known to be on the device, as a check box value; comparing against it decides
        /// whether Apply is enabled.
        /// </summary>
        private bool m_savedSetting;

        public DpiButtons()
        {
            this.InitializeComponent();
            // Nothing differs from the device yet, so Apply starts disabled.
            this.w_apply.IsEnabled = false;
        }

        public void Apply()
        {
            // Reads IsChecked.Value, so the check box must hold true or false here, not null.
            this.m_savedSetting = this.w_dpiCycle.IsChecked.Value;
            // Payload is report id 5 plus the inverted flag: checked sends {5, 0}, unchecked sends
            // {5, 1}.
            Settings.SendDataToDevice(this.m_device, new byte[] { 5, (byte) (this.m_savedSetting ? 0 : 1) });
            // The check box now equals m_savedSetting, so this disables Apply.
            this.UpdateApplyStatus();
        }

        public void ApplyLocalizationStrings()
        {
            this.w_reset.Content = Localize.Reset.ToUpper();
            this.w_apply.Content = Localize.Apply.ToUpper();
            this.w_title.Content = Localize.DpiSwitch.ToUpper();
            this.w_description.Text = Localize.DpiButtonsDescription;
            // Refreshes the ON/OFF caption in the new language as well.
            this.UpdateDpiCycleText(this.w_dpiCycle);
        }

        private void Event_DpiCycle_CheckChanged(object sender, RoutedEventArgs e)
        {
            this.UpdateDpiCycleText(sender as CheckBox);
            this.UpdateApplyStatus();
        }

        private void Event_Reset_Click(object sender, RoutedEventArgs e)
        {
            this.Reset();
            // Reset only changes the check box, so Apply sends it before the save request.
            this.Apply();
            // The save request follows the data report, so the default reaches the device before
            // it is stored.
            Settings.SendSaveToDevice(this.m_device);
        }

        private void Event_Apply_Click(object sender, RoutedEventArgs e)
        {
            this.Apply();
            Settings.SendSaveToDevice(this.m_device);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Re-evaluates the button once the template is applied, when the named elements are
            // available.
            this.UpdateApplyStatus();
        }

        public void Reset()
        {
            // Sets only the check box; the device changes when Apply runs.
            this.w_dpiCycle.IsChecked = true;
        }

        private void UpdateApplyStatus()
        {
            // Skips the update while either named element is still null, for example if a check
            // change fires before the elements are connected.
            if ((this.w_dpiCycle != null) && (this.w_apply != null))
            {
                if (this.w_dpiCycle.IsChecked.Value == this.m_savedSetting)
                {
                    this.w_apply.IsEnabled = false;
                }
                else
                {
                    this.w_apply.IsEnabled = true;
                }
            }
        }

        private void UpdateDpiCycleText(CheckBox checkBox)
        {
            if (checkBox != null)
            {
                if (checkBox.IsChecked.Value)
                {
                    checkBox.Content = Localize.On.ToUpper();
                }
                else
                {
                    checkBox.Content = Localize.Off.ToUpper();
                }
            }
        }

        private void UpdatePageWithDeviceSettings()
        {
            if (this.m_device != null)
            {
                // The buffer is sized to the device's feature report length and zeroed, and its
                // first byte selects report 5.
                byte[] inReport = new byte[this.m_device.Capabilities.FeatureReportByteLength];
                Array.Clear(inReport, 0, inReport.Length);
                inReport[0] = 5;
                // A GetFeature result of 0 is treated as success; on any other result the page
                // keeps its current values.
                if (this.m_device.GetFeature(ref inReport) == 0)
                {
                    // Byte 1 equal to 0 means on, matching the inverted encoding used by Apply.
                    this.m_savedSetting = inReport[1] == 0;
                    this.w_dpiCycle.IsChecked = this.m_savedSetting;
                }
            }
            // Runs even with no device or a failed read, so the button still reflects the current
            // m_savedSetting.
            this.UpdateApplyStatus();
        }

        public bool IsApplyNeeded
        {
            get
            {
                // The Apply button's enabled state doubles as the "unsent changes" flag.
                return this.w_apply.IsEnabled;
            }
        }

        public HidDevice Device
        {
            set
            {
                this.m_device = value;
                if (this.m_device == null)
                {
                    // With no device the whole control is disabled, which also blocks Apply and
                    // Reset.
                    base.IsEnabled = false;
                }
                else
                {
                    base.IsEnabled = true;
                    this.UpdatePageWithDeviceSettings();
                }
            }
        }
    }
}
