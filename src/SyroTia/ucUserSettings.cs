namespace SyroTia
{
    #region Using directives

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraLayout;

    using VectorDraw.Professional.vdObjects;

    using AldaVio;

    #endregion

    /// <summary>
    /// User page: the background colours of the two drawing controls, as read by
    /// frmEquipmentLibrary.ApplyPaletteSettings. Each colour is kept as the text that
    /// vdColor.FromString reads.
    /// </summary>
    public class ucUserSettings : UserControl, ISettingsPage
    {
        #region Designer fields

        private IContainer components;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroupRoot;
        private SimpleLabelItem lblTitle;
        private ButtonEdit txDrawingBackground;
        private ButtonEdit txPreviewBackground;
        private LayoutControlItem itemDrawingBackground;
        private LayoutControlItem itemPreviewBackground;
        private EmptySpaceItem emptySpaceItem1;

        #endregion

        #region Class Constructors

        public ucUserSettings()
        {
            this.components = null;
            this.InitializeLayout();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Stores both edit texts as they stand, whether typed or picked. Keys 52004 and 52066 must
        /// stay the same pair that GetSettings reads and RestoreDefaults writes.
        /// </summary>
        public void SaveSettings()
        {
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(52004), this.txDrawingBackground.Text);
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(52066), this.txPreviewBackground.Text);
        }

        /// <summary>
        /// The last argument of each call is the string RestoreDefaults writes for that key: 52040
        /// for the drawing background and 52102 for the preview background.
        /// </summary>
        public void GetSettings()
        {
            this.txDrawingBackground.Text = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(52004), ResourceLookup.StringTable.GetString(52040));
            this.txPreviewBackground.Text = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(52066), ResourceLookup.StringTable.GetString(52102));
        }

        /// <summary>
        /// Writes the colours ApplyPaletteSettings falls back to, then reloads the controls.
        /// </summary>
        public void RestoreDefaults()
        {
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(52004), ResourceLookup.StringTable.GetString(52040));
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(52066), ResourceLookup.StringTable.GetString(52102));
            // Reloads only after both writes, so the edits show the stored defaults. Any text
            // typed but not yet saved is replaced.
            GetSettings();
        }

        #endregion

        #region UI Events

        /// <summary>
        /// Picks a colour and puts its vdColor text into the edit whose button was pressed.
        /// </summary>
        private void Action_SelectColor(object sender, ButtonPressedEventArgs e)
        {
            // The cast holds because InitializeLayout attaches this handler only to the
            // ButtonClick of the two ButtonEdits.
            ButtonEdit edit = (ButtonEdit)sender;
            ColorDialog colorDlg = new ColorDialog();
            vdColor color = new vdColor();
            // Seeds the dialog with the colour now in the edit, so it opens on the value being
            // changed.
            color.FromString(edit.Text);
            colorDlg.Color = color.SystemColor;
            colorDlg.FullOpen = true;
            // Cancel leaves the edit text as it was.
            if (colorDlg.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            color = new vdColor();
            color.SystemColor = colorDlg.Color;
            // The text is written in vdColor's own text form, the same form FromString above reads
            // back the next time the button is pressed.
            edit.Text = color.ToString();
        }

        #endregion

        #region Designer generated code

        protected override void Dispose(bool disposing)
        {
            // The constructor sets components to null and nothing here assigns it, so this branch
            // is skipped and only the base control is disposed.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeLayout()
        {
            this.layoutControl = new LayoutControl();
            this.txDrawingBackground = new ButtonEdit();
            this.txPreviewBackground = new ButtonEdit();
            this.layoutControlGroupRoot = new LayoutControlGroup();
            this.lblTitle = new SimpleLabelItem();
            this.itemDrawingBackground = new LayoutControlItem();
            this.itemPreviewBackground = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            ((ISupportInitialize)(this.layoutControl)).BeginInit();
            // Layout stays suspended until the matching EndInit and ResumeLayout at the end, so
            // the items are placed once, with all sizes set.
            this.layoutControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.txDrawingBackground);
            this.layoutControl.Controls.Add(this.txPreviewBackground);
            this.layoutControl.Dock = DockStyle.Fill;
            this.layoutControl.Location = new Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroupRoot;
            this.layoutControl.Size = new Size(409, 318);
            this.layoutControl.TabIndex = 0;
            // 
            // txDrawingBackground
            // 
            this.txDrawingBackground.Location = new Point(142, 35);
            this.txDrawingBackground.Name = "txDrawingBackground";
            this.txDrawingBackground.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.txDrawingBackground.Size = new Size(255, 20);
            this.txDrawingBackground.StyleController = this.layoutControl;
            this.txDrawingBackground.TabIndex = 1;
            // Both edits share one handler, which tells them apart by sender.
            this.txDrawingBackground.ButtonClick += new ButtonPressedEventHandler(this.Action_SelectColor);
            // 
            // txPreviewBackground
            // 
            this.txPreviewBackground.Location = new Point(142, 59);
            this.txPreviewBackground.Name = "txPreviewBackground";
            this.txPreviewBackground.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.txPreviewBackground.Size = new Size(255, 20);
            this.txPreviewBackground.StyleController = this.layoutControl;
            this.txPreviewBackground.TabIndex = 2;
            this.txPreviewBackground.ButtonClick += new ButtonPressedEventHandler(this.Action_SelectColor);
            // 
            // layoutControlGroupRoot
            // 
            this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroupRoot.GroupBordersVisible = false;
            this.layoutControlGroupRoot.Items.AddRange(new BaseLayoutItem[] {
            this.lblTitle,
            this.itemDrawingBackground,
            this.itemPreviewBackground,
            this.emptySpaceItem1});
            this.layoutControlGroupRoot.Location = new Point(0, 0);
            this.layoutControlGroupRoot.Name = "layoutControlGroupRoot";
            this.layoutControlGroupRoot.Size = new Size(409, 318);
            this.layoutControlGroupRoot.Text = "Root";
            this.layoutControlGroupRoot.TextVisible = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AppearanceItemCaption.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.AppearanceItemCaption.Options.UseFont = true;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(389, 23);
            this.lblTitle.Text = "Drawing colours";
            this.lblTitle.TextSize = new Size(190, 19);
            // 
            // itemDrawingBackground
            // 
            this.itemDrawingBackground.Control = this.txDrawingBackground;
            this.itemDrawingBackground.Location = new Point(0, 23);
            this.itemDrawingBackground.Name = "itemDrawingBackground";
            this.itemDrawingBackground.Size = new Size(389, 24);
            this.itemDrawingBackground.Text = "Drawing background:";
            // CustomSize fixes both captions at 125 pixels plus a 5-pixel gap. This lines the two
            // edits up at the same x (142 here), whatever the caption lengths.
            this.itemDrawingBackground.TextAlignMode = TextAlignModeItem.CustomSize;
            this.itemDrawingBackground.TextSize = new Size(125, 20);
            this.itemDrawingBackground.TextToControlDistance = 5;
            // 
            // itemPreviewBackground
            // 
            this.itemPreviewBackground.Control = this.txPreviewBackground;
            this.itemPreviewBackground.Location = new Point(0, 47);
            this.itemPreviewBackground.Name = "itemPreviewBackground";
            this.itemPreviewBackground.Size = new Size(389, 24);
            this.itemPreviewBackground.Text = "Preview background:";
            this.itemPreviewBackground.TextAlignMode = TextAlignModeItem.CustomSize;
            this.itemPreviewBackground.TextSize = new Size(125, 20);
            this.itemPreviewBackground.TextToControlDistance = 5;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.Location = new Point(0, 71);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            // Takes the height left under the two rows: 71 + 227 = 298. That is 20 pixels short of
            // the control's 318, as the items' 389 width is of 409, so the rows stay at the top.
            this.emptySpaceItem1.Size = new Size(389, 227);
            // 
            // ucUserSettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "ucUserSettings";
            this.Size = new Size(409, 318);
            ((ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
