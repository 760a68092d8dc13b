// Stand-in for the editor's DPI editor: one row a mode, with a mode button and X and Y sliders.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Saitek.Branding.Mainstream
{
    public class DpiControl : UserControl
    {
        const double MaximumDpi = 8200;

        RadioButton[] m_modeButtons = new RadioButton[4];
        Slider[] m_xSliders = new Slider[4];
        Slider[] m_ySliders = new Slider[4];

        // Set while values are written from code, so that only the user's edits raise DpiChanged.
        bool m_settingValues;

        /// <summary>
        /// Raised when the user moves a slider.
        /// </summary>
        public event EventHandler<DpiEventArgs> DpiChanged;

        /// <summary>
        /// Raised when the user picks a mode.
        /// </summary>
        public event EventHandler DpiModeChanged;

        public DpiControl()
        {
            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition());

            for (int i = 0; i < m_modeButtons.Length; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                m_modeButtons[i] = new RadioButton();
                m_modeButtons[i].Content = (i + 1).ToString();
                m_modeButtons[i].Click += Event_ModeButton_Click;
                AddToGrid(grid, m_modeButtons[i], i, 0);

                m_xSliders[i] = NewSlider();
                AddToGrid(grid, m_xSliders[i], i, 1);
                m_ySliders[i] = NewSlider();
                AddToGrid(grid, m_ySliders[i], i, 2);
            }

            Content = grid;
        }

        // --------------------------------

        public uint DpiModes
        {
            get { return (uint)m_modeButtons.Length; }
        }

        /// <summary>
        /// The chosen mode, 1 to DpiModes; 0 when none is chosen. Setting it raises no event.
        /// </summary>
        public uint DpiMode
        {
            get
            {
                for (int i = 0; i < m_modeButtons.Length; i++)
                {
                    if (m_modeButtons[i].IsChecked == true)
                    {
                        return (uint)(i + 1);
                    }
                }
                return 0;
            }
            set
            {
                for (int i = 0; i < m_modeButtons.Length; i++)
                {
                    m_modeButtons[i].IsChecked = (i + 1 == value);
                }
            }
        }

        public DpiValues GetDpiValue(uint mode)
        {
            uint x = (uint)m_xSliders[mode - 1].Value;
            uint y = (uint)m_ySliders[mode - 1].Value;
            return new DpiValues(x, y, x == y);
        }

        public void SetDpiValue(DpiValues values, uint mode)
        {
            m_settingValues = true;
            m_xSliders[mode - 1].Value = values.XAxis;
            m_ySliders[mode - 1].Value = values.YAxis;
            m_settingValues = false;
        }

        /// <summary>
        /// The rows show only mode numbers and values, so no text here depends on the language.
        /// </summary>
        public void ApplyLocalizationStrings()
        {
        }

        // --------------------------------

        private Slider NewSlider()
        {
            Slider slider = new Slider();
            slider.Minimum = 0;
            slider.Maximum = MaximumDpi;
            slider.AutoToolTipPlacement = AutoToolTipPlacement.TopLeft;
            slider.ValueChanged += Event_Slider_ValueChanged;
            return slider;
        }

        private static void AddToGrid(Grid grid, UIElement element, int row, int column)
        {
            Grid.SetRow(element, row);
            Grid.SetColumn(element, column);
            grid.Children.Add(element);
        }

        private void Event_Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!m_settingValues && DpiChanged != null)
            {
                DpiChanged(this, new DpiEventArgs());
            }
        }

        private void Event_ModeButton_Click(object sender, RoutedEventArgs e)
        {
            if (DpiModeChanged != null)
            {
                DpiModeChanged(this, EventArgs.Empty);
            }
        }
    }

    // --------------------------------

    public struct DpiValues
    {
        public DpiValues(uint x, uint y, bool linked)
            : this()
        {
            XAxis = x;
            YAxis = y;
            Linked = linked;
        }

        public uint XAxis { get; set; }
        public uint YAxis { get; set; }
        public bool Linked { get; set; }
    }

    // --------------------------------

    public class DpiEventArgs : EventArgs
    {
    }
}
