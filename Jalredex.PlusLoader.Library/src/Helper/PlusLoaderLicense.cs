using Licensing;

namespace Jalredex.PlusLoader.Library
{
    /// <summary>
    /// The program's licence over the licensing library: activation, validation and the upload
    /// credit counter.
    /// </summary>
    public class PlusLoaderLicense
    {
        private readonly LicenseClient client = new LicenseClient();

        /// <summary>
        /// Uploads left on the licence, as the status bar shows them.
        /// </summary>
        public static string licenseCounterRemaning { get; private set; }

        public static string CustomerID { get; private set; }

        public static string CustomerName { get; private set; }

        public int LicenseID { get; private set; }

        public int UserDefinedNumber1 { get; private set; }

        public LicenseError LastError
        {
            get { return client.LastError; }
        }

        public bool LoadFile(string path)
        {
            return client.LoadFile(path);
        }

        public bool ActivateOnline(int licenseId, string password)
        {
            return client.Activate(licenseId, password);
        }

        public bool ReactivationValidation()
        {
            return client.Call(nameof(ReactivationValidation));
        }

        public bool RefreshLicense()
        {
            return client.Call(nameof(RefreshLicense));
        }

        public bool IsValid()
        {
            return client.Call(nameof(IsValid));
        }

        /// <summary>
        /// Takes one upload credit.
        /// </summary>
        public bool UpdateCounter()
        {
            return client.Call(nameof(UpdateCounter));
        }

        /// <summary>
        /// Gives one upload credit back.
        /// </summary>
        public bool DecrementCounter()
        {
            return client.Call(nameof(DecrementCounter));
        }
    }
}
