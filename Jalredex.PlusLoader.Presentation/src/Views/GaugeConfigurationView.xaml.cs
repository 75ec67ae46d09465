using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using Jalredex.PlusLoader.Presentation.Helper;
using Jalredex.PlusLoader.Presentation.Utility;

namespace Jalredex.PlusLoader.Presentation.Views
{
    /// <summary>
    /// Interaction logic for GaugeConfigurationView.xaml
    /// </summary>
    /// <remarks>
    /// The first step: the gauge model, its serial port and the operation, the connection test,
    /// and Next, which reads the gauge's constants.
    /// </remarks>
    public partial class GaugeConfigurationView : UserControl
    {
        private static GaugeConfigurationView instance;

        public GaugeConfigurationView()
        {
            InitializeComponent();
            Instance = this;
            cmbbxCommunicationPort.ItemsSource = SerialPort.GetPortNames();
        }

        /// <summary>
        /// Gets or sets the shared instance of the view.
        /// </summary>
        public static GaugeConfigurationView Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GaugeConfigurationView();
                }

                return instance;
            }

            set
            {
                instance = value;
            }
        }

        private void rdUpload_Checked(object sender, RoutedEventArgs e)
        {
            NavigationHelper.SetCheckBoxVisibility(Visibility.Visible);
        }

        private void rdUpload_Unchecked(object sender, RoutedEventArgs e)
        {
            NavigationHelper.SetCheckBoxVisibility(Visibility.Hidden);
        }

        /// <summary>
        /// Sends "status" on the chosen port; Next is enabled only when the gauge answers.
        /// </summary>
        private void btnTestConnection_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                GaugeConfigurationAction.PopulateSettings();
                if (GaugeConfigurationAction.TestConnection())
                {
                    Next.IsEnabled = true;
                    return;
                }
            }
            catch (Exception)
            {
                // A port that cannot be opened is a failed connection too.
            }

            Next.IsEnabled = false;
            MessageBox.Show("Failed to connect to the gauge. Please check the connections and select correct Communication Port.",
                "Test Connection", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Reads the constants from the gauge; the gauge's reply finishes the step. An upload needs
        /// a license that allows it, and asks whether the existing constants are to be shown.
        /// </summary>
        private void Next_Click(object sender, RoutedEventArgs e)
        {
            GaugeConfigurationAction.PopulateSettings();
            if (!GaugeConfigurationAction.IsDownloadCalibration)
            {
                if (!License.CanUpload)
                {
                    MessageBox.Show(Utility.Messages.LicenseExpiredMsg, "License", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                chkExistingCalibration.IsChecked = MessageBox.Show(
                    Library.Model.Messages.DownloadUploadInstruction(((int) GaugeConfigurationAction.Model.GaugeModel).ToString()),
                    "Calibration Constants", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
            }

            GaugeConfigurationAction.DisablePrint();
            GaugeConfigurationAction.ReBindCalibrationView();
            GaugeConfigurationAction.IsBusy(true, false, false);
            GaugeConfigurationAction.EnableConfigurationView(false);
            try
            {
                GaugeConfigurationAction.LoadCalibrationView();
            }
            catch (Exception ex)
            {
                GaugeConfigurationAction.IsBusy(false, false, false);
                GaugeConfigurationAction.EnableConfigurationView(true);
                MessageBox.Show(ex.Message, null, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
