using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using AldaVio;
using LoggingUtilities;
using Xunit;

namespace AldaVio.Tests
{
    /// <summary>
    /// Starts the real program in its own process, and tests the settings and logging helpers on
    /// their own.
    /// </summary>
    public class StartupTests
    {
        [Fact]
        public void J1_StartRunsMainStepsAndLeavesLogSettingsAndSupportFiles()
        {
            string common = Paths.GetCommonAldaVioFolderPath();
            string workDir = Path.Combine(Path.GetTempPath(), "aldavio-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(workDir);
            // Other tests write single support paths; the start must write the defaults itself.
            File.Delete(Path.Combine(common, "SupportPaths.xml"));
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AldaVio.exe");
            // Each run gets a new working folder, so the writability file found there can only
            // come from this run. RedirectStandardError needs UseShellExecute to be false.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\"") { WorkingDirectory = workDir, UseShellExecute = false, RedirectStandardError = true };
            using (Process process = Process.Start(info))
            {
                string logFolder = Path.Combine(common, ResourceLookup.StringTable.GetString(185784));
                string writabilityFile = Path.Combine(workDir, ResourceLookup.StringTable.GetString(186446));
                DateTime until = DateTime.Now.AddSeconds(60);
                // Polls every 500 ms, for up to 60 seconds, until all four start-up outputs exist.
                while (DateTime.Now < until && !(File.Exists(writabilityFile) && Directory.Exists(logFolder) && Directory.GetFiles(logFolder).Length > 0 && File.Exists(Path.Combine(common, "SupportPaths.xml"))))
                    Thread.Sleep(500);
                // The extra two seconds let a crash that happens after the files appear show up as
                // an exited process.
                Thread.Sleep(2000);
                bool running = !process.HasExited;
                if (running)
                    process.Kill();
                // Standard error is read only when the process has already ended, so the message
                // carries its crash output.
                Assert.True(running, "the program ended during start-up: " + (running ? "" : process.StandardError.ReadToEnd()));
                Assert.True(File.Exists(writabilityFile));
                Assert.NotEmpty(Directory.GetFiles(logFolder));
                Assert.True(File.Exists(Path.Combine(common, "Application.settings.xml")));
                Assert.Equal(Path.Combine(common, "Support"), Paths.GetSupportPath("PathGeneralWire"));
            }
        }

        [Fact]
        public void J1_SettingsRoundTripAndDefaultWhenMissing()
        {
            Assert.True(SettingsUtilities.CreatePathsAndFilesIfNotFound());
            string key = "test-" + Guid.NewGuid().ToString("N");
            Assert.Equal("fallback", SettingsUtilities.GetProjectSetting(SettingsPaths.Application, key, "fallback"));
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, key, "True");
            // The stored text "True" is read back as the bool true.
            Assert.True(SettingsUtilities.GetProjectSetting<bool>(SettingsPaths.Application, key, false));
            // A key written to Application is not visible through Configuration.
            Assert.Equal("fallback", SettingsUtilities.GetProjectSetting(SettingsPaths.Configuration, key, "fallback"));
        }

        [Fact]
        public void J2_LoggedExceptionReachesTextFileAndMail()
        {
            string folder = Path.Combine(Path.GetTempPath(), "aldavio-log-" + Guid.NewGuid().ToString("N"));
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string mail = null;
            // The server thread keeps the whole SMTP exchange so the test can search it.
            Thread server = new Thread(() => mail = ReceiveOneMail(listener));
            server.Start();

            ExceptionLogger logger = new ExceptionLogger();
            logger.ExtraInfo = AppModes.Standard.ToString();
            TextFileLogger textLogger = new TextFileLogger("log.txt", folder);
            logger.AddLogger(textLogger);
            EmailLogger emailLogger = new EmailLogger();
            emailLogger.EmailFrom = "program@localhost";
            emailLogger.EmailTo = "support@localhost";
            // The server is given as host:port, so the mail goes to the local listener.
            emailLogger.EmailServer = "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            logger.AddLogger(emailLogger);

            logger.LogException(new InvalidOperationException("broken part"));
            // Waits at most 10 seconds, so a mail that never comes fails on NotNull instead of
            // hanging the test.
            server.Join(10000);
            listener.Stop();

            string text = File.ReadAllText(textLogger.LogFilePath);
            Assert.Contains("broken part", text);
            Assert.Contains("Standard", text);
            Assert.NotNull(mail);
            Assert.Contains("broken part", mail);
            Assert.Contains("support@localhost", mail);
        }

        /// <summary>
        /// Plays a minimal SMTP server for one connection. It greets with 220 and answers every
        /// command with 250. DATA gets 354, and the lines after it count as message text up to the
        /// single "." line. QUIT gets 221 and ends the loop. Returns every line received.
        /// </summary>
        private static string ReceiveOneMail(TcpListener listener)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            using (StreamReader reader = new StreamReader(stream, Encoding.ASCII))
            using (StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
            {
                StringBuilder received = new StringBuilder();
                writer.WriteLine("220 localhost");
                bool inData = false;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    received.AppendLine(line);
                    if (inData)
                    {
                        if (line == ".") { inData = false; writer.WriteLine("250 OK"); }
                        continue;
                    }
                    if (line.StartsWith("DATA")) { inData = true; writer.WriteLine("354 go on"); }
                    else if (line.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                    else writer.WriteLine("250 OK");
                }
                return received.ToString();
            }
        }
    }
}
