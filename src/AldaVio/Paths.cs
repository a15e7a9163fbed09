using System;
using System.IO;

namespace AldaVio
{
    /// <summary>
    /// The folders the program keeps its data in, and the named support paths.
    /// </summary>
    public static class Paths
    {
        private const string ProductFolderName = "AldaVio";

        /// <summary>
        /// The folder shared by all users of this machine (logs, settings, support files).
        /// </summary>
        public static string GetCommonAldaVioFolderPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ProductFolderName);
        }

        /// <summary>
        /// The per-user data folder, without a trailing separator.
        /// </summary>
        public static string GetAppDataDir()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProductFolderName);
        }

        /// <summary>
        /// The folder stored under the name, or the common folder when none is stored.
        /// </summary>
        public static string GetSupportPath(string name)
        {
            string path = SettingsUtilities.ReadSupportPath(name);
            return string.IsNullOrEmpty(path) ? GetCommonAldaVioFolderPath() : path;
        }

        public static void SetSupportPath(string name, string path)
        {
            SettingsUtilities.WriteSupportPath(name, path);
        }
    }
}
