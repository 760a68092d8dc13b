/*
 * Page for the sensor damping level, kept in feature report 0xFC, with four radio buttons and one
 * image per level. Assigning a device reads the current byte, checks the matching radio button and
 * shows its image. Clicking a radio button stores its Tag as the pending setting. Apply is enabled
 * while the pending setting differs from the saved one. The Apply and Reset buttons write the byte
 * through the Settings helpers and send a save command. UpdateImage keeps the visible image in
 * step with the checked radio button after every change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Pr0fileEditorForms;
using Saitek.Devices;

namespace RATTE
{
    /// <summary>
    /// Interaction logic for SensorDamping.xaml
    /// </summary>
    public partial class SensorDamping : UserControl
    {
        // --------------------------------

        const byte FEATURE_ID_LOW_SPEED_ACCURACY = 0xFC;

        // --------------------------------

        byte m_lowSpeedAccuracySetting;
        /// <summary>
        /// Last value read from or sent to the device, compared with the pending value in
        /// UpdateApplyStatus.
        /// </summary>
        byte m_savedLowSpeedAccuracy;

        HidDevice m_device;

        // --------------------------------

        public SensorDamping()
        {
            InitializeComponent();

            w_apply.IsEnabled = false;
        }

        // --------------------------------

        public bool IsApplyNeeded
        {
            get { return w_apply.IsEnabled; }
        }

        public HidDevice Device
        {
            set
            {
                m_device = value;

                // A null device disables the page; a real device triggers a read of its damping
                // report.
                if (m_device == null) { this.IsEnabled = false; }
                else 
                {
                    this.IsEnabled = true;

                    UpdatePageWithDeviceSettings();
                }
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            UpdateApplyStatus();
            // Status and image are synced once the template is applied, before any device read.
            UpdateImage();
        }

        // -------------------------------

        public void ApplyLocalizationStrings()
        {
            w_description.Text = Localize.SensorDampingDescription;
            w_sensorDampingOffRadio.Content = Localize.Off.ToUpper();
            w_sensorDampingLowRadio.Content = Localize.Low.ToUpper();
            w_sensorDampingMediumRadio.Content = Localize.Medium.ToUpper();
            w_sensorDampingHighRadio.Content = Localize.High.ToUpper();
            w_reset.Content = Localize.Reset.ToUpper();
            w_apply.Content = Localize.Apply.ToUpper();
        }

        // -------------------------------

        public void Reset()
        {
            // Medium is the reset choice; its Tag becomes the pending value and its image is
            // shown, but Event_Reset_Click does the sending.
            w_sensorDampingMediumRadio.IsChecked = true;
            m_lowSpeedAccuracySetting = (byte)int.Parse((string)w_sensorDampingMediumRadio.Tag);
            UpdateImage();
        }

        // -------------------------------

        public void Apply()
        {
            // Byte 0 carries the report id, byte 1 the level, the same layout that the read below
            // expects.
            Settings.SendDataToDevice(m_device, new byte[] { FEATURE_ID_LOW_SPEED_ACCURACY, m_lowSpeedAccuracySetting });
            m_savedLowSpeedAccuracy = m_lowSpeedAccuracySetting;

            UpdateApplyStatus();
        }

        // -------------------------------

        private void UpdatePageWithDeviceSettings()
        {
            if (m_device != null)
            {
                // The buffer is zeroed and sized to the feature report length, with the report id
                // in byte 0; GetFeature returning 0 counts as success.
                byte[] reportRecieved = new byte[m_device.Capabilities.FeatureReportByteLength];
                Array.Clear(reportRecieved, 0, reportRecieved.Length);

                reportRecieved[0] = FEATURE_ID_LOW_SPEED_ACCURACY;

                if (m_device.GetFeature(ref reportRecieved) == 0)
                {
                    m_lowSpeedAccuracySetting = reportRecieved[1];

                    // Example: a reply of FC 01 checks the Low radio and shows its image. A byte
                    // outside 0 to 3 changes no radio but is still stored as pending and saved.
                    switch (m_lowSpeedAccuracySetting)
                    {
                        case 0x00:
                            w_sensorDampingOffRadio.IsChecked = true;
                            break;
                        case 0x01:
                            w_sensorDampingLowRadio.IsChecked = true;
                            break;
                        case 0x02:
                            w_sensorDampingMediumRadio.IsChecked = true;
                            break;
                        case 0x03:
                            w_sensorDampingHighRadio.IsChecked = true;
                            break;
                    }
                    UpdateImage();

                    m_savedLowSpeedAccuracy = m_lowSpeedAccuracySetting;

                    // Pending and saved are equal after a read, so Apply ends up disabled.
                    UpdateApplyStatus();
                }
            }
        }

        // -------------------------------

        private void UpdateApplyStatus()
        {
            // Guards calls made before the template has created the button.
            if (w_apply == null) { return; }

            if (m_savedLowSpeedAccuracy == m_lowSpeedAccuracySetting) { w_apply.IsEnabled = false; }
            else { w_apply.IsEnabled = true; }
        }

        // -------------------------------

        private void UpdateImage()
        {
            // All four images are hidden, then each image whose radio button is checked is shown
            // again.
            w_offImage.Visibility = Visibility.Hidden;
            w_mediumImage.Visibility = Visibility.Hidden;
            w_lowImage.Visibility = Visibility.Hidden;
            w_highImage.Visibility = Visibility.Hidden;

            if (w_sensorDampingOffRadio.IsChecked.Value)
            {
                w_offImage.Visibility = Visibility.Visible;
            }

            if (w_sensorDampingLowRadio.IsChecked.Value)
            {
                w_lowImage.Visibility = Visibility.Visible;
            }

            if (w_sensorDampingMediumRadio.IsChecked.Value)
            {
                w_mediumImage.Visibility = Visibility.Visible;
            }

            if (w_sensorDampingHighRadio.IsChecked.Value)
            {
                w_highImage.Visibility = Visibility.Visible;
            }
        }
        private void Event_LowSpeedAccuracy_Clicked(object sender, RoutedEventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;

            if (radioButton == null) { return; }

            if (radioButton.IsChecked == false) { return; }

            // The image follows the newly checked button; the pending level is then taken from its
            // Tag, which must parse as an integer.
            UpdateImage();
            m_lowSpeedAccuracySetting = (byte)int.Parse((string)radioButton.Tag);

            UpdateApplyStatus();
        }

        // -------------------------------

        private void Event_Reset_Click(object sender, RoutedEventArgs e)
        {
            // The reset level is written and then saved on the device.
            Reset();
            Apply();

            Settings.SendSaveToDevice(m_device);
        }

        // -------------------------------

        private void Event_Apply_Click(object sender, RoutedEventArgs e)
        {
            Apply();

            // The pending level is written and then the device is told to save it.
            Settings.SendSaveToDevice(m_device);
        }
    }
}
