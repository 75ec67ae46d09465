using System.Linq;

namespace Jalredex.PlusLoader.Library
{
    /// <summary>
    /// What passes over the gauge link: the line being uploaded, the outcome of the last upload,
    /// and the link's character encoding.
    /// </summary>
    public static class PlusLoaderCommunicationHelper
    {
        /// <summary>
        /// The constants line being uploaded to the gauge and the web service.
        /// </summary>
        public static string GaugeConstant { get; set; }

        /// <summary>
        /// Whether the gauge stored the last upload.
        /// </summary>
        public static bool IsSuccessfull { get; set; }

        /// <summary>
        /// The text shown to the user about the last upload.
        /// </summary>
        public static string Message { get; set; }

        /// <summary>
        /// The gauge link's encoding: each printable character ('!' to '~') is turned half way
        /// round that range of 94, so applying it twice gives the text back. Spaces, CR and LF stay
        /// as they are, so lines can still be read off the port.
        /// </summary>
        public static string EncryptDecryptContants(string text)
        {
            return new string(text.Select(c => c >= '!' && c <= '~' ? (char) ('!' + (c - '!' + 47) % 94) : c).ToArray());
        }
    }
}
