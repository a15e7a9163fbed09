namespace AldaVio
{
    /// <summary>
    /// Shows the result of the last update check on the update window (frmCheckForUpdates.ShowCheckResult).
    /// </summary>
    public delegate void UpdateCheckAction();
}

namespace SyroTia
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;

    using AldaVio;

    /// <summary>
    /// Update window. CheckForUpdates reads the newest version from the update feed whose address
    /// is a setting: a text file whose first line is the version, the second (optional) line the
    /// download address and the rest the release notes. The library window runs the check on a
    /// worker when it loads and opens this window from its menu and from the update alert.
    /// </summary>
    public class frmCheckForUpdates : XtraForm
    {
        /// <summary>
        /// Setting that holds the address of the update feed; empty means no check.
        /// </summary>
        public const string UpdateFeedKey = "UpdateFeedUrl";

        private readonly Workspace workspace;
        private Version newestVersion;
        private string downloadAddress;
        private string releaseNotes;
        private string lastError;

        private Label lblCurrentVersion;
        private Label lblNewestVersion;
        private TextBox txReleaseNotes;
        private SimpleButton btnCheck;
        private SimpleButton btnDownload;
        private SimpleButton btnClose;

        public frmCheckForUpdates(Workspace workspace)
        {
            this.workspace = workspace;
            InitializeComponent();
        }

        /// <summary>
        /// The version of the running program.
        /// </summary>
        public static Version CurrentVersion
        {
            get { return typeof(frmCheckForUpdates).Assembly.GetName().Version; }
        }

        /// <summary>
        /// Reads the feed and tells whether it names a newer version than the running one. Touches
        /// no control, so it may run on a worker thread; only an interactive check reports a
        /// failure in a message box.
        /// </summary>
        public bool CheckForUpdates(bool interactive)
        {
            this.newestVersion = null;
            this.downloadAddress = null;
            this.releaseNotes = null;
            this.lastError = null;
            string feed = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, UpdateFeedKey, string.Empty);
            if (string.IsNullOrEmpty(feed))
            {
                this.lastError = "No update feed address is set.";
                return false;
            }

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(feed);
                request.Timeout = 15000;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    this.newestVersion = new Version(reader.ReadLine().Trim());
                    string address = reader.ReadLine();
                    this.downloadAddress = string.IsNullOrEmpty(address) ? null : address.Trim();
                    this.releaseNotes = reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                this.lastError = ex.Message;
                if (interactive)
                {
                    XtraMessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return false;
            }

            return this.newestVersion > CurrentVersion;
        }

        /// <summary>
        /// Shows the result of the last check on the window (UI thread).
        /// </summary>
        public void ShowCheckResult()
        {
            this.lblCurrentVersion.Text = "Installed version: " + CurrentVersion;
            if (this.newestVersion == null)
            {
                this.lblNewestVersion.Text = "Newest version: unknown (" + this.lastError + ")";
            }
            else
            {
                this.lblNewestVersion.Text = "Newest version: " + this.newestVersion + (this.newestVersion > CurrentVersion ? " (update available)" : " (up to date)");
            }
            this.txReleaseNotes.Text = this.releaseNotes;
            this.btnDownload.Enabled = this.newestVersion != null && this.newestVersion > CurrentVersion && this.downloadAddress != null;
        }

        /// <summary>
        /// Each time the window is opened it checks again.
        /// </summary>
        private void frmCheckForUpdates_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                btnCheck_Click(sender, e);
            }
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            CheckForUpdates(true);
            this.Cursor = Cursors.Default;
            ShowCheckResult();
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            Process.Start(this.downloadAddress);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblCurrentVersion = new Label();
            this.lblNewestVersion = new Label();
            this.txReleaseNotes = new TextBox();
            this.btnCheck = new SimpleButton();
            this.btnDownload = new SimpleButton();
            this.btnClose = new SimpleButton();
            this.SuspendLayout();
            // 
            // labels and notes
            // 
            this.lblCurrentVersion.Location = new Point(12, 12);
            this.lblCurrentVersion.Name = "lblCurrentVersion";
            this.lblCurrentVersion.Size = new Size(380, 16);
            this.lblNewestVersion.Location = new Point(12, 32);
            this.lblNewestVersion.Name = "lblNewestVersion";
            this.lblNewestVersion.Size = new Size(380, 16);
            this.txReleaseNotes.Location = new Point(12, 56);
            this.txReleaseNotes.Multiline = true;
            this.txReleaseNotes.Name = "txReleaseNotes";
            this.txReleaseNotes.ReadOnly = true;
            this.txReleaseNotes.ScrollBars = ScrollBars.Vertical;
            this.txReleaseNotes.Size = new Size(380, 150);
            this.txReleaseNotes.TabIndex = 0;
            // 
            // buttons
            // 
            this.btnCheck.Location = new Point(148, 216);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new Size(76, 22);
            this.btnCheck.TabIndex = 1;
            this.btnCheck.Text = "Check now";
            this.btnCheck.Click += new EventHandler(this.btnCheck_Click);
            this.btnDownload.Enabled = false;
            this.btnDownload.Location = new Point(232, 216);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new Size(76, 22);
            this.btnDownload.TabIndex = 2;
            this.btnDownload.Text = "Download";
            this.btnDownload.Click += new EventHandler(this.btnDownload_Click);
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(316, 216);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(76, 22);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // frmCheckForUpdates
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(404, 250);
            this.Controls.Add(this.lblCurrentVersion);
            this.Controls.Add(this.lblNewestVersion);
            this.Controls.Add(this.txReleaseNotes);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCheckForUpdates";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Check for updates";
            this.VisibleChanged += new EventHandler(this.frmCheckForUpdates_VisibleChanged);
            this.ResumeLayout(false);
        }
    }
}
