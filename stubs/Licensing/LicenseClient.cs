// Stand-in for the licensing library and its activation server, which can't be had here.
// It always refuses: no licence file loads, and every activation or server call fails with an
// error in the library's "text:code" form. Nothing here makes or accepts a key.
namespace Licensing
{
    /// <summary>
    /// The last failure: its text and code.
    /// </summary>
    public class LicenseError
    {
        public LicenseError(string text, int code)
        {
            ErrorString = text + ":" + code;
        }

        /// <summary>
        /// "text:code".
        /// </summary>
        public string ErrorString { get; }
    }

    /// <summary>
    /// The licence as the library holds it; every call is refused.
    /// </summary>
    public class LicenseClient
    {
        /// <summary>
        /// The License ID or the password was not validated.
        /// </summary>
        public const int RefusedIdOrPassword = 5008;

        /// <summary>
        /// There is no valid licence for the call.
        /// </summary>
        public const int InvalidLicenseStatus = 5017;

        public LicenseError LastError { get; private set; }

        public bool LoadFile(string path)
        {
            return Refuse("No licence file could be loaded", InvalidLicenseStatus);
        }

        public bool Activate(int licenseId, string password)
        {
            return Refuse("The activation server refused License ID " + licenseId, RefusedIdOrPassword);
        }

        /// <summary>
        /// Any other call on the licence: validation, refresh or a counter change.
        /// </summary>
        public bool Call(string name)
        {
            return Refuse(name + " was refused: there is no valid licence", InvalidLicenseStatus);
        }

        private bool Refuse(string text, int code)
        {
            LastError = new LicenseError(text, code);
            return false;
        }
    }
}
