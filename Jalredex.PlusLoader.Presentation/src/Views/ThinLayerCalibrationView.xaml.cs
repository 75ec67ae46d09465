using System.Windows;
using System.Windows.Controls;
using Jalredex.PlusLoader.Library.Model;
using Jalredex.PlusLoader.Presentation.Utility;
using System.Windows.Controls.Primitives;
using Syncfusion.Windows.Controls.Notification;

namespace Jalredex.PlusLoader.Presentation.Views
{

    /// <summary>
    /// Interaction logic for ThinLayerCalibrationView.xaml
    /// </summary>
    /// <remarks>
    /// Class holds the View instance for ThinLayer functionalities.
    /// </remarks>
    public partial class ThinLayerCalibrationView : UserControl
    {
        #region fields

        /// <summary>
        /// instance holds the ThinLayer reference
        /// </summary>
        static ThinLayerCalibrationView instance;

        #endregion

        #region Constructor
        /// <summary>
        ///  Initializes a new instance of the <see cref="ThinLayerCalibrationView"/> class.
        /// </summary>
        /// <remarks>
        /// Instance is the system constructor call with no Parameters.
        /// </remarks>
        public ThinLayerCalibrationView()
        {
            // Required to initialize variables

            InitializeComponent();
            // Each new view replaces the shared reference, so Instance always points to the most
            // recently constructed view rather than creating a second one.
            Instance = this;
        }

        /// <summary>
        /// Gets or sets the Instance from this <see cref="ThinLayerCalibrationView"/> class.
        /// </summary>

        /// <value>The instance of the class property.</value>
        /// <remarks>
        /// Instance provides the initializations for the ThinLayer Configuration UI elements.
        /// </remarks>
        public static ThinLayerCalibrationView Instance
        {
            get
            {
                // The view is created lazily on first access, so this getter never returns null.
                if (Equals(instance, null))
                {
                    instance = new ThinLayerCalibrationView();
                }

                return instance;
            }

            set
            {
                // Assigning here replaces the shared view, and later reads of Instance return the
                // new one.
                instance = value;
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// btnPrevious_Click EventHandler, which is clicked  go back to Gauge configuration main page.
        /// </summary>
        /// <param name="sender">sender value holds button name</param>
        /// <param name="e">RoutedEventArgs value holds args.</param>
        /// <remarks>
        /// btnPrevious_Click handled for Navigate to Previous page(i.e.the Gauge Configuration).
        /// These is located in the UI ThinLayer Configuration window.
        /// </remarks>
        private void btnPrevious_Click(object sender, RoutedEventArgs e)
        {
            // Navigation happens first, then the busy flags are cleared so the configuration page
            // shows its normal state.
            NavigationAction.GaugeConfigurationNavigation();
            GaugeConfigurationAction.IsBusy(false, false, false);
        }

        /// <summary>
        /// btnUpload_Click Event,when uploaded into gauge.
        /// </summary>
        /// <param name="sender">sender value holds button name</param>
        /// <param name="e">RoutedEventArgs value holds args.</param>
        /// <remarks>
        /// btnUpload_Click is located in the UI Presentation layer.This method is used for Upload the Thin Layer configuration,when 
        /// click the upload button this action can be performed.
        /// </remarks>
        private void btnUpload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The busy state is set and Upload is disabled before the upload starts, so a
                // second click cannot start a parallel upload.
                GaugeConfigurationAction.IsBusy(false, false, true);
                 btnUpload.IsEnabled = false;
                 // The returned task is not awaited, so this handler returns while the upload
                 // continues in the background.
                 Upload();
            }
            catch (System.Exception)
            {
                // Re-enables Upload and clears the busy state so the technician can retry.
                MainLayout.Instance.ThinLayerControl.btnUpload.IsEnabled = true;
                GaugeConfigurationAction.IsBusy(false, false, false);
                MessageBox.Show("Please check your Internet connection and try again", "Internet Connection Error", MessageBoxButton.OK);
          
            }
           
        }

        /// <summary>
        /// Upload is located in the UI Presentation layer.
        /// </summary>
        /// <remarks>
        /// This method used for upload, the Thin Layer Configuration values into the gauge.
        /// </remarks>
        private async System.Threading.Tasks.Task Upload()
        {
            ThinLayerCalibration thinLayerCalibration = GaugeConfigurationAction.GetThinLayerData();

            // Without thin layer data, nothing is uploaded and the method returns here.
            if (Equals(thinLayerCalibration, null))
            {
                return;
            }

            // The upload runs only when validation passes; otherwise the method returns without
            // showing a message here.
            if (GaugeConfigurationAction.ValidateThinLayerView(thinLayerCalibration))
            {

               // The gauge communication runs on a thread pool thread, so the window keeps
               // responding during the upload.
               await System.Threading.Tasks.Task.Run(() =>
                  {
                      GaugeConfigurationAction.UploadThinLayerAction();

                      return;
                  }).ContinueWith(t =>
                  {
                      // The continuation may run off the UI thread, so controls and message boxes
                      // are reached only through the Dispatcher.
                      Dispatcher.Invoke(() =>
                      {
                          // On a fault the button and busy state are restored; on success
                          // PostUploadExecution handles the completion.
                          if (t.IsFaulted)
                          {
                              GaugeConfigurationAction.IsBusy(false, false, false);
                              MainLayout.Instance.ThinLayerControl.btnUpload.IsEnabled = true;

                              MessageBox.Show("Failed to connect to the gauge. Please select the correct Communication Port", null, MessageBoxButton.OK, MessageBoxImage.Hand);
                          }
                          else
                          {
                              GaugeConfigurationAction.PostUploadExecution();
                          }
                      });
                  });
            }
        }

        #endregion
    }
}
