/*
 * Edits the X and Y DPI values of the device's DPI modes and follows which mode is active.
 * Assigning Device reads each mode's values through feature report 14, temporarily switching the
 * active mode through report 4, and starts a background thread. Every 200 ms that thread marshals
 * a read of the active mode into w_dpiControl. Changing the mode in the UI writes it to the
 * device, and Apply sends every mode's values. m_savedDpiValues records what was last read or
 * sent, so Apply is enabled only while the UI differs. Initialize must be called to hook the
 * w_dpiControl events, and Uninitialize removes them.
 */
namespace RATTE
{
    using Pr0fileEditorForms;
    using Saitek.Branding.Mainstream;
    using Saitek.Devices;
    using Saitek.Helpers;
    using System;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;

    public partial class DpiControl : System.Windows.Controls.UserControl
    {
        private HidDevice m_device;
        /// <summary>
        /// Last values known on the device for each mode, indexed by mode number minus one; the
        /// loops bounded by DpiModes rely on DpiModes being at most 4.
        /// </summary>
        private DpiValues[] m_savedDpiValues = new DpiValues[4];
        /// <summary>
        /// Current polling thread; the loop also ends when this field no longer refers to it.
        /// </summary>
        private Thread m_dpiModeMonitor;
        private bool m_runDpiModeMonitor;
        /// <summary>
        /// Helper through which the polling thread runs UI updates.
        /// </summary>
        private Saitek.Helpers.Threading m_threadHelper = new Saitek.Helpers.Threading();
        /// <summary>
        /// Reset presets for modes 1 to 4, in order: 800, 1600, 2400 and 8200, each the same on
        /// both axes.
        /// </summary>
        private static readonly DpiValues[] DefaultDpiValues = new DpiValues[] { new DpiValues(800, 800, false), new DpiValues(1600, 1600, false), new DpiValues(2400, 2400, false), new DpiValues(8200, 8200, false) };
        private const int DPI_MONITOR_SLEEP_TIME = 200;

        public DpiControl()
        {
            this.InitializeComponent();
            this.w_apply.IsEnabled = false;
        }

        public void Apply()
        {
            if (this.m_device != null)
            {
                // Modes are numbered from 1 to w_dpiControl.DpiModes.
                for (uint i = 1; i <= this.w_dpiControl.DpiModes; i++)
                {
                    DpiValues dpiValue = this.w_dpiControl.GetDpiValue(i);
                    this.SendDpiToDevice(i, dpiValue);
                    // A fresh copy is stored, so later edits in the UI are compared against what
                    // was actually sent.
                    this.m_savedDpiValues[i - 1] = new DpiValues(dpiValue.XAxis, dpiValue.YAxis, false);
                }
            }
            // With no device nothing is sent, and the saved values stay unchanged.
            this.UpdateApplyStatus();
        }

        public void ApplyLocalizationStrings()
        {
            this.w_reset.Content = Localize.Reset.ToUpper();
            this.w_apply.Content = Localize.Apply.ToUpper();
            this.w_description.Text = Localize.DpiControlDescription;
            this.w_dpiControl.ApplyLocalizationStrings();
        }

        private void Event_Apply_Click(object sender, RoutedEventArgs e)
        {
            this.Apply();
            Settings.SendSaveToDevice(this.m_device);
        }

        private void Event_DpiChanged(object sender, DpiEventArgs e)
        {
            this.UpdateApplyStatus();
        }

        private void Event_DpiControl_DpiModeChanged(object sender, EventArgs e)
        {
            // Selecting a mode in the UI switches the device to it; the setter pauses 25 ms.
            this.DeviceDpiMode = (byte) this.w_dpiControl.DpiMode;
        }

        private void Event_Reset_Click(object sender, RoutedEventArgs e)
        {
            this.Reset();
            // Reset is followed by Apply, so the defaults reach the device before the save.
            this.Apply();
            Settings.SendSaveToDevice(this.m_device);
        }

        private bool GetDpiFromDevice(uint mode, ref DpiValues values)
        {
            // The request is {14, mode} followed by zeros to the report length; the reply holds X
            // at offset 2 and Y at offset 4.
            byte[] inReport = new byte[this.m_device.Capabilities.FeatureReportByteLength];
            inReport[0] = 14;
            inReport[1] = (byte) mode;
            if (this.m_device.GetFeature(ref inReport) == 0)
            {
                values.XAxis = GeneralHelpers.ToUShort(inReport, 2, false);
                values.YAxis = GeneralHelpers.ToUShort(inReport, 4, false);
                // Axes are marked linked whenever their values are equal.
                if (values.YAxis == values.XAxis)
                {
                    values.Linked = true;
                }
                else
                {
                    values.Linked = false;
                }
                return true;
            }
            // On failure values is left unchanged and the caller skips that mode.
            return false;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.UpdateApplyStatus();
        }

        public void Reset()
        {
            // Writes the presets to modes 1 to 4 in the UI only; nothing is sent until Apply runs.
            for (int i = 0; i < DefaultDpiValues.Length; i++)
            {
                this.w_dpiControl.SetDpiValue(DefaultDpiValues[i], (uint) (i + 1));
            }
        }

        private void SendDpiToDevice(uint mode, DpiValues d)
        {
            // Values are narrowed to ushort, so anything above 65535 wraps. For mode 2 at 1600 x
            // 1600 the report is 14, 2, then the two bytes of 1600 for X and the same two for Y.
            byte[] xAxis = GeneralHelpers.ToBigEndianByteArray((ushort) d.XAxis);
            byte[] yAxis = GeneralHelpers.ToBigEndianByteArray((ushort) d.YAxis);
            Settings.SendDataToDevice(this.m_device, new byte[] { 14, (byte) mode, xAxis[0], xAxis[1], yAxis[0], yAxis[1] });
        }

        private void SetupDataAcquisition()
        {
            if (this.m_device != null)
            {
                // Polling runs only while a device is present.
                this.StartDpiModeMonitor();
            }
            else
            {
                this.StopDpiModeMonitor();
            }
        }

        private void StartDpiModeMonitor()
        {
            // The flag check prevents a second polling thread from starting while one is running.
            if (!this.m_runDpiModeMonitor && (this.m_device != null))
            {
                this.m_runDpiModeMonitor = true;
                this.m_dpiModeMonitor = new Thread(new ThreadStart(this.Thread_DpiModeMonitor));
                this.m_dpiModeMonitor.Start();
            }
        }

        private void StopDpiModeMonitor()
        {
            if (this.m_runDpiModeMonitor)
            {
                // Only clears the flag and the thread. The loop sees either after its current sleep,
                // so polling can last up to about 200 ms longer; a thread started meanwhile replaces
                // it, and the old loop ends.
                this.m_runDpiModeMonitor = false;
                this.m_dpiModeMonitor = null;
            }
        }

        private void Thread_DpiModeMonitor()
        {
            // As a background thread, the poller does not keep the process alive.
            Thread.CurrentThread.IsBackground = true;
            do
            {
                // The device read and the UI update run through MakeThreadSafe rather than
                // directly on this thread.
                this.m_threadHelper.MakeThreadSafe(new Saitek.Helpers.Threading.ThreadSafeDelegateNoArgs(this.UpdateUiWithDpiModeFromDevice));
                Thread.Sleep(DPI_MONITOR_SLEEP_TIME);
            }
            while (this.m_runDpiModeMonitor && (this.m_dpiModeMonitor == Thread.CurrentThread));
        }

        private void UpdateApplyStatus()
        {
            // Only X and Y are compared; a change in Linked alone does not enable Apply.
            bool applyNeeded = false;
            if ((this.w_dpiControl != null) && (this.w_apply != null))
            {
                for (uint i = 1; i <= this.w_dpiControl.DpiModes; i++)
                {
                    DpiValues dpiValue = this.w_dpiControl.GetDpiValue(i);
                    if ((dpiValue.XAxis == this.m_savedDpiValues[i - 1].XAxis) && (dpiValue.YAxis == this.m_savedDpiValues[i - 1].YAxis))
                    {
                        continue;
                    }
                    applyNeeded = true;
                    break;
                }
                if (applyNeeded)
                {
                    this.w_apply.IsEnabled = true;
                }
                else
                {
                    this.w_apply.IsEnabled = false;
                }
            }
        }

        private void UpdateUiWithDpiLevelsFromDevice()
        {
            if (this.m_device != null)
            {
                // Remembers the active mode, because reading each mode switches the device to it
                // first.
                byte deviceDpiMode = this.DeviceDpiMode;
                // A single instance is reused, and a mode whose read fails keeps its current UI
                // value. With four modes the loop and the restore set the mode five times, each
                // followed by a 25 ms sleep.
                DpiValues values = new DpiValues();
                for (uint i = 1; i <= this.w_dpiControl.DpiModes; i++)
                {
                    this.DeviceDpiMode = (byte) i;
                    if (this.GetDpiFromDevice(i, ref values))
                    {
                        this.w_dpiControl.SetDpiValue(values, i);
                        this.m_savedDpiValues[i - 1] = new DpiValues(values.XAxis, values.YAxis, false);
                    }
                }
                // Restores the mode that was active before the reads.
                this.DeviceDpiMode = deviceDpiMode;
                this.UpdateApplyStatus();
            }
        }

        private void UpdateUiWithDpiModeFromDevice()
        {
            // Called from the Device setter and from the polling thread through MakeThreadSafe.
            this.w_dpiControl.DpiMode = this.DeviceDpiMode;
        }

        public void Initialize()
        {
            this.w_dpiControl.DpiChanged += new EventHandler<DpiEventArgs>(this.Event_DpiChanged);
            this.w_dpiControl.DpiModeChanged += new EventHandler(this.Event_DpiControl_DpiModeChanged);
        }

        public void Uninitialize()
        {
            this.w_dpiControl.DpiChanged -= new EventHandler<DpiEventArgs>(this.Event_DpiChanged);
            this.w_dpiControl.DpiModeChanged -= new EventHandler(this.Event_DpiControl_DpiModeChanged);
        }

        public bool IsApplyNeeded
        {
            get
            {
                return this.w_apply.IsEnabled;
            }
        }

        private byte DeviceDpiMode
        {
            get
            {
                if (this.m_device != null)
                {
                    // Report {4, 0} asks for the active mode, which is returned in byte 1.
                    byte[] inReport = new byte[] { 4, 0 };
                    if (this.m_device.GetFeature(ref inReport) == 0)
                    {
                        return inReport[1];
                    }
                }
                // Reports 0 when there is no device or the read fails.
                return 0;
            }
            set
            {
                if (this.m_device != null)
                {
                    this.m_device.SetFeature(new byte[] { 4, value });
                    // Waits 25 ms after each mode switch before the next device access.
                    Thread.Sleep(25);
                }
            }
        }

        public HidDevice Device
        {
            set
            {
                this.m_device = value;
                if (this.m_device == null)
                {
                    base.IsEnabled = false;
                    this.StopDpiModeMonitor();
                }
                else
                {
                    base.IsEnabled = true;
                    // Starts polling, then loads every mode's values, then shows the active mode.
                    this.SetupDataAcquisition();
                    this.UpdateUiWithDpiLevelsFromDevice();
                    this.UpdateUiWithDpiModeFromDevice();
                }
            }
        }

        public bool DpiButtonsLocked
        {
            set
            {
                // Unlocking resumes polling; StartDpiModeMonitor still requires a device. Locking
                // stops it.
                if (!value)
                {
                    this.StartDpiModeMonitor();
                }
                else
                {
                    this.StopDpiModeMonitor();
                }
            }
        }
    }
}
