/*
 * Copies an existing equipment record into a new one through a save-as dialog, and can also
 * collect save-as details without copying anything. Save shows frmSaveEquipmentAs, adds a new row
 * to the workspace's global equipment collection and copies the source's non-key columns into it.
 * It then sets the manufacturer and name from the dialog, saves, duplicates the source's input and
 * output rows under the new record, and saves again. The two constructors differ only in whether
 * m_new is preset, and Save overwrites it before reading it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AldaVio;

namespace AldaVio.Equipment_Library
{
    internal class EquipmentSaver
    {
        /// <summary>
        /// Save assigns a freshly added row here before any use, so a record passed to the
        /// constructor is not the one Save writes.
        /// </summary>
        private GlobalDataAccess.Equipment m_new;
        private Workspace m_workspace;

        public EquipmentSaver(Workspace ws, GlobalDataAccess.Equipment currentEquipment)
        {
            this.m_workspace = ws;
            this.m_new = currentEquipment;
        }

        public EquipmentSaver(Workspace ws)
        {
            this.m_workspace = ws;
        }

        public void Save(GlobalDataAccess.Equipment current)
        {


            using (frmSaveEquipmentAs frm = new frmSaveEquipmentAs(this.m_workspace, current))
            {


                // Any result other than Cancel counts as confirmation; on Cancel the method
                // returns at once and nothing is added or saved.
                if (frm.ShowDialog() != DialogResult.Cancel)
                {
                    m_new = this.m_workspace.DataAccess.GlobalEquipmentCollection.AddNew();

                    // Primary-key columns are skipped so the new row keeps its own key instead of
                    // duplicating the source's.
                    foreach (EntitySpaces.Interfaces.esColumnMetadata es in current.es.Meta.Columns)
                    {
                        if (!es.IsInPrimaryKey)
                        {
                            this.m_new.SetColumn(es.PropertyName, current.GetColumn(es.PropertyName));
                        }
                    }

                    GlobalDataAccess.Manufacturers manufacturer = this.m_workspace.DataAccess.GlobalManufacturersCollection.FindByPrimaryKey((Guid)frm.lueManufacturers.EditValue);

                    // ManufacturerID holds at most 8 characters, and longer names keep only their
                    // first 8: a 10-character "ABCDEFGHIJ" becomes "ABCDEFGH". The user is told
                    // about this after the final save.
                    bool bNoTruncation = manufacturer.ManufacturerName.Length <= 8;

                    if (bNoTruncation)
                    {
                        m_new.ManufacturerID = manufacturer.ManufacturerName;
                    }
                    else
                    {
                        m_new.ManufacturerID = manufacturer.ManufacturerName.Remove(8);
                    }

                    m_new.FKManufacturer = manufacturer.ManuGUID;

                    m_new.EquipmentName = frm.nameEdit.Text;

                    // The equipment row is saved before any child rows are created, and the
                    // children below take m_new.EquipmentGUID as their parent reference.
                    this.m_workspace.DataAccess.GlobalEquipmentCollection.Save();
                }
                else
                {
                    return;
                }

            }


            if (m_new != null)
            {
                // add new inputs
                foreach (GlobalDataAccess.Inputs currIPItem in current.InputsCollectionByFKEquip)
                {
                    GlobalDataAccess.Inputs newInput = this.m_new.InputsCollectionByFKEquip.AddNew();
                    foreach (EntitySpaces.Interfaces.esColumnMetadata es in currIPItem.es.Meta.Columns)
                    {
                        if (!es.IsInPrimaryKey)
                        {
                            newInput.SetColumn(es.PropertyName, currIPItem.GetColumn(es.PropertyName));
                        }
                        // This check runs after the generic copy in the same iteration, so the
                        // copied UnderlyingEquipID is overwritten with the new equipment's GUID
                        // and the duplicate input points at the new record rather than the source.
                        if (es.Name == "UnderlyingEquipID")
                        {
                            newInput.SetColumn(es.PropertyName, m_new.EquipmentGUID);
                        }
                    }
                }

                // addnew outputs
                foreach (GlobalDataAccess.Outputs currIPItem in current.OutputsCollectionByFkEquipment)
                {
                    GlobalDataAccess.Outputs newOutput = this.m_new.OutputsCollectionByFkEquipment.AddNew();
                    foreach (EntitySpaces.Interfaces.esColumnMetadata es in currIPItem.es.Meta.Columns)
                    {
                        if (!es.IsInPrimaryKey)
                        {
                            newOutput.SetColumn(es.PropertyName, currIPItem.GetColumn(es.PropertyName));
                        }
                        // Same override as for inputs: the copied UnderlyingOpID is replaced by
                        // the new equipment's GUID.
                        if (es.Name == "UnderlyingOpID")
                        {
                            newOutput.SetColumn(es.PropertyName, m_new.EquipmentGUID);
                        }
                        
                    }
                }

                this.m_workspace.DataAccess.GlobalEquipmentCollection.Save();

                // Reads the name through the manufacturer relation of the new record and reports
                // the truncation applied earlier, showing both the full name and the stored ID.
                if (m_new.UpToManufacturersByFKManufacturer.ManufacturerName.Length > 8)
                    DevExpress.XtraEditors.XtraMessageBox.Show(this.m_workspace.MainForm, String.Format("Manufacturer ID '{0}' length is greater than the maximum for the old style ID. It has been truncated to '{1}' ", m_new.UpToManufacturersByFKManufacturer.ManufacturerName, m_new.ManufacturerID));
            }
        }

       
        /// <summary>
        /// Shows the same dialog without a source record. On Cancel both outputs are null.
        /// Otherwise newName gets the name text box contents and newMan gets the manufacturer's
        /// display text.
        /// </summary>
        public void GetSaveDetails(out string newMan, out string newName)
        {
            frmSaveEquipmentAs frm = null;

            bool bAssignManu = false;

            frm = new frmSaveEquipmentAs(this.m_workspace, null);

            if (frm.ShowDialog() != DialogResult.Cancel)
            {
                bAssignManu = true;
            }

            if (bAssignManu)
            {
                newName = frm.nameEdit.Text;
                newMan = frm.lueManufacturers.Text;
            }
            else
            {
                newName = null;
                newMan = null;
            }

            // The form is disposed only here, after its text fields have been read on the
            // confirmed path.
            frm.Dispose();
           
        }
    }
}
