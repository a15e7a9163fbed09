/*
 * Starts the desktop application: it hooks an unhandled-exception handler, then runs startup
 * checks in a fixed order, stopping with a message box at the first failure. It builds an
 * exception logger that fans out to a monthly text file, a window and e-mail. It then checks the
 * shared data folder exists and is writable and creates the settings and support files. Finally it
 * constructs the Workspace, publishes it through SetActiveWorkspace and runs its main form,
 * disposing the workspace and a named mutex on exit. LogMessage traces each stage only when a
 * particular command-line switch is present.
 */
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
using EntitySpaces.Loader;
using EntitySpaces.Interfaces;
using App.Support;

namespace Launcher
{
    internal static class Startup
    {
        /// <summary>
        /// Process-wide holder for the running workspace, typed as object; written only by
        /// SetActiveWorkspace and read back unchanged by GetActiveWorkspace.
        /// </summary>
        private static object activeWorkspace;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            AppDomain domain = AppDomain.CurrentDomain;
            // Subscribed before anything else runs so that failures during early startup reach
            // OnUnhandledException.
            domain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
            LogMessage(ResourceLookup.StringTable.GetString(185658));
            RunApplication(args);
        }

        /// <summary>
        /// This returns the workspace stored by SetActiveWorkspace. It is null until startup reaches
        /// that point.
        /// </summary>
        public static object GetActiveWorkspace()
        {
            return activeWorkspace;
        }

        /// <summary>
        /// Plain setter with no checks; startup passes the freshly constructed Workspace here
        /// before the main form runs.
        /// </summary>
        public static void SetActiveWorkspace(object value)
        {
            activeWorkspace = value;
        }

        private static void RunApplication(string[] args)
        {
            // Naming the thread makes the startup thread identifiable in diagnostics; it must
            // happen before any other thread-related logging.
            Thread.CurrentThread.Name = ResourceLookup.StringTable.GetString(185708);
            LogMessage(ResourceLookup.StringTable.GetString(185752));
            // Skin registration and form skinning have to be set up before any form is created,
            // including the workspace main form further down.
            OfficeSkins.Register();
            BonusSkins.Register();
            SkinManager.EnableFormSkins();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            LoggingUtilities.ExceptionLogger exceptionLogger = new LoggingUtilities.ExceptionLogger();
            // The log folder sits under the common data folder and is created on demand.
            string logFolder = Path.Combine(Paths.GetCommonAldaVioFolderPath(), ResourceLookup.StringTable.GetString(185784));
            if (!Directory.Exists(logFolder))
            {
                Directory.CreateDirectory(logFolder);
            }

            string fileNamePattern = ResourceLookup.StringTable.GetString(185796);
            DateTime now = DateTime.Now;
            // The file name is filled in from year, month and user name, so each user gets one log
            // file per month. The year and month come from one clock read, so they never mix
            // across a year boundary.
            string logFileName = string.Format(fileNamePattern, now.Year, now.Month, Environment.UserName);

            // All three loggers are attached to the same ExceptionLogger, so it dispatches each
            // exception to the file, window and e-mail targets.
            TextFileLogger textLogger = new TextFileLogger(logFileName, logFolder);
            exceptionLogger.AddLogger(textLogger);
            WindowLogger windowLogger = new WindowLogger(logFileName, logFolder);
            exceptionLogger.AddLogger(windowLogger);

            EmailLogger emailLogger = new EmailLogger();
            emailLogger.EmailFrom = ResourceLookup.StringTable.GetString(185862);
            emailLogger.EmailServer = ResourceLookup.StringTable.GetString(185904);
            emailLogger.EmailTo = ResourceLookup.StringTable.GetString(185940);
            emailLogger.Credential = new NetworkCredential(ResourceLookup.StringTable.GetString(185982), ResourceLookup.StringTable.GetString(186024));
            exceptionLogger.AddLogger(emailLogger);

            LogMessage(ResourceLookup.StringTable.GetString(186036));
            // Without the common folder nothing else can work, so startup ends here after telling
            // the user which path and product are affected.
            if (!Directory.Exists(Paths.GetCommonAldaVioFolderPath()))
            {
                MessageBox.Show(string.Format(StubHelpers.Echo(ResourceLookup.StringTable.GetString(186102)), Paths.GetCommonAldaVioFolderPath(), Application.ProductName));
                return;
            }

            LogMessage(ResourceLookup.StringTable.GetString(186358));
            // A throwaway file written into the common folder proves write access before settings
            // files are created there.
            string testFilePath = string.Format(ResourceLookup.StringTable.GetString(186446), Paths.GetCommonAldaVioFolderPath());
            TextWriter writer = null;
            try
            {
                // An IOException and any other failure show different messages. CloseWriter
                // ignores null, which covers the case where the StreamWriter constructor itself
                // threw.
                try
                {
                    writer = new StreamWriter(testFilePath);
                    now = DateTime.Now;
                    writer.WriteLine(now.ToShortTimeString());
                }
                catch (IOException)
                {
                    CloseWriter(writer);
                    MessageBox.Show(string.Format(StubHelpers.Echo(ResourceLookup.StringTable.GetString(186498)), Paths.GetCommonAldaVioFolderPath(), Application.ProductName));
                    return;
                }
                catch
                {
                    CloseWriter(writer);
                    MessageBox.Show(string.Format(StubHelpers.Echo(ResourceLookup.StringTable.GetString(186814)), Paths.GetCommonAldaVioFolderPath(), Application.ProductName));
                    return;
                }
            }
            finally
            {
                // Runs on every exit from the block, success or early return.
                CloseWriter(writer);
            }
            LogMessage(ResourceLookup.StringTable.GetString(187130));

            // Both settings steps report failure as false instead of throwing, and either failure
            // ends startup before the workspace exists.
            if (!SettingsUtilities.CreatePathsAndFilesIfNotFound())
            {
                MessageBox.Show(string.Format(StubHelpers.Echo(ResourceLookup.StringTable.GetString(187214)), Paths.GetCommonAldaVioFolderPath()));
                return;
            }

            if (!SettingsUtilities.CreateSupportPathsFile())
            {
                MessageBox.Show(string.Format(StubHelpers.Echo(ResourceLookup.StringTable.GetString(187596)), Paths.GetCommonAldaVioFolderPath(), Application.ProductName));
                return;
            }

            LogMessage(ResourceLookup.StringTable.GetString(188002));
            bool createdNew = true;
            // The mutex is named after the product and requested as initially owned. The
            // createdNew result is not read here; the mutex is simply held until the outer finally
            // disposes it.
            Mutex mutex = new Mutex(true, Application.ProductName, out createdNew);
            try
            {
                LogMessage(ResourceLookup.StringTable.GetString(188066));
                // The data provider factory is assigned before the Workspace is constructed, and
                // assigned again after it is published.
                esProviderFactory.Factory = new esDataProviderFactory();
                LogMessage(ResourceLookup.StringTable.GetString(188122));
                Workspace workspace = new Workspace(args);
                try
                {
                    // Published before Application.Run, so code running inside the main form can
                    // reach the workspace through GetActiveWorkspace.
                    SetActiveWorkspace(workspace);
                    LogMessage(ResourceLookup.StringTable.GetString(188204));
                    // Tags each logged exception with the workspace's application mode.
                    exceptionLogger.ExtraInfo = workspace.AppMode.ToString();
                    esProviderFactory.Factory = new esDataProviderFactory();
                    AppDomain domain = AppDomain.CurrentDomain;
                    // From here on, unhandled exceptions no longer trigger the message box in
                    // OnUnhandledException.
                    domain.UnhandledException -= new UnhandledExceptionEventHandler(OnUnhandledException);
                    LogMessage(ResourceLookup.StringTable.GetString(188260));
                    // Blocks until the main form closes; the finally blocks then dispose the
                    // workspace and the mutex, in that order.
                    Application.Run(workspace.MainForm);
                }
                finally
                {
                    if (workspace != null)
                        workspace.Dispose();
                }
            }
            finally
            {
                if (mutex != null)
                    mutex.Dispose();
            }
        }

        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The cast assumes the thrown object is an Exception. The message combines message,
            // stack trace, domain and product name in that order, matching the four format slots.
            Exception exception = (Exception)e.ExceptionObject;
            AppDomain domain = AppDomain.CurrentDomain;
            string format = ResourceLookup.StringTable.GetString(188342);
            object[] values = new object[4];
            values[0] = exception.Message;
            values[1] = exception.StackTrace;
            values[2] = domain.ToString();
            values[3] = Application.ProductName;
            MessageBox.Show(string.Format(format, values));
        }

        /// <summary>
        /// Tracing is opt-in: it returns at once unless the process command line contains the
        /// switch string. Any failure while logging is swallowed, so tracing can never stop
        /// startup.
        /// </summary>
        public static void LogMessage(string message)
        {
            bool enabled = Environment.CommandLine.Contains(ResourceLookup.StringTable.GetString(188404));
            if (!enabled)
            {
                return;
            }
            try
            {
                // Creates the event source on first use if it is missing, then writes the entry
                // under the product name.
                enabled = EventLog.SourceExists(Application.ProductName);
                if (!enabled)
                {
                    EventLog.CreateEventSource(Application.ProductName, ResourceLookup.StringTable.GetString(188420));
                }
                EventLog eventLog = new EventLog();
                eventLog.Source = Application.ProductName;
                eventLog.WriteEntry(message);
                eventLog.Dispose();
                // The same message is also appended to a file in the app-data directory, so each
                // call adds one line.
                string path = string.Concat(Paths.GetAppDataDir(), ResourceLookup.StringTable.GetString(188446));
                StreamWriter writer = File.AppendText(path);
                try
                {
                    try
                    {
                        writer.WriteLine(message);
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

        /// <summary>
        /// Null-tolerant close, used on paths where the writer may never have been opened.
        /// </summary>
        private static void CloseWriter(TextWriter writer)
        {
            if (writer != null)
                writer.Close();
        }
    }
}
