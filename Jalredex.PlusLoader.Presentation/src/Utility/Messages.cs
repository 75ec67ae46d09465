/*
 * Holds a compile-time message constant that asks the user to renew the license before uploading.
 */
namespace Jalredex.PlusLoader.Presentation.Utility
{
    public static class Messages
    {
        public const string LicenseExpiredMsg = "To upload the calibration constant please renew license.";
      
    }
}
