/*
 * Defines named screen states. Each is a fixed combination of NavigationHelper calls that leaves
 * exactly one of the main layout's four content controls visible, and some also set the print and
 * Next buttons.
 */
using System.Windows;
using Jalredex.PlusLoader.Presentation.Helper;
using Jalredex.PlusLoader.Presentation.Views;

namespace Jalredex.PlusLoader.Presentation.Utility
{
    internal static class NavigationAction
    {
       
        internal static void ActivationNavigation()
        {
            // Navigates the main panel to MainLayout.Instance, then shows only the configuration
            // control, hides the print button and disables both Next buttons.
            NavigationHelper.NavigationService(MainLayout.Instance);
            NavigationHelper.EnableNavigationTab(true, false);
            NavigationHelper.SetControlVisibility(Visibility.Visible, Visibility.Hidden, Visibility.Hidden, Visibility.Hidden);

            NavigationHelper.EnableNextButton(false, false);
        }

        internal static void GaugeCalibrationNavigation()
        {
            // Despite the method's name, this shows the thin layer control and leaves the print
            // and Next buttons as they are.
            NavigationHelper.SetControlVisibility(Visibility.Hidden, Visibility.Hidden, Visibility.Visible, Visibility.Hidden);
        }

        internal static void GaugeConfigurationNavigation()

        {
            // Shows only the gauge calibration control and leaves the buttons untouched.
            NavigationHelper.SetControlVisibility(Visibility.Hidden, Visibility.Visible, Visibility.Hidden, Visibility.Hidden);
        }

        internal static void MainLayoutNavigation()
        {
            NavigationHelper.EnableNavigationTab(false, false);
            NavigationHelper.SetControlVisibility(Visibility.Visible, Visibility.Hidden, Visibility.Hidden, Visibility.Hidden);
            NavigationHelper.EnableNextButton(false, false);
        }

        internal static void ConfigurationBackNavigation()
        {
            NavigationHelper.EnableNavigationTab(false, false);
            NavigationHelper.SetControlVisibility(Visibility.Visible, Visibility.Hidden, Visibility.Hidden, Visibility.Hidden);
            // Unlike MainLayoutNavigation, this enables both Next buttons when returning to
            // configuration.
            NavigationHelper.EnableNextButton(true, true);
        }
        internal static void PrintNavigation()
        {
            NavigationHelper.EnableNavigationTab(false, false, Visibility.Visible);
            NavigationHelper.SetControlVisibility(Visibility.Hidden, Visibility.Hidden, Visibility.Hidden, Visibility.Visible);
            // The layout's print button is made visible here but kept disabled.
            MainLayout.Instance.PrintButton.IsEnabled = false;
        }
        internal static void  ThinLayerCalibrationNavigation()
        {
            NavigationHelper.EnableNavigationTab(true, false, Visibility.Visible);
            // Shows the print view control, not the thin layer control, and makes the print button
            // visible.
            NavigationHelper.SetControlVisibility(Visibility.Hidden, Visibility.Hidden, Visibility.Hidden, Visibility.Visible);
        }
    }
}
