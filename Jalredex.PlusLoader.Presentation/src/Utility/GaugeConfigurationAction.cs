/*
 * Connects the gauge calibration screens to shared calibration models and to the serial terminal,
 * in both directions. Settings are read from the configuration view by PopulateSettings.
 * LoadCalibrationView asks the gauge for its constants, and MapGaugeConstant parses a
 * comma-separated constant string into CalibrationModel and ThinLayerModel, setting IsReady.
 * InvokeCalibrationMethod then binds those models to the forms and prepares the print view. For an
 * upload, GetCalibrationData and GetThinLayerData read the forms back into the same models, the
 * Validate methods check them, and the Upload*Action methods test the connection and the license
 * before handing over to the upload helper. PostUploadExecution reports the outcome.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Jalredex.PlusLoader.Library;
using Jalredex.PlusLoader.Library.Helper;
using Jalredex.PlusLoader.Library.Model;
using Jalredex.PlusLoader.Presentation.Helper;
using Jalredex.PlusLoader.Presentation.Views;


namespace Jalredex.PlusLoader.Presentation.Utility
{
    /// <summary>
    /// Every member is static, so all callers share one set of model and view references for the
    /// whole process. Two values that change between steps are the gauge model and the operation
    /// type on Model, and CalibrationModel.IsReady.
    /// </summary>
    public static class GaugeConfigurationAction
    {
        /// <summary>
        /// Static instance for Calibration Data
        /// </summary>
        public static Calibration CalibrationModel { set; get; }

        /// <summary>
        /// Static instance for Thin layer calibration data
        /// </summary>
        public static ThinLayerCalibration ThinLayerModel { set; get; }

        /// <summary>
        /// Gets the Calibration View Control
        /// </summary>
        public static GaugeCalibrationView CalibrationView { get; private set; }

        /// <summary>
        /// Gets the Gauge Configuration Control
        /// </summary>
        public static GaugeConfigurationView ConfigurationView { get; private set; }

        /// <summary>
        /// Flag to indicate if Gauge is 3451 or not
        /// </summary>
        public static Boolean Is3451Model => Model.GaugeModel == GaugeModel._3451;

        /// <summary>
        /// Flag to indicate if the operation is Download Calibration Constants
        /// </summary>
        public static Boolean IsDownloadCalibration => Model.OperationType == OperationType.DownloadCalibration;

        /// <summary>
        /// Static instance for Configuration Data
        /// </summary>
        public static GaugeConfiguration Model { get; private set; }

        /// <summary>
        /// Gets the Thin Layer Calibration View Control
        /// </summary>
        public static ThinLayerCalibrationView ThinLayerCalibrationView { get; private set; }
        /// <summary>
        /// Runs once, before the first use of any member of this class. MainLayout.Instance and its
        /// three controls must already exist by then, because their references are copied into the
        /// view properties here and never reassigned. Model and the three views have private
        /// setters, so only this constructor assigns them; CalibrationModel and ThinLayerModel have
        /// public setters and are also reassigned by MapGaugeConstant.
        /// </summary>
        static GaugeConfigurationAction()
        {
            Model = GaugeConfiguration.Instance;
            CalibrationModel = Calibration.Instance;
            ThinLayerModel = ThinLayerCalibration.Instance;
            // These are cached references. Several methods below reach the same controls through
            // MainLayout.Instance instead, and both paths reach the same control only while
            // MainLayout keeps these instances.
            ConfigurationView = MainLayout.Instance.GaugeConfigurationControl;
            CalibrationView = MainLayout.Instance.GaugeCalibrationControl;
            ThinLayerCalibrationView = MainLayout.Instance.ThinLayerControl;
        }

        /// <summary>
        /// Reloads the Calibration View
        /// </summary>
        internal static void ReloadMainLayoutInstance()
        {
            // Calls InitializeComponent again on the calibration control that MainLayout currently
            // holds, not on the cached CalibrationView reference.
            MainLayout.Instance.GaugeCalibrationControl.InitializeComponent();
        }

        /// <summary>
        /// Uploads the Calibration Constants to Gauge
        /// </summary>
        internal static void UploadCalibrationtoGauge()
        {
            // Points the terminal at the selected port and clears IsCalget and IsReady. It then
            // reads the calibration form into CalibrationModel, and for the _3451 model also the
            // thin-layer form into ThinLayerModel, and finally sends a status command.
            // GetCalibrationData and GetThinLayerData catch their own parse errors and show a
            // message, so the catch block here only sees other failures.
            try
            {
                SerialPortTerminal.port = Model.PortNumber;
                SerialPortTerminal.IsCalget = false;
                CalibrationModel.IsReady = false;
                GetCalibrationData();
                if (Is3451Model)
                {
                    GetThinLayerData();
                }

                // Only the command text is sent here. Any reply is handled by the
                // SerialPortTerminal.
                SerialPortTerminal.SendData("status\r");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Prepares the terminal in the same way as UploadCalibrationtoGauge but does not read the
        /// forms. CalibrationModel must therefore already hold the values to store before this is
        /// called.
        /// </summary>
        internal static void UploadCalibrationTo3451()
        {
            SerialPortTerminal.port = Model.PortNumber;
            SerialPortTerminal.IsCalget = false;
            CalibrationModel.IsReady = false;
            // CALSTORE is sent first, and the reply line is then read synchronously. That reply is
            // passed to GaugeCommunication, and the result of that call is passed to
            // GaugeCommunication a second time.
            SerialPortTerminal.SendData("CALSTORE\r");
            SerialPortTerminal.GaugeCommunication(SerialPortTerminal.GaugeCommunication(SerialPortTerminal.ReadLine()));
        }

        /// <summary>
        /// Runs the same sequence of steps as UploadCalibrationTo3451: port, flags, CALSTORE, then
        /// the reply read synchronously and passed through GaugeCommunication twice.
        /// </summary>
        internal static void UploadCalibration()
        {
            SerialPortTerminal.port = Model.PortNumber;
            SerialPortTerminal.IsCalget = false;
            CalibrationModel.IsReady = false;
            SerialPortTerminal.SendData("CALSTORE\r");
            SerialPortTerminal.GaugeCommunication(SerialPortTerminal.GaugeCommunication(SerialPortTerminal.ReadLine()));
        }

        /// <summary>
        /// Goes through MainLayout.Instance rather than the cached CalibrationView. The error paths
        /// below use it to let the user retry after a failed read or validation.
        /// </summary>
        public static void EnableUploadBtn(Boolean Enable)
        {
            MainLayout.Instance.GaugeCalibrationControl.btnUpload.IsEnabled = Enable;
        }

        /// <summary>
        /// Counterpart of EnableUploadBtn for the upload button on the thin-layer page.
        /// </summary>
        public static void EnableUploadBtnForThinlayer(Boolean Enable)
        {
            MainLayout.Instance.ThinLayerControl.btnUpload.IsEnabled = Enable;
        }
        /// <summary>
        /// Clears all three busy indicators first, then branches on
        /// PlusLoaderCommunicationHelper.IsSuccessfull. That flag has to be set by the upload
        /// before this method is called. Both branches show PlusLoaderCommunicationHelper.Message
        /// in an information box.
        /// </summary>
        public static void PostUploadExecution()
        {
            IsBusy(false, false, false);
            if (PlusLoaderCommunicationHelper.IsSuccessfull)
            {
                NavigationHelper.EnableNavigationTab(false, false, Visibility.Visible);
                Views.PrintView.Instance.lblPrintTitle.Content = "www.gauge-labs.example";
                Views.PrintView.Instance.lblPrintTitle.FontSize = 14;
                // DateTime.Now is formatted with the current culture, so the footer follows the
                // user's regional date and time format.
                Views.PrintView.Instance.lblPrintFooter.Content = $"This printout was generated on {DateTime.Now}";
                Views.PrintView.Instance.lblPrintFooter.FontSize = 14;
                // The print text is built from the current model contents, so it shows the values
                // that were just uploaded.
                Views.PrintView.Instance.lblPrintData1.Content = PrintHelper.CreateCalibrationforPrinting();
                MessageBox.Show(PlusLoaderCommunicationHelper.Message, "Information",
                    MessageBoxButton.OK, MessageBoxImage.Information);
                // Both branches write the remaining license count to the status bar. The invalid
                // branch also tells the user the license has expired.
                if (License.Validate())
                {
                    // Updates the user license count in Status bar
                    StatusConfiguration.SetLicenseStatus(License.LicenseCountRemaining);
                }
                else
                {
                    StatusConfiguration.SetLicenseStatus(License.LicenseCountRemaining);
                    MessageBox.Show("Your License has expired !", "Information", MessageBoxButton.OK,
                        MessageBoxImage.Information);
                }
            }
            else
            {
                // Both upload buttons are re-enabled so that either page can retry the upload.
                MainLayout.Instance.GaugeCalibrationControl.btnUpload.IsEnabled = true;
                MainLayout.Instance.ThinLayerControl.btnUpload.IsEnabled = true;
                IsBusy(false, false, false);
                // The license counter is decremented only on this failure branch.
                License.DecrementCounter();
                MessageBox.Show(PlusLoaderCommunicationHelper.Message, "Information",
                    MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Gets Thin layer Calibration Form Data from Gauge
        /// </summary>
        /// <returns></returns>
        public static ThinLayerCalibration FillThinLayerView()
        {
            // FillThinLayerWithData returns ThinLayerModel unchanged and its result is not used,
            // so this method returns the shared model exactly as it stands, without reading the
            // gauge or the form.
            FillThinLayerWithData();
            return ThinLayerModel;
        }

        /// <summary>
        /// Gets the Calibration Form data from gauge
        /// </summary>
        public static void BindCalibrationView()
        {
            // Copies CalibrationModel into the calibration text boxes and, for the _3451 model,
            // ThinLayerModel into the thin-layer text boxes. Only TargetInvocationException is
            // caught here; any other exception, for example from parsing the date, reaches the
            // caller.
            try
            {
                // The stored date text is parsed with the invariant culture, which reads it as
                // month/day/year, the form MapGaugeConstant and GetCalibrationData store. It is
                // then shown with the current culture's short date pattern.
                CalibrationView.dtCalibrationDate.Text =
                    Convert.ToDateTime(CalibrationModel.CalibrationDate, CultureInfo.InvariantCulture)
                        .ToShortDateString();
                CalibrationView.sftxtDensitysys1.Text =
                    CalibrationModel.StandardCalibrationConstant.DensitySystem1.ToString();
                // DensitySystem2 goes to a different box depending on the model. This matches the
                // boxes that IsDensitySysfor3451 makes visible: sftxtDensitysy2 for _3451 and
                // sftxtDensityCalibsys for the others.
                if (Is3451Model)
                {
                    CalibrationView.sftxtDensitysy2.Text =
                        CalibrationModel.StandardCalibrationConstant.DensitySystem2.ToString();
                }
                else
                {
                    CalibrationView.sftxtDensityCalibsys.Text =
                        CalibrationModel.StandardCalibrationConstant.DensitySystem2.ToString();
                }

                // ToString on a nullable value with no value gives an empty string. A missing
                // constant therefore shows as an empty box, not as zero.
                CalibrationView.sftxtmoisture.Text =
                    CalibrationModel.StandardCalibrationConstant.Moisture.ToString();
                CalibrationView.sftxtE.Text = CalibrationModel.MoistureConstant.E.ToString();
                CalibrationView.sftxtF.Text = CalibrationModel.MoistureConstant.F.ToString();
                CalibrationView.sftxtA1.Text = CalibrationModel.DensityCalibration.A1.ToString();
                CalibrationView.sftxtB1.Text = CalibrationModel.DensityCalibration.B1.ToString();
                CalibrationView.sftxtC1.Text = CalibrationModel.DensityCalibration.C1.ToString();
                CalibrationView.sftxt2A.Text = CalibrationModel.DensityCalibration.A2.ToString();
                CalibrationView.sftxt2B.Text = CalibrationModel.DensityCalibration.B2.ToString();
                CalibrationView.sftxt2C.Text = CalibrationModel.DensityCalibration.C2.ToString();
                CalibrationView.sftxt3A.Text = CalibrationModel.DensityCalibration.A3.ToString();
                CalibrationView.sftxt3B.Text = CalibrationModel.DensityCalibration.B3.ToString();
                CalibrationView.sftxt3C.Text = CalibrationModel.DensityCalibration.C3.ToString();
                CalibrationView.sftxt4A.Text = CalibrationModel.DensityCalibration.A4.ToString();
                CalibrationView.sftxt4B.Text = CalibrationModel.DensityCalibration.B4.ToString();
                CalibrationView.sftxt4C.Text = CalibrationModel.DensityCalibration.C4.ToString();
                CalibrationView.sftxt5A.Text = CalibrationModel.DensityCalibration.A5.ToString();
                CalibrationView.sftxt5B.Text = CalibrationModel.DensityCalibration.B5.ToString();
                CalibrationView.sftxt5C.Text = CalibrationModel.DensityCalibration.C5.ToString();
                CalibrationView.sftxt6A.Text = CalibrationModel.DensityCalibration.A6.ToString();
                CalibrationView.sftxt6B.Text = CalibrationModel.DensityCalibration.B6.ToString();
                CalibrationView.sftxt6C.Text = CalibrationModel.DensityCalibration.C6.ToString();
                CalibrationView.sftxt7A.Text = CalibrationModel.DensityCalibration.A7.ToString();
                CalibrationView.sftxt7B.Text = CalibrationModel.DensityCalibration.B7.ToString();
                CalibrationView.sftxt7C.Text = CalibrationModel.DensityCalibration.C7.ToString();
                CalibrationView.sftxt8A.Text = CalibrationModel.DensityCalibration.A8.ToString();
                CalibrationView.sftxt8B.Text = CalibrationModel.DensityCalibration.B8.ToString();
                CalibrationView.sftxt8C.Text = CalibrationModel.DensityCalibration.C8.ToString();
                CalibrationView.sftxt9A.Text = CalibrationModel.DensityCalibration.A9.ToString();
                CalibrationView.sftxt9B.Text = CalibrationModel.DensityCalibration.B9.ToString();
                CalibrationView.sftxt9C.Text = CalibrationModel.DensityCalibration.C9.ToString();
                CalibrationView.sftxt10A.Text = CalibrationModel.DensityCalibration.A10.ToString();
                CalibrationView.sftxt10B.Text = CalibrationModel.DensityCalibration.B10.ToString();
                CalibrationView.sftxt10C.Text = CalibrationModel.DensityCalibration.C10.ToString();
                CalibrationView.sftxt11A.Text = CalibrationModel.DensityCalibration.A11.ToString();
                CalibrationView.sftxt11B.Text = CalibrationModel.DensityCalibration.B11.ToString();
                CalibrationView.sftxt11C.Text = CalibrationModel.DensityCalibration.C11.ToString();
                CalibrationView.sftxt12A.Text = CalibrationModel.DensityCalibration.A12.ToString();
                CalibrationView.sftxt12B.Text = CalibrationModel.DensityCalibration.B12.ToString();

                CalibrationView.sftxt12C.Text = CalibrationModel.DensityCalibration.C12.ToString();
                // Thin-layer boxes are filled only for the _3451 model. For the other models they
                // keep whatever text they had.
                if (Is3451Model)
                {
                    ThinLayerCalibrationView.sftxtA1.Text = ThinLayerModel.A1.ToString();
                    ThinLayerCalibrationView.sftxtA2.Text = ThinLayerModel.A2.ToString();
                    ThinLayerCalibrationView.sftxtB1.Text = ThinLayerModel.B1.ToString();
                    ThinLayerCalibrationView.sftxtB2.Text = ThinLayerModel.B2.ToString();
                    ThinLayerCalibrationView.sftxtC1.Text = ThinLayerModel.C1.ToString();
                    ThinLayerCalibrationView.sftxtC2.Text = ThinLayerModel.C2.ToString();
                    ThinLayerCalibrationView.sftxtP1.Text = ThinLayerModel.P1.ToString();
                    ThinLayerCalibrationView.sftxtP2.Text = ThinLayerModel.P2.ToString();
                    ThinLayerCalibrationView.sftxtQ1.Text = ThinLayerModel.Q1.ToString();
                    ThinLayerCalibrationView.sftxtQ2.Text = ThinLayerModel.Q2.ToString();
                    ThinLayerCalibrationView.sftxtR1.Text = ThinLayerModel.R1.ToString();
                    ThinLayerCalibrationView.sftxtR2.Text = ThinLayerModel.R2.ToString();
                }
            }
            catch (TargetInvocationException ex)
            {
                // When ex.Message is null or empty, the text of the inner exception is shown
                // instead.
                MessageBox.Show(
                    "Binding of data to control failed." +
                    (string.IsNullOrEmpty(ex.Message) ? ex.InnerException.ToString() : ex.Message));
            }
        }

        /// <summary>
        /// Parses one comma-separated constant string into the shared models. Field 0 is skipped,
        /// field 1 is the serial number and field 2 the date. Fields 3 to 5 are the standard
        /// counts, 6 and 7 the moisture constants and 8 to 43 twelve density triples. For the _3451
        /// model, fields 44 to 55 are the thin-layer constants. A shorter string throws
        /// IndexOutOfRangeException and a non-numeric field throws FormatException; both are
        /// rethrown to the caller.
        /// </summary>
        public static void MapGaugeConstant(String gaugeConstant)
        {
            // CalibrationModel and ThinLayerModel are assigned from the singletons again before
            // parsing, so the static properties point at Calibration.Instance and
            // ThinLayerCalibration.Instance even if they were reassigned earlier.
            CalibrationModel = Calibration.Instance;
            ThinLayerModel = ThinLayerCalibration.Instance;
            GaugeConfiguration configModel = GaugeConfiguration.Instance;
            // The three sub-objects are replaced before parsing starts. If parsing fails partway,
            // the model keeps the new objects with only the fields parsed so far, and IsReady is
            // not set to true.
            CalibrationModel.StandardCalibrationConstant = new StandardCalibrationConstant();
            CalibrationModel.DensityCalibration = new DensityCalibrationConstant();
            CalibrationModel.MoistureConstant = new MoistureConstant();
            try
            {
                // The split neither trims nor filters: an empty field between two commas still
                // takes its index, so every later field keeps its position, and the empty value
                // fails to parse.
                var gaugeConstants = gaugeConstant.Split(',');
                CalibrationModel.SerialNumber = gaugeConstants[1];
                CalibrationModel.CalibrationDate = gaugeConstants[2];


                //// Standard Calibration Constants
                CalibrationModel.StandardCalibrationConstant.DensitySystem1 = Convert.ToInt32(gaugeConstants[3]);
                // Convert.ToInt32 on a string parses with the current culture. The decimal fields
                // below pass the invariant culture explicitly, so a '.' decimal separator is
                // expected for them whatever the user's regional settings.
                CalibrationModel.StandardCalibrationConstant.DensitySystem2 = Convert.ToInt32(gaugeConstants[4]);
                CalibrationModel.StandardCalibrationConstant.Moisture = Convert.ToInt32(gaugeConstants[5]);

                //// Moisture Constant
                CalibrationModel.MoistureConstant.E = decimal.Round(Convert.ToDecimal(gaugeConstants[6], CultureInfo.InvariantCulture), 6);
                // decimal.Round with no mode rounds a midpoint to the even digit. For example,
                // with six places 0.1234565 becomes 0.123456 and 0.1234575 becomes 0.123458. E
                // keeps six places and F five.
                CalibrationModel.MoistureConstant.F = decimal.Round(Convert.ToDecimal(gaugeConstants[7], CultureInfo.InvariantCulture), 5);

                // DensityCalibration Constants
                CalibrationModel.DensityCalibration.A1 = decimal.Round(Convert.ToDecimal(gaugeConstants[8], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.B1 = decimal.Round(Convert.ToDecimal(gaugeConstants[9], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.C1 = decimal.Round(Convert.ToDecimal(gaugeConstants[10], CultureInfo.InvariantCulture), 6);
                CalibrationModel.DensityCalibration.A2 = decimal.Round(Convert.ToDecimal(gaugeConstants[11], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.B2 = decimal.Round(Convert.ToDecimal(gaugeConstants[12], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.C2 = decimal.Round(Convert.ToDecimal(gaugeConstants[13], CultureInfo.InvariantCulture), 6);
                CalibrationModel.DensityCalibration.A3 = decimal.Round(Convert.ToDecimal(gaugeConstants[14], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.B3 = decimal.Round(Convert.ToDecimal(gaugeConstants[15], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.C3 = decimal.Round(Convert.ToDecimal(gaugeConstants[16], CultureInfo.InvariantCulture), 6);
                CalibrationModel.DensityCalibration.A4 = decimal.Round(Convert.ToDecimal(gaugeConstants[17], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.B4 = decimal.Round(Convert.ToDecimal(gaugeConstants[18], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.C4 = decimal.Round(Convert.ToDecimal(gaugeConstants[19], CultureInfo.InvariantCulture), 6);
                CalibrationModel.DensityCalibration.A5 = decimal.Round(Convert.ToDecimal(gaugeConstants[20], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.B5 = decimal.Round(Convert.ToDecimal(gaugeConstants[21], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.C5 = decimal.Round(Convert.ToDecimal(gaugeConstants[22], CultureInfo.InvariantCulture), 6);
                CalibrationModel.DensityCalibration.A6 = decimal.Round(Convert.ToDecimal(gaugeConstants[23], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.B6 = decimal.Round(Convert.ToDecimal(gaugeConstants[24], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.C6 = decimal.Round(Convert.ToDecimal(gaugeConstants[25], CultureInfo.InvariantCulture), 6);
                CalibrationModel.DensityCalibration.A7 = decimal.Round(Convert.ToDecimal(gaugeConstants[26], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.B7 = decimal.Round(Convert.ToDecimal(gaugeConstants[27], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.C7 = decimal.Round(Convert.ToDecimal(gaugeConstants[28], CultureInfo.InvariantCulture), 6);
                CalibrationModel.DensityCalibration.A8 = decimal.Round(Convert.ToDecimal(gaugeConstants[29], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.B8 = decimal.Round(Convert.ToDecimal(gaugeConstants[30], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.C8 = decimal.Round(Convert.ToDecimal(gaugeConstants[31], CultureInfo.InvariantCulture), 6);
                CalibrationModel.DensityCalibration.A9 = decimal.Round(Convert.ToDecimal(gaugeConstants[32], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.B9 = decimal.Round(Convert.ToDecimal(gaugeConstants[33], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.C9 = decimal.Round(Convert.ToDecimal(gaugeConstants[34], CultureInfo.InvariantCulture), 6);
                CalibrationModel.DensityCalibration.A10 = decimal.Round(Convert.ToDecimal(gaugeConstants[35], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.B10 = decimal.Round(Convert.ToDecimal(gaugeConstants[36], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.C10 = decimal.Round(Convert.ToDecimal(gaugeConstants[37], CultureInfo.InvariantCulture), 6);
                CalibrationModel.DensityCalibration.A11 = decimal.Round(Convert.ToDecimal(gaugeConstants[38], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.B11 = decimal.Round(Convert.ToDecimal(gaugeConstants[39], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.C11 = decimal.Round(Convert.ToDecimal(gaugeConstants[40], CultureInfo.InvariantCulture), 6);
                CalibrationModel.DensityCalibration.A12 = decimal.Round(Convert.ToDecimal(gaugeConstants[41], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.B12 = decimal.Round(Convert.ToDecimal(gaugeConstants[42], CultureInfo.InvariantCulture), 5);
                CalibrationModel.DensityCalibration.C12 = decimal.Round(Convert.ToDecimal(gaugeConstants[43], CultureInfo.InvariantCulture), 6);

                // The model check reads GaugeConfiguration.Instance directly. It has to be set by
                // GetGaugeModel before the constant string is parsed, or the thin-layer fields are
                // handled for the wrong model.
                if (configModel.GaugeModel == GaugeModel._3451)
                {
                    // Thin-layer values are stored without rounding. The string order is A1, B1,
                    // C1, A2, B2, C2, P1, Q1, R1, P2, Q2, R2, which differs from the order the
                    // boxes are filled in; binding goes by name, so both orders line up.
                    ThinLayerModel.A1 = Convert.ToDecimal(gaugeConstants[44], CultureInfo.InvariantCulture);
                    ThinLayerModel.B1 = Convert.ToDecimal(gaugeConstants[45], CultureInfo.InvariantCulture);
                    ThinLayerModel.C1 = Convert.ToDecimal(gaugeConstants[46], CultureInfo.InvariantCulture);
                    ThinLayerModel.A2 = Convert.ToDecimal(gaugeConstants[47], CultureInfo.InvariantCulture);
                    ThinLayerModel.B2 = Convert.ToDecimal(gaugeConstants[48], CultureInfo.InvariantCulture);
                    ThinLayerModel.C2 = Convert.ToDecimal(gaugeConstants[49], CultureInfo.InvariantCulture);
                    ThinLayerModel.P1 = Convert.ToDecimal(gaugeConstants[50], CultureInfo.InvariantCulture);
                    ThinLayerModel.Q1 = Convert.ToDecimal(gaugeConstants[51], CultureInfo.InvariantCulture);
                    ThinLayerModel.R1 = Convert.ToDecimal(gaugeConstants[52], CultureInfo.InvariantCulture);
                    ThinLayerModel.P2 = Convert.ToDecimal(gaugeConstants[53], CultureInfo.InvariantCulture);
                    ThinLayerModel.Q2 = Convert.ToDecimal(gaugeConstants[54], CultureInfo.InvariantCulture);
                    ThinLayerModel.R2 = Convert.ToDecimal(gaugeConstants[55], CultureInfo.InvariantCulture);
                }
                else
                {
                    // For the models other than _3451 every thin-layer constant is set to zero, so
                    // values from an earlier _3451 read do not stay in the shared model.
                    ThinLayerModel.A1 = 0.00M;
                    ThinLayerModel.B1 = 0.00M;
                    ThinLayerModel.C1 = 0.00M;
                    ThinLayerModel.A2 = 0.00M;
                    ThinLayerModel.B2 = 0.00M;
                    ThinLayerModel.C2 = 0.00M;
                    ThinLayerModel.P1 = 0.00M;
                    ThinLayerModel.Q1 = 0.00M;
                    ThinLayerModel.R1 = 0.00M;
                    ThinLayerModel.P2 = 0.00M;
                    ThinLayerModel.Q2 = 0.00M;
                    ThinLayerModel.R2 = 0.00M;
                }

                // Set only after every field parsed. InvokeCalibrationMethod does nothing until
                // this flag is true.
                CalibrationModel.IsReady = true;
            }
            catch (Exception)
            {
                // The bare throw passes the exception to the caller with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Builds the upload string from whatever the models hold at the time of the call. The
        /// forms must therefore have been read into CalibrationModel and ThinLayerModel first.
        /// </summary>
        public static String CreateCalibrationConstantforUpload()
        {
            return GaugeConstantHelper.CreateGaugeConstant(Model.GaugeModel, CalibrationModel, ThinLayerModel);
        }


        /// <summary>
        /// Clears the existing values from the Calibration View
        /// </summary>
        internal static void ReBindCalibrationView()
        {
            // The '/' in this custom format is replaced by the current culture's date separator,
            // so the text is not always slash-separated. Thin-layer boxes are not cleared here;
            // ReBindThinLayerCalibration does that.
            CalibrationView.dtCalibrationDate.Text = DateTime.Now.ToString("MM/dd/yyyy");
            CalibrationView.sftxtDensitysys1.Text = string.Empty;
            CalibrationView.sftxtDensitysy2.Text = string.Empty;
            CalibrationView.sftxtDensityCalibsys.Text = string.Empty;
            CalibrationView.sftxtmoisture.Text = string.Empty;
            CalibrationView.sftxtE.Text = string.Empty;
            CalibrationView.sftxtF.Text = string.Empty;
            CalibrationView.sftxtA1.Text = string.Empty;
            CalibrationView.sftxtB1.Text = string.Empty;
            CalibrationView.sftxtC1.Text = string.Empty;
            CalibrationView.sftxt2A.Text = string.Empty;
            CalibrationView.sftxt2B.Text = string.Empty;
            CalibrationView.sftxt2C.Text = string.Empty;
            CalibrationView.sftxt3A.Text = string.Empty;
            CalibrationView.sftxt3B.Text = string.Empty;
            CalibrationView.sftxt3C.Text = string.Empty;
            CalibrationView.sftxt4A.Text = string.Empty;
            CalibrationView.sftxt4B.Text = string.Empty;
            CalibrationView.sftxt4C.Text = string.Empty;
            CalibrationView.sftxt5A.Text = string.Empty;
            CalibrationView.sftxt5B.Text = string.Empty;
            CalibrationView.sftxt5C.Text = string.Empty;
            CalibrationView.sftxt6A.Text = string.Empty;
            CalibrationView.sftxt6B.Text = string.Empty;
            CalibrationView.sftxt6C.Text = string.Empty;
            CalibrationView.sftxt7A.Text = string.Empty;
            CalibrationView.sftxt7B.Text = string.Empty;
            CalibrationView.sftxt7C.Text = string.Empty;
            CalibrationView.sftxt8A.Text = string.Empty;
            CalibrationView.sftxt8B.Text = string.Empty;
            CalibrationView.sftxt8C.Text = string.Empty;
            CalibrationView.sftxt9A.Text = string.Empty;
            CalibrationView.sftxt9B.Text = string.Empty;
            CalibrationView.sftxt9C.Text = string.Empty;
            CalibrationView.sftxt10A.Text = string.Empty;
            CalibrationView.sftxt10B.Text = string.Empty;
            CalibrationView.sftxt10C.Text = string.Empty;
            CalibrationView.sftxt11A.Text = string.Empty;
            CalibrationView.sftxt11B.Text = string.Empty;
            CalibrationView.sftxt11C.Text = string.Empty;
            CalibrationView.sftxt12A.Text = string.Empty;
            CalibrationView.sftxt12B.Text = string.Empty;

            CalibrationView.sftxt12C.Text = string.Empty;
        }

        /// <summary>
        ///     Disables the Port number combo
        /// </summary>
        internal static void BindPortNumberCombo()
        {
            // Despite its name, this only disables the port combo box, so the port cannot be
            // changed. The items of the combo box are not touched.
            ConfigurationView.cmbbxCommunicationPort.IsEnabled = false;
        }

        /// <summary>
        /// Fills the Calibration Constants UserControl
        /// </summary>
        /// <returns></returns>
        internal static Calibration FillCalibrationView()
        {
            // Returns the shared model as it stands, without reading any control.
            return CalibrationModel;
        }

        /// <summary>
        /// Reads the calibration form for printing. Unlike GetCalibrationData, an empty box becomes
        /// zero instead of null, so a printout can be made from a form that is only partly filled.
        /// The date is taken as the raw text of the date picker. On any parse error it shows a
        /// message, resets the busy indicators, re-enables the upload button and returns null.
        /// </summary>
        internal static Calibration GetCalibrationDataforPrint()
        {
            try
            {
                // The serial number comes from the status bar, where InvokeCalibrationMethod
                // stored it, not from the form.
                CalibrationModel.SerialNumber = StatusConfiguration.GetSerialNumber;
                CalibrationModel.CalibrationDate = CalibrationView.dtCalibrationDate.Text;

                if (!Is3451Model)
                {
                    // For the models other than _3451, the one visible density box,
                    // sftxtDensityCalibsys, feeds DensitySystem2.
                    CalibrationModel.StandardCalibrationConstant = new StandardCalibrationConstant
                    {
                        // For other than 3451, there is no System 1
                        DensitySystem1 = 0,
                        DensitySystem2 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxtDensityCalibsys).Text)
                            ? Convert.ToInt32(((TextBox) CalibrationView.sftxtDensityCalibsys).Text)
                            : 0,
                        Moisture = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxtmoisture).Text)
                            ? Convert.ToInt32(((TextBox) CalibrationView.sftxtmoisture).Text)
                            : 0
                    };
                }
                else
                {
                    CalibrationModel.StandardCalibrationConstant = new StandardCalibrationConstant
                    {
                        DensitySystem1 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxtDensitysys1).Text)
                            ? Convert.ToInt32(((TextBox) CalibrationView.sftxtDensitysys1).Text)
                            : 0,
                        DensitySystem2 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxtDensitysy2).Text)
                            ? Convert.ToInt32(((TextBox) CalibrationView.sftxtDensitysy2).Text)
                            : 0,
                        Moisture = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxtmoisture).Text)
                            ? Convert.ToInt32(((TextBox) CalibrationView.sftxtmoisture).Text)
                            : 0
                    };
                }

                // decimal.Parse uses the current culture. A zero written as "0.00000" keeps its
                // five decimal places in a culture that uses '.' as the decimal separator, so an
                // empty box prints with the same number of places as an entered value. Rounding
                // does not add trailing zeros, though: an entered 1.2 stays 1.2.
                CalibrationModel.DensityCalibration = new DensityCalibrationConstant
                {
                    A1 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxtA1).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxtA1).Text), 5)
                        : decimal.Parse("0.00000"),
                    B1 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxtB1).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxtB1).Text), 5)
                        : decimal.Parse("0.00000"),
                    C1 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxtC1).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxtC1).Text), 6)
                        : decimal.Parse("0.000000"),
                    A2 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt2A).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt2A).Text), 5)
                        : decimal.Parse("0.00000"),
                    B2 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt2B).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt2B).Text), 5)
                        : decimal.Parse("0.00000"),
                    C2 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt2C).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt2C).Text), 6)
                        : decimal.Parse("0.000000"),
                    A3 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt3A).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt3A).Text), 5)
                        : decimal.Parse("0.00000"),
                    B3 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt3B).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt3B).Text), 5)
                        : decimal.Parse("0.00000"),
                    C3 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt3C).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt3C).Text), 6)
                        : decimal.Parse("0.000000"),
                    A4 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt4A).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt4A).Text), 5)
                        : decimal.Parse("0.00000"),
                    B4 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt4B).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt4B).Text), 5)
                        : decimal.Parse("0.00000"),
                    C4 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt4C).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt4C).Text), 6)
                        : decimal.Parse("0.000000"),
                    A5 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt5A).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt5A).Text), 5)
                        : decimal.Parse("0.00000"),
                    B5 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt5B).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt5B).Text), 5)
                        : decimal.Parse("0.00000"),
                    C5 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt5C).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt5C).Text), 6)
                        : decimal.Parse("0.000000"),
                    A6 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt6A).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt6A).Text), 5)
                        : decimal.Parse("0.00000"),
                    B6 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt6B).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt6B).Text), 5)
                        : decimal.Parse("0.00000"),
                    C6 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt6C).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt6C).Text), 6)
                        : decimal.Parse("0.000000"),
                    A7 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt7A).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt7A).Text), 5)
                        : decimal.Parse("0.00000"),
                    B7 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt7B).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt7B).Text), 5)
                        : decimal.Parse("0.00000"),
                    C7 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt7C).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt7C).Text), 6)
                        : decimal.Parse("0.000000"),
                    A8 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt8A).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt8A).Text), 5)
                        : decimal.Parse("0.00000"),
                    B8 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt8B).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt8B).Text), 5)
                        : decimal.Parse("0.00000"),
                    C8 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt8C).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt8C).Text), 6)
                        : decimal.Parse("0.000000"),
                    A9 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt9A).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt9A).Text), 5)
                        : decimal.Parse("0.00000"),
                    B9 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt9B).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt9B).Text), 5)
                        : decimal.Parse("0.00000"),
                    C9 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt9C).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt9C).Text), 6)
                        : decimal.Parse("0.000000"),
                    A10 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt10A).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt10A).Text), 5)
                        : decimal.Parse("0.00000"),
                    B10 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt10B).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt10B).Text), 5)
                        : decimal.Parse("0.00000"),
                    C10 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt10C).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt10C).Text), 6)
                        : decimal.Parse("0.000000"),
                    A11 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt11A).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt11A).Text), 5)
                        : decimal.Parse("0.00000"),
                    B11 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt11B).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt11B).Text), 5)
                        : decimal.Parse("0.00000"),
                    C11 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt11C).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt11C).Text), 6)
                        : decimal.Parse("0.000000"),
                    A12 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt12A).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt12A).Text), 5)
                        : decimal.Parse("0.00000"),
                    B12 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt12B).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt12B).Text), 5)
                        : decimal.Parse("0.00000"),
                    C12 = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt12C).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt12C).Text), 6)
                        : decimal.Parse("0.000000"),
                };

                // Unlike the density and standard constants above, an empty moisture box still
                // becomes null here, not zero.
                CalibrationModel.MoistureConstant = new MoistureConstant()
                {
                    E = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxtE).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxtE).Text), 6)
                        : (decimal?) null,
                    F = !string.IsNullOrEmpty(((TextBox) CalibrationView.sftxtF).Text)
                        ? decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxtF).Text), 5)
                        : (decimal?) null
                };

                // The same shared instance is both changed and returned, so callers that hold
                // CalibrationModel see the new values.
                return CalibrationModel;
            }
            catch (Exception)
            {
                // Any exception from the whole block ends here, including an int that is out of
                // range for Convert.ToInt32. The calibration grid is not re-enabled on this path.
                MessageBox.Show("Invalid data entered. Please enter valid data.", null, MessageBoxButton.OK,
                    MessageBoxImage.Error);
                IsBusy(false, false, false);
                EnableUploadBtn(true);
            }

            // A null return means the form could not be read. Callers must check for it before
            // using the result.
            return null;
        }

        /// <summary>
        /// Reads the calibration form into CalibrationModel for upload. An empty box becomes null
        /// so that validation can report it as missing. Text that does not parse jumps to the catch
        /// block, which re-enables the form and the upload button, clears the busy indicators,
        /// shows an error and returns null.
        /// </summary>
        internal static Calibration GetCalibrationData()
        {
            try
            {
                CalibrationModel.SerialNumber = StatusConfiguration.GetSerialNumber;
                // The date is taken from SelectedDate and formatted as MM/dd/yyyy, with slashes in
                // any culture. If no date is selected, this gives an empty string.
                CalibrationModel.CalibrationDate = string.Format(CultureInfo.InvariantCulture, "{0:MM/dd/yyyy}", CalibrationView.dtCalibrationDate.SelectedDate);

                if (!Is3451Model)
                {
                    // DensitySystem1 is a fixed 0 here and never null, so a required-value check
                    // on it cannot fail for these models.
                    CalibrationModel.StandardCalibrationConstant = new StandardCalibrationConstant
                    {
                        // For other than 3451, there is no System 1
                        DensitySystem1 = 0,
                        DensitySystem2 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxtDensityCalibsys).Text)
                            ? (int?) null
                            : Convert.ToInt32(((TextBox) CalibrationView.sftxtDensityCalibsys).Text),
                        Moisture = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxtmoisture).Text)
                            ? (int?) null
                            : Convert.ToInt32(((TextBox) CalibrationView.sftxtmoisture).Text),
                    };
                }
                else
                {
                    CalibrationModel.StandardCalibrationConstant = new StandardCalibrationConstant
                    {
                        DensitySystem1 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxtDensitysys1).Text)
                            ? (int?) null
                            : Convert.ToInt32(((TextBox) CalibrationView.sftxtDensitysys1).Text),
                        DensitySystem2 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxtDensitysy2).Text)
                            ? (int?) null
                            : Convert.ToInt32(((TextBox) CalibrationView.sftxtDensitysy2).Text),
                        Moisture = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxtmoisture).Text)
                            ? (int?) null
                            : Convert.ToInt32(((TextBox) CalibrationView.sftxtmoisture).Text)
                    };
                }

                // The A2 and B2 entries use Convert.ToDecimal, and the others use decimal.Parse.
                // For a string that is not null both parse with the current culture, so they give
                // the same result.
                CalibrationModel.DensityCalibration = new DensityCalibrationConstant
                {
                    A1 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxtA1).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxtA1).Text), 5),
                    B1 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxtB1).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxtB1).Text), 5),
                    C1 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxtC1).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxtC1).Text), 6),

                    A2 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt2A).Text)
                        ? (decimal?) null
                        : decimal.Round(Convert.ToDecimal(((TextBox) CalibrationView.sftxt2A).Text), 5),
                    B2 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt2B).Text)
                        ? (decimal?) null
                        : decimal.Round(Convert.ToDecimal(((TextBox) CalibrationView.sftxt2B).Text), 5),
                    C2 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt2C).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt2C).Text), 6),


                    A3 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt3A).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt3A).Text), 5),
                    B3 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt3B).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt3B).Text), 5),
                    C3 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt3C).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt3C).Text), 6),


                    A4 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt4A).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt4A).Text), 5),
                    B4 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt4B).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt4B).Text), 5),
                    C4 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt4C).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt4C).Text), 6),


                    A5 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt5A).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt5A).Text), 5),
                    B5 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt5B).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt5B).Text), 5),
                    C5 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt5C).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt5C).Text),
                            6),


                    A6 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt6A).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt6A).Text), 5),
                    B6 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt6B).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt6B).Text), 5),
                    C6 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt6C).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt6C).Text), 6),


                    A7 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt7A).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt7A).Text), 5),
                    B7 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt7B).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt7B).Text), 5),
                    C7 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt7C).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt7C).Text),
                            6),


                    A8 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt8A).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt8A).Text), 5),
                    B8 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt8B).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt8B).Text), 5),
                    C8 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt8C).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt8C).Text), 6),

                    A9 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt9A).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt9A).Text), 5),
                    B9 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt9B).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt9B).Text), 5),
                    C9 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt9C).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt9C).Text), 6),


                    A10 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt10A).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt10A).Text), 5),
                    B10 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt10B).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt10B).Text), 5),
                    C10 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt10C).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt10C).Text),
                            6),


                    A11 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt11A).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt11A).Text),
                            5),
                    B11 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt11B).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt11B).Text), 5),
                    C11 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt11C).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt11C).Text),
                            6),


                    A12 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt12A).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt12A).Text),
                            5),
                    B12 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt12B).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt12B).Text),
                            5),
                    C12 = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxt12C).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxt12C).Text), 6)
                };

                // Moisture E is rounded to six places and F to five, the same precision
                // MapGaugeConstant uses for values read from the gauge.
                CalibrationModel.MoistureConstant = new MoistureConstant()
                {
                    E = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxtE).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxtE).Text), 6),
                    F = string.IsNullOrEmpty(((TextBox) CalibrationView.sftxtF).Text)
                        ? (decimal?) null
                        : decimal.Round(decimal.Parse(((TextBox) CalibrationView.sftxtF).Text), 5)
                };

                return CalibrationModel;
            }
            catch (Exception)
            {
                // The calibration grids are re-enabled before the message box, so the form is
                // editable again once the user closes the error.
                EnableCalibrationView(true);
                EnableUploadBtn(true);
                IsBusy(false, false, false);
                MessageBox.Show("Invalid data entered. Please enter valid data.", null, MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }

            // Reached only through the catch block. Callers must treat null as a failed read.
            return null;
        }

        /// <summary>
        /// Gets the Gauage Model Selected
        /// </summary>
        internal static void GetGaugeModel()
        {
            // If no model button is checked, GaugeModel keeps its previous value.
            if (ConfigurationView.rd3430.IsChecked == true)
            {
                // IsChecked is a nullable bool, so the comparison with true also treats an
                // indeterminate state as not checked.
                Model.GaugeModel = GaugeModel._3430;
            }
            else if (ConfigurationView.rd3440.IsChecked == true)
            {
                Model.GaugeModel = GaugeModel._3440;
            }
            else if (ConfigurationView.rd3451.IsChecked == true)
            {
                Model.GaugeModel = GaugeModel._3451;
            }
        }

        /// <summary>
        ///     Gets the Port Number selected
        /// </summary>
        internal static void GetPortNumber()
        {
            // When nothing is selected the previous PortNumber is kept. It may be null if no port
            // was ever chosen.
            if (ConfigurationView.cmbbxCommunicationPort.SelectedValue != null)
            {
                Model.PortNumber = ConfigurationView.cmbbxCommunicationPort.SelectedValue.ToString();
            }
        }

        /// <summary>
        /// Enables the Calibration Form for 3451
        /// </summary>
        internal static void IsDensitySysfor3451()
        {
            // Hidden in WPF keeps the space the control takes in the layout, so the visible
            // density box does not move when the model changes.
            if (Model.GaugeModel == GaugeModel._3451)
            {
                CalibrationView.sftxtDensitysys1.Visibility = Visibility.Visible;
                CalibrationView.lblDensitySys1.Visibility = Visibility.Visible;
                CalibrationView.sftxtDensitysy2.Visibility = Visibility.Visible;
                CalibrationView.lblDensitySys2.Visibility = Visibility.Visible;
                CalibrationView.sftxtDensityCalibsys.Visibility = Visibility.Hidden;
                CalibrationView.lblDensityCalibSysem.Visibility = Visibility.Hidden;
            }
            else
            {
                CalibrationView.sftxtDensitysys1.Visibility = Visibility.Hidden;
                CalibrationView.lblDensitySys1.Visibility = Visibility.Hidden;
                CalibrationView.sftxtDensitysy2.Visibility = Visibility.Hidden;
                CalibrationView.lblDensitySys2.Visibility = Visibility.Hidden;
                CalibrationView.sftxtDensityCalibsys.Visibility = Visibility.Visible;
                CalibrationView.lblDensityCalibSysem.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        ///     Attach handler to the datareceived event and fetch exisiting constatnts
        /// </summary>
        internal static void LoadCalibrationView()
        {
            // The data-received handler is registered before CALGET is sent, so a reply that comes
            // back at once already has a handler to process it.
            SerialPortTerminal.RegisterDataRecievedEvent();
            FetchExistingGaugeConstants();
        }

        /// <summary>
        /// Reads the check box through GaugeConfigurationView.Instance rather than the cached
        /// ConfigurationView. It is evaluated on every access, so it always reflects the current
        /// check state.
        /// </summary>
        internal static Boolean ReadExistingConstants =>
            Views.GaugeConfigurationView.Instance.chkExistingCalibration.IsChecked == true;

        /// <summary>
        ///     Loads the Thin Layer Form Data
        /// </summary>
        internal static void LoadThinLayerCalibrationData()
        {
            // FillThinLayerView returns the model unchanged, so this amounts to copying the
            // current ThinLayerModel into the thin-layer boxes. A null value shows as an empty
            // box.
            FillThinLayerView();
            BindThinLayerCalibrationWithData();
        }

        /// <summary>
        /// Populates Configuration Settings
        /// </summary>
        internal static void PopulateSettings()
        {
            // The order sets the gauge model, then the port, then the operation. Each step keeps
            // the earlier value when nothing is selected. Is3451Model and IsDownloadCalibration
            // read the result.
            GetGaugeModel();
            GetPortNumber();
            SelectCalibrationOperation();
        }

        /// <summary>
        ///     Makes the Busy indicators as In progress
        /// </summary>
        internal static void IsBusy(Boolean configyes, Boolean calibyes, Boolean thinyes)
        {
            // Each flag drives one view's busy indicator. Error and completion paths pass false
            // for all three to clear every indicator at once.
            MainLayout.Instance.GaugeConfigurationControl.PlusLoaderIndicator.IsBusy = configyes;
            MainLayout.Instance.GaugeCalibrationControl.CalibrationIndicator.IsBusy = calibyes;
            MainLayout.Instance.ThinLayerControl.ThinLayerIndicator.IsBusy = thinyes;
        }

        /// <summary>
        ///     Enables/ Disables the Test Connection form
        /// </summary>
        /// <param name="yes">Flag to indicate enable/ disable</param>
        internal static void EnableConfigurationView(Boolean yes)
        {
            MainLayout.Instance.GaugeConfigurationControl.ConfigGrid.IsEnabled = yes;
        }

        /// <summary>
        ///     Enables/ Disables the Calibration Form
        /// </summary>
        /// <param name="yes">Flag to indicate enable/ disable</param>
        internal static void EnableCalibrationView(Boolean yes)
        {
            MainLayout.Instance.GaugeCalibrationControl.CalibrationGrid1.IsEnabled = yes;
            MainLayout.Instance.GaugeCalibrationControl.CalibrationGrid2.IsEnabled = yes;
        }

        /// <summary>
        ///     Selects the Operation type Upload/ Download of Calibration constants to the gauge
        /// </summary>
        internal static void SelectCalibrationOperation()
        {
            // When neither button is checked, OperationType keeps its previous value.
            if (ConfigurationView.rdUpload.IsChecked == true)
            {
                Model.OperationType = OperationType.Upload;
            }
            else if (ConfigurationView.rdDownload.IsChecked == true)
            {
                Model.OperationType = OperationType.DownloadCalibration;
            }
        }

        /// <summary>
        /// Calls the method to Enable the System 2 Density for 3451
        /// </summary>
        public static void IsDensitySystem2For3451()
        {
            // Delegates to IsDensitySysfor3451, so visibility follows Model.GaugeModel at the time
            // of the call.
            IsDensitySysfor3451();
        }

        /// <summary>
        ///     Shows the next Button based on the gauge type
        /// </summary>
        public static void ShowCalibrationNextButton()
        {
            // For the _3451 model, the calibration page shows Next in place of Upload so the user
            // goes on to the thin-layer page first. The other models upload straight from the
            // calibration page.
            var view = MainLayout.Instance;
            if (Is3451Model)
            {
                view.GaugeCalibrationControl.btnNext.Visibility = Visibility.Visible;
                view.GaugeCalibrationControl.btnUpload.Visibility = Visibility.Hidden;
            }
            else
            {
                view.GaugeCalibrationControl.btnNext.Visibility = Visibility.Hidden;
                view.GaugeCalibrationControl.btnUpload.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        ///     Invokes the Binding of data to Calibration Form
        /// </summary>
        public static void InvokeCalibrationMethod()
        {
            // Does nothing until MapGaugeConstant has finished a full parse and set IsReady.
            if (CalibrationModel.IsReady)
            {
                // Bind Calibration Data to Calibration View if dowload operation or existing constant has been read for upload
                if (IsDownloadCalibration || ReadExistingConstants)
                {
                    BindCalibrationView();
                }

                // Storing the serial number here lets GetCalibrationData and
                // GetCalibrationDataforPrint read it back from the status bar later.
                StatusConfiguration.SetSerialNumber(CalibrationModel.SerialNumber);
                // Populate Print Data for Read Existing Calibration Constants
                Views.PrintView.Instance.lblPrintData1.Content = PrintHelper.CreateCalibrationforPrinting();
                Views.PrintView.Instance.lblPrintTitle.Content = "www.gauge-labs.example";
                Views.PrintView.Instance.lblPrintTitle.FontSize = 14;
                Views.PrintView.Instance.lblPrintFooter.Content = $"This printout was generated on {DateTime.Now}";
                Views.PrintView.Instance.lblPrintFooter.FontSize = 14;
                if (IsDownloadCalibration)
                {
                    // The navigation tab is changed only for a download, the same call
                    // PostUploadExecution makes after a successful upload.
                    NavigationHelper.EnableNavigationTab(false, false, Visibility.Visible);
                }

                // Performs Navigation to Calibration Form
                NavigationAction.GaugeConfigurationNavigation();

                // Visibility of the density boxes and of the Next and Upload buttons is set each
                // time, because the gauge model can change between reads.
                IsDensitySystem2For3451();
                ShowCalibrationNextButton();

                // Enable Print for under download operation of Calibration Constants
                NavigationHelper.EnableNextButton(true, true);

                var view = MainLayout.Instance;
                // After a download the constants can be viewed and printed but not uploaded again.
                // On an upload path both pages can upload.
                if (!IsDownloadCalibration)
                {
                    view.GaugeCalibrationControl.btnUpload.IsEnabled = true;
                    view.ThinLayerControl.btnUpload.IsEnabled = true;
                }
                else
                {
                    view.GaugeCalibrationControl.btnUpload.IsEnabled = false;
                    view.ThinLayerControl.btnUpload.IsEnabled = false;
                }

                CalibrationModel.IsReady = true;
            }
        }

        /// <summary>
        /// Returns true only when both checks pass. ValidationHelper.ValidateCalibration checks the
        /// shared CalibrationModel, not the model parameter, and leaves its text in
        /// ValidationHelper.ValidationMessage. The data-annotation check runs on the parameter with
        /// validateAllProperties set to true. On failure the busy indicators are cleared, the form
        /// and upload button are re-enabled, and the combined message is shown.
        /// </summary>
        internal static bool ValidateCalibrationView(Calibration model)
        {
            try
            {
                ValidationContext context = new ValidationContext(model, null, null);
                List<System.ComponentModel.DataAnnotations.ValidationResult> results = new List<System.ComponentModel.DataAnnotations.ValidationResult>();
                // Reset first so that text from an earlier validation cannot appear in this
                // result.
                ValidationHelper.ValidationMessage = String.Empty;
                string message = string.Empty;

                ValidationHelper.ValidateCalibration(CalibrationModel);

                // Validates data type of the entered data
                Validator.TryValidateObject(model, context, results, true);
                // Joins the annotation errors with newlines. For results "X" and "Y" the message
                // becomes "X", a newline, then "Y".
                foreach (var validationResult in results)
                {
                    if (string.IsNullOrEmpty(message))
                    {
                        message = validationResult.ErrorMessage;
                    }
                    else
                    {
                        message = message + Environment.NewLine + validationResult.ErrorMessage;
                    }
                }

                // Annotation errors come before the helper's own text. With "X", "Y" and a helper
                // message "Z" the result is X, Y and Z on three lines. With no annotation errors
                // the helper's text is used unchanged.
                ValidationHelper.ValidationMessage = string.IsNullOrEmpty(message)
                    ? ValidationHelper.ValidationMessage
                    : message + Environment.NewLine + ValidationHelper.ValidationMessage;

                if (!string.IsNullOrEmpty(ValidationHelper.ValidationMessage))
                {
                    IsBusy(false, false, false);
                    EnableUploadBtn(true);
                    EnableCalibrationView(true);
                    MessageBox.Show(ValidationHelper.ValidationMessage, null, MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }

            }
            catch (Exception)
            {
                // The message shown is whatever ValidationHelper.ValidationMessage holds at the
                // moment of the exception, which may be empty.
                IsBusy(false, false, false);
                EnableUploadBtn(true);
                EnableCalibrationView(true);
                MessageBox.Show(ValidationHelper.ValidationMessage, null, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            return true;
        }


        #region Thin Layer Calibration

        /// <summary>
        /// Called from LoadThinLayerCalibrationData. Each nullable value with no value becomes an
        /// empty box.
        /// </summary>
        private static void BindThinLayerCalibrationWithData()
        {
            ThinLayerCalibrationView.sftxtA1.Text = ThinLayerModel.A1.ToString();
            ThinLayerCalibrationView.sftxtA2.Text = ThinLayerModel.A2.ToString();
            ThinLayerCalibrationView.sftxtB1.Text = ThinLayerModel.B1.ToString();
            ThinLayerCalibrationView.sftxtB2.Text = ThinLayerModel.B2.ToString();
            ThinLayerCalibrationView.sftxtC1.Text = ThinLayerModel.C1.ToString();
            ThinLayerCalibrationView.sftxtC2.Text = ThinLayerModel.C2.ToString();
            ThinLayerCalibrationView.sftxtP1.Text = ThinLayerModel.P1.ToString();
            ThinLayerCalibrationView.sftxtP2.Text = ThinLayerModel.P2.ToString();
            ThinLayerCalibrationView.sftxtQ1.Text = ThinLayerModel.Q1.ToString();
            ThinLayerCalibrationView.sftxtQ2.Text = ThinLayerModel.Q2.ToString();
            ThinLayerCalibrationView.sftxtR1.Text = ThinLayerModel.R1.ToString();
            ThinLayerCalibrationView.sftxtR2.Text = ThinLayerModel.R2.ToString();
        }

        /// <summary>
        ///     Clears all the Textboxes for Thinlayer Calibration
        /// </summary>
        internal static void ReBindThinLayerCalibration()
        {
            // Only the twelve thin-layer boxes are cleared. An exception is shown to the user and
            // not rethrown.
            try
            {
                ThinLayerCalibrationView.sftxtA1.Text = string.Empty;
                ThinLayerCalibrationView.sftxtA2.Text = string.Empty;
                ThinLayerCalibrationView.sftxtB1.Text = string.Empty;
                ThinLayerCalibrationView.sftxtB2.Text = string.Empty;
                ThinLayerCalibrationView.sftxtC1.Text = string.Empty;
                ThinLayerCalibrationView.sftxtC2.Text = string.Empty;
                ThinLayerCalibrationView.sftxtP1.Text = string.Empty;
                ThinLayerCalibrationView.sftxtP2.Text = string.Empty;
                ThinLayerCalibrationView.sftxtQ1.Text = string.Empty;
                ThinLayerCalibrationView.sftxtQ2.Text = string.Empty;
                ThinLayerCalibrationView.sftxtR1.Text = string.Empty;
                ThinLayerCalibrationView.sftxtR2.Text = string.Empty;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, null, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Returns the shared model without reading the form or the gauge.
        /// </summary>
        private static ThinLayerCalibration FillThinLayerWithData()
        {
            return ThinLayerModel;
        }

        /// <summary>
        /// For the _3451 model, reads the thin-layer boxes with the current culture, with no
        /// rounding. An empty box becomes zero with sixteen decimal places. For the other models
        /// the model is returned unchanged; after MapGaugeConstant that means all zeros. A parse
        /// error shows a message, resets the busy indicators, re-enables the thin-layer upload
        /// button and returns null.
        /// </summary>
        internal static ThinLayerCalibration GetThinLayerDataforPrint()
        {
            try
            {
                if (Is3451Model)
                {
                    ThinLayerModel.A1 = !string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtA1).Text)
                        ? decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtA1).Text)
                        : decimal.Parse("0.0000000000000000");
                    ThinLayerModel.B1 = !string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtB1).Text)
                        ? decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtB1).Text)
                        : decimal.Parse("0.0000000000000000");
                    ThinLayerModel.C1 = !string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtC1).Text)
                        ? decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtC1).Text)
                        : decimal.Parse("0.0000000000000000");
                    ThinLayerModel.A2 = !string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtA2).Text)
                        ? decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtA2).Text)
                        : decimal.Parse("0.0000000000000000");
                    ThinLayerModel.B2 = !string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtB2).Text)
                        ? decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtB2).Text)
                        : decimal.Parse("0.0000000000000000");
                    ThinLayerModel.C2 = !string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtC2).Text)
                        ? decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtC2).Text)
                        : decimal.Parse("0.0000000000000000");
                    ThinLayerModel.P1 = !string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtP1).Text)
                        ? decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtP1).Text)
                        : decimal.Parse("0.0000000000000000");
                    ThinLayerModel.Q1 = !string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtQ1).Text)
                        ? decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtQ1).Text)
                        : decimal.Parse("0.0000000000000000");
                    ThinLayerModel.R1 = !string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtR1).Text)
                        ? decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtR1).Text)
                        : decimal.Parse("0.0000000000000000");
                    ThinLayerModel.P2 = !string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtP2).Text)
                        ? decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtP2).Text)
                        : decimal.Parse("0.0000000000000000");
                    ThinLayerModel.Q2 = !string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtQ2).Text)
                        ? decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtQ2).Text)
                        : decimal.Parse("0.0000000000000000");
                    ThinLayerModel.R2 = !string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtR2).Text)
                        ? decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtR2).Text)
                        : decimal.Parse("0.0000000000000000");
                }

                return ThinLayerModel;
            }
            catch (Exception)
            {
                MessageBox.Show("Invalid data entered. Please enter valid data.", null, MessageBoxButton.OK,
                    MessageBoxImage.Error);
                IsBusy(false, false, false);
                EnableUploadBtnForThinlayer(true);
            }

            return null;
        }

        /// <summary>
        /// Same as GetThinLayerDataforPrint, except that an empty box becomes null so that
        /// ValidateThinLayerView can report it. Values are not rounded, unlike the density
        /// constants.
        /// </summary>
        internal static ThinLayerCalibration GetThinLayerData()
        {
            try
            {
                if (Is3451Model)
                {
                    ThinLayerModel.A1 = string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtA1).Text)
                        ? (decimal?) null
                        : decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtA1).Text);
                    ThinLayerModel.B1 = string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtB1).Text)
                        ? (decimal?) null
                        : decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtB1).Text);
                    ThinLayerModel.C1 = string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtC1).Text)
                        ? (decimal?) null
                        : decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtC1).Text);
                    ThinLayerModel.A2 = string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtA2).Text)
                        ? (decimal?) null
                        : decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtA2).Text);
                    ThinLayerModel.B2 = string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtB2).Text)
                        ? (decimal?) null
                        : decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtB2).Text);
                    ThinLayerModel.C2 = string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtC2).Text)
                        ? (decimal?) null
                        : decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtC2).Text);
                    ThinLayerModel.P1 = string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtP1).Text)
                        ? (decimal?) null
                        : decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtP1).Text);
                    ThinLayerModel.Q1 = string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtQ1).Text)
                        ? (decimal?) null
                        : decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtQ1).Text);
                    ThinLayerModel.R1 = string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtR1).Text)
                        ? (decimal?) null
                        : decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtR1).Text);
                    ThinLayerModel.P2 = string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtP2).Text)
                        ? (decimal?) null
                        : decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtP2).Text);
                    ThinLayerModel.Q2 = string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtQ2).Text)
                        ? (decimal?) null
                        : decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtQ2).Text);
                    ThinLayerModel.R2 = string.IsNullOrEmpty(((TextBox) ThinLayerCalibrationView.sftxtR2).Text)
                        ? (decimal?) null
                        : decimal.Parse(((TextBox) ThinLayerCalibrationView.sftxtR2).Text);
                }

                return ThinLayerModel;
            }
            catch (Exception)
            {
                MessageBox.Show("Invalid data entered. Please enter valid data.", null, MessageBoxButton.OK,
                    MessageBoxImage.Error);
                IsBusy(false, false, false);
                EnableUploadBtnForThinlayer(true);
            }

            return null;
        }

        /// <summary>
        /// Runs the data-annotation checks on all properties of the thin-layer model. Failures are
        /// grouped under one heading, shown in a single message box, and the thin-layer upload
        /// button is re-enabled so the user can correct the input and retry.
        /// </summary>
        internal static bool ValidateThinLayerView(ThinLayerCalibration model)
        {
            try
            {
                ValidationContext context = new ValidationContext(model, null, null);
                List<System.ComponentModel.DataAnnotations.ValidationResult> results = new List<System.ComponentModel.DataAnnotations.ValidationResult>();

                if (Validator.TryValidateObject(model, context, results, true))
                {
                    return true;
                }
                else
                {
                    if (results.Count > 0)
                    {
                        var compositeResults = new CompositeValidationResult("Field(s) cannot be empty.");
                        // Each failed property is added as a child of the composite result. Its
                        // ErrorMessage is what the message box shows.
                        results.ForEach(compositeResults.AddResult);
                        IsBusy(false, false, false);
                        MessageBox.Show(compositeResults.ErrorMessage, null, MessageBoxButton.OK, MessageBoxImage.Error);
                        EnableUploadBtnForThinlayer(true);

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                IsBusy(false, false, false);
                MessageBox.Show(ex.Message, null, MessageBoxButton.OK, MessageBoxImage.Error);
                EnableUploadBtnForThinlayer(true);

                // An exception thrown during validation is treated as a failed validation, with
                // the same UI reset as a normal failure.
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Sends CALGET through CalGetEvents and returns that call's string unchanged.
        /// LoadCalibrationView does not use the return value.
        /// </summary>
        internal static string FetchExistingGaugeConstants()
        {
            return SerialPortTerminal.CalGetEvents("CALGET\r");
        }

        /// <summary>
        ///     Uploads the constants after validating the serial port and licenses
        /// </summary>
        internal static void UploadCalibrationConstantsAction()
        {
            // Checks if there is Open Serial Port
            if (!TestConnection())
            {
                throw new Exception("Failed to connect to the gauge. Please check the connections and select correct Communication Port.");
            }

            // Checks the License for the Upload operation
            if (License.UpdateCounter())
            {
                // Uploads the constant constants to gauge.
                PlusLoaderUploadHelper.UploadConstantHelper();
                // UploadConstantHelper runs before UploadCalibration. This is the calibration-page
                // path; UploadThinLayerAction calls UploadCalibrationToGauge instead.
                PlusLoaderUploadHelper.UploadCalibration();
            }
            else
            {
                IsBusy(false, false, false);
                EnableUploadBtn(true);

                MessageBox.Show("Please check your Internet connection and try again.", "Internet Connection Error",
                    MessageBoxButton.OK);
            }
        }

        /// <summary>
        ///     Uploads the thin layer constants after validating the serial port and licenses
        /// </summary>
        internal static void UploadThinLayerAction()
        {
            // Same checks as UploadCalibrationConstantsAction, used from the thin-layer page. On a
            // license failure it re-enables the thin-layer upload button instead of the
            // calibration one.
            if (!TestConnection())
            {
                throw new Exception(
                    "Failed to connect to the gauge. Please check the connections and select correct Communication Port.");
            }

            if (License.UpdateCounter())
            {
                PlusLoaderUploadHelper.UploadConstantHelper();
                PlusLoaderUploadHelper.UploadCalibrationToGauge();
            }
            else
            {
                MainLayout.Instance.ThinLayerControl.btnUpload.IsEnabled = true;
                IsBusy(false, false, false);
                MessageBox.Show("Please check your Internet connection and try again.", "Internet Connection Error",
                    MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Creates a new PlusLoaderLicense and calls its UpdateCounter. The result of that call is
        /// not used here.
        /// </summary>
        public static void UpdateUserDefinedNumberService()
        {
            var licenseHelper = new PlusLoaderLicense();
            licenseHelper.UpdateCounter();
        }

        #region Local Methods

        /// <summary>
        ///     Disables print for upload operation
        /// </summary>
        public static void DisablePrint()
        {
            // The print button stays enabled when existing constants were read, so those can still
            // be printed. The printed data label is cleared in both cases.
            if (!ReadExistingConstants)
            {
                MainLayout.Instance.PrintViewControl.btnPrint.IsEnabled = false;
            }

            MainLayout.Instance.PrintViewControl.lblPrintData1.Content = string.Empty;
        }

        /// <summary>
        /// Checks the connection to the gauge
        /// </summary>
        public static bool TestConnection()
        {
            // Sends the status request and then blocks on a synchronous ReadLine for the reply. An
            // empty or null reply counts as no connection.
            SerialPortTerminal.SendStatusMessage();
            var statusMessage = SerialPortTerminal.ReadLine();
            if (string.IsNullOrEmpty(statusMessage))
            {
                return false;
            }

            // The reply is passed through EncryptDecryptContants and must then equal the expected
            // status text exactly, including the trailing carriage return and line feed. Any other
            // reply returns false.
            if (PlusLoaderCommunicationHelper.EncryptDecryptContants(statusMessage) == "$STATUS,OK\r\n")
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
