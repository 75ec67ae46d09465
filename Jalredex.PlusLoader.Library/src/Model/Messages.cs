/*
 * Supplies fixed user-facing text through static members that return strings, one of which builds
 * its text from the gauge model passed in.
 */
namespace Jalredex.PlusLoader.Library.Model
{
    /// <summary>
    /// All messages for notification purpose goes here.
    /// </summary>
    public static class Messages {
        /// <summary>
        /// Concatenation puts the model name into the first sentence, and a null model adds
        /// nothing. Each Environment.NewLine is followed by a space, so every later line starts
        /// indented by one character.
        /// </summary>
        public static string DownloadUploadInstruction(string gaugeModel) =>
            "It is time to enter the calibration constant that you wish to enter in this Jalredex Model " + gaugeModel + " gauge. You will have to type this value" + System.Environment.NewLine +
            " into next screen. If you would like to read calibration constant that are currently in the gauge and put these value as " + System.Environment.NewLine +
            " default value for the next screen. Then click Yes, this might be helpful, especially if you choose to reuse some of the old calibration " + System.Environment.NewLine +
            " constants. If you don't want to read the constant out of gauge into data entry positions in the  next screen click 'No'," + System.Environment.NewLine +
            " and these two screens have blank box where you can enter corresponding calibration data."; 

        public static string LicenseInfo()
        {
            return "License information here";
        }
        #region Private
        /// <summary>
        /// These private members return fixed connection and upload status text and can be reached
        /// only from inside this class.
        /// </summary>
        private static string ErroronStatus()
        {
            return "Connection to gauge failed.";
        }
        private static string SendCalgetError()
        {
            return "Gauge not ready for uploading constant";
        }
        private static string SendGaugeConstant()
        {
            return "SendGaugeConstant";
        }
        #endregion
    }
}
