/*
 * Switches what the main window and its layout show: it navigates the main panel, toggles the four
 * content controls and the print and Next buttons, and closes the window along with the serial
 * port. The views are reached through their static Instance properties, so those views must
 * already exist.
 */
using System;
using System.Windows;
using Jalredex.PlusLoader.Presentation.Views;

namespace Jalredex.PlusLoader.Presentation.Helper
{
    internal static class NavigationHelper
    {
        /// <summary>
        /// Only print is applied here, to the print button; leaving it out hides the button.
        /// </summary>
        public static void EnableNavigationTab(bool settings, bool data, Visibility print = Visibility.Hidden)
        {
            MainLayout.Instance.PrintButton.Visibility = print;
           
        }

        internal static void Close()
        {
            PlusLoaderMain.Instance.Close();
            SerialPortTerminal.CloseSerialPort();

        }

        internal static void NavigationService(System.Windows.Controls.Page newPage)
        {
            try
            {
                PlusLoaderMain.Instance.panelMain.NavigationService.Navigate(newPage);
            }
            catch (Exception ex)
            {
                // The message is shown first and the exception is then rethrown unchanged, so
                // callers still see the failure.
                MessageBox.Show(ex.Message);
               throw;
            }
      
        }
        internal static void SetControlVisibility(Visibility configurationvisibility, Visibility calibrationvisibility
          , Visibility thinlayervisibility,  
            Visibility printvisibility)
        {
            MainLayout main = MainLayout.Instance;
            main.GaugeConfigurationControl.Visibility = configurationvisibility;
            main.GaugeCalibrationControl.Visibility = calibrationvisibility;
            main.ThinLayerControl.Visibility = thinlayervisibility;
            main.PrintViewControl.Visibility = printvisibility;

           
        }

        internal static void SetCheckBoxVisibility(Visibility checkboxvisibility)
        {
            GaugeConfigurationView.Instance.chkExistingCalibration.Visibility = checkboxvisibility;
        }

        /// <summary>
        /// calibbutton defaults to false, so passing only one argument disables the calibration
        /// Next button.
        /// </summary>
        internal static void EnableNextButton(bool configbutton, bool calibbutton = false)
        {
            GaugeConfigurationView config = MainLayout.Instance.GaugeConfigurationControl;
            GaugeCalibrationView calib = MainLayout.Instance.GaugeCalibrationControl;
            config.Next.IsEnabled = configbutton;
            calib.btnNext.IsEnabled = calibbutton;
        }
    }
}
