using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace LoggingUtilities
{
    /// <summary>
    /// A place an exception report goes to.
    /// </summary>
    public abstract class LoggerImplementation
    {
        public abstract void LogError(string report);
    }

    /// <summary>
    /// Hands each exception that reaches the program's UI thread to all of its loggers, with the
    /// extra information attached to the report.
    /// </summary>
    public class ExceptionLogger
    {
        private readonly List<LoggerImplementation> loggers = new List<LoggerImplementation>();

        public ExceptionLogger()
        {
            Application.ThreadException += new ThreadExceptionEventHandler(OnThreadException);
        }

        public string ExtraInfo { get; set; }

        public void AddLogger(LoggerImplementation logger)
        {
            loggers.Add(logger);
        }

        private void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            LogException(e.Exception);
        }

        public void LogException(Exception exception)
        {
            string report = BuildReport(exception);
            foreach (LoggerImplementation logger in loggers)
            {
                // One logger failing (no mail server, say) must not keep the report from the others.
                try
                {
                    logger.LogError(report);
                }
                catch (Exception)
                {
                }
            }
        }

        private string BuildReport(Exception exception)
        {
            StringBuilder report = new StringBuilder();
            report.AppendLine(DateTime.Now.ToString("u") + " " + Environment.UserName + " " + Environment.MachineName);
            if (!string.IsNullOrEmpty(ExtraInfo))
                report.AppendLine(ExtraInfo);
            report.AppendLine(exception.ToString());
            return report.ToString();
        }
    }
}
