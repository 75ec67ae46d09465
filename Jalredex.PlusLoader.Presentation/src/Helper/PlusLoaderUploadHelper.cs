/*
 * Retries calibration uploads, giving each operation two attempts. UploadConstantHelper sends the
 * calibration constant and license details to a web service. The other two methods push
 * calibration through GaugeConfigurationAction; when both attempts fail, they restore the upload
 * buttons and busy state, warn the user and call License.DecrementCounter. License must already
 * hold a loaded license.
 */
using System;
using System.Windows;
using Jalredex.PlusLoader.Library;
using Jalredex.PlusLoader.Library.Model;
using Jalredex.PlusLoader.Presentation.Utility;
using Jalredex.PlusLoader.Presentation.Views;

namespace Jalredex.PlusLoader.Presentation.Helper
{
    public static class PlusLoaderUploadHelper
    {
        /// <summary>
        /// A false result or an exception each uses one attempt. After two failures the method
        /// returns without reporting the outcome.
        /// </summary>
        internal static void UploadConstantHelper()
        {
       
            int trycount = 2;
            // The constant is built once, before the loop, and stored on
            // PlusLoaderCommunicationHelper, so both attempts send the same value.
            PlusLoaderCommunicationHelper.GaugeConstant = GaugeConfigurationAction.CreateCalibrationConstantforUpload();
            while (trycount > 0)
            {
                try
                {
               // A non-numeric serial number makes int.Parse throw, which uses up an attempt just
               // like a failed upload. Convert.ToInt32 turns a null CustomerID into 0 but throws
               // on other non-numeric text.
               int serialnumber = int.Parse(GaugeConfigurationAction.CalibrationModel.SerialNumber);
               CalibrationWebServiceModel calibration = new CalibrationWebServiceModel()
               {
                   Constant = PlusLoaderCommunicationHelper.GaugeConstant,
                   GaugeSerialNo = serialnumber,
                   LicenseID = License.m_License.LicenseID,
                   CustomerName = License.CustomerName,
                   UserDefinedNumber = License.UserDefinedNumber1,
                   CustomerID = Convert.ToInt32(License.CustomerID)
                  
               };


                bool result = WebServiceHelper.UploadConstants(calibration);
                    if (result)
                    {
                        break;
                    }

                    trycount--;
                }
               catch (Exception ex)
                   
                {
                    trycount--;
                    continue;
                }
            }
      

            
        }

        internal static void UploadCalibrationToGauge()
        {
            int trycount = 2;
            while (trycount > 0)
            {
                try
                {
                    GaugeConfigurationAction.UploadCalibrationTo3451();
                   
                    break;
                }
                catch (Exception ex)
                {
                    // Only the second failure reaches this branch, when trycount has gone from 2
                    // to 1; the first failure just retries without telling the user.
                    if (trycount == 1)
                    {
                        MainLayout.Instance.GaugeCalibrationControl.btnUpload.IsEnabled = true;
                        MainLayout.Instance.ThinLayerControl.btnUpload.IsEnabled = true;
                        GaugeConfigurationAction.IsBusy(false, false, false);
                        MessageBox.Show("Upload calibration to gauge cannot be completed,please check your usb to comminication port  connection. License counter reset to previous value.");
                        // The counter call runs only after the buttons and busy state are restored
                        // and the user has dismissed the message box.
                        License.DecrementCounter();
                    }


                    trycount--;
                    continue;
                }
             
              
            }
        }

        internal static void UploadCalibration()
        {
            int trycount = 2;
            while (trycount > 0)
            {
                try
                {
                    GaugeConfigurationAction.UploadCalibration();

                    break;
                }
                catch (Exception ex)
                {
                    // Follows the same two-attempt rule as UploadCalibrationToGauge, but only the
                    // calibration view's upload button is re-enabled here.
                    if (trycount == 1)
                      { MainLayout.Instance.GaugeCalibrationControl.btnUpload.IsEnabled = true;
                        GaugeConfigurationAction.IsBusy(false, false, false);
                        MessageBox.Show("Upload calibration to gauge cannot be completed,please check your usb to communication port  connection. License counter reset to previous value.");
                        License.DecrementCounter();
                    }

               
                    trycount--;
                    continue;
                }

              

            }
        }
    }
}
