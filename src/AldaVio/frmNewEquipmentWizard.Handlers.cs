/*
 * Validates the wizard's text editors and handles its browse and add-manufacturer buttons. Most
 * Validating handlers pass one editor and a length limit to ValidateEdit, which sets or clears an
 * error on the shared errorProvider. The browse handler opens a drawing preview dialog in the wire
 * database folder under the support path and stores the chosen file with that path replaced by a
 * string table entry. Manufacturer buttons other than the first open a new-manufacturer dialog on
 * a newly added workspace row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using EntitySpaces.Loader;
using AldaVio.GlobalDataAccess;
using VectorDraw.Geometry;
using System.IO;
using System.ComponentModel;
using VectorDraw.Professional.Command;
using VectorDraw.ExDialogs;
using VectorDraw.Professional.vdObjects;
using EntitySpaces.Core;
using AldaVio.BusinessObjects;
using DevExpress.XtraBars;
using VectorDraw.Professional.vdFigures;
using DevExpress.XtraGrid.Columns;

namespace AldaVio
{
    public partial class frmNewEquipmentWizard : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The designer components are released only when disposing is true, that is, on an
        /// explicit Dispose call and not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns false and marks the editor with a critical error when its text is longer than
        /// length; with length 50, 51 characters fail and exactly 50 pass. Setting an empty error
        /// string removes a message left by an earlier failed check.
        /// </summary>
        private bool ValidateEdit(DevExpress.XtraEditors.BaseEdit sender, int length)
        {
            bool result=true;
            // Validate the length of the text in the edit
            if (sender.Text.Length > length)
            {
                // Validation failed so set an error
                errorProvider.SetError(sender, string.Format(StringResources.DescriptionCannotExceedMessage, length.ToString()), DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                result=false;
            }
            else
            {
                // Validation succeeded so clear any previous error
                errorProvider.SetError(sender, "");
             }
            return result;
        }

        private void ValidateNameEdit(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The name editor goes through ValidateEquipmentName rather than ValidateEdit, still
            // with a 50-character limit.
            this.ValidateEquipmentName(equipmentNameEdit, 50);

        }

        private void ValidateCodeEdit(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateEdit(codeEdit,50);
        }

        private void ValidateSerialEdit(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateEdit(catalogNumberEdit,50);
        }

        private void ValidatePathEdit(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The path editor allows 255 characters, while the other editors here allow 50.
            ValidateEdit(pathEdit,255);
        }

        private void OnPartNumberValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void ValidateDescriptionEdit(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateEdit(this.descriptionEdit2, 50);
        }

        private void OnModelValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
       
        }

        private void OnFormShown(object sender, EventArgs e)
        {
        }

        private void BrowsePathButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string supportPath="";
            string defaultAldavioEquipmentDirectory="";
            OpenPreviewDialog dlgOpenDrawing = null;
            string strFileName = "";

            supportPath = AldaVio.Paths.GetSupportPath(ProjectSettingKeys.KEY_SUPPORT_PATH);
            defaultAldavioEquipmentDirectory = System.IO.Path.Combine(supportPath, StringResources.WireDbFolderName);
            dlgOpenDrawing = new OpenPreviewDialog(0, defaultAldavioEquipmentDirectory, null, false);

            // An empty SelectedPath array means no file was chosen, so the handler returns and
            // pathEdit keeps its current value.
            dlgOpenDrawing.Show(WindowWrapper.GetCADMainForm(this));

            //comprobamos que ha seleccionado algun archivo
            if (dlgOpenDrawing.SelectedPath.Length == 0)
            {
                return;
            }
            else
            {
                // Only the first selected path is used.
                strFileName = dlgOpenDrawing.SelectedPath[0];
            }

            // Every occurrence of the support path text is replaced, case-sensitively, with string
            // table entry 141910. For support path C:\Support and file C:\Support\Wire\a.vdml, the
            // stored value is that entry followed by \Wire\a.vdml.
            strFileName = strFileName.Replace(supportPath, ResourceLookup.StringTable.GetString(141910));
            
            pathEdit.EditValue = strFileName;
        }

        private void AddManufacturerButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            switch(e.Button.Index)
            {
                // The button at index 0 does nothing; any other index opens the new-manufacturer
                // dialog.
                case 0:
                    break;

                default:
                    frmNewManufacturer frm = new frmNewManufacturer(activeWorkspace);
                    // The manufacturer row is added to the workspace collection before the dialog
                    // opens; the dialog takes it back when it closes without saving.
                    frm.Manufacturer = activeWorkspace.DataAccess.GlobalManufacturersCollection.AddNew();
                    // ShowDialog is modal, so the dialog is disposed only after the user closes
                    // it.
                    frm.ShowDialog();
                    frm.Dispose();
                    break;
            }
        
        }

    }
}
