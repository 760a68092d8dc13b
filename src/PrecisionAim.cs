/*
 * Page with a slider for the device's precision aim value. Assigning a device shows its PrecisionX
 * in the slider and records it as saved. Apply writes the slider value to both PrecisionX and
 * PrecisionY and re-reads PrecisionX as the saved value. Slider changes enable Apply whenever the
 * value differs from the saved one. Reset applies at once and, unlike the other pages, no save
 * command is sent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Pr0fileEditorForms;
using Saitek.Devices;

namespace RATTE
{
    /// <summary>
    /// Interaction logic for PrecisionAim.xaml
    /// </summary>
    public partial class PrecisionAim : UserControl
    {
        const int INVALID_PrecisionAim = -1;

        DpiDevice m_device;

        /// <summary>
        /// Starts at -1, so until a device is read or applied, any slider value other than -1
        /// enables Apply.
        /// </summary>
        int m_savedValue = INVALID_PrecisionAim;

        // -------------------------------

        public PrecisionAim()
        {
            InitializeComponent();

            w_apply.IsEnabled = false;
            // Each slider move re-evaluates whether Apply is needed.
            w_precisionAim.ValueChanged += Event_PrecisionAim_ValueChanged;
        }

        // -------------------------------

        public bool IsApplyNeeded
        {
            get { return w_apply.IsEnabled; }
        }

        public DpiDevice Device
        {
            set
            {
                m_device = value;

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
        }

        // -------------------------------

        public void ApplyLocalizationStrings()
        {
            w_description.Text = Localize.PrecisionAimDescription;
            w_reset.Content = Localize.Reset.ToUpper();
            w_apply.Content = Localize.Apply.ToUpper();
        }

        // -------------------------------

        public void Reset()
        {
            // Sets the value to 100 and writes it to the device immediately through Apply.
            w_precisionAim.Value = 100;
            Apply();
        }

        // -------------------------------

        public void Apply()
        {
            // With no device only the Apply state is refreshed.
            if (m_device != null)
            {
                // Both axes get the same truncated slider value; the saved value is read back from
                // the device's X axis.
                m_device.PrecisionX = (int)w_precisionAim.Value;
                m_device.PrecisionY = (int)w_precisionAim.Value;

                m_savedValue = m_device.PrecisionX;
            }

            UpdateApplyStatus();
        }

        // -------------------------------

        private void UpdatePageWithDeviceSettings()
        {
            if (m_device != null)
            {
                // Only the X axis is shown; the Y axis is not read.
                w_precisionAim.Value = (uint)m_device.PrecisionX;
                m_savedValue = m_device.PrecisionX;
            }

            UpdateApplyStatus();
        }

        // -------------------------------

        private void UpdateApplyStatus()
        {
            if (w_precisionAim == null) { return; }

            // The slider value is truncated before comparison; for example, 99.7 and a saved 99
            // count as equal, so Apply stays disabled.
            if ((int)w_precisionAim.Value == m_savedValue) { w_apply.IsEnabled = false; }
            else { w_apply.IsEnabled = true; }
        }

        // -------------------------------

        private void Event_Reset_Click(object sender, RoutedEventArgs e)
        {
            Reset();
        }

        // -------------------------------

        private void Event_Apply_Click(object sender, RoutedEventArgs e)
        {
            Apply();
        }

        // -------------------------------

        private void Event_PrecisionAim_ValueChanged(object sender, EventArgs e)
        {
            UpdateApplyStatus();
        }
    }
}
