/*
 * Runs the calibration step of the gauge configuration screens. Next checks the calibration data
 * from GaugeConfigurationAction and moves on. Back returns to configuration and resets the shared
 * Calibration and ThinLayerCalibration objects. Upload sends the calibration constants on a worker
 * thread and hands its outcome back to the UI thread through the Dispatcher. The controls are
 * locked and unlocked around the upload with IsBusy, EnableCalibrationView and EnableUploadBtn.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Jalredex.PlusLoader.Library.Model;
using Jalredex.PlusLoader.Presentation.Utility;

namespace Jalredex.PlusLoader.Presentation.Views
{
    /// <summary>
    ///  Interaction logic for GaugeCalibrationView.xaml
    /// </summary>
    public partial class GaugeCalibrationView : UserControl
    {
        /// <summary>
        /// Backing field for Instance. It stays null until a view is constructed or Instance is
        /// first read.
        /// </summary>
        private static GaugeCalibrationView instance;

        public GaugeCalibrationView()
        {
            InitializeComponent();
            // Every construction replaces the shared instance, so Instance always points to the
            // most recently created view.
            Instance = this;
            // Keeps a future calibration date from being picked. The limit is fixed when the view
            // is constructed, not when the date is chosen.
            dtCalibrationDate.DisplayDateEnd = DateTime.Now;
        }

        /// <summary>
        /// Gets or sets the shared instance of the view.
        /// </summary>
        public static GaugeCalibrationView Instance
        {
            get
            {
                // The first read builds a view if none exists yet. That constructor also assigns
                // Instance, and then the same object is stored again here.
                if (instance == null)
                {
                    instance = new GaugeCalibrationView();
                }

                return instance;
            }

            set
            {
                instance = value;
            }
        }

        /// <summary>
        /// Clears model class loaded data on click of Back button from flash configuration tab.
        /// </summary>
        private void ClearExistingModelData()
        {
            // The date resets to today in month/day/year form, for example 03/07/2024. The three
            // constant groups are replaced with fresh objects instead of being edited in place.
            Calibration.Instance.CalibrationDate = DateTime.Now.ToString("MM/dd/yyyy");
            Calibration.Instance.MoistureConstant = new MoistureConstant();
            Calibration.Instance.DensityCalibration = new DensityCalibrationConstant();
            Calibration.Instance.StandardCalibrationConstant = new StandardCalibrationConstant();
            // Every public property except Instance is a nullable constant, and is cleared to null.
            ThinLayerCalibration.Instance.GetType().GetProperties().Where(i => i.Name != "Instance").ToList().ForEach(s => s.SetValue(ThinLayerCalibration.Instance, null));
        }

        /// <summary>
        /// Action method for click of Next button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Next_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Calibration calibration = GaugeConfigurationAction.GetCalibrationData();
                // When no calibration data comes back, Next does nothing. No message is shown from
                // here.
                if (calibration == null)
                {
                    return;
                }

                if (GaugeConfigurationAction.ValidateCalibrationView(calibration))
                {
                    // On 3451 models the gauge calibration navigation runs and the existing
                    // settings are filled in. Other models go to thin layer calibration and rebind
                    // it.
                    if (GaugeConfigurationAction.Is3451Model)
                    {
                        NavigationAction.GaugeCalibrationNavigation();
                        this.InitializeThinLayer();
                    }
                    else
                    {
                        NavigationAction.ThinLayerCalibrationNavigation();
                        GaugeConfigurationAction.ReBindThinLayerCalibration();
                    }

                    // The busy state is cleared only after validation passes and navigation has
                    // run.
                    GaugeConfigurationAction.IsBusy(false, false, false);
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading, validating or navigating is shown as an error box
                // with the exception's own text.
                MessageBox.Show(ex.Message, null, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Action method for click of Back button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrevious_Click(object sender, RoutedEventArgs e)
        {
            // Navigation and view rebinding happen before the shared model objects are reset.
            NavigationAction.ConfigurationBackNavigation();
            GaugeConfigurationAction.ReBindCalibrationView();
            if (GaugeConfigurationAction.Is3451Model)
            {
                GaugeConfigurationAction.ReBindThinLayerCalibration();
            }

            this.ClearExistingModelData();
            // Puts the dashes placeholder back in place of the serial number in the status area.
            Helper.StatusConfiguration.SetSerialNumber("-----");
        }

        /// <summary>
        /// Action method for click of Upload button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Upload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Locks the upload button and the calibration view before the upload starts, so it
                // cannot be triggered twice.
                GaugeConfigurationAction.IsBusy(false, true, false);
                btnUpload.IsEnabled = false;
                GaugeConfigurationAction.EnableCalibrationView(false);
                // Exceptions thrown before Upload's first await surface in the catch below.
                // Failures of the background send are handled in Upload's continuation.
                this.Upload();
            }
            catch (Exception)
            {
                // Unlocks the controls and clears the busy state before reporting the connection
                // error.
                GaugeConfigurationAction.EnableCalibrationView(true);
                GaugeConfigurationAction.EnableUploadBtn(true);
                MainLayout.Instance.GaugeCalibrationControl.IsEnabled = true;
                GaugeConfigurationAction.IsBusy(false, false, false);
                MessageBox.Show("Please check your Internet connection and try again.", "Internet Connection Error", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Task method for upload action
        /// </summary>
        /// <returns></returns>
        private async Task Upload()
        {
            // The data is read and validated again, with the same checks Next uses. Invalid or
            // missing data stops the upload before anything is sent.
            Calibration calibration = GaugeConfigurationAction.GetCalibrationData();
            if (calibration == null)
            {
                return;
            }

            if (GaugeConfigurationAction.ValidateCalibrationView(calibration))
            {
                // The send runs on the thread pool. ContinueWith runs whether it succeeds or
                // fails, and Dispatcher.Invoke moves that continuation onto the UI thread so
                // controls can be changed and message boxes shown.
                await Task.Run(() => { GaugeConfigurationAction.UploadCalibrationConstantsAction(); }).ContinueWith(t =>
                this.Dispatcher.Invoke(() =>
                {
                    if (t.IsFaulted)
                    {
                        GaugeConfigurationAction.EnableUploadBtn(true);
                        GaugeConfigurationAction.EnableCalibrationView(true);
                        MainLayout.Instance.GaugeCalibrationControl.IsEnabled = true;
                        GaugeConfigurationAction.IsBusy(false, false, false);

                        // The message depends on the error text. A failed connection or an
                        // unresolved remote name, found in either the task's aggregate exception
                        // or its first inner exception, gets the internet message. Any other fault
                        // is treated as a gauge connection problem.
                        if (t.Exception.Message.Contains("Unable to connect to the remote server")
                        || t.Exception.InnerException.Message.Contains("The remote name could not be resolved: 'secure.softwarekey.com")
                        || t.Exception.InnerException.Message.Contains("Unable to connect to the remote server"))
                        {
                            MessageBox.Show("Please check your Internet connection and try again.", "Internet Connection Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        else
                        {
                            MessageBox.Show("Failed to connect to the gauge. Please check the connections and select correct Communication Port.", null, MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                    else
                    {
                        // After a successful upload, post-upload work runs and the calibration
                        // view is unlocked. The upload button and busy state are not reset on this
                        // path.
                        GaugeConfigurationAction.PostUploadExecution();
                        GaugeConfigurationAction.EnableCalibrationView(true);
                    }
                }));
            }
        }

        /// <summary>
        /// Populates existing configuration data.
        /// </summary>
        private void InitializeThinLayer()
        {
            GaugeConfigurationAction.PopulateSettings();
        }
    }
}
