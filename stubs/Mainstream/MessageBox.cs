// Stand-in for the editor's message box: a text with OK and Cancel.
using System.Windows;
using System.Windows.Controls;

namespace Saitek.Branding.Mainstream
{
    public class MessageBox : Window
    {
        TextBlock m_text = new TextBlock();

        /// <summary>
        /// Raised when OK is pressed, before the box closes.
        /// </summary>
        public event RoutedEventHandler OkClick;

        public MessageBox()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;

            Button ok = new Button();
            ok.Content = "OK";
            ok.IsDefault = true;
            ok.Click += Event_Ok_Click;

            Button cancel = new Button();
            cancel.Content = "Cancel";
            cancel.IsCancel = true;

            StackPanel buttons = new StackPanel();
            buttons.Orientation = Orientation.Horizontal;
            buttons.HorizontalAlignment = HorizontalAlignment.Right;
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);

            StackPanel layout = new StackPanel();
            layout.Margin = new Thickness(8);
            layout.Children.Add(m_text);
            layout.Children.Add(buttons);
            Content = layout;
        }

        public string Text
        {
            get { return m_text.Text; }
            set { m_text.Text = value; }
        }

        private void Event_Ok_Click(object sender, RoutedEventArgs e)
        {
            if (OkClick != null)
            {
                OkClick(this, e);
            }
            Close();
        }
    }
}
