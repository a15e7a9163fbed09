/*
 * The code counts equipment rows in the background and switches the window between a limited mode
 * and an editable one. It also copies a selected piece of equipment, with its manufacturer, inputs
 * and outputs, into the community database. PollWorker starts the worker, and RunBackgroundQuery
 * counts the rows and hands the result to UpdateEditState on the window's thread. UpdateEditState
 * sets readOnlyMode and the check boxes, which RefreshBindings then reads to pick what the grid
 * shows. SaveEquipment calls EquipmentExists first, and EquipmentExists changes readOnlyMode as a
 * side effect.
 */
using AldaVio.GlobalDataAccess;
using EntitySpaces.Interfaces;
using System;
using System.ComponentModel;
using System.Data;
using DevExpress.XtraEditors;
namespace AldaVio
{
    public partial class frmEquipmentLibrary : DevExpress.XtraEditors.XtraForm
    {
        #region Methods

        #region Background worker thread methods
        /// <summary>
        /// Runs on the background worker's thread, so every change to the window goes through
        /// Invoke.
        /// </summary>
        private void RunBackgroundQuery(object sender, DoWorkEventArgs e)
        {
            // The count runs on a collection of its own, so the window's thread can query
            // allEquipmentCollection meanwhile.
            EquipmentCollection countCollection = new EquipmentCollection();
            // Takes the same named connection as allEquipmentCollection, so both count the same
            // database.
            countCollection.es.Connection.Name = this.allEquipmentCollection.es.Connection.Name;
            countCollection.QueryReset();
            string status = ResourceLookup.StringTable.GetString(38826);
            // Invoke waits until the window's thread has shown the status, so the text appears
            // before the count starts.
            this.Invoke(new ReloadHandler(this.SetStatusText), new object[] { status });

            try
            {
                // CountAll turns the query into a row count, and ExecuteScalar returns that single
                // value.
                countCollection.Query.es.CountAll = true;
                object count = countCollection.Query.ExecuteScalar();
                int iCount = 0;
                // If the value doesn't parse as an int, iCount stays 0 and the library is handled
                // as empty.
                if (int.TryParse(count.ToString(), out iCount))
                {
                    iCount = int.Parse(count.ToString());
                }
                countCollection.QueryReset();
                countCollection.Query.Where(countCollection.Query.EquipmentGUID == 0);
                // A count of zero or less selects the editable mode. For example, 5 rows lead to
                // UpdateEditState(true, 5).
                if (iCount <= 0)
                {
                    this.Invoke(new RefreshStateHandler(this.UpdateEditState), new object[] { false, 0 });
                }
                else
                {
                    this.Invoke(new RefreshStateHandler(this.UpdateEditState), new object[] { true, iCount });
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // A SQL failure is reported in the status bar and leaves the edit state as it was.
                this.Invoke(new ReloadHandler(this.SetStatusText), new object[] { ex.Message });
            }
        }
        /// <summary>
        /// refresh form controls and status text according to the counted results
        /// </summary>
        private void UpdateEditState(bool enableLimit, int count)
        {
            string status;
            // With no rows the form leaves limited mode: the lock box becomes read-only, the
            // message panel is hidden, and save and cancel are both turned off. The early return
            // skips the count message and the button logic below.
            if (!enableLimit)
            {
                this.readOnlyMode = false;
                this.lockCheckBox.Properties.ReadOnly = true;
                this.messagePanel.ContentVisible = false;
                this.defaultCheckBox.Checked = true;
                this.lockCheckBox.Enabled = true;
                this.cancelButton2.Enabled = false;
                this.saveButton.Enabled = false;
                status = ResourceLookup.StringTable.GetString(38988);
                this.Invoke(new ReloadHandler(this.SetStatusText), new object[] { status });
                return;
            }

            // Rows exist, so the form enters limited mode and the lock box becomes changeable.
            this.readOnlyMode = true;
            this.lockCheckBox.Properties.ReadOnly = false;
            this.lockCheckBox.Enabled = true;
            this.messagePanel.ContentVisible = true;
            // The count fills the resource string's placeholder; a count of 12 is shown as "12".
            status = string.Format(ResourceLookup.StringTable.GetString(38912), count.ToString());
            this.Invoke(new ReloadHandler(this.SetStatusText), new object[] { status });
            // The lock box wins over the default box. If neither is checked, save and cancel keep
            // their current state.
            if (this.lockCheckBox.Checked)
            {
                this.cancelButton2.Enabled = true;
                this.saveButton.Enabled = false;
            }
            else if (this.defaultCheckBox.Checked)
            {
                this.cancelButton2.Enabled = false;
                this.saveButton.Enabled = true;
            }
        }
        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        #endregion Background worker thread methods END

        #region Infra-structure methods
        private void RefreshBindings(object sender, EventArgs e)
        {
            // showAll is false only when the lock box is checked and readOnlyMode is true. Only in
            // that case is allEquipmentCollection reloaded and bound.
            bool showAll = !this.lockCheckBox.Checked || !this.readOnlyMode;
            if (!showAll)
            {
                this.allEquipmentCollection.Load(this.BuildEquipmentQuery(null));
                // Clearing DataSource first detaches the old list. ResetBindings(true) then makes
                // the bound controls re-read the list's schema as well as its rows.
                this.equipmentBindingSource2.DataSource = null;
                this.equipmentBindingSource2.DataSource = this.allEquipmentCollection.LowLevelBind();
                this.equipmentBindingSource2.ResetBindings(true);
                this.saveButton.Enabled = false;
                this.cancelButton2.Enabled = true;
            }
            else
            {
                // keepCurrent is false only when the default box is checked in limited mode; then
                // equipmentCollection is reloaded and saving is allowed. In editable mode both
                // buttons are turned off. In limited mode with the default box unchecked, the
                // buttons are left as they are.
                bool keepCurrent = !this.defaultCheckBox.Checked || !this.readOnlyMode;
                if (!keepCurrent)
                {
                    this.equipmentCollection.Load(this.BuildEquipmentQuery(null));
                    this.equipmentBindingSource2.DataSource = null;
                    this.equipmentBindingSource2.DataSource = this.equipmentCollection;
                    this.saveButton.Enabled = true;
                    this.cancelButton2.Enabled = false;
                }
                else if (!this.readOnlyMode)
                {
                    this.saveButton.Enabled = false;
                    this.cancelButton2.Enabled = false;
                }
            }

            // The editing buttons follow the lock box alone, whatever the mode.
            this.deleteButton.Enabled = !this.lockCheckBox.Checked;
            this.copyButton.Enabled = !this.lockCheckBox.Checked;
            this.cloneButton.Enabled = !this.lockCheckBox.Checked;
            this.addButton2.Enabled = !this.lockCheckBox.Checked;
            this.editButton.Enabled = !this.lockCheckBox.Checked;
            this.ApplyGridFormatting();
        }

        private void OnFormActivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// RunWorkerAsync throws if the worker is still running, so a tick that arrives during a
        /// count is skipped.
        /// </summary>
        private void PollWorker(object sender, EventArgs e)
        {
            //Start asynchronously for improved performance
            if (this.backgroundWorker.IsBusy)
                return;
            this.backgroundWorker.RunWorkerAsync();
        }
        #endregion Infra-structure methods END

        #region Export tab handlers
        private void OnEquipmentSelected(object sender, EventArgs e)
        {
            // If the current row is not an Equipment, item is null and SaveEquipment returns 0
            // without doing anything.
            Equipment item = this.equipmentBindingSource2.Current as Equipment;
            this.SaveEquipment(item, false);
        }
        /// <summary>
        /// Returns 1 when the equipment was copied and 0 otherwise. Passing true for requery
        /// suppresses the message boxes and the status message.
        /// </summary>
        private int SaveEquipment(Equipment equip, bool requery)
        {
            if (equip == null)
                return 0;

            #region Init

            Manufacturers exportManu = equip.UpToManufacturersByFKManufacturer;
            // The export continues only when the local count is positive. The call also updates
            // readOnlyMode.
            if (!this.EquipmentExists())
                return 0;
            ManufacturersCollection col = new ManufacturersCollection();
            col.es.Connection.Name = this.workspace.GlobalCommunityConnection.Name;

            #endregion Init END

            #region Query Manufacturers and insert if non-existing

            // Manufacturers are matched by name. If none matches, the local manufacturer entity is
            // attached and every column is marked Added, so Save issues an insert.
            col.Query.Where(col.Query.ManufacturerName == exportManu.ManufacturerName);
            if (!col.Query.Load())
            {
                col.AttachEntity(exportManu);
                exportManu.MarkAllColumnsAsDirty(DataRowState.Added);//Ensures an insert on current QureyParts
                col.Save();
            }
            #endregion Query Manufacturers END

            #region Query Equipments and insert if non-existing

            EquipmentCollection ecLoaded = new EquipmentCollection();
            ecLoaded.es.Connection.Name = this.workspace.GlobalCommunityConnection.Name;
            ecLoaded.QueryReset();
            // An entry with the same name and manufacturer key already in the community database
            // stops the copy.
            ecLoaded.Query.Where(ecLoaded.Query.EquipmentName == equip.EquipmentName, ecLoaded.Query.FKManufacturer == equip.FKManufacturer);
            if (ecLoaded.Query.Load())
            {
                if (!requery)
                    XtraMessageBox.Show(this, ResourceLookup.StringTable.GetString(39046));
                return 0;
            }

            ecLoaded.QueryReset();
            // A second check by GUID stops the copy when the same record exists under another
            // name.
            ecLoaded.Query.Where(ecLoaded.Query.EquipmentGUID == equip.EquipmentGUID);
            if (ecLoaded.Query.Load())
            {
                if (!requery)
                    XtraMessageBox.Show(this, ResourceLookup.StringTable.GetString(39140));
                return 0;
            }

            Equipment item = ecLoaded.AddNew();
            // Every column is copied through the metadata. FKManufacturer is then replaced,
            // because the community row found or inserted above may carry a different ManuGUID.
            foreach (esColumnMetadata meta in equip.es.Meta.Columns)
            {
                item.SetColumn(meta.PropertyName, equip.GetColumn(meta.PropertyName));
            }
            item.FKManufacturer = col[0].ManuGUID;
            item.EndEdit();
            // The equipment row is saved before its inputs and outputs, so the parent row exists
            // when the child rows are written.
            item.Collection.Save();

            #endregion Query Equipments and insert if non-existing

            #region Copy Inputs
            // Each input is copied into a new child of the new item, with its key pointing at
            // item. One column, named by a resource string and compared in lower case, is left
            // out.
            foreach (Inputs Inputcopy in equip.InputsCollectionByFKEquip)
            {
                Inputs i = item.InputsCollectionByFKEquip.AddNew();
                i.FKEquip = item.EquipmentGUID;
                foreach (esColumnMetadata colMeta in Inputcopy.es.Meta.Columns)
                {
                    if (colMeta.Name.ToLower() != ResourceLookup.StringTable.GetString(39234))
                    {
                        i.SetColumn(colMeta.PropertyName, Inputcopy.GetColumn(colMeta.PropertyName));
                    }
                }
            }
            item.InputsCollectionByFKEquip.Save();
            #endregion Copy Inputs

            #region Copy Outputs
            // Outputs are copied the same way as inputs, leaving out one column named by a
            // resource string.
            foreach (Outputs Outputcopy in equip.OutputsCollectionByFkEquipment)
            {
                Outputs o = item.OutputsCollectionByFkEquipment.AddNew();
                o.FkEquipment = item.EquipmentGUID;
                foreach (esColumnMetadata metaColumn in Outputcopy.es.Meta.Columns)
                {
                    if (metaColumn.Name.ToLower() != ResourceLookup.StringTable.GetString(39252))
                    {
                        o.SetColumn(metaColumn.PropertyName, Outputcopy.GetColumn(metaColumn.PropertyName));
                    }
                }
            }
            item.OutputsCollectionByFkEquipment.Save();
            #endregion Copy Outputs

            item.Collection.Save();
            if (!requery)
                this.ShowStatusMessage(string.Format(ResourceLookup.StringTable.GetString(39278), equip.EquipmentName), 3000);
            return 1;
        }

        private bool EquipmentExists()
        {
            bool exists = false;
            // Resetting first keeps any filter left from an earlier load from limiting the count.
            this.allEquipmentCollection.QueryReset();
            try
            {
                this.allEquipmentCollection.Query.es.CountAll = true;
                object count = this.allEquipmentCollection.Query.ExecuteScalar();
                int iCount = 0;
                // A value that doesn't parse leaves iCount at 0, so the library counts as empty.
                if (int.TryParse(count.ToString(), out iCount))
                {
                    iCount = int.Parse(count.ToString());
                }
                this.allEquipmentCollection.QueryReset();
                this.allEquipmentCollection.Query.Where(this.allEquipmentCollection.Query.EquipmentGUID == 0);
                // readOnlyMode is set from the count, just as UpdateEditState does, but here on
                // the calling thread.
                if (iCount <= 0)
                {
                    this.readOnlyMode = false;
                    exists = false;
                }
                else
                {
                    this.readOnlyMode = true;
                    exists = true;
                }
            }
            catch (System.Data.SqlClient.SqlException)
            {
                // A SQL failure counts as no equipment, which stops SaveEquipment and leaves the
                // form in editable mode.
                this.readOnlyMode = false;
                exists = false;
            }
            return exists;
        }
        #endregion Export tab handlers END

        #endregion Methods END
    }
}
