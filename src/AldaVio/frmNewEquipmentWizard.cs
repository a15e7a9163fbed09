/*
 * A Windows Forms wizard that collects the details of one new equipment record, checks them, and
 * saves the record to the global equipment database under a chosen manufacturer. OnFormLoad points
 * both equipment collections at the workspace's equipment connection, binds the new entity to the
 * editors and fills the manufacturer lookup from the workspace's shared manufacturer collection,
 * locking the lookup when a manufacturer was preset. Leaving the welcome page runs
 * ValidateCurrentPage, which marks faulty fields through the error provider and cancels the page
 * change. Finish looks up the manufacturer row, copies its key and identifier onto the entity,
 * saves it and asks an owning equipment library window to show the new item.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraWizard;

namespace AldaVio
{
    public partial class frmNewEquipmentWizard : XtraForm
    {
        #region Members

        /// <summary>
        /// Supplies the connection name used by every collection here and the shared manufacturer
        /// collection that feeds the lookup.
        /// </summary>
        private Workspace activeWorkspace;
        /// <summary>
        /// The entity being created: the editors bind to it through equipmentBindingSource, and
        /// OnWizardFinish attaches it to equipments and saves it.
        /// </summary>
        private GlobalDataAccess.Equipment currentEquipment;
        /// <summary>
        /// Collection the new entity is attached to and saved through; LoadEquipmentList also
        /// reloads it with one manufacturer's equipment.
        /// </summary>
        private GlobalDataAccess.EquipmentCollection equipments;
        /// <summary>
        /// Used only by ValidateEquipmentName for its uniqueness query, so name checks never change
        /// the contents of equipments.
        /// </summary>
        private GlobalDataAccess.EquipmentCollection searchEquipments;
        /// <summary>
        /// When not Guid.Empty, OnFormLoad preselects this manufacturer and disables the lookup so
        /// it cannot be changed.
        /// </summary>
        private Guid selectedManufacturerId;
        /// <summary>
        /// After a successful save, this window is told to find the new item, but only when it is a
        /// frmEquipmentLibrary.
        /// </summary>
        private Form ownerForm;

        private System.ComponentModel.IContainer components;
        private WizardControl wizardControl;
        private WelcomeWizardPage welcomePage;
        private CompletionWizardPage completionPage;
        private BindingSource equipmentBindingSource;
        private LayoutControl mainLayout;
        private TextEdit nameEdit;
        private TextEdit modelEdit;
        private TextEdit descriptionEdit;
        private TextEdit equipmentNameEdit;
        private TextEdit codeEdit;
        private LookUpEdit manufacturerLookUp;
        private TextEdit catalogNumberEdit;
        private TextEdit specificationEdit01;
        private TextEdit specificationEdit02;
        private TextEdit descriptionEdit2;
        private TextEdit specificationEdit04;
        private TextEdit specificationEdit05;
        private TextEdit specificationEdit06;
        private TextEdit specificationEdit07;
        private TextEdit specificationEdit08;
        private TextEdit specificationEdit09;
        private TextEdit specificationEdit10;
        private TextEdit specificationEdit11;
        private TextEdit specificationEdit12;
        private TextEdit specificationEdit13;
        private TextEdit specificationEdit14;
        private TextEdit specificationEdit15;
        private TextEdit specificationEdit16;
        private TextEdit specificationEdit17;
        private TextEdit specificationEdit18;
        private TextEdit specificationEdit19;
        private TextEdit specificationEdit20;
        private TextEdit specificationEdit21;
        private PictureEdit equipmentPictureEdit;
        private TextEdit extraEdit01;
        private TextEdit extraEdit02;
        private TextEdit extraEdit03;
        private TextEdit extraEdit04;
        private TextEdit extraEdit05;
        private TextEdit extraEdit06;
        private TextEdit extraEdit07;
        private TextEdit extraEdit08;
        private TextEdit extraEdit09;
        private TextEdit extraEdit10;
        private TextEdit extraEdit11;
        private TextEdit extraEdit12;
        private TextEdit extraEdit13;
        private TextEdit extraEdit14;
        private TextEdit extraEdit15;
        private TextEdit extraEdit16;
        private LayoutControlItem extraLayoutItem01;
        private LayoutControlItem extraLayoutItem02;
        private LayoutControlItem extraLayoutItem03;
        private LayoutControlItem extraLayoutItem04;
        private LayoutControlItem extraLayoutItem05;
        private LayoutControlItem extraLayoutItem06;
        private LayoutControlItem extraLayoutItem07;
        private LayoutControlItem extraLayoutItem08;
        private LayoutControlItem extraLayoutItem09;
        private LayoutControlItem extraLayoutItem10;
        private LayoutControlItem extraLayoutItem11;
        private LayoutControlItem extraLayoutItem12;
        private LayoutControlItem extraLayoutItem13;
        private LayoutControlItem extraLayoutItem14;
        private LayoutControlItem extraLayoutItem15;
        private LayoutControlItem extraLayoutItem16;
        private LayoutControlItem extraLayoutItem17;
        private LayoutControlItem extraLayoutItem18;
        private LayoutControlItem extraLayoutItem19;
        private LayoutControlItem extraLayoutItem20;
        private LayoutControlItem extraLayoutItem21;
        private LayoutControlItem extraLayoutItem22;
        private LayoutControlItem extraLayoutItem23;
        private LayoutControlItem extraLayoutItem24;
        private LayoutControlItem extraLayoutItem25;
        private LayoutControlItem extraLayoutItem26;
        private LayoutControlItem extraLayoutItem27;
        private LayoutControlItem extraLayoutItem28;
        private LayoutControlItem extraLayoutItem29;
        private LayoutControlItem extraLayoutItem30;
        private LayoutControlItem extraLayoutItem31;
        private LayoutControlItem extraLayoutItem32;
        private LayoutControlItem extraLayoutItem33;
        private LayoutControlItem extraLayoutItem34;
        private LayoutControlItem extraLayoutItem35;
        private LayoutControlItem extraLayoutItem36;
        private LayoutControlItem extraLayoutItem37;
        private LayoutControlItem extraLayoutItem38;
        private LayoutControlItem extraLayoutItem39;
        private LayoutControlItem extraLayoutItem40;
        private LayoutControlGroup extraLayoutGroup;
        private LayoutControlItem extraLayoutItem41;
        private LayoutControlItem extraLayoutItem42;
        private LayoutControlItem extraLayoutItem43;
        private LayoutControlItem extraLayoutItem44;
        private LayoutControlItem extraLayoutItem45;
        private LookUpEdit manufacturerPopupEdit;
        private LayoutControlItem manufacturerLayoutItem;
        private BindingSource manufacturerBindingSource;
        private BindingSource manufacturersBindingSource;
        private LayoutControl secondaryLayout;
        private TextEdit secondaryEdit01;
        private TextEdit secondaryEdit02;
        private TextEdit secondaryEdit03;
        private TextEdit secondaryEdit04;
        private TextEdit secondaryEdit05;
        private TextEdit secondaryEdit06;
        private TextEdit secondaryEdit07;
        private TextEdit secondaryEdit08;
        private TextEdit secondaryEdit09;
        private TextEdit secondaryEdit10;
        private TextEdit secondaryEdit11;
        private TextEdit secondaryEdit12;
        private TextEdit secondaryEdit13;
        private TextEdit secondaryEdit14;
        private TextEdit secondaryEdit15;
        private TextEdit secondaryEdit16;
        private TextEdit secondaryEdit17;
        private TextEdit secondaryEdit18;
        private TextEdit secondaryEdit19;
        private TextEdit secondaryEdit20;
        private TextEdit secondaryEdit21;
        private TextEdit secondaryEdit22;
        private TextEdit secondaryEdit23;
        private ButtonEdit pathEdit;
        private TextEdit secondaryEdit24;
        private TextEdit secondaryEdit25;
        private TextEdit secondaryEdit26;
        private TextEdit secondaryEdit27;
        private PictureEdit secondaryPictureEdit;
        private TextEdit secondaryEdit28;
        private TextEdit secondaryEdit29;
        private TextEdit secondaryEdit30;
        private TextEdit secondaryEdit31;
        private TextEdit secondaryEdit32;
        private TextEdit secondaryEdit33;
        private TextEdit secondaryEdit34;
        private TextEdit secondaryEdit35;
        private TextEdit secondaryEdit36;
        private TextEdit secondaryEdit37;
        private TextEdit secondaryEdit38;
        private TextEdit secondaryEdit39;
        private TextEdit secondaryEdit40;
        private TextEdit secondaryEdit41;
        private TextEdit secondaryEdit42;
        private TextEdit secondaryEdit43;
        private LayoutControlItem secondaryLayoutItem01;
        private LayoutControlItem secondaryLayoutItem02;
        private LayoutControlItem secondaryLayoutItem03;
        private LayoutControlItem secondaryLayoutItem04;
        private LayoutControlItem secondaryLayoutItem05;
        private LayoutControlItem secondaryLayoutItem06;
        private LayoutControlItem secondaryLayoutItem07;
        private LayoutControlItem secondaryLayoutItem08;
        private LayoutControlItem secondaryLayoutItem09;
        private LayoutControlItem secondaryLayoutItem10;
        private LayoutControlItem secondaryLayoutItem11;
        private LayoutControlItem secondaryLayoutItem12;
        private LayoutControlItem secondaryLayoutItem13;
        private LayoutControlItem secondaryLayoutItem14;
        private LayoutControlItem secondaryLayoutItem15;
        private LayoutControlItem secondaryLayoutItem16;
        private LayoutControlItem secondaryLayoutItem17;
        private LayoutControlItem secondaryLayoutItem18;
        private LayoutControlItem secondaryLayoutItem19;
        private LayoutControlItem secondaryLayoutItem20;
        private LayoutControlItem secondaryLayoutItem21;
        private LayoutControlItem secondaryLayoutItem22;
        private LayoutControlItem secondaryLayoutItem23;
        private LayoutControlItem secondaryLayoutItem24;
        private LayoutControlItem secondaryLayoutItem25;
        private LayoutControlItem secondaryLayoutItem26;
        private LayoutControlItem secondaryLayoutItem27;
        private LayoutControlItem secondaryLayoutItem28;
        private LayoutControlItem secondaryLayoutItem29;
        private LayoutControlItem secondaryLayoutItem30;
        private LayoutControlItem secondaryLayoutItem31;
        private LayoutControlItem secondaryLayoutItem32;
        private LayoutControlItem secondaryLayoutItem33;
        private LayoutControlItem secondaryLayoutItem34;
        private LayoutControlItem secondaryLayoutItem35;
        private LayoutControlItem secondaryLayoutItem36;
        private LayoutControlItem secondaryLayoutItem37;
        private LayoutControlItem secondaryLayoutItem38;
        private LayoutControlItem secondaryLayoutItem39;
        private LayoutControlItem secondaryLayoutItem40;
        private LayoutControlItem secondaryLayoutItem41;
        private LayoutControlGroup secondaryLayoutGroup;
        private LayoutControlItem secondaryLayoutItem42;
        private LayoutControlItem secondaryLayoutItem43;
        private LayoutControlItem secondaryLayoutItem44;
        private LayoutControlItem secondaryLayoutItem45;
        private BindingSource secondaryBindingSource;
        /// <summary>
        /// Shows a critical error icon beside each field that fails validation; setting an empty
        /// message clears it again.
        /// </summary>
        private DXErrorProvider errorProvider;

        #endregion

        #region GUI Initialization

        /// <summary>
        /// Runs once at load. The connection names must be set before either equipment collection
        /// runs a query, and the manufacturer collection is loaded before it is bound, so the
        /// lookup opens already filled.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            // Validation is hooked to page changes, so no check runs until the user leaves the
            // welcome page.
            this.wizardControl.SelectedPageChanging += new WizardPageChangingEventHandler(OnSelectedPageChanging);
            this.wizardControl.FinishClick += new System.ComponentModel.CancelEventHandler(OnWizardFinish);

            //Cancel Wizard
            this.wizardControl.CancelClick += new System.ComponentModel.CancelEventHandler(OnWizardCancel);

            //Setup data sources
            equipments.es.Connection.Name = activeWorkspace.GlobalEquipmentConnection.Name;
            // searchEquipments needs the same connection, because the uniqueness check has to
            // query the table the new record will be saved to.
            searchEquipments.es.Connection.Name = activeWorkspace.GlobalEquipmentConnection.Name;

            //Bind equipment data source
            this.equipmentBindingSource.DataSource = this.currentEquipment;

            //Reset query
            this.activeWorkspace.DataAccess.GlobalManufacturersCollection.QueryReset();

            //Query data sets
            this.activeWorkspace.DataAccess.GlobalManufacturersCollection.LoadAll();

            //Sort manufacturers
            this.activeWorkspace.DataAccess.GlobalManufacturersCollection.Sort = ResourceLookup.StringTable.GetString(141326);

            //Bind manufacturer data source
            this.manufacturersBindingSource.DataSource = null;
            // Clearing the data source first makes the binding source rebind even when the same
            // shared collection object is assigned again.
            this.manufacturersBindingSource.DataSource = this.activeWorkspace.DataAccess.GlobalManufacturersCollection;

            //Assign Manufacturer Collection
            this.manufacturerPopupEdit.Properties.DataSource = null;
            // The lookup reads the manufacturers through the binding source, so the sorted and
            // reloaded collection is what it displays.
            this.manufacturerPopupEdit.Properties.DataSource = this.manufacturersBindingSource;

            //Open manufacturer look up edit
            this.manufacturerPopupEdit.ShowPopup();

            // A preset manufacturer fills the lookup, and the disabled buttons and control keep it
            // fixed for the whole wizard.
            if (selectedManufacturerId != Guid.Empty)
            {
                // The value is a Guid, matching the cast to Guid that OnWizardFinish and
                // ValidateEquipmentName apply to EditValue.
                manufacturerPopupEdit.EditValue = selectedManufacturerId;

                //Prevent users from changing the preset manufacturer
                manufacturerPopupEdit.Properties.Buttons[0].Enabled = false;
                manufacturerPopupEdit.Properties.Buttons[1].Enabled = false;
                manufacturerPopupEdit.Enabled = false;
            }

            //Place in Center Parent
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Handles Finish: it loads the chosen manufacturer row, stores that row's key and
        /// identifier on the entity, commits the pending edits, saves, refreshes the owning library
        /// window and closes. Any failure sets e.Cancel, so the wizard stays open.
        /// </summary>
        void OnWizardFinish(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //Set Manufacturer
            Guid manuId = (Guid)manufacturerPopupEdit.EditValue;

            //Prepare manufacturer query
            GlobalDataAccess.ManufacturersCollection manuColl = new GlobalDataAccess.ManufacturersCollection();
            // A new collection on the equipment connection, so the lookup does not change the
            // workspace's shared manufacturer collection bound to the lookup.
            manuColl.es.Connection.Name = activeWorkspace.GlobalEquipmentConnection.Name;

            //Manufactuers
            manuColl.Query.Where(manuColl.Query.ManuGUID == manuId);

            //Try loading
            bool loaded = manuColl.Query.Load();

            //Check for failure
            if (!loaded)
            {
                // With no matching manufacturer row the handler returns before saving, and the
                // wizard stays open (the Finish click is cancelled, so the wizard does not close).
                XtraMessageBox.Show(this, ResourceLookup.StringTable.GetString(141370));
                // The failure message comes from the string table by number.
                e.Cancel = true;
                return;
            }

            //Set ManufacturerID
            string manuStr = manuColl[0].ManufacturerID;

            //Update equipment
            currentEquipment.FKManufacturer = (Guid)manufacturerPopupEdit.EditValue;
            // The entity carries both the manufacturer's Guid key and its readable identifier; the
            // identifier is taken from the first loaded row.
            currentEquipment.ManufacturerID = manuStr;
            // Ending edits on the binding source and then on the entity pushes any value still in
            // an editor into the entity before it is saved.
            this.equipmentBindingSource.EndEdit();
            // The entity's own EndEdit runs after the binding source's, so edits just pushed in
            // are committed too.
            currentEquipment.EndEdit();

            //Save eq model
            try
            {
                // The new entity is added to equipments only here, just before Save, so saving
                // writes that collection's rows along with the new one.
                equipments.AttachEntity(currentEquipment);
                // Errors from the attach or the save are both caught below.
                this.equipments.Save();
            }
            catch (Exception ex)
            {
                // On a save failure the error is shown and the wizard stays open with its
                // entries (the Finish click is cancelled); the library window is not refreshed.
                XtraMessageBox.Show(this, ex.Message);
                // The entity was already attached before the save failed, so a second Finish
                // attaches it again to the same collection.
                e.Cancel = true;
                return;
            }

            //Update library form
            if (ownerForm is frmEquipmentLibrary)
            {
                //Set frmLib
                frmEquipmentLibrary frmLib = (frmEquipmentLibrary)ownerForm;

                //A new model has been created, update
                frmLib.FindItem(currentEquipment.EquipmentGUID);
            }

            //Close wizard
            this.Close();
        }

        /// <summary>
        /// Reloads equipments with every record of the currently chosen manufacturer and rebinds
        /// secondaryBindingSource to it; QueryReset first drops any earlier filter so that only
        /// this manufacturer's condition applies.
        /// </summary>
        private void LoadEquipmentList(object sender, EventArgs e)
        {
            this.equipments.QueryReset();
            GlobalDataAccess.EquipmentQuery eqQuery = equipments.Query;
            // EditValue is compared without a cast, so the filter uses whatever value the lookup
            // holds at the time of the call.
            eqQuery.Where(eqQuery.FKManufacturer == manufacturerPopupEdit.EditValue);
            equipments.Query.Load();
            // Clearing then reassigning forces the bound editors to rebind even though the
            // collection object is the same.
            this.secondaryBindingSource.DataSource = null;
            this.secondaryBindingSource.DataSource = equipments;
        }

        #endregion

        #region Wizard Page Events

        /// <summary>
        /// PrevPage is the page being left, so the check runs on every move away from the welcome
        /// page and never on moves between later pages.
        /// </summary>
        private void OnSelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            // Leaving any other page is always allowed.
            if (e.PrevPage != welcomePage) return;
            // A failed check sets e.Cancel, which keeps the user on the welcome page with the
            // error icons shown.
            if (!ValidateCurrentPage())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Validates the equipment entries
        /// </summary>
        /// <returns>True if the page can change</returns>
        private bool ValidateCurrentPage()
        {
            // The checks short-circuit in this order, so only the first failing field gets an
            // error icon; for example, an empty name stops the checks before any database query or
            // catalog number check runs. The catalog number is checked twice: once with a limit of
            // 50 and once to make sure it is not blank.
            return this.ValidateEquipmentName(equipmentNameEdit, 50)
                && ValidateEdit(codeEdit, 50)
                && ValidateEdit(catalogNumberEdit, 50)
                && this.ValidateRequiredEdit(manufacturerPopupEdit)
                && this.ValidateRequiredEdit(catalogNumberEdit)
                && this.ValidateRequiredEdit(this.descriptionEdit2);
        }

        /// <summary>
        /// Passes when the text holds at least one non-whitespace character; for example, "  "
        /// trims to length 0 and fails. On success it clears any earlier error on the field.
        /// </summary>
        private bool ValidateRequiredEdit(BaseEdit edit)
        {
            // The null test comes first, so Trim is never called on a null Text.
            if (edit.Text != null && edit.Text.Trim().Length != 0)
            {
                errorProvider.SetError(edit, "");
                return true;
            }

            // The error text is read from the string table by number and shown as critical.
            errorProvider.SetError(edit, ResourceLookup.StringTable.GetString(141476), ErrorType.Critical);
            return false;
        }

        /// <summary>
        /// Checks in turn that the name is present, that it fits within maxLength, that a
        /// manufacturer is chosen, and that no equipment of that manufacturer already has the same
        /// trimmed name. The first failure sets the error and returns false.
        /// </summary>
        private bool ValidateEquipmentName(BaseEdit edit, int maxLength)
        {
            //Worst case scneario is that no name
            bool hasText = edit.Text != null && edit.Text.Trim().Length != 0;
            // Whitespace-only names count as missing, as in ValidateRequiredEdit.
            if (!hasText)
            {
                errorProvider.SetError(edit, ResourceLookup.StringTable.GetString(141530), ErrorType.Critical);
                return false;
            }

            // The length check uses the untrimmed text; for example, 48 characters plus 3 trailing
            // spaces is 51 and fails a limit of 50, even though the uniqueness query compares only
            // the 48 trimmed characters.
            if (edit.Text.Length > maxLength)
            {
                // The limit is added to the end of the message, so with 50 the message ends in
                // "50".
                errorProvider.SetError(edit, ResourceLookup.StringTable.GetString(141584) + maxLength.ToString(), ErrorType.Critical);
                return false;
            }

            // With no manufacturer chosen the uniqueness query cannot be built, so validation
            // fails here and the error is shown on the manufacturer field.
            if (manufacturerPopupEdit.EditValue == null)
            {
                // This error goes on the manufacturer field, not on the name field passed in, so
                // the icon appears where the missing value is.
                errorProvider.SetError(manufacturerPopupEdit, ResourceLookup.StringTable.GetString(141476), ErrorType.Critical);
                return false;
            }

            //Validate Name for uniqueness per manufacturer
            GlobalDataAccess.EquipmentQuery eqQuery = searchEquipments.Query;
            // Both conditions are given in one Where call, so a match needs the same trimmed name
            // and the same manufacturer; the same name under another manufacturer passes.
            eqQuery.Where(searchEquipments.Query.EquipmentName == edit.Text.Trim(), searchEquipments.Query.FKManufacturer == (Guid)manufacturerPopupEdit.EditValue);
            // Load returns true when at least one row matched, which here means the name is
            // already taken.
            if (searchEquipments.Query.Load())
            {
                errorProvider.SetError(edit, ResourceLookup.StringTable.GetString(141680), ErrorType.Critical);
                // The query is reset on both outcomes, so the next validation starts from an empty
                // query on searchEquipments.
                searchEquipments.QueryReset();
                return false;
            }

            // Clears any error left on the name field by an earlier failed check.
            errorProvider.SetError(edit, "");
            searchEquipments.QueryReset();
            return true;
        }

        #endregion

        #region Button Click Events

        /// <summary>
        /// Handles Cancel: it sets a Cancel dialog result and closes without saving, so nothing
        /// entered in the wizard is written to the database.
        /// </summary>
        private void OnWizardCancel(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The result is set before Close so that a caller using ShowDialog receives Cancel.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion
    }
}
