using System;
using System.IO.Ports;
using System.Windows;
using Jalredex.PlusLoader.Library;
using Jalredex.PlusLoader.Library.Model;
using Jalredex.PlusLoader.Presentation.Utility;

namespace Jalredex.PlusLoader.Presentation.Helper
{
    /// <summary>
    /// The gauge's serial port. Every line sent or read goes through the gauge link's encoding,
    /// PlusLoaderCommunicationHelper.EncryptDecryptContants.
    /// </summary>
    public static class SerialPortTerminal
    {
        /// <summary>
        /// One port object for the session; its name follows port when it is next opened.
        /// </summary>
        private static readonly SerialPort serialPort = new SerialPort { ReadTimeout = 5000 };
        private static bool isRegistered;
        private static string calgetReply = string.Empty;

        /// <summary>
        /// The name of the port to use, for example "COM3".
        /// </summary>
        public static string port { get; set; }

        /// <summary>
        /// While true, what the gauge sends is read as its reply to CALGET; otherwise it is left
        /// for ReadLine.
        /// </summary>
        public static bool IsCalget { get; set; }

        /// <summary>
        /// Opens the port when needed and writes the encoded text.
        /// </summary>
        public static void SendData(string text)
        {
            if (serialPort.IsOpen && serialPort.PortName != port)
            {
                serialPort.Close();
            }

            if (!serialPort.IsOpen)
            {
                serialPort.PortName = port;
                serialPort.Open();
            }

            serialPort.Write(PlusLoaderCommunicationHelper.EncryptDecryptContants(text));
        }

        /// <summary>
        /// One line as the gauge sent it, with its CR LF; empty when the gauge does not answer in
        /// time.
        /// </summary>
        public static string ReadLine()
        {
            try
            {
                return serialPort.ReadLine() + serialPort.NewLine;
            }
            catch (TimeoutException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Sends "status" on the port chosen in the configuration.
        /// </summary>
        public static void SendStatusMessage()
        {
            port = GaugeConfiguration.Instance.PortNumber;
            SendData("status\r");
        }

        public static void CloseSerialPort()
        {
            if (serialPort.IsOpen)
            {
                serialPort.Close();
            }
        }

        /// <summary>
        /// Attaches the handler for the gauge's reply to CALGET, once.
        /// </summary>
        public static void RegisterDataRecievedEvent()
        {
            if (!isRegistered)
            {
                serialPort.DataReceived += SerialPort_DataReceived;
                isRegistered = true;
            }
        }

        /// <summary>
        /// Asks the gauge for its constants; the reply arrives through the DataReceived handler.
        /// </summary>
        public static string CalGetEvents(string command)
        {
            calgetReply = string.Empty;
            IsCalget = true;
            SendData(command);
            return command;
        }

        /// <summary>
        /// One step of the CALSTORE exchange. On the gauge's ready reply it sends the constants and
        /// returns the gauge's next line; on its answer it sets the outcome of the upload. No answer
        /// throws, so the caller tries again.
        /// </summary>
        public static string GaugeCommunication(string reply)
        {
            string text = PlusLoaderCommunicationHelper.EncryptDecryptContants(reply);
            if (string.IsNullOrEmpty(text))
            {
                throw new TimeoutException("The gauge did not answer.");
            }

            if (text.StartsWith("$CALSTORE,READY"))
            {
                SendData(PlusLoaderCommunicationHelper.GaugeConstant + "\r");
                return ReadLine();
            }

            PlusLoaderCommunicationHelper.IsSuccessfull = text.StartsWith("$CALSTORE,OK");
            PlusLoaderCommunicationHelper.Message = PlusLoaderCommunicationHelper.IsSuccessfull
                ? "The calibration constants were uploaded to the gauge."
                : "The gauge did not store the calibration constants: " + text.Trim();
            return reply;
        }

        /// <summary>
        /// Collects the reply to CALGET; once the whole line has come, it fills the forms on the UI
        /// thread and ends the busy state.
        /// </summary>
        private static void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (!IsCalget)
            {
                return;
            }

            calgetReply += serialPort.ReadExisting();
            if (!calgetReply.Contains("\n"))
            {
                return;
            }

            IsCalget = false;
            string line = PlusLoaderCommunicationHelper.EncryptDecryptContants(calgetReply).TrimEnd('\r', '\n');
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    GaugeConfigurationAction.MapGaugeConstant(line);
                    GaugeConfigurationAction.InvokeCalibrationMethod();
                }
                catch (Exception)
                {
                    MessageBox.Show("The gauge's reply could not be read: " + line, null, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                finally
                {
                    GaugeConfigurationAction.IsBusy(false, false, false);
                    GaugeConfigurationAction.EnableConfigurationView(true);
                }
            }));
        }
    }
}
