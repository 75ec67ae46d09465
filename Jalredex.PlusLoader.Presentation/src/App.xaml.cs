using System;
using System.Windows;
using Jalredex.PlusLoader.Library.Helper;
using Jalredex.PlusLoader.Presentation.Helper;
using Jalredex.PlusLoader.Presentation.Utility;
using Jalredex.PlusLoader.Presentation.Views;

namespace Jalredex.PlusLoader.Presentation
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Shows the main window with the splash screen, checks the internet connection, then
        /// loads the licence. Without a connection the main window shows the error instead.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            Splasher.MainWindow = License.main;
            License.main.Title += " " + License.AppVersion;
            Splasher.SplashScreen = new SplashScreenView();
            Splasher.ShowSplashScreen();
            Splasher.ShowMainWindow();

            MessageListener.Instance.ReceiveMessage("Checking the internet connection...");
            try
            {
                InternetConnectionHelper.TestGoogleService();
            }
            catch (Exception)
            {
                License.main.panelMain.Content = new ErrorView("PlusLoader needs an internet connection. Please connect and start it again.");
                return;
            }

            MessageListener.Instance.ReceiveMessage("Loading the license...");
            License.ReloadLicense();
        }

        /// <summary>
        /// Closes the gauge's serial port and ends the process; it does not return.
        /// </summary>
        public static void ExitApplication()
        {
            SerialPortTerminal.CloseSerialPort();
            Environment.Exit(0);
        }
    }
}
