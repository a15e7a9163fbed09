using System;
using System.Drawing;
using System.IO;

namespace AldaVio
{
    /// <summary>
    /// The running program: its command line, folders, library data and main window. The
    /// constructor builds everything a window needs and shows no dialog.
    /// </summary>
    public partial class Workspace : IDisposable
    {
        private readonly string[] commandLineArgs;
        private bool disposed;

        public Workspace(string[] args)
        {
            commandLineArgs = args ?? new string[0];
            LoadBehindSplash();
        }

        public AppModes AppMode
        {
            get { return AppModes.Standard; }
        }

        public string[] CommandLineArgs
        {
            get { return commandLineArgs; }
        }

        public Icon ProgramIcon
        {
            get { return SystemIcons.Application; }
        }

        public string AppVersion
        {
            get { return typeof(Workspace).Assembly.GetName().Version.ToString(); }
        }

        /// <summary>
        /// The common blocks folder, ending with a path separator.
        /// </summary>
        public string GetCommonBlocksFolder()
        {
            return Path.Combine(Paths.GetCommonAldaVioFolderPath(), SettingsUtilities.BlocksFolderName) + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// The root folder of the shape files.
        /// </summary>
        public string GetShapesFolder()
        {
            return Path.Combine(Paths.GetCommonAldaVioFolderPath(), SettingsUtilities.ShapesFolderName);
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            CloseLibraryData();
        }
    }
}
