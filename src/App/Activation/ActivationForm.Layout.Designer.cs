namespace App.Activation
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using StringTable = global::ResourceLookup.StringTable;

    internal partial class ActivationForm : XtraForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationForm));
            DevExpress.Utils.SerializableAppearanceObject glyphAppearance = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip pathSuperTip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem pathTipTitle = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem pathTipItem = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem pathTipSeparator = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem pathTipFooter = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip agreeSuperTip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem agreeTipTitle = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem agreeTipItem = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem agreeTipSeparator = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem agreeTipFooter = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip valueSuperTip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem valueTipTitle = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem valueTipItem = new DevExpress.Utils.ToolTipItem();
            this.logoPicture = new System.Windows.Forms.PictureBox();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.serialNumberBox = new System.Windows.Forms.TextBox();
            this.UserNameBox = new System.Windows.Forms.TextBox();
            this.SettingsPathCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.printButton = new DevExpress.XtraEditors.SimpleButton();
            this.agreeCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.ValueEdit = new DevExpress.XtraEditors.TextEdit();
            this.ActionButton = new DevExpress.XtraEditors.SimpleButton();
            this.ResetButton = new DevExpress.XtraEditors.SimpleButton();
            this.NameEdit = new DevExpress.XtraEditors.TextEdit();
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.activationGroupBox = new System.Windows.Forms.GroupBox();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.serialGroup = new System.Windows.Forms.GroupBox();
            this.MessageMemo = new DevExpress.XtraEditors.MemoEdit();
            this.keepInfoCheck = new System.Windows.Forms.CheckBox();
            this.activationGroup = new System.Windows.Forms.GroupBox();
            this.codeMaskBox = new System.Windows.Forms.MaskedTextBox();
            this.emailBox = new System.Windows.Forms.TextBox();
            this.companyBox = new System.Windows.Forms.TextBox();
            this.CodeBox = new System.Windows.Forms.TextBox();
            this.submitButton = new System.Windows.Forms.Button();
            this.nameLabel = new System.Windows.Forms.Label();
            this.companyLabel = new System.Windows.Forms.Label();
            this.emailLabel = new System.Windows.Forms.Label();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedGroup = new DevExpress.XtraLayout.TabbedControlGroup();
            this.detailsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.companyItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emailItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.addressItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.optionsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.faxItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.activationLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.phoneItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.subscribeItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.spacerItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.contactGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.serialItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.nameItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.footerGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.spacerItemTop = new DevExpress.XtraLayout.EmptySpaceItem();
            this.statusLabelItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this.statusGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.printItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.spacerItemBottom = new DevExpress.XtraLayout.EmptySpaceItem();
            this.elapsedItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this.noteLabelItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this.countItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this.fileLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.keyItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.dateLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.webItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.helpToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.logoPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsPathCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.agreeCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).BeginInit();
            this.activationGroupBox.SuspendLayout();
            this.serialGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MessageMemo.Properties)).BeginInit();
            this.activationGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activationLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subscribeItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItemTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLabelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItemBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.elapsedItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noteLabelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.countItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.webItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // logoPicture
            // 
            this.logoPicture.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString(84850))));
            this.logoPicture.Location = new System.Drawing.Point(6, 18);
            this.logoPicture.Name = StringTable.GetString(84888);
            this.logoPicture.Size = new System.Drawing.Size(58, 75);
            this.logoPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.logoPicture.TabIndex = 7;
            this.logoPicture.TabStop = false;
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString(84914))));
            this.logoPictureBox.Location = new System.Drawing.Point(7, 19);
            this.logoPictureBox.Name = StringTable.GetString(84952);
            this.logoPictureBox.Size = new System.Drawing.Size(71, 73);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.logoPictureBox.TabIndex = 3;
            this.logoPictureBox.TabStop = false;
            // 
            // serialNumberBox
            // 
            this.serialNumberBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.serialNumberBox.Location = new System.Drawing.Point(91, 19);
            this.serialNumberBox.Multiline = true;
            this.serialNumberBox.Name = StringTable.GetString(84978);
            this.serialNumberBox.Size = new System.Drawing.Size(317, 73);
            this.serialNumberBox.TabIndex = 2;
            this.serialNumberBox.Text = resources.GetString(StringTable.GetString(84998));
            // 
            // UserNameBox
            // 
            this.UserNameBox.Location = new System.Drawing.Point(7, 100);
            this.UserNameBox.Name = StringTable.GetString(85028);
            this.UserNameBox.PasswordChar = '*';
            this.UserNameBox.Size = new System.Drawing.Size(295, 21);
            this.UserNameBox.TabIndex = 0;
            // 
            // SettingsPathCombo
            // 
            this.SettingsPathCombo.Location = new System.Drawing.Point(234, 119);
            this.SettingsPathCombo.Name = StringTable.GetString(85052);
            this.SettingsPathCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject(StringTable.GetString(85082)))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), glyphAppearance, "", null, null, true)});
            this.SettingsPathCombo.Size = new System.Drawing.Size(198, 22);
            this.SettingsPathCombo.StyleController = this.layoutControl;
            pathTipTitle.Text = StringTable.GetString(85150);
            pathTipItem.LeftIndent = 6;
            pathTipItem.Text = resources.GetString(StringTable.GetString(85194));
            pathTipFooter.LeftIndent = 6;
            pathTipFooter.Text = resources.GetString(StringTable.GetString(85232));
            pathSuperTip.Items.Add(pathTipTitle);
            pathSuperTip.Items.Add(pathTipItem);
            pathSuperTip.Items.Add(pathTipSeparator);
            pathSuperTip.Items.Add(pathTipFooter);
            this.SettingsPathCombo.SuperTip = pathSuperTip;
            this.SettingsPathCombo.TabIndex = 0;
            this.SettingsPathCombo.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnButtonPressed);
            this.SettingsPathCombo.SelectedIndexChanged += new System.EventHandler(this.ApplyRetentionPeriod);
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.printButton);
            this.layoutControl.Controls.Add(this.agreeCheckEdit);
            this.layoutControl.Controls.Add(this.ValueEdit);
            this.layoutControl.Controls.Add(this.ActionButton);
            this.layoutControl.Controls.Add(this.SettingsPathCombo);
            this.layoutControl.Controls.Add(this.ResetButton);
            this.layoutControl.Controls.Add(this.NameEdit);
            this.layoutControl.Controls.Add(this.CancelButton);
            this.layoutControl.Controls.Add(this.activationGroupBox);
            this.layoutControl.Controls.Add(this.okButton);
            this.layoutControl.Controls.Add(this.serialGroup);
            this.layoutControl.Controls.Add(this.keepInfoCheck);
            this.layoutControl.Controls.Add(this.activationGroup);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = StringTable.GetString(85280);
            this.layoutControl.Root = this.rootGroup;
            this.layoutControl.Size = new System.Drawing.Size(463, 469);
            this.layoutControl.TabIndex = 14;
            this.layoutControl.Text = StringTable.GetString(85312);
            // 
            // printButton
            // 
            this.printButton.Location = new System.Drawing.Point(234, 132);
            this.printButton.Name = StringTable.GetString(85344);
            this.printButton.Size = new System.Drawing.Size(193, 22);
            this.printButton.StyleController = this.layoutControl;
            this.printButton.TabIndex = 22;
            this.printButton.Text = StringTable.GetString(85366);
            this.printButton.Click += new System.EventHandler(this.HandleFormLoad);
            // 
            // agreeCheckEdit
            // 
            this.agreeCheckEdit.EditValue = true;
            this.agreeCheckEdit.Location = new System.Drawing.Point(234, 145);
            this.agreeCheckEdit.Name = StringTable.GetString(85386);
            this.agreeCheckEdit.Properties.Caption = StringTable.GetString(85426);
            this.agreeCheckEdit.Size = new System.Drawing.Size(198, 19);
            this.agreeCheckEdit.StyleController = this.layoutControl;
            agreeTipTitle.Text = StringTable.GetString(85484);
            agreeTipItem.LeftIndent = 6;
            agreeTipItem.Text = StringTable.GetString(85524);
            agreeTipFooter.LeftIndent = 6;
            agreeTipFooter.Text = StringTable.GetString(85790);
            agreeSuperTip.Items.Add(agreeTipTitle);
            agreeSuperTip.Items.Add(agreeTipItem);
            agreeSuperTip.Items.Add(agreeTipSeparator);
            agreeSuperTip.Items.Add(agreeTipFooter);
            this.agreeCheckEdit.SuperTip = agreeSuperTip;
            this.agreeCheckEdit.TabIndex = 21;
            this.agreeCheckEdit.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
            // 
            // ValueEdit
            // 
            this.ValueEdit.EditValue = StringTable.GetString(85938);
            this.ValueEdit.Location = new System.Drawing.Point(31, 119);
            this.ValueEdit.Name = StringTable.GetString(85960);
            this.ValueEdit.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString(85976), 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ValueEdit.Properties.Appearance.Options.UseFont = true;
            this.ValueEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ValueEdit.Properties.ReadOnly = true;
            this.ValueEdit.Size = new System.Drawing.Size(185, 30);
            this.ValueEdit.StyleController = this.layoutControl;
            valueTipTitle.Text = StringTable.GetString(85992);
            valueTipItem.LeftIndent = 6;
            valueTipItem.Text = StringTable.GetString(86016);
            valueSuperTip.Items.Add(valueTipTitle);
            valueSuperTip.Items.Add(valueTipItem);
            this.ValueEdit.SuperTip = valueSuperTip;
            this.ValueEdit.TabIndex = 20;
            // 
            // ActionButton
            // 
            this.ActionButton.Location = new System.Drawing.Point(353, 435);
            this.ActionButton.Name = StringTable.GetString(86178);
            this.ActionButton.Size = new System.Drawing.Size(98, 22);
            this.ActionButton.StyleController = this.layoutControl;
            this.ActionButton.TabIndex = 19;
            this.ActionButton.Text = StringTable.GetString(86200);
            this.ActionButton.Click += new System.EventHandler(this.OnBrowseClicked);
            // 
            // ResetButton
            // 
            this.ResetButton.Location = new System.Drawing.Point(231, 435);
            this.ResetButton.Name = StringTable.GetString(86216);
            this.ResetButton.Size = new System.Drawing.Size(118, 22);
            this.ResetButton.StyleController = this.layoutControl;
            this.ResetButton.TabIndex = 18;
            this.ResetButton.Text = StringTable.GetString(86240);
            this.ResetButton.Click += new System.EventHandler(this.ToggleProxyPanel);
            // 
            // NameEdit
            // 
            this.NameEdit.Location = new System.Drawing.Point(24, 62);
            this.NameEdit.Name = StringTable.GetString(86278);
            this.NameEdit.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString(86294), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NameEdit.Properties.Appearance.Options.UseFont = true;
            this.NameEdit.Properties.Mask.EditMask = StringTable.GetString(86310);
            this.NameEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
            this.NameEdit.Size = new System.Drawing.Size(415, 26);
            this.NameEdit.StyleController = this.layoutControl;
            this.NameEdit.TabIndex = 14;
            this.NameEdit.Validating += new System.ComponentModel.CancelEventHandler(this.OnFormClosing);
            this.NameEdit.EditValueChanged += new System.EventHandler(this.OnSaveClicked2);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(112, 435);
            this.CancelButton.Name = StringTable.GetString(86382);
            this.CancelButton.Size = new System.Drawing.Size(115, 22);
            this.CancelButton.StyleController = this.layoutControl;
            this.CancelButton.TabIndex = 17;
            this.CancelButton.Text = StringTable.GetString(86398);
            this.CancelButton.Click += new System.EventHandler(this.OnSaveClicked);
            // 
            // activationGroupBox
            // 
            this.activationGroupBox.Controls.Add(this.closeButton);
            this.activationGroupBox.Controls.Add(this.serialNumberBox);
            this.activationGroupBox.Controls.Add(this.UserNameBox);
            this.activationGroupBox.Controls.Add(this.logoPictureBox);
            this.activationGroupBox.Location = new System.Drawing.Point(24, 291);
            this.activationGroupBox.Name = StringTable.GetString(86432);
            this.activationGroupBox.Size = new System.Drawing.Size(415, 128);
            this.activationGroupBox.TabIndex = 12;
            this.activationGroupBox.TabStop = false;
            this.activationGroupBox.Text = StringTable.GetString(86452);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(308, 98);
            this.closeButton.Name = StringTable.GetString(86490);
            this.closeButton.Size = new System.Drawing.Size(100, 23);
            this.closeButton.TabIndex = 4;
            this.closeButton.Text = StringTable.GetString(86516);
            this.closeButton.Click += new System.EventHandler(this.OnSaveClick);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(12, 435);
            this.okButton.Name = StringTable.GetString(86536);
            this.okButton.Size = new System.Drawing.Size(96, 22);
            this.okButton.StyleController = this.layoutControl;
            this.okButton.TabIndex = 15;
            this.okButton.Text = StringTable.GetString(86568);
            this.okButton.Click += new System.EventHandler(this.RefreshPageState);
            // 
            // serialGroup
            // 
            this.serialGroup.Controls.Add(this.MessageMemo);
            this.serialGroup.Controls.Add(this.logoPicture);
            this.serialGroup.Location = new System.Drawing.Point(24, 175);
            this.serialGroup.Name = StringTable.GetString(86586);
            this.serialGroup.Size = new System.Drawing.Size(415, 100);
            this.serialGroup.TabIndex = 10;
            this.serialGroup.TabStop = false;
            this.serialGroup.Text = StringTable.GetString(86608);
            // 
            // MessageMemo
            // 
            this.MessageMemo.Location = new System.Drawing.Point(70, 19);
            this.MessageMemo.Name = StringTable.GetString(86626);
            this.MessageMemo.Properties.ReadOnly = true;
            this.MessageMemo.Size = new System.Drawing.Size(339, 74);
            this.MessageMemo.TabIndex = 9;
            // 
            // keepInfoCheck
            // 
            this.keepInfoCheck.Location = new System.Drawing.Point(24, 46);
            this.keepInfoCheck.Name = StringTable.GetString(86648);
            this.keepInfoCheck.Size = new System.Drawing.Size(415, 20);
            this.keepInfoCheck.TabIndex = 1;
            this.keepInfoCheck.Text = StringTable.GetString(86670);
            this.keepInfoCheck.UseVisualStyleBackColor = true;
            this.keepInfoCheck.CheckedChanged += new System.EventHandler(this.OnOptionsChanged);
            // 
            // activationGroup
            // 
            this.activationGroup.Controls.Add(this.codeMaskBox);
            this.activationGroup.Controls.Add(this.emailBox);
            this.activationGroup.Controls.Add(this.companyBox);
            this.activationGroup.Controls.Add(this.CodeBox);
            this.activationGroup.Controls.Add(this.submitButton);
            this.activationGroup.Controls.Add(this.nameLabel);
            this.activationGroup.Controls.Add(this.companyLabel);
            this.activationGroup.Controls.Add(this.emailLabel);
            this.activationGroup.Controls.Add(this.StatusLabel);
            this.activationGroup.Location = new System.Drawing.Point(24, 70);
            this.activationGroup.Name = StringTable.GetString(86716);
            this.activationGroup.Size = new System.Drawing.Size(415, 349);
            this.activationGroup.TabIndex = 2;
            this.activationGroup.TabStop = false;
            this.activationGroup.Text = StringTable.GetString(86738);
            // 
            // codeMaskBox
            // 
            this.codeMaskBox.Location = new System.Drawing.Point(81, 109);
            this.codeMaskBox.Mask = StringTable.GetString(86770);
            this.codeMaskBox.Name = StringTable.GetString(86782);
            this.codeMaskBox.Size = new System.Drawing.Size(65, 21);
            this.codeMaskBox.TabIndex = 9;
            // 
            // emailBox
            // 
            this.emailBox.Location = new System.Drawing.Point(81, 79);
            this.emailBox.Name = StringTable.GetString(86800);
            this.emailBox.Size = new System.Drawing.Size(200, 21);
            this.emailBox.TabIndex = 8;
            // 
            // companyBox
            // 
            this.companyBox.Location = new System.Drawing.Point(81, 47);
            this.companyBox.Name = StringTable.GetString(86818);
            this.companyBox.PasswordChar = '*';
            this.companyBox.Size = new System.Drawing.Size(200, 21);
            this.companyBox.TabIndex = 7;
            // 
            // CodeBox
            // 
            this.CodeBox.Location = new System.Drawing.Point(81, 21);
            this.CodeBox.Name = StringTable.GetString(86844);
            this.CodeBox.Size = new System.Drawing.Size(200, 21);
            this.CodeBox.TabIndex = 6;
            // 
            // submitButton
            // 
            this.submitButton.Location = new System.Drawing.Point(200, 108);
            this.submitButton.Name = StringTable.GetString(86870);
            this.submitButton.Size = new System.Drawing.Size(81, 21);
            this.submitButton.TabIndex = 5;
            this.submitButton.Text = StringTable.GetString(86888);
            this.submitButton.UseVisualStyleBackColor = true;
            this.submitButton.Click += new System.EventHandler(this.OnPathChanged);
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(16, 109);
            this.nameLabel.Name = StringTable.GetString(86900);
            this.nameLabel.Size = new System.Drawing.Size(31, 13);
            this.nameLabel.TabIndex = 3;
            this.nameLabel.Text = StringTable.GetString(86916);
            // 
            // companyLabel
            // 
            this.companyLabel.AutoSize = true;
            this.companyLabel.Location = new System.Drawing.Point(13, 82);
            this.companyLabel.Name = StringTable.GetString(86930);
            this.companyLabel.Size = new System.Drawing.Size(33, 13);
            this.companyLabel.TabIndex = 2;
            this.companyLabel.Text = StringTable.GetString(86946);
            // 
            // emailLabel
            // 
            this.emailLabel.AutoSize = true;
            this.emailLabel.Location = new System.Drawing.Point(13, 53);
            this.emailLabel.Name = StringTable.GetString(86960);
            this.emailLabel.Size = new System.Drawing.Size(57, 13);
            this.emailLabel.TabIndex = 1;
            this.emailLabel.Text = StringTable.GetString(86976);
            // 
            // StatusLabel
            // 
            this.StatusLabel.AutoSize = true;
            this.StatusLabel.Location = new System.Drawing.Point(6, 24);
            this.StatusLabel.Name = StringTable.GetString(86998);
            this.StatusLabel.Size = new System.Drawing.Size(63, 13);
            this.StatusLabel.TabIndex = 0;
            this.StatusLabel.Text = StringTable.GetString(87014);
            // 
            // rootGroup
            // 
            this.rootGroup.CustomizationFormText = StringTable.GetString(87038);
            this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootGroup.GroupBordersVisible = false;
            this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedGroup,
            this.fileLayoutItem,
            this.keyItem,
            this.dateLayoutItem,
            this.webItem});
            this.rootGroup.Location = new System.Drawing.Point(0, 0);
            this.rootGroup.Name = StringTable.GetString(87080);
            this.rootGroup.Size = new System.Drawing.Size(463, 469);
            this.rootGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rootGroup.Text = StringTable.GetString(87092);
            this.rootGroup.TextVisible = false;
            // 
            // tabbedGroup
            // 
            this.tabbedGroup.CustomizationFormText = StringTable.GetString(87104);
            this.tabbedGroup.Location = new System.Drawing.Point(0, 0);
            this.tabbedGroup.Name = StringTable.GetString(87146);
            this.tabbedGroup.SelectedTabPage = this.detailsGroup;
            this.tabbedGroup.SelectedTabPageIndex = 0;
            this.tabbedGroup.Size = new System.Drawing.Size(443, 423);
            this.tabbedGroup.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.detailsGroup,
            this.contactGroup,
            this.footerGroup});
            this.tabbedGroup.Text = StringTable.GetString(87188);
            // 
            // detailsGroup
            // 
            this.detailsGroup.CustomizationFormText = StringTable.GetString(87230);
            this.detailsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.companyItem,
            this.emailItem,
            this.addressItem,
            this.optionsGroup,
            this.activationLayoutGroup,
            this.spacerItem});
            this.detailsGroup.Location = new System.Drawing.Point(0, 0);
            this.detailsGroup.Name = StringTable.GetString(87250);
            this.detailsGroup.Size = new System.Drawing.Size(419, 377);
            this.detailsGroup.Text = StringTable.GetString(87292);
            // 
            // companyItem
            // 
            this.companyItem.Control = this.serialGroup;
            this.companyItem.CustomizationFormText = StringTable.GetString(87312);
            this.companyItem.Location = new System.Drawing.Point(0, 129);
            this.companyItem.Name = StringTable.GetString(87352);
            this.companyItem.Size = new System.Drawing.Size(419, 104);
            this.companyItem.Text = StringTable.GetString(87392);
            this.companyItem.TextSize = new System.Drawing.Size(0, 0);
            this.companyItem.TextToControlDistance = 0;
            this.companyItem.TextVisible = false;
            // 
            // emailItem
            // 
            this.emailItem.Control = this.activationGroupBox;
            this.emailItem.CustomizationFormText = StringTable.GetString(87432);
            this.emailItem.Location = new System.Drawing.Point(0, 245);
            this.emailItem.Name = StringTable.GetString(87472);
            this.emailItem.Size = new System.Drawing.Size(419, 132);
            this.emailItem.Text = StringTable.GetString(87512);
            this.emailItem.TextSize = new System.Drawing.Size(0, 0);
            this.emailItem.TextToControlDistance = 0;
            this.emailItem.TextVisible = false;
            // 
            // addressItem
            // 
            this.addressItem.Control = this.NameEdit;
            this.addressItem.CustomizationFormText = StringTable.GetString(87552);
            this.addressItem.Location = new System.Drawing.Point(0, 0);
            this.addressItem.Name = StringTable.GetString(87586);
            this.addressItem.Size = new System.Drawing.Size(419, 46);
            this.addressItem.Text = StringTable.GetString(87626);
            this.addressItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.addressItem.TextSize = new System.Drawing.Size(76, 13);
            // 
            // optionsGroup
            // 
            this.optionsGroup.CustomizationFormText = StringTable.GetString(87660);
            this.optionsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.faxItem});
            this.optionsGroup.Location = new System.Drawing.Point(0, 46);
            this.optionsGroup.Name = StringTable.GetString(87714);
            this.optionsGroup.OptionsToolTip.ToolTip = StringTable.GetString(87756);
            this.optionsGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.optionsGroup.Size = new System.Drawing.Size(203, 83);
            this.optionsGroup.Text = StringTable.GetString(87898);
            // 
            // faxItem
            // 
            this.faxItem.Control = this.ValueEdit;
            this.faxItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.faxItem.CustomizationFormText = StringTable.GetString(87952);
            this.faxItem.Location = new System.Drawing.Point(0, 0);
            this.faxItem.Name = StringTable.GetString(87992);
            this.faxItem.Size = new System.Drawing.Size(189, 49);
            this.faxItem.Text = StringTable.GetString(88032);
            this.faxItem.TextSize = new System.Drawing.Size(0, 0);
            this.faxItem.TextToControlDistance = 0;
            this.faxItem.TextVisible = false;
            // 
            // activationLayoutGroup
            // 
            this.activationLayoutGroup.CustomizationFormText = StringTable.GetString(88072);
            this.activationLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.phoneItem,
            this.subscribeItem});
            this.activationLayoutGroup.Location = new System.Drawing.Point(203, 46);
            this.activationLayoutGroup.Name = StringTable.GetString(88118);
            this.activationLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.activationLayoutGroup.Size = new System.Drawing.Size(216, 83);
            this.activationLayoutGroup.Text = StringTable.GetString(88160);
            // 
            // phoneItem
            // 
            this.phoneItem.Control = this.SettingsPathCombo;
            this.phoneItem.CustomizationFormText = StringTable.GetString(88222);
            this.phoneItem.Location = new System.Drawing.Point(0, 0);
            this.phoneItem.Name = StringTable.GetString(88262);
            this.phoneItem.Size = new System.Drawing.Size(202, 26);
            this.phoneItem.Text = StringTable.GetString(88302);
            this.phoneItem.TextSize = new System.Drawing.Size(0, 0);
            this.phoneItem.TextToControlDistance = 0;
            this.phoneItem.TextVisible = false;
            // 
            // subscribeItem
            // 
            this.subscribeItem.Control = this.agreeCheckEdit;
            this.subscribeItem.CustomizationFormText = StringTable.GetString(88342);
            this.subscribeItem.Location = new System.Drawing.Point(0, 26);
            this.subscribeItem.Name = StringTable.GetString(88384);
            this.subscribeItem.Size = new System.Drawing.Size(202, 23);
            this.subscribeItem.Text = StringTable.GetString(88426);
            this.subscribeItem.TextSize = new System.Drawing.Size(0, 0);
            this.subscribeItem.TextToControlDistance = 0;
            this.subscribeItem.TextVisible = false;
            // 
            // spacerItem
            // 
            this.spacerItem.CustomizationFormText = StringTable.GetString(88468);
            this.spacerItem.Location = new System.Drawing.Point(0, 233);
            this.spacerItem.Name = StringTable.GetString(88502);
            this.spacerItem.Size = new System.Drawing.Size(419, 12);
            this.spacerItem.Text = StringTable.GetString(88536);
            this.spacerItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // contactGroup
            // 
            this.contactGroup.CustomizationFormText = StringTable.GetString(88570);
            this.contactGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.serialItem,
            this.nameItem});
            this.contactGroup.Location = new System.Drawing.Point(0, 0);
            this.contactGroup.Name = StringTable.GetString(88604);
            this.contactGroup.Size = new System.Drawing.Size(419, 377);
            this.contactGroup.Text = StringTable.GetString(88646);
            // 
            // serialItem
            // 
            this.serialItem.Control = this.activationGroup;
            this.serialItem.CustomizationFormText = StringTable.GetString(88680);
            this.serialItem.Location = new System.Drawing.Point(0, 24);
            this.serialItem.Name = StringTable.GetString(88720);
            this.serialItem.Size = new System.Drawing.Size(419, 353);
            this.serialItem.Text = StringTable.GetString(88760);
            this.serialItem.TextSize = new System.Drawing.Size(0, 0);
            this.serialItem.TextToControlDistance = 0;
            this.serialItem.TextVisible = false;
            // 
            // nameItem
            // 
            this.nameItem.Control = this.keepInfoCheck;
            this.nameItem.CustomizationFormText = StringTable.GetString(88800);
            this.nameItem.Location = new System.Drawing.Point(0, 0);
            this.nameItem.Name = StringTable.GetString(88840);
            this.nameItem.Size = new System.Drawing.Size(419, 24);
            this.nameItem.Text = StringTable.GetString(88880);
            this.nameItem.TextSize = new System.Drawing.Size(0, 0);
            this.nameItem.TextToControlDistance = 0;
            this.nameItem.TextVisible = false;
            // 
            // footerGroup
            // 
            this.footerGroup.CustomizationFormText = StringTable.GetString(88920);
            this.footerGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.spacerItemTop,
            this.statusLabelItem,
            this.statusGroup});
            this.footerGroup.Location = new System.Drawing.Point(0, 0);
            this.footerGroup.Name = StringTable.GetString(88954);
            this.footerGroup.Size = new System.Drawing.Size(419, 377);
            this.footerGroup.Text = StringTable.GetString(88996);
            // 
            // spacerItemTop
            // 
            this.spacerItemTop.CustomizationFormText = StringTable.GetString(89030);
            this.spacerItemTop.Location = new System.Drawing.Point(0, 124);
            this.spacerItemTop.Name = StringTable.GetString(89064);
            this.spacerItemTop.Size = new System.Drawing.Size(419, 253);
            this.spacerItemTop.Text = StringTable.GetString(89098);
            this.spacerItemTop.TextSize = new System.Drawing.Size(0, 0);
            // 
            // statusLabelItem
            // 
            this.statusLabelItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.statusLabelItem.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.statusLabelItem.CustomizationFormText = StringTable.GetString(89132);
            this.statusLabelItem.Location = new System.Drawing.Point(0, 0);
            this.statusLabelItem.Name = StringTable.GetString(89178);
            this.statusLabelItem.Size = new System.Drawing.Size(419, 17);
            this.statusLabelItem.Text = StringTable.GetString(89214);
            this.statusLabelItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.statusLabelItem.TextSize = new System.Drawing.Size(107, 13);
            // 
            // statusGroup
            // 
            this.statusGroup.CustomizationFormText = StringTable.GetString(89260);
            this.statusGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.printItem,
            this.spacerItemBottom,
            this.elapsedItem,
            this.noteLabelItem,
            this.countItem});
            this.statusGroup.Location = new System.Drawing.Point(0, 17);
            this.statusGroup.Name = StringTable.GetString(89302);
            this.statusGroup.Size = new System.Drawing.Size(419, 107);
            this.statusGroup.Text = StringTable.GetString(89344);
            this.statusGroup.TextVisible = false;
            // 
            // printItem
            // 
            this.printItem.Control = this.printButton;
            this.printItem.CustomizationFormText = StringTable.GetString(89386);
            this.printItem.Location = new System.Drawing.Point(198, 57);
            this.printItem.Name = StringTable.GetString(89428);
            this.printItem.Size = new System.Drawing.Size(197, 26);
            this.printItem.Text = StringTable.GetString(89470);
            this.printItem.TextSize = new System.Drawing.Size(0, 0);
            this.printItem.TextToControlDistance = 0;
            this.printItem.TextVisible = false;
            // 
            // spacerItemBottom
            // 
            this.spacerItemBottom.CustomizationFormText = StringTable.GetString(89512);
            this.spacerItemBottom.Location = new System.Drawing.Point(0, 57);
            this.spacerItemBottom.Name = StringTable.GetString(89546);
            this.spacerItemBottom.Size = new System.Drawing.Size(198, 26);
            this.spacerItemBottom.Text = StringTable.GetString(89580);
            this.spacerItemBottom.TextSize = new System.Drawing.Size(0, 0);
            // 
            // elapsedItem
            // 
            this.elapsedItem.AppearanceItemCaption.Font = new System.Drawing.Font(StringTable.GetString(89614), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.elapsedItem.AppearanceItemCaption.Options.UseFont = true;
            this.elapsedItem.CustomizationFormText = StringTable.GetString(89630);
            this.elapsedItem.Location = new System.Drawing.Point(0, 34);
            this.elapsedItem.Name = StringTable.GetString(89644);
            this.elapsedItem.Size = new System.Drawing.Size(395, 23);
            this.elapsedItem.Text = StringTable.GetString(89664);
            this.elapsedItem.TextSize = new System.Drawing.Size(76, 19);
            // 
            // noteLabelItem
            // 
            this.noteLabelItem.CustomizationFormText = StringTable.GetString(89678);
            this.noteLabelItem.Location = new System.Drawing.Point(0, 17);
            this.noteLabelItem.Name = StringTable.GetString(89702);
            this.noteLabelItem.Size = new System.Drawing.Size(395, 17);
            this.noteLabelItem.Text = StringTable.GetString(89730);
            this.noteLabelItem.TextSize = new System.Drawing.Size(76, 13);
            // 
            // countItem
            // 
            this.countItem.CustomizationFormText = StringTable.GetString(89754);
            this.countItem.Location = new System.Drawing.Point(0, 0);
            this.countItem.Name = StringTable.GetString(89776);
            this.countItem.Size = new System.Drawing.Size(395, 17);
            this.countItem.Text = StringTable.GetString(89802);
            this.countItem.TextSize = new System.Drawing.Size(76, 13);
            // 
            // fileLayoutItem
            // 
            this.fileLayoutItem.AllowHide = false;
            this.fileLayoutItem.Control = this.okButton;
            this.fileLayoutItem.CustomizationFormText = StringTable.GetString(89824);
            this.fileLayoutItem.Location = new System.Drawing.Point(0, 423);
            this.fileLayoutItem.Name = StringTable.GetString(89864);
            this.fileLayoutItem.Size = new System.Drawing.Size(100, 26);
            this.fileLayoutItem.Text = StringTable.GetString(89910);
            this.fileLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.fileLayoutItem.TextToControlDistance = 0;
            this.fileLayoutItem.TextVisible = false;
            // 
            // keyItem
            // 
            this.keyItem.Control = this.CancelButton;
            this.keyItem.CustomizationFormText = StringTable.GetString(89956);
            this.keyItem.Location = new System.Drawing.Point(100, 423);
            this.keyItem.Name = StringTable.GetString(89996);
            this.keyItem.Size = new System.Drawing.Size(119, 26);
            this.keyItem.Text = StringTable.GetString(90036);
            this.keyItem.TextSize = new System.Drawing.Size(0, 0);
            this.keyItem.TextToControlDistance = 0;
            this.keyItem.TextVisible = false;
            // 
            // dateLayoutItem
            // 
            this.dateLayoutItem.Control = this.ResetButton;
            this.dateLayoutItem.CustomizationFormText = StringTable.GetString(90076);
            this.dateLayoutItem.Location = new System.Drawing.Point(219, 423);
            this.dateLayoutItem.Name = StringTable.GetString(90118);
            this.dateLayoutItem.Size = new System.Drawing.Size(122, 26);
            this.dateLayoutItem.Text = StringTable.GetString(90160);
            this.dateLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.dateLayoutItem.TextToControlDistance = 0;
            this.dateLayoutItem.TextVisible = false;
            // 
            // webItem
            // 
            this.webItem.Control = this.ActionButton;
            this.webItem.CustomizationFormText = StringTable.GetString(90202);
            this.webItem.Location = new System.Drawing.Point(341, 423);
            this.webItem.Name = StringTable.GetString(90244);
            this.webItem.Size = new System.Drawing.Size(102, 26);
            this.webItem.Text = StringTable.GetString(90286);
            this.webItem.TextSize = new System.Drawing.Size(0, 0);
            this.webItem.TextToControlDistance = 0;
            this.webItem.TextVisible = false;
            // 
            // refreshTimer
            // 
            this.refreshTimer.Tick += new System.EventHandler(this.OnTimerTick);
            // 
            // ActivationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 469);
            this.ControlBox = false;
            this.Controls.Add(this.layoutControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.GetString(90328))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.GetString(90352);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.GetString(90374);
            this.Load += new System.EventHandler(this.InitializeForm);
            ((System.ComponentModel.ISupportInitialize)(this.logoPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsPathCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.agreeCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).EndInit();
            this.activationGroupBox.ResumeLayout(false);
            this.activationGroupBox.PerformLayout();
            this.serialGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MessageMemo.Properties)).EndInit();
            this.activationGroup.ResumeLayout(false);
            this.activationGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activationLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subscribeItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItemTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLabelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItemBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.elapsedItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noteLabelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.countItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.webItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
