/*
 * Holds a single compile-time string constant, an address for update releases.
 */
namespace Jalredex.PlusLoader.Presentation.Helper
{
    public static class AppSetting
    {
        public const string UpdateReleaseUrl = "https://releases.example/PlusLoaderReleases";
    }
}
