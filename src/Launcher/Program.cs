using System;
using System.Windows.Forms;
using DevExpress.UserSkins;
using DevExpress.Skins;
using LoggingUtilities;
using AldaVio;
using System.IO;
using System.Net;
using System.Threading;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using EntitySpaces.Loader;
using EntitySpaces.Interfaces;

namespace Launcher
{
    internal static class Startup
    {
        private static object activeWorkspace;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // The handler is subscribed before anything else, so failures in early startup,
            // including logging setup, are shown to the user.
            AppDomain domain = AppDomain.CurrentDomain;
            domain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
            LogMessage(ResourceLookup.StringTable.GetString(185658));
            RunApplication(args);
        }

        /// <summary>
        /// This returns the workspace stored by StoreWorkspace. It is null until startup reaches
        /// that point.
        /// </summary>
        public static object GetActiveWorkspace()
        {
            return activeWorkspace;
        }

        public static void SetActiveWorkspace(object value)
        {
            activeWorkspace = value;
        }

        private static void RunApplication(string[] args)
        {
            // Naming the UI thread makes it identifiable in debuggers and diagnostics.
            SetThreadName(GetCurrentThread(), ResourceLookup.StringTable.GetString(185708));
            LogText(ResourceLookup.StringTable.GetString(185752));
            // Skins must be registered and form skinning enabled before any DevExpress form is
            // created. Otherwise forms use the default look.
            OfficeSkins.Register();
            BonusSkins.Register();
            SkinManager.EnableFormSkins();
            // Visual styles and the text-rendering default must be set before the first window is
            // created. Application.SetCompatibleTextRenderingDefault throws once a window exists.
            ApplyVisualStyles();
            SetTextRenderingCompatibility(false);

            LoggingUtilities.ExceptionLogger exceptionLogger = new LoggingUtilities.ExceptionLogger();
            string logFolder = (string)CombinePath(GetCommonFolderPath(), ResourceLookup.StringTable.GetString(185784));
            if (!DirectoryExists(logFolder))
            {
                EnsureDirectory(logFolder);
            }

            string fileNamePattern = ResourceLookup.StringTable.GetString(185796);
            DateTime now = GetNow();
            // The year and month come from one clock read, so they never mix across a year
            // boundary.
            object year = now.Year;
            // The file name is filled in from year, month and user name, so each user gets one log
            // file per month.
            string logFileName = (string)FormatLogFileName(fileNamePattern, year, now.Month, Environment.UserName);

            TextFileLogger textLogger = new TextFileLogger(logFileName, logFolder);
            exceptionLogger.AddLogger(textLogger);
            // The window logger gets the same name and folder as the text logger, so both point at
            // the same log file.
            WindowLogger windowLogger = new WindowLogger(logFileName, logFolder);
            exceptionLogger.AddLogger(windowLogger);

            EmailLogger emailLogger = new EmailLogger();
            emailLogger.EmailFrom = ResourceLookup.StringTable.GetString(185862);
            emailLogger.EmailServer = ResourceLookup.StringTable.GetString(185904);
            emailLogger.EmailTo = ResourceLookup.StringTable.GetString(185940);
            emailLogger.Credential = new NetworkCredential(ResourceLookup.StringTable.GetString(185982), ResourceLookup.StringTable.GetString(186024));
            exceptionLogger.AddLogger(emailLogger);

            LogText(ResourceLookup.StringTable.GetString(186036));
            // If the common folder is missing, startup stops with a message. The check comes after
            // the log folder was created, so creating that folder can bring the parent into
            // existence first.
            if (!DirectoryExists(GetCommonFolderPath()))
            {
                ShowMessage(FormatMessage(GetLocalizedString(ResourceLookup.StringTable.GetString(186102)), GetCommonFolderPath(), GetProductName()));
                return;
            }

            LogText(ResourceLookup.StringTable.GetString(186358));
            string testFilePath = (string)FormatText(ResourceLookup.StringTable.GetString(186446), Paths.GetCommonAldaVioFolderPath());
            TextWriter writer = null;
            // Opening and writing a small file in the common folder proves the folder is writable.
            // Checking that it exists is not enough, and setup must stop before any support files
            // are created.
            try
            {
                try
                {
                    writer = new StreamWriter(testFilePath);
                    now = GetNow();
                    WriteLogLine(writer, now.ToShortTimeString());
                }
                catch (IOException)
                {
                    CloseWriter(writer);
                    ShowMessage(FormatMessage(GetLocalizedString(ResourceLookup.StringTable.GetString(186498)), GetCommonFolderPath(), Application.ProductName));
                    return;
                }
                catch
                {
                    CloseWriter(writer);
                    MessageBox.Show((string)FormatMessage(GetLocalizedString(ResourceLookup.StringTable.GetString(186814)), GetCommonFolderPath(), GetProductName()));
                    return;
                }
            }
            finally
            {
                // CloseWriter ignores null, so this is harmless when the StreamWriter constructor
                // threw before anything was assigned.
                CloseWriter(writer);
            }
            LogText(ResourceLookup.StringTable.GetString(187130));

            // Support files and paths are created only after the writability test passes. A false
            // result stops startup before any data access.
            if (!SettingsUtilities.CreatePathsAndFilesIfNotFound())
            {
                ShowMessage(FormatText(GetLocalizedString(ResourceLookup.StringTable.GetString(187214)), GetCommonFolderPath()));
                return;
            }

            if (!CreateSupportPaths())
            {
                ShowMessage(FormatMessage(GetLocalizedString(ResourceLookup.StringTable.GetString(187596)), GetCommonFolderPath(), GetProductName()));
                return;
            }

            LogText(ResourceLookup.StringTable.GetString(188002));
            bool createdNew = true;
            // The mutex is created already owned, keyed on the product name, and is disposed only
            // after Application.Run returns, so it is held for the whole session.
            Mutex mutex = new Mutex(true, (string)GetProductName(), out createdNew);
            try
            {
                LogText(ResourceLookup.StringTable.GetString(188066));
                esProviderFactory.Factory = new esDataProviderFactory();
                LogText(ResourceLookup.StringTable.GetString(188122));
                Workspace workspace = new Workspace(args);
                try
                {
                    StoreWorkspace(workspace);
                    LogText(ResourceLookup.StringTable.GetString(188204));
                    // The application mode is attached to every exception report as extra
                    // information.
                    exceptionLogger.ExtraInfo = GetAppMode(workspace).ToString();
                    // The provider factory is assigned again after the workspace is built, so the
                    // data layer uses a fresh factory even if Workspace construction changed it.
                    esProviderFactory.Factory = new esDataProviderFactory();
                    AppDomain domain = (AppDomain)GetCurrentDomain();
                    // Unsubscribing here means exceptions raised while the main form runs no
                    // longer reach OnUnhandledException, so its message box covers only startup up
                    // to this point.
                    RemoveUnhandledHandler(domain, new UnhandledExceptionEventHandler(OnUnhandledException));
                    LogText(ResourceLookup.StringTable.GetString(188260));
                    Application.Run((Form)GetMainForm(workspace));
                }
                finally
                {
                    // The workspace is disposed even when Application.Run throws, so its resources
                    // are released on every exit path.
                    if (workspace != null)
                        DisposeResource(workspace);
                }
            }
            finally
            {
                if (mutex != null)
                    DisposeResource(mutex);
            }
        }

        /// <summary>
        /// Shows the message, stack trace, domain and product name in a message box. It reports the
        /// failure but does not prevent the process from terminating.
        /// </summary>
        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception exception = (Exception)GetExceptionObject(e);
            AppDomain domain = (AppDomain)GetCurrentDomain();
            string format = ResourceLookup.StringTable.GetString(188342);
            object[] values = new object[4];
            values[0] = GetExceptionMessage(exception);
            values[1] = GetExceptionStackTrace(exception);
            values[2] = domain.ToString();
            values[3] = GetProductName();
            ShowMessage(FormatWithArgs(format, values));
        }

        public static void LogMessage(string message)
        {
            // Diagnostic logging is opt-in: it runs only when the raw command line contains the
            // switch text. Startup normally pays no event-log or file cost.
            bool enabled = ContainsText(GetCommandLine(), ResourceLookup.StringTable.GetString(188404));
            if (!enabled)
            {
                return;
            }
            // Every failure here is swallowed, including missing rights to create an event source
            // or an unwritable app-data file. A logging problem must never stop the application
            // from starting.
            try
            {
                enabled = EventSourceExists(GetProductName());
                if (!enabled)
                {
                    // Creating an event source needs administrative rights. Without them this
                    // throws, and the outer catch skips the rest of the logging.
                    CreateEventLogSource(GetProductName(), ResourceLookup.StringTable.GetString(188420));
                }
                EventLog eventLog = new EventLog();
                SetEventSource(eventLog, GetProductName());
                WriteEventEntry(eventLog, message);
                DisposeResource(eventLog);
                // The two parts are joined by plain concatenation, not Path.Combine, so the second
                // string must carry its own separator.
                string path = (string)JoinText(GetAppDataFolder(), ResourceLookup.StringTable.GetString(188446));
                StreamWriter writer = (StreamWriter)OpenAppendWriter(path);
                try
                {
                    try
                    {
                        WriteLogLine(writer, message);
                    }
                    catch (Exception)
                    {
                    }
                }
                finally
                {
                    CloseWriter(writer);
                }
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentThread()
        {
            return Thread.CurrentThread;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetThreadName(object thread, object name)
        {
            ((Thread)thread).Name = (string)name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogText(object text)
        {
            LogMessage((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyVisualStyles()
        {
            Application.EnableVisualStyles();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextRenderingCompatibility(bool value)
        {
            Application.SetCompatibleTextRenderingDefault(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCommonFolderPath()
        {
            return Paths.GetCommonAldaVioFolderPath();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombinePath(object first, object second)
        {
            return Path.Combine((string)first, (string)second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object path)
        {
            return Directory.Exists((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EnsureDirectory(object path)
        {
            return Directory.CreateDirectory((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatLogFileName(object format, object arg0, object arg1, object arg2)
        {
            return string.Format((string)format, arg0, arg1, arg2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLocalizedString(object text)
        {
            return App.Support.StubHelpers.Echo((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProductName()
        {
            return Application.ProductName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatMessage(object format, object arg0, object arg1)
        {
            return string.Format((string)format, arg0, arg1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessage(object text)
        {
            return MessageBox.Show((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatText(object format, object arg0)
        {
            return string.Format((string)format, arg0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteLogLine(object writer, object line)
        {
            ((TextWriter)writer).WriteLine((string)line);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseWriter(object writer)
        {
            // Null is accepted so callers can close a writer that was never opened.
            if (writer != null)
                ((TextWriter)writer).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CreateSupportPaths()
        {
            return SettingsUtilities.CreateSupportPathsFile();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StoreWorkspace(object workspace)
        {
            SetActiveWorkspace(workspace);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static AppModes GetAppMode(object workspace)
        {
            return ((Workspace)workspace).AppMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentDomain()
        {
            return AppDomain.CurrentDomain;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveUnhandledHandler(object domain, object handler)
        {
            ((AppDomain)domain).UnhandledException -= (UnhandledExceptionEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMainForm(object workspace)
        {
            return ((Workspace)workspace).MainForm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeResource(object resource)
        {
            ((IDisposable)resource).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionObject(object args)
        {
            return ((UnhandledExceptionEventArgs)args).ExceptionObject;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionStackTrace(object exception)
        {
            return ((Exception)exception).StackTrace;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatWithArgs(object format, object args)
        {
            return string.Format((string)format, (object[])args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCommandLine()
        {
            return Environment.CommandLine;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsText(object text, object value)
        {
            return ((string)text).Contains((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EventSourceExists(object source)
        {
            return EventLog.SourceExists((string)source);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CreateEventLogSource(object source, object logName)
        {
            EventLog.CreateEventSource((string)source, (string)logName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEventSource(object eventLog, object source)
        {
            ((EventLog)eventLog).Source = (string)source;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteEventEntry(object eventLog, object message)
        {
            ((EventLog)eventLog).WriteEntry((string)message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAppDataFolder()
        {
            return Paths.GetAppDataDir();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JoinText(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object OpenAppendWriter(object path)
        {
            return File.AppendText((string)path);
        }
    }
}
