/*
 * Selects the device's lift-off height from five radio buttons whose Tag values are 0 to 4. The
 * level is stored in byte 2 of feature report 0xfb. Clicking a button records its Tag as the
 * pending level. Checking a button raises the mouse image by a distance tied to that level. Apply
 * writes {0xfb, 0, level}, and assigning Device reads the report and checks the matching button.
 * Apply is enabled only while the pending level differs from the last level read or sent.
 */
namespace RATTE
{
    using Pr0fileEditorForms;
    using Saitek.Devices;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public partial class LiftHeight : UserControl
    {
        /// <summary>
        /// Pending level chosen in the UI, from 0 to 4.
        /// </summary>
        private byte m_liftOffHeightSetting;
        /// <summary>
        /// Level last read from or sent to the device.
        /// </summary>
        private byte m_savedLiftOffHeight;
        private HidDevice m_device;
        private const byte FEATURE_ID_LIFT_HEIGHT = 0xfb;

        public LiftHeight()
        {
            this.InitializeComponent();
            this.w_apply.IsEnabled = false;
        }

        public void Apply()
        {
            Settings.SendDataToDevice(this.m_device, new byte[] { FEATURE_ID_LIFT_HEIGHT, 0, this.m_liftOffHeightSetting });
            // The pending level is recorded as saved even though the send result is not checked.
            this.m_savedLiftOffHeight = this.m_liftOffHeightSetting;
            this.UpdateApplyStatus();
        }

        public void ApplyLocalizationStrings()
        {
            this.w_description.Text = Localize.LiftOffHeightDescription;
            this.w_reset.Content = Localize.Reset.ToUpper();
            this.w_apply.Content = Localize.Apply.ToUpper();
        }

        private void Event_Apply_Click(object sender, RoutedEventArgs e)
        {
            this.Apply();
            Settings.SendSaveToDevice(this.m_device);
        }

        private void Event_LiffOffHeight_Clicked(object sender, RoutedEventArgs e)
        {
            RadioButton button = sender as RadioButton;
            // Records the level only for a button that is checked or whose state is null.
            if ((button != null) && (!button.IsChecked.HasValue || button.IsChecked.Value))
            {
                // Tag must be an integer string; int.Parse throws otherwise.
                this.m_liftOffHeightSetting = (byte) int.Parse(button.Tag.ToString());
                this.UpdateApplyStatus();
            }
        }

        private void Event_LiftOffHeight_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton button = sender as RadioButton;
            if (button != null)
            {
                double imageLift = 0.0;
                // The Tag picks a height that is then doubled for the bottom margin: Tag 1 gives
                // 3.5 and a margin of 7.0. A Tag outside 0 to 4 leaves it at 0.
                switch (int.Parse(button.Tag.ToString()))
                {
                    case 0:
                        imageLift = 2.0;
                        break;

                    case 1:
                        imageLift = 3.5;
                        break;

                    case 2:
                        imageLift = 5.0;
                        break;

                    case 3:
                        imageLift = 7.0;
                        break;

                    case 4:
                        imageLift = 10.0;
                        break;
                }
                imageLift = imageLift * 2.0;
                this.w_mouseImage.Margin = new Thickness(0.0, 0.0, 0.0, imageLift);
            }
        }

        private void Event_Reset_Click(object sender, RoutedEventArgs e)
        {
            this.Reset();
            this.Apply();
            Settings.SendSaveToDevice(this.m_device);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.UpdateApplyStatus();
        }

        public void Reset()
        {
            // Default is w_liftOffHeight350, which matches level 1 when the device is read.
            this.w_liftOffHeight350.IsChecked = true;
            // Setting IsChecked in code does not raise Click, so the level is copied from the Tag
            // here rather than through the click handler.
            this.m_liftOffHeightSetting = (byte) int.Parse(this.w_liftOffHeight350.Tag.ToString());
        }

        private void UpdateApplyStatus()
        {
            if (this.w_apply != null)
            {
                if (this.m_savedLiftOffHeight == this.m_liftOffHeightSetting)
                {
                    this.w_apply.IsEnabled = false;
                }
                else
                {
                    this.w_apply.IsEnabled = true;
                }
            }
        }

        private void UpdatePageWithDeviceSettings()
        {
            if (this.m_device != null)
            {
                // The zeroed buffer, sized to the device's feature report length, requests report
                // 0xfb; the reply holds the level in byte 2.
                byte[] inReport = new byte[this.m_device.Capabilities.FeatureReportByteLength];
                Array.Clear(inReport, 0, inReport.Length);
                inReport[0] = FEATURE_ID_LIFT_HEIGHT;
                if (this.m_device.GetFeature(ref inReport) == 0)
                {
                    this.m_liftOffHeightSetting = inReport[2];
                    // Checking a button also raises its Checked handler, which moves the image. A
                    // level outside 0 to 4 is stored but leaves the selection unchanged.
                    switch (this.m_liftOffHeightSetting)
                    {
                        case 0:
                            this.w_liftOffHeight200.IsChecked = true;
                            break;

                        case 1:
                            this.w_liftOffHeight350.IsChecked = true;
                            break;

                        case 2:
                            this.w_liftOffHeight500.IsChecked = true;
                            break;

                        case 3:
                            this.w_liftOffHeight700.IsChecked = true;
                            break;

                        case 4:
                            this.w_liftOffHeight1000.IsChecked = true;
                            break;
                    }
                    // The value just read becomes the saved value, so Apply is disabled after
                    // loading.
                    this.m_savedLiftOffHeight = this.m_liftOffHeightSetting;
                    this.UpdateApplyStatus();
                }
            }
        }

        public bool IsApplyNeeded
        {
            get
            {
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
                    // With no device the control is disabled; the page is read only when a device
                    // is set.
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
