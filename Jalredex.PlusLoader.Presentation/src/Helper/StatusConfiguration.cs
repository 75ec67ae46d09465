/*
 * Reads and writes the serial-number and license-status text boxes of the main layout.
 */
using Jalredex.PlusLoader.Library;
using Jalredex.PlusLoader.Presentation.Views;

namespace Jalredex.PlusLoader.Presentation.Helper
{
    public static class StatusConfiguration
    {
        public static MainLayout MainLayout { get; private set; }

        /// <summary>
        /// Runs once, the first time the class is used, so MainLayout.Instance must exist by then;
        /// later calls keep using the layout captured here.
        /// </summary>
        static StatusConfiguration()
        {
            MainLayout = MainLayout.Instance;
        }
  
  

        internal static void SetSerialNumber(string value)
        {
            MainLayout.txtSerialNo.Text = value;
        }

        internal static void SetLicenseStatus(string value)
        {
            MainLayout.txtLicenseStatus.Text = value;
        }

        internal static string GetSerialNumber
        {
            get { return MainLayout.txtSerialNo.Text; }
        }
    }
}
