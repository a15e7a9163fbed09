using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace AldaVio
{
    /// <summary>
    /// Settings kept in plain XML files in the common folder, one file for each SettingsPaths
    /// store, and the support paths in their own XML file beside them.
    /// </summary>
    public static class SettingsUtilities
    {
        private const string SupportPathsFileName = "SupportPaths.xml";
        private const string SupportFolderName = "Support";
        internal const string BlocksFolderName = "Blocks";
        internal const string ShapesFolderName = "Shapes";
        private static readonly string[] DefaultSupportPathNames = { "PathGeneralConductor", "PathGeneralDuct", "PathGeneralPipe", "PathGeneralWire" };
        /// <summary>
        /// One lock covers every settings file and the support paths file. It serialises access
        /// within this process only.
        /// </summary>
        private static readonly object fileLock = new object();

        public static string GetProjectSetting(SettingsPaths path, string key, string defaultValue)
        {
            string value = ReadValue(GetSettingsFile(path), key);
            // A missing file or missing key gives the default. A key stored with an empty value
            // returns the empty string instead.
            return value ?? defaultValue;
        }

        public static T GetProjectSetting<T>(SettingsPaths path, string key, T defaultValue)
        {
            string value = ReadValue(GetSettingsFile(path), key);
            if (value == null)
                return defaultValue;
            try
            {
                // Converts with the invariant culture, so "1.5" reads the same under any locale. A
                // value that cannot be converted gives the default instead of an exception.
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static void SetProjectSetting(SettingsPaths path, string key, string value)
        {
            WriteValue(GetSettingsFile(path), key, value);
        }

        /// <summary>
        /// Creates the common folder, its sub-folders and the settings files when they are missing.
        /// False when any of them cannot be created.
        /// </summary>
        public static bool CreatePathsAndFilesIfNotFound()
        {
            try
            {
                string common = Paths.GetCommonAldaVioFolderPath();
                Directory.CreateDirectory(common);
                Directory.CreateDirectory(Path.Combine(common, SupportFolderName));
                Directory.CreateDirectory(Path.Combine(common, BlocksFolderName));
                Directory.CreateDirectory(Path.Combine(common, ShapesFolderName));
                // Concatenated rather than combined, so the resource string must begin with its
                // own separator.
                Directory.CreateDirectory(string.Concat(Path.Combine(common, ShapesFolderName), ResourceLookup.StringTable.GetString(41688)));
                string scripts = Path.Combine(common, ResourceLookup.StringTable.GetString(170758));
                Directory.CreateDirectory(scripts);
                Directory.CreateDirectory(Path.Combine(common, ResourceLookup.StringTable.GetString(170704)));
                // Overwrites the copy each time, so the script always matches the one shipped
                // beside the program.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LibrarySchema.sql"), Path.Combine(scripts, ResourceLookup.StringTable.GetString(170776)), true);
                // Every SettingsPaths value gets a file with an empty settings root. Existing
                // files are kept as they are.
                foreach (SettingsPaths store in Enum.GetValues(typeof(SettingsPaths)))
                {
                    string file = GetSettingsFile(store);
                    if (!File.Exists(file))
                        new XDocument(new XElement("settings")).Save(file);
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure returns false, and the folders and files created before it stay in
                // place.
                return false;
            }
        }

        /// <summary>
        /// Writes the support paths file with the default paths when it is missing.
        /// </summary>
        public static bool CreateSupportPathsFile()
        {
            try
            {
                // An existing file is left alone, so paths the user has changed survive.
                if (!File.Exists(GetSupportPathsFile()))
                    WriteSupportPathXML();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Restores the default support paths.
        /// </summary>
        public static void WriteSupportPathXML()
        {
            string supportFolder = Path.Combine(Paths.GetCommonAldaVioFolderPath(), SupportFolderName);
            lock (fileLock)
            {
                // Every default name points to the Support folder. Any support paths already in
                // the file are replaced.
                new XDocument(new XElement("settings",
                    DefaultSupportPathNames.Select(name => new XElement("setting", new XAttribute("name", name), new XAttribute("value", supportFolder))))).Save(GetSupportPathsFile());
            }
        }

        internal static string ReadSupportPath(string name)
        {
            // Callers pass a support path variable with or without its surrounding percent signs.
            return ReadValue(GetSupportPathsFile(), name.Trim('%'));
        }

        internal static void WriteSupportPath(string name, string path)
        {
            // The name is stored exactly as given. ReadSupportPath strips percent signs before it
            // looks up, so a name written with them is never found.
            WriteValue(GetSupportPathsFile(), name, path);
        }

        private static string GetSettingsFile(SettingsPaths path)
        {
            // The file name comes from the enum member's name, so store X uses "X.settings.xml".
            // Renaming a member leaves its old file behind.
            return Path.Combine(Paths.GetCommonAldaVioFolderPath(), path + ".settings.xml");
        }

        private static string GetSupportPathsFile()
        {
            return Path.Combine(Paths.GetCommonAldaVioFolderPath(), SupportPathsFileName);
        }

        private static string ReadValue(string file, string key)
        {
            lock (fileLock)
            {
                if (!File.Exists(file))
                    return null;
                // The first setting whose name matches wins, compared case-sensitively.
                XElement setting = XDocument.Load(file).Root.Elements("setting").FirstOrDefault(e => (string)e.Attribute("name") == key);
                return setting == null ? null : (string)setting.Attribute("value");
            }
        }

        private static void WriteValue(string file, string key, string value)
        {
            lock (fileLock)
            {
                // Creates the folder, so a write also works before CreatePathsAndFilesIfNotFound
                // has run.
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                XDocument document = File.Exists(file) ? XDocument.Load(file) : new XDocument(new XElement("settings"));
                XElement setting = document.Root.Elements("setting").FirstOrDefault(e => (string)e.Attribute("name") == key);
                if (setting == null)
                    document.Root.Add(setting = new XElement("setting", new XAttribute("name", key)));
                // Null is stored as the empty string, so it reads back as "" rather than the
                // caller's default.
                setting.SetAttributeValue("value", value ?? string.Empty);
                // The file is written beside and then put in place, so a reader in another
                // process never meets a half-written file.
                string written = file + "." + Guid.NewGuid().ToString("N");
                // The GUID gives each write its own side file, so two writes never share one.
                document.Save(written);
                // File.Replace needs an existing target, so the first write of a file moves it in
                // place instead.
                if (File.Exists(file))
                    File.Replace(written, file, null);
                else
                    File.Move(written, file);
            }
        }
    }
}
