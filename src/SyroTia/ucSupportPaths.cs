using System;
using System.ComponentModel;
using System.Windows.Forms;

using AldaVio;

namespace SyroTia
{
    /// <summary>
    /// User control for setting support paths of the AldaVio libraries
    /// </summary>
    public partial class ucSupportPaths : UserControl, ISettingsPage
    {
        /// <summary>
        /// Construct Support Paths User Control
        /// </summary>
        public ucSupportPaths()
        {
            InitializeComponent();
            // Each path must name an existing folder; the editor is marked when it is left.
            validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider();
            validationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
            validationProvider.SetValidationRule(pathConductorEdit, new AldaVio.CustomDXValidationRules.NotEmptyNoIllegalPathCharsMustExist() { ErrorText = "Enter an existing folder" });
            validationProvider.SetValidationRule(pathDuctEdit, new AldaVio.CustomDXValidationRules.NotEmptyNoIllegalPathCharsMustExist() { ErrorText = "Enter an existing folder" });
            validationProvider.SetValidationRule(pathPipeEdit, new AldaVio.CustomDXValidationRules.NotEmptyNoIllegalPathCharsMustExist() { ErrorText = "Enter an existing folder" });
            validationProvider.SetValidationRule(pathGeneralWireEdit, new AldaVio.CustomDXValidationRules.NotEmptyNoIllegalPathCharsMustExist() { ErrorText = "Enter an existing folder" });
        } // end - ctor ucSupportPaths

        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validationProvider;

        /// <summary>
        /// Unloading user control
        /// </summary>
        public void SaveSettings()
        {
            // These keys must match the ones read in GetSettings. Each field's text is stored as
            // typed, even when empty.
            Paths.SetSupportPath("PathGeneralConductor", pathConductorEdit.Text);
            Paths.SetSupportPath("PathGeneralDuct", pathDuctEdit.Text);
            Paths.SetSupportPath("PathGeneralPipe", pathPipeEdit.Text);
            Paths.SetSupportPath("PathGeneralWire", pathGeneralWireEdit.Text);
        } // end - SaveSettings

        /// <summary>
        /// loading support path control
        /// </summary>
        public void GetSettings()
        {
            String sString;

            // Each field is filled from the support path stored under the key that SaveSettings
            // writes for it.
            sString = Paths.GetSupportPath("PathGeneralPipe");
            pathPipeEdit.Text = sString;
            m_sNamedPath += sString;

            sString = Paths.GetSupportPath("PathGeneralDuct");
            pathDuctEdit.Text = sString;
            m_sNamedPath += sString;

            sString = Paths.GetSupportPath("PathGeneralWire");
            pathGeneralWireEdit.Text = sString;
            m_sNamedPath += sString;

            sString = Paths.GetSupportPath("PathGeneralConductor");
            pathConductorEdit.Text = sString;
            m_sNamedPath += sString;
        } // end - GetSettings

        /// <summary>
        /// will call the function to reste the settings (files and config file)
        /// </summary>
        public void RestoreDefaults()
        {
            // The defaults are written before GetSettings runs so that the fields show the
            // restored values and not the old ones.
            SettingsUtilities.WriteSupportPathXML();
            // reload the new settings
            GetSettings();
        } // end - RestoreDefaults

        string m_sNamedPath;

        /// <summary>
        /// Open the folder browser for a different path for the files
        /// </summary>
        private void OnButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (FolderBrowserDialog openDlg = new FolderBrowserDialog())
            {
                openDlg.RootFolder = Environment.SpecialFolder.Desktop;
                // Only an existing folder can be picked here; none can be created from the dialog.
                openDlg.ShowNewFolderButton = false;
                openDlg.Description = "Select the folder for this support path";
                // On cancel the field keeps its current text.
                if (openDlg.ShowDialog() == DialogResult.Cancel)
                    return;
                DevExpress.XtraEditors.ButtonEdit BE;
                // One handler serves all four path fields, so the sender tells which field gets the
                // chosen folder.
                BE = (DevExpress.XtraEditors.ButtonEdit)sender;
                BE.Text = openDlg.SelectedPath;
            }
        } // end - OnButtonClick
    }
}
