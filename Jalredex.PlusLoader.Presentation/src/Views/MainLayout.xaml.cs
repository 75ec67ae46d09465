using System.Windows;
using System.Windows.Controls;
using Jalredex.PlusLoader.Presentation.Helper;
using Jalredex.PlusLoader.Presentation.Utility;

namespace Jalredex.PlusLoader.Presentation.Views
{
    /// <summary>
    /// Interaction logic for MainLayout.xaml
    /// </summary>
    /// <remarks>
    /// Holds the configuration, calibration, thin-layer and print views in one place, the Print
    /// tab and the status bar; only the configuration is visible at first.
    /// </remarks>
    public partial class MainLayout : Page
    {
        private static MainLayout instance;

        public MainLayout()
        {
            InitializeComponent();
            Instance = this;
            txtLicenseStatus.Text = License.LicenseCountRemaining;
        }

        /// <summary>
        /// Gets or sets the shared instance of the layout.
        /// </summary>
        public static MainLayout Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MainLayout();
                }

                return instance;
            }

            set
            {
                instance = value;
            }
        }

        private void PrintButton_Click(object sender, RoutedEventArgs e)
        {
            NavigationAction.PrintNavigation();
        }
    }
}
