// The start: does the profile editor's part, loading the RATTE plug-in and showing its view.
using System;
using System.Windows;
using RATTE;

namespace Host
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application application = new Application();

            Controller controller = new Controller();
            controller.InstallSeed();

            Window window = new Window();
            window.Title = "RATTE";
            window.Content = controller.ApplicationView(null);
            application.Run(window);
        }
    }
}
