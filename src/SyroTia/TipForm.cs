namespace SyroTia
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;

    using AldaVio;

    /// <summary>
    /// Tip window: pages through the tip pictures and keeps the "show tips at start-up" choice in
    /// the setting that the library window reads before it opens this window.
    /// </summary>
    public class TipForm : XtraForm
    {
        private readonly Workspace workspace;
        private readonly Image[] tips;
        private int tipIndex;

        private PictureBox tipPicture;
        private Label lblTipNumber;
        private CheckEdit ckShowAtStartup;
        private SimpleButton btnPrevious;
        private SimpleButton btnNext;
        private SimpleButton btnClose;

        public TipForm(Workspace workspace)
        {
            this.workspace = workspace;
            this.tips = new Image[]
            {
                global::SyroTia.Properties.Resources.tip_bigprev,
                global::SyroTia.Properties.Resources.tip_commserver,
                global::SyroTia.Properties.Resources.tip_databases,
                global::SyroTia.Properties.Resources.tip_descriptor,
                global::SyroTia.Properties.Resources.tip_displayas,
                global::SyroTia.Properties.Resources.tip_displayprefs,
                global::SyroTia.Properties.Resources.tip_displayprefs1,
                global::SyroTia.Properties.Resources.tip_displayprefs2,
                global::SyroTia.Properties.Resources.tip_mechviewrule1,
                global::SyroTia.Properties.Resources.tip_outputsettings,
                global::SyroTia.Properties.Resources.tip_port_selection,
                global::SyroTia.Properties.Resources.tip_portcopy,
                global::SyroTia.Properties.Resources.tip_portmove,
                global::SyroTia.Properties.Resources.tip_sigtype,
                global::SyroTia.Properties.Resources.tip_sigtypebut
            };
            // Must come before the checkbox and ShowTip use the controls it creates.
            InitializeComponent();
            bool showTips;
            // A missing setting reads as "True". Text that does not parse leaves showTips false.
            bool.TryParse(SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(53116), true.ToString()), out showTips);
            this.ckShowAtStartup.Checked = showTips;
            // Each opening starts at another tip.
            this.tipIndex = new Random().Next(this.tips.Length);
            ShowTip();
        }

        private void ShowTip()
        {
            this.tipPicture.Image = this.tips[this.tipIndex];
            // Shown 1-based, so index 0 reads "Tip 1 of 15".
            this.lblTipNumber.Text = string.Format("Tip {0} of {1}", this.tipIndex + 1, this.tips.Length);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Wraps from the last tip to the first: 14 becomes 0.
            this.tipIndex = (this.tipIndex + 1) % this.tips.Length;
            ShowTip();
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // Adding Length first keeps the left side non-negative, since C# % keeps the sign.
            // From 0, (0 + 15 - 1) % 15 = 14 rather than -1.
            this.tipIndex = (this.tipIndex + this.tips.Length - 1) % this.tips.Length;
            ShowTip();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void TipForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saved on every close, whether by the Close button, Esc or the title bar, so the
            // choice persists however the window goes away.
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(53116), this.ckShowAtStartup.Checked.ToString());
        }

        private void InitializeComponent()
        {
            this.tipPicture = new PictureBox();
            this.lblTipNumber = new Label();
            this.ckShowAtStartup = new CheckEdit();
            this.btnPrevious = new SimpleButton();
            this.btnNext = new SimpleButton();
            this.btnClose = new SimpleButton();
            this.SuspendLayout();
            // 
            // tipPicture
            // 
            this.tipPicture.Location = new Point(12, 12);
            this.tipPicture.Name = "tipPicture";
            this.tipPicture.Size = new Size(320, 200);
            this.tipPicture.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // lblTipNumber
            // 
            this.lblTipNumber.Location = new Point(12, 218);
            this.lblTipNumber.Name = "lblTipNumber";
            this.lblTipNumber.Size = new Size(320, 16);
            // 
            // ckShowAtStartup
            // 
            this.ckShowAtStartup.Location = new Point(12, 240);
            this.ckShowAtStartup.Name = "ckShowAtStartup";
            this.ckShowAtStartup.Properties.Caption = "Show tips at start-up";
            this.ckShowAtStartup.Size = new Size(320, 19);
            this.ckShowAtStartup.TabIndex = 0;
            // 
            // buttons
            // 
            this.btnPrevious.Location = new Point(100, 268);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new Size(72, 22);
            this.btnPrevious.TabIndex = 1;
            this.btnPrevious.Text = "Previous";
            this.btnPrevious.Click += new EventHandler(this.btnPrevious_Click);
            this.btnNext.Location = new Point(180, 268);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(72, 22);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "Next";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(260, 268);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(72, 22);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // TipForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(344, 302);
            this.Controls.Add(this.tipPicture);
            this.Controls.Add(this.lblTipNumber);
            this.Controls.Add(this.ckShowAtStartup);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TipForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Tip of the day";
            this.FormClosed += new FormClosedEventHandler(this.TipForm_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
