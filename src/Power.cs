/*
 * Page for a device power level kept in feature report 0x10. Assigning a device reads the current
 * byte and checks the matching one of four radio buttons. Clicking a radio button stores its Tag
 * value as the pending setting. Apply is enabled only while the pending setting differs from the
 * last value read from or written to the device. The Apply and Reset buttons write the byte
 * through the Settings helpers and then send a save command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Pr0fileEditorForms;
using Saitek.Devices;

namespace RATTE
{
    /// <summary>
    /// Interaction logic for Power.xaml
    /// </summary>
    public partial class Power : UserControl
    {
        /// <summary>
        /// Pending value taken from the checked radio button's Tag.
        /// </summary>
        byte m_powerSetting;
        /// <summary>
        /// Last value read from or sent to the device; UpdateApplyStatus compares it with
        /// m_powerSetting.
        /// </summary>
        byte m_savedPowerSetting;

        HidDevice m_device;

        // -------------------------------

        public Power()
        {
            InitializeComponent();

            // Nothing is pending until a value is chosen.
            w_apply.IsEnabled = false;
        }

        // -------------------------------

        public bool IsApplyNeeded
        {
            // Reflects the Apply button's state, which UpdateApplyStatus keeps set to "pending
            // differs from saved".
            get { return w_apply.IsEnabled; }
        }

        public HidDevice Device
        {
            set
            {
                m_device = value;

                // A null device disables the whole page; a real device refreshes the page from its
                // feature report.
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

            // Re-evaluated once the template is applied, since UpdateApplyStatus returns early
            // while w_apply is null.
            UpdateApplyStatus();
        }

        // -------------------------------

        public void ApplyLocalizationStrings()
        {
            w_description.Text = Localize.PowerConsumptionDescription;
            w_reset.Content = Localize.Reset.ToUpper();
            w_apply.Content = Localize.Apply.ToUpper();
            w_powerHighRadio.Content = Localize.High.ToUpper();
            w_powerMediumRadio.Content = Localize.Medium.ToUpper();
            w_powerLowRadio.Content = Localize.Low.ToUpper();
            w_powerOffRadio.Content = Localize.Full.ToUpper();
        }

        // -------------------------------

        public void Reset()
        {
            w_powerOffRadio.IsChecked = true;
            // The off radio's Tag becomes the pending value, but nothing is sent here;
            // Event_Reset_Click follows with Apply and a save.
            m_powerSetting = (byte)int.Parse((string)w_powerOffRadio.Tag);
        }

        // -------------------------------

        public void Apply()
        {
            // Byte 0 is the report id and byte 1 the value, the same layout that
            // UpdatePageWithDeviceSettings reads back.
            Settings.SendDataToDevice(m_device, new byte[] { 0x10, m_powerSetting });
            m_savedPowerSetting = m_powerSetting;

            UpdateApplyStatus();
        }

        // -------------------------------

        private void UpdatePageWithDeviceSettings()
        {
            if (m_device != null)
            {
                // The buffer is sized to the device's feature report length, zeroed, and given the
                // report id in byte 0 before GetFeature fills it.
                byte[] reportRecieved = new byte[m_device.Capabilities.FeatureReportByteLength];
                Array.Clear(reportRecieved, 0, reportRecieved.Length);

                reportRecieved[0] = 0x10;

                // A return of 0 is treated as success; on any other result the page keeps its
                // current values.
                if (m_device.GetFeature(ref reportRecieved) == 0)
                {
                    m_powerSetting = reportRecieved[1];

                    // Example: a reply of 10 02 checks the High radio. A byte outside 0 to 3
                    // checks no radio but is still kept as both pending and saved value.
                    switch (m_powerSetting)
                    {
                        case 0x00:
                            w_powerLowRadio.IsChecked = true;
                            break;
                        case 0x01:
                            w_powerMediumRadio.IsChecked = true;
                            break;
                        case 0x02:
                            w_powerHighRadio.IsChecked = true;
                            break;
                        case 0x03:
                            w_powerOffRadio.IsChecked = true;
                            break;
                    }

                    m_savedPowerSetting = m_powerSetting;

                    UpdateApplyStatus();
                }
            }
        }

        // -------------------------------

        private void UpdateApplyStatus()
        {
            // Guards calls made before the template has created the button.
            if (w_apply == null) { return; }

            if (m_powerSetting == m_savedPowerSetting) { w_apply.IsEnabled = false; }
            else { w_apply.IsEnabled = true; }
        }

        // -------------------------------

        private void Event_Power_Clicked(object sender, RoutedEventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;

            if (radioButton == null) { return; }

            // Only the button that is now checked supplies the new value.
            if (radioButton.IsChecked == false) { return; }

            // The Tag must be a string holding an integer; the cast to byte keeps only its low 8
            // bits.
            m_powerSetting = (byte)int.Parse((string)radioButton.Tag);

            UpdateApplyStatus();
        }

        // -------------------------------

        private void Event_Reset_Click(object sender, RoutedEventArgs e)
        {
            Reset();
            Apply();

            // After Apply has written the value, the device is told to save it.
            Settings.SendSaveToDevice(m_device);
        }

        // -------------------------------

        private void Event_Apply_Click(object sender, RoutedEventArgs e)
        {
            Apply();

            Settings.SendSaveToDevice(m_device);
        }
    }
}
