/*
 * Wraps one shared PlusLoaderLicense object for the whole app. ReloadLicense or Activate create
 * it, and Validate, UpdateCounter, DecrementCounter, GetLastError and UserDefinedNumber1 all read
 * it, so one of those two must run first. ReloadLicense also chooses the startup screen: it puts
 * either the activation view or the main layout into the shared main window's panel.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using Jalredex.PlusLoader.Library;
using Jalredex.PlusLoader.Presentation.Views;

namespace Jalredex.PlusLoader.Presentation.Helper
{
    public static class License
    {

        /// <summary>
        /// Reads a static member of PlusLoaderLicense rather than m_License, as CustomerID and
        /// CustomerName also do.
        /// </summary>
        public static string LicenseCountRemaining
        {
            get { return PlusLoaderLicense.licenseCounterRemaning; }

        }

        public static int UserDefinedNumber1
        {
            get { return m_License.UserDefinedNumber1; }
        }
        public static string CustomerID
        {
            get { return PlusLoaderLicense.CustomerID; }
        }
        public static string CustomerName
        {
            get { return PlusLoaderLicense.CustomerName; }
        }
        public static string ActivationId { get; set; }
        public static bool CanUpload { get; set; }
        private static System.Text.Encoding m_Encoder = System.Text.Encoding.UTF8;
        /// <summary>
        /// Stays null until ReloadLicense or Activate runs; each of them replaces it with a new
        /// instance.
        /// </summary>
        public static PlusLoaderLicense m_License = null;
        private static string m_LicenseStatus = "";
        private static bool m_IsLicenseValid = false;
        private static string m_WarningMessage = "";
        public static PlusLoaderMain main = new PlusLoaderMain();
        public static string AppVersion { get; private set; } = "V 6.0.0";

        public static void ReloadLicense()
        {
            m_License = new PlusLoaderLicense();

            // If the license file cannot be loaded, the user is sent to the activation view and no
            // online check happens.
            if (!m_License.LoadFile(LicenseConfiguration.LicenseFilePath))
            {
                main.panelMain.Content = new ActivationView();
            }
            else
            {
                try
                {
                    if (!m_License.ReactivationValidation())
                    {
                        MessageBox.Show("Activation Failed." + Environment.NewLine + Environment.NewLine + GetLastError(),
                                                   "Activation", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        App.ExitApplication();
                    }

                    // Refresh runs before Validate, so CanUpload is computed from the refreshed
                    // license.
                    m_License.RefreshLicense();
                    Validate();
                    main.panelMain.Content = MainLayout.Instance;
                }
                catch(Exception ex)
                {
                    // Any exception from reactivation, refresh or validation lands here. It is
                    // reported as a connection problem, and then the app exits.
                    MessageBox.Show("Please check your Internet connection and try again", "Internet Connection Error", MessageBoxButton.OK);
                    App.ExitApplication();
                }
            }
        }

        /// <summary>
        /// Discards any earlier license object before trying, even if activation then fails.
        /// </summary>
        public static bool Activate(int licenseId, string password)
        {
            m_License = new PlusLoaderLicense();
            return m_License.ActivateOnline(licenseId, password);
        }
        public static bool Validate()
        {
            CanUpload = m_License.IsValid();

            return CanUpload;
        }

       
        public static bool UpdateCounter()
        {
            m_License.RefreshLicense();

            return m_License.UpdateCounter();
        }

        /// <summary>
        /// Makes up to two attempts. A false result or an exception each uses one attempt, and a
        /// true result stops early. Validate runs before every attempt, so CanUpload is updated
        /// even when the call fails.
        /// </summary>
        public static bool DecrementCounter()
        {
            int trycount = 2;

            bool result = true;

            while (trycount > 0)
            {
                try
                {
                    Validate();
                    result=m_License.DecrementCounter();
                    
                    if (Convert.ToBoolean(result))
                        break;
                    
                    trycount--;

                }
                catch (Exception ex)
                {
                    trycount--;
                }

            }
                return result;

        }
        public static string GetLastError()
        {
            return m_License.LastError.ErrorString;
        }

        public static void DeleteLicenseFolder()
        {
            string appdirectory = LicenseConfiguration.ApplicationDirectory;


            Console.WriteLine("success");

            // SingleOrDefault returns null for an empty folder and throws
            // InvalidOperationException when the folder holds more than one file, so a file is
            // deleted only when it is the only one.
            string singleFile = Directory.GetFiles(appdirectory).SingleOrDefault();

            if (!string.IsNullOrEmpty(singleFile))
            {
                File.SetAttributes(appdirectory, FileAttributes.Normal);
                File.Delete(singleFile);
            }

            Console.WriteLine(new DirectoryInfo(appdirectory).Exists);
        }
    }
}
