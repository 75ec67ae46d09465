using System;
using System.IO;

namespace Jalredex.PlusLoader.Library
{
    /// <summary>
    /// Where the licence file is kept: a folder of the program's own under the common
    /// application data.
    /// </summary>
    public static class LicenseConfiguration
    {
        public static string ApplicationDirectory
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Jalredex", "PlusLoader"); }
        }

        public static string LicenseFilePath
        {
            get { return Path.Combine(ApplicationDirectory, "PlusLoader.lic"); }
        }
    }
}
