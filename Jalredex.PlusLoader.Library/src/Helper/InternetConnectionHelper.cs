/*
 * Checks that the internet is reachable by downloading the Google home page as UTF-8 text and
 * returning it.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Jalredex.PlusLoader.Library.Helper
{
    public class InternetConnectionHelper
    {
        const string google_url = @"https://www.google.com/";

        public static string TestGoogleService()
        {
            string response = string.Empty;
            try
            {
                using (var client = new System.Net.WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    response = client.DownloadString(google_url);
                }
                return response;


            }
            catch (Exception e)
            {
                // On failure, a blocking message box shows the error and the exception then
                // propagates, so callers never receive an empty string.
                System.Windows.MessageBox.Show("Internet connection fails." + e.Message);
                throw e;
            }
        }
    }
}
