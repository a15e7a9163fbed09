using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;

namespace LoggingUtilities
{
    /// <summary>
    /// Appends each report to the log file in the log folder.
    /// </summary>
    public class TextFileLogger : LoggerImplementation
    {
        public TextFileLogger(string fileName, string folder)
        {
            LogFilePath = Path.Combine(folder, fileName);
            // Create the folder first, since AppendAllText cannot create a missing directory.
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(folder);
            // Appending nothing creates the file when it is missing and leaves an existing log
            // untouched, so the file exists from construction on.
            File.AppendAllText(LogFilePath, string.Empty);
        }

        public string LogFilePath { get; private set; }

        public override void LogError(string report)
        {
            // Each report ends with a newline so reports stay on separate lines. The file is
            // opened and closed on every call.
            File.AppendAllText(LogFilePath, report + Environment.NewLine);
        }
    }

    /// <summary>
    /// Shows each report in a window, naming the log file the text logger writes it to.
    /// </summary>
    public class WindowLogger : LoggerImplementation
    {
        private readonly string logFilePath;

        public WindowLogger(string fileName, string folder)
        {
            // Only builds the path to show. This logger neither creates nor reads the file.
            logFilePath = Path.Combine(folder, fileName);
        }

        public override void LogError(string report)
        {
            using (Form window = new Form())
            {
                window.Text = Application.ProductName;
                window.Size = new Size(640, 420);
                window.StartPosition = FormStartPosition.CenterScreen;
                TextBox text = new TextBox();
                text.Multiline = true;
                text.ReadOnly = true;
                text.ScrollBars = ScrollBars.Both;
                text.Dock = DockStyle.Fill;
                text.Text = report;
                Label file = new Label();
                file.Dock = DockStyle.Bottom;
                file.Text = logFilePath;
                Button close = new Button();
                close.Dock = DockStyle.Bottom;
                close.Text = "OK";
                close.DialogResult = DialogResult.OK;
                window.Controls.Add(text);
                window.Controls.Add(file);
                window.Controls.Add(close);
                window.AcceptButton = close;
                // Blocks until the window closes. The using block then disposes the window and its
                // controls.
                window.ShowDialog();
            }
        }
    }

    /// <summary>
    /// Mails each report through the mail server. The server may carry a port as "host:port".
    /// </summary>
    public class EmailLogger : LoggerImplementation
    {
        public string EmailFrom { get; set; }

        public string EmailServer { get; set; }

        public string EmailTo { get; set; }

        public NetworkCredential Credential { get; set; }

        public override void LogError(string report)
        {
            string host = EmailServer;
            int port = 25;
            // LastIndexOf takes the final colon, and colon > 0 rejects a leading one.
            // "smtphost:587" gives host "smtphost" and port 587, while "smtphost" or
            // "smtphost:abc" keep the whole text as the host with port 25.
            int colon = host.LastIndexOf(':');
            int givenPort;
            if (colon > 0 && int.TryParse(host.Substring(colon + 1), out givenPort))
            {
                host = host.Substring(0, colon);
                port = givenPort;
            }
            using (SmtpClient client = new SmtpClient(host, port))
            using (MailMessage message = new MailMessage(EmailFrom, EmailTo, Application.ProductName, report))
            {
                client.Credentials = Credential;
                client.Send(message);
            }
        }
    }
}
