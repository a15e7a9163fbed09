using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AldaVio;
using AldaVio.Equipment_Library;
using AldaVio.GlobalDataAccess;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraWizard;
using Xunit;

namespace AldaVio.Tests
{
    /// <summary>
    /// Drives the real forms in-process. The call that opens a modal window does not return until
    /// that window closes, so a timer (WithDialogs) answers those windows.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// Same start as the data tests: both database files deleted and rebuilt.
        /// </summary>
        private static Workspace FreshWorkspace()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ResourceLookup.StringTable.GetString(170564)));
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ResourceLookup.StringTable.GetString(171042)));
            Assert.True(SettingsUtilities.CreatePathsAndFilesIfNotFound());
            return new Workspace(new string[0]);
        }

        /// <summary>
        /// The ID is the name cut to 8 characters: "Acme Audio" gives "Acme Aud", and "Other Audio
        /// Systems" gives "Other Au".
        /// </summary>
        private static Manufacturers AddManufacturer(Workspace ws, string name)
        {
            Manufacturers manufacturer = ws.DataAccess.GlobalManufacturersCollection.AddNew();
            manufacturer.ManufacturerName = name;
            manufacturer.ManufacturerID = name.Length > 8 ? name.Remove(8) : name;
            ws.DataAccess.GlobalManufacturersCollection.Save();
            return manufacturer;
        }

        /// <summary>Saves an equipment with one input and one output on the given connector.</summary>
        private static Equipment AddEquipment(Workspace ws, Manufacturers manufacturer, string name, string conn)
        {
            Equipment equipment = ws.DataAccess.GlobalEquipmentCollection.AddNew();
            equipment.EquipmentName = name;
            equipment.FKManufacturer = manufacturer.ManuGUID;
            equipment.ManufacturerID = manufacturer.ManufacturerID;
            ws.DataAccess.GlobalEquipmentCollection.Save();
            Inputs input = equipment.InputsCollectionByFKEquip.AddNew();
            input.Name = "IN 1";
            input.Type = "Audio";
            input.Conn = conn;
            Outputs output = equipment.OutputsCollectionByFkEquipment.AddNew();
            output.Name = "OUT 1";
            output.Type = "Audio";
            output.Conn = conn;
            ws.DataAccess.GlobalEquipmentCollection.Save();
            return equipment;
        }

        /// <summary>
        /// The result of Load is ignored. A name with no match gives an empty collection, so
        /// callers check Count.
        /// </summary>
        private static EquipmentCollection FindEquipment(EntitySpaces.Interfaces.esConnectionElement connection, string name)
        {
            EquipmentCollection found = new EquipmentCollection();
            found.es.Connection.Name = connection.Name;
            found.Query.Where(found.Query.EquipmentName == name);
            found.Query.Load();
            return found;
        }

        /// <summary>
        /// Reads a private instance field by name. A wrong or renamed field gives a null FieldInfo
        /// and a NullReferenceException at run time, not a compile error.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Depth-first: each child is tested and then searched before its next sibling, and the
        /// first match wins. Returns null when nothing matches.
        /// </summary>
        private static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                if (control is T && match((T)control))
                    return (T)control;
                T inner = Find(control, match);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        private static void Click(Form form, string buttonText)
        {
            // The text must match exactly. When no button has it, Find returns null and this
            // throws.
            Find<Button>(form, b => b.Text == buttonText).PerformClick();
        }

        /// <summary>
        /// Runs the action while a timer works on the windows it opens, in order: each step waits
        /// for an open window with the step's caption and then acts on it.
        /// </summary>
        private static void WithDialogs(Action action, params KeyValuePair<string, Action<Form>>[] steps)
        {
            WithDialogs(false, action, steps);
        }

        /// <summary>
        /// As above; with okToOtherBoxes, any other message box (such as the licence check's, on
        /// the first read of Workspace.MainForm) is answered OK.
        /// </summary>
        private static void WithDialogs(bool okToOtherBoxes, Action action, params KeyValuePair<string, Action<Form>>[] steps)
        {
            // Steps are taken strictly in order; only the front one is ever matched.
            Queue<KeyValuePair<string, Action<Form>>> pending = new Queue<KeyValuePair<string, Action<Form>>>(steps);
            using (Timer timer = new Timer())
            {
                // The WinForms timer ticks on the UI thread, so it keeps firing while the action
                // waits in a modal window's message loop.
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    // Works on a copy of the open forms, because acting on one can close it and
                    // change Application.OpenForms mid-loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Only visible modal windows whose caption equals the step's exactly. An
                        // empty caption matches a message box shown without one.
                        if (pending.Count > 0 && form.Visible && form.Modal && form.Text == pending.Peek().Key)
                        {
                            pending.Dequeue().Value(form);
                            // One action per tick, so the next step waits at least 100 ms for any
                            // window the last one opens.
                            return;
                        }
                    }
                    // Reached only when no step matched on this tick, so a waiting step always
                    // goes first.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Matched by type name. Any other modal window is left alone and can stall
                        // the action.
                        if (okToOtherBoxes && form.Visible && form.Modal && form.GetType().Name == "MessageBoxForm")
                        {
                            Click(form, "OK");
                            return;
                        }
                    }
                };
                timer.Start();
                // Runs synchronously; every dialog it opens is handled by the ticks above while it
                // waits.
                action();
            }
            // The timer is disposed by now, so no late tick runs. A step whose window never
            // appeared fails here.
            Assert.Empty(pending);
        }

        private static KeyValuePair<string, Action<Form>> Step(string caption, Action<Form> act)
        {
            return new KeyValuePair<string, Action<Form>>(caption, act);
        }

        /// <summary>Renames a library table, so that saves to it fail as on a database error.</summary>
        private static void RenameTable(Workspace ws, string from, string to)
        {
            // Opens its own connection with the library's connection string, so the rename hits
            // the same file the workspace uses.
            using (VistaDB.Provider.VistaDBConnection conn = new VistaDB.Provider.VistaDBConnection(ws.GlobalEquipmentConnection.ConnectionString))
            using (VistaDB.Provider.VistaDBCommand command = new VistaDB.Provider.VistaDBCommand("ALTER TABLE [" + from + "] RENAME TO [" + to + "]", conn))
            {
                conn.Open();
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void J8_WizardSavesTheNewEquipmentUnderItsManufacturer()
        {
            using (Workspace ws = FreshWorkspace())
            {
                Manufacturers manufacturer = AddManufacturer(ws, "Acme Audio");
                // Shown modeless, so the test can fill fields and drive pages directly.
                frmNewEquipmentWizard wizard = new frmNewEquipmentWizard(ws, null);
                wizard.Show();
                // Controls are reached through their private field names; renaming one in the form
                // breaks this test.
                Field<LookUpEdit>(wizard, "manufacturerPopupEdit").EditValue = manufacturer.ManuGUID.Value;
                Field<TextEdit>(wizard, "equipmentNameEdit").EditValue = "Mixer 12";
                Field<TextEdit>(wizard, "codeEdit").EditValue = "MX";
                Field<TextEdit>(wizard, "catalogNumberEdit").EditValue = "MX-12";
                Field<TextEdit>(wizard, "descriptionEdit2").EditValue = "Twelve channel mixer";
                WizardControl wizardControl = Field<WizardControl>(wizard, "wizardControl");

                // Moving to page 1 runs the first page's checks, and the assert shows they passed.
                wizardControl.SelectedPageIndex = 1;
                Assert.Equal(1, wizardControl.SelectedPageIndex);
                wizardControl.PerformFinish();

                // Either closed or hidden after Finish.
                Assert.True(wizard.IsDisposed || !wizard.Visible);
                EquipmentCollection saved = FindEquipment(ws.GlobalEquipmentConnection, "Mixer 12");
                Assert.Equal(1, saved.Count);
                Assert.Equal(manufacturer.ManuGUID, saved[0].FKManufacturer);
                // The saved ManufacturerID is the manufacturer's 8-character ID, not its name.
                Assert.Equal("Acme Aud", saved[0].ManufacturerID);
                Assert.Equal("Twelve channel mixer", saved[0].EquipmentDescription);
                // The code field is stored as Category.
                Assert.Equal("MX", saved[0].Category);
            }
        }

        [Fact]
        public void J8_WizardNameChecksKeepTheFirstPageUntilTheNameIsFreeForThatManufacturer()
        {
            using (Workspace ws = FreshWorkspace())
            {
                Manufacturers acme = AddManufacturer(ws, "Acme");
                Manufacturers other = AddManufacturer(ws, "Other");
                AddEquipment(ws, acme, "Mixer 12", "XLR");
                frmNewEquipmentWizard wizard = new frmNewEquipmentWizard(ws, null);
                wizard.Show();
                LookUpEdit manufacturerEdit = Field<LookUpEdit>(wizard, "manufacturerPopupEdit");
                TextEdit nameEdit = Field<TextEdit>(wizard, "equipmentNameEdit");
                DXErrorProvider errors = Field<DXErrorProvider>(wizard, "errorProvider");
                WizardControl wizardControl = Field<WizardControl>(wizard, "wizardControl");
                Field<TextEdit>(wizard, "catalogNumberEdit").EditValue = "MX-12";
                Field<TextEdit>(wizard, "descriptionEdit2").EditValue = "Mixer";
                manufacturerEdit.EditValue = acme.ManuGUID.Value;

                // Each move to page 1 reruns the name check. An empty name, 51 characters (one
                // over the limit of 50 in the message) and a name already used under Acme each
                // give their own error.
                nameEdit.EditValue = "";
                wizardControl.SelectedPageIndex = 1;
                Assert.Equal(ResourceLookup.StringTable.GetString(141530), errors.GetError(nameEdit));
                nameEdit.EditValue = new string('x', 51);
                wizardControl.SelectedPageIndex = 1;
                Assert.Equal(ResourceLookup.StringTable.GetString(141584) + "50", errors.GetError(nameEdit));
                nameEdit.EditValue = "Mixer 12";
                wizardControl.SelectedPageIndex = 1;
                Assert.Equal(ResourceLookup.StringTable.GetString(141680), errors.GetError(nameEdit));
                // A failed check leaves the wizard on page 0.
                Assert.Equal(0, wizardControl.SelectedPageIndex);

                // The same name is free under another manufacturer.
                manufacturerEdit.EditValue = other.ManuGUID.Value;
                wizardControl.SelectedPageIndex = 1;
                Assert.Equal(1, wizardControl.SelectedPageIndex);
                // A passing check clears the error to the empty string.
                Assert.Equal("", errors.GetError(nameEdit));

                // A manufacturer that is not in the library keeps the wizard open on Finish.
                manufacturerEdit.EditValue = Guid.NewGuid();
                // An unknown manufacturer makes Finish show a message box without a caption, which
                // is answered OK.
                WithDialogs(() => wizardControl.PerformFinish(), Step("", f => Click(f, "OK")));
                Assert.True(wizard.Visible);
                wizard.Close();
                // The refused Finish saved nothing: there is still one "Mixer 12".
                Assert.Equal(1, FindEquipment(ws.GlobalEquipmentConnection, "Mixer 12").Count);
            }
        }

        [Fact]
        public void J8_NewManufacturerDialogSavesTheRowItEdits()
        {
            using (Workspace ws = FreshWorkspace())
            {
                frmNewManufacturer dialog = new frmNewManufacturer(ws);
                // The dialog edits a row the caller adds to the global collection, and OK saves
                // that row.
                dialog.Manufacturer = ws.DataAccess.GlobalManufacturersCollection.AddNew();
                dialog.Show();
                dialog.nameEdit.Text = "Bravo Systems";
                dialog.idEdit.Text = "BRAVO";
                dialog.okButton.PerformClick();

                // A separate collection reads the database, so the assert sees the stored row, not
                // the one in memory.
                ManufacturersCollection saved = new ManufacturersCollection();
                saved.es.Connection.Name = ws.GlobalEquipmentConnection.Name;
                saved.Query.Where(saved.Query.ManufacturerName == "Bravo Systems");
                Assert.True(saved.Query.Load());
                Assert.Equal("BRAVO", saved[0].ManufacturerID);
                dialog.Close();
            }
        }

        private static frmEquipmentLibrary OpenLibrary(Workspace ws)
        {
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(53116), false.ToString());
            frmEquipmentLibrary library = new frmEquipmentLibrary(ws);
            library.Show();
            // Pumps messages until the library is locked and its background worker is idle, with
            // no time limit.
            while (!library.IsLocked || Field<System.ComponentModel.BackgroundWorker>(library, "libraryWorker").IsBusy)
                Application.DoEvents();
            return library;
        }

        private static string[] SavedManufacturerNames(Workspace ws)
        {
            // Reads through a new collection, so it shows what was saved rather than rows held in
            // memory.
            ManufacturersCollection saved = new ManufacturersCollection();
            saved.es.Connection.Name = ws.GlobalEquipmentConnection.Name;
            saved.LoadAll();
            return saved.Select(m => m.ManufacturerName).ToArray();
        }

        [Fact]
        public void J8_NewManufacturerWithAnEmptyNameStaysOpenOnOK()
        {
            using (Workspace ws = FreshWorkspace())
            using (frmEquipmentLibrary library = OpenLibrary(ws))
            {
                // Two steps share a caption. OK with an empty name must leave the same dialog open
                // for the second step, which names it. Exactly one row must be saved.
                WithDialogs(() => Click(library, "New Manufacturer"), Step("New Manufacturer", f => Click(f, "OK")), Step("New Manufacturer", f =>
                {
                    ((frmNewManufacturer)f).nameEdit.Text = "Acme Audio";
                    Click(f, "OK");
                }));
                Assert.Equal(new[] { "Acme Audio" }, SavedManufacturerNames(ws));
            }
        }

        [Fact]
        public void J8_CancelledNewManufacturerLeavesNoRowForTheNextSave()
        {
            using (Workspace ws = FreshWorkspace())
            using (frmEquipmentLibrary library = OpenLibrary(ws))
            {
                // The cancelled dialog must leave nothing behind for the later save: only "Zenith"
                // may be stored.
                WithDialogs(() => Click(library, "New Manufacturer"), Step("New Manufacturer", f => Click(f, "Cancel")));
                WithDialogs(() => Click(library, "New Manufacturer"), Step("New Manufacturer", f =>
                {
                    ((frmNewManufacturer)f).nameEdit.Text = "Zenith";
                    Click(f, "OK");
                }));
                Assert.Equal(new[] { "Zenith" }, SavedManufacturerNames(ws));
            }
        }

        [Fact]
        public void J9_SaveEquipmentAsCopiesTheEquipmentWithItsPortsUnderTheChosenManufacturer()
        {
            using (Workspace ws = FreshWorkspace())
            {
                Manufacturers acme = AddManufacturer(ws, "Acme");
                Manufacturers other = AddManufacturer(ws, "Other Audio Systems");
                Equipment source = AddEquipment(ws, acme, "Mixer 12", "XLR");

                string offeredName = null;
                // With true, any other message box the save shows along the way is answered OK.
                WithDialogs(true, () => new EquipmentSaver(ws).Save(source),
                    Step("Save Equipment As", f =>
                    {
                        frmSaveEquipmentAs dialog = (frmSaveEquipmentAs)f;
                        offeredName = dialog.nameEdit.Text;
                        dialog.lueManufacturers.EditValue = other.ManuGUID.Value;
                        dialog.nameEdit.Text = "Mixer 12 Pro";
                        dialog.okButton.PerformClick();
                    }));

                // The dialog first offers the source's own name.
                Assert.Equal("Mixer 12", offeredName);
                EquipmentCollection copy = FindEquipment(ws.GlobalEquipmentConnection, "Mixer 12 Pro");
                Assert.Equal(1, copy.Count);
                // The copy gets a new key, the chosen manufacturer and its 8-character ID, and
                // ports of its own. The source keeps its single input.
                Assert.NotEqual(source.EquipmentGUID, copy[0].EquipmentGUID);
                Assert.Equal(other.ManuGUID, copy[0].FKManufacturer);
                Assert.Equal("Other Au", copy[0].ManufacturerID);
                Assert.Equal("IN 1", Assert.Single(copy[0].InputsCollectionByFKEquip).Name);
                Assert.Equal("OUT 1", Assert.Single(copy[0].OutputsCollectionByFkEquipment).Name);
                Assert.Single(FindEquipment(ws.GlobalEquipmentConnection, "Mixer 12")[0].InputsCollectionByFKEquip);
            }
        }

        [Fact]
        public void J10_SyncCopiesLocalEquipmentToTheCommunityWithManufacturerAndPorts()
        {
            using (Workspace ws = FreshWorkspace())
            {
                Equipment local = AddEquipment(ws, AddManufacturer(ws, "Acme"), "Mixer 12", "XLR");
                frmSyncEquip sync = new frmSyncEquip(ws);
                sync.Show();
                // Sent twice, yet the community must hold one row with that key, so a repeat send
                // adds no copy.
                sync.sendButton.PerformClick();
                sync.sendButton.PerformClick();
                sync.Close();

                EquipmentCollection community = FindEquipment(ws.GlobalCommunityConnection, "Mixer 12");
                Assert.Equal(local.EquipmentGUID, Assert.Single(community).EquipmentGUID);
                Assert.Equal("Acme", community[0].UpToManufacturersByFKManufacturer.ManufacturerName);
                Assert.Equal("XLR", Assert.Single(community[0].InputsCollectionByFKEquip).Conn);
                Assert.Single(community[0].OutputsCollectionByFkEquipment);
            }
        }

        [Fact]
        public void J10_IncomingSignalTypesGivesEachIncomingNameARowThatStartsOnItself()
        {
            using (Workspace ws = FreshWorkspace())
            {
                // Added but not saved; the choice list below already offers it.
                SignalTypes signalType = ws.DataAccess.GlobalSignalTypesCollection.AddNew();
                signalType.Type = "Audio";
                frmIncomingSignalTypes dialog = new frmIncomingSignalTypes(ws);
                // One row per incoming name, keyed by that name and starting on it. Names not
                // passed get no row.
                dialog.InitData(new List<string> { "Analog Audio", "Video" });

                Assert.Equal(2, dialog.mappingGrid.Rows.Count);
                Assert.Equal("Video", dialog.mappingGrid.Rows["Video"].Properties.Value);
                RepositoryItemComboBox choices = (RepositoryItemComboBox)dialog.mappingGrid.Rows["Analog Audio"].Properties.RowEdit;
                Assert.Equal("Audio", choices.Items[0]);
                Assert.Null(dialog.mappingGrid.Rows["Data"]);
                dialog.Dispose();
            }
        }

        [Fact]
        public void J11_ConnectorsGridShowsConnectorsAndFillsThePinProfilesOfTheEditedOne()
        {
            using (Workspace ws = FreshWorkspace())
            {
                Connectors connector = ws.DataAccess.GlobalConnectorsCollection.AddNew();
                connector.Connector = "BNC";
                // Only BNC is stored as a connector. The XLR pin profiles belong to a connector
                // name that has no row yet.
                ws.DataAccess.GlobalConnectorsCollection.Save();
                foreach (string profile in new[] { "XLR 3 pin", "XLR 5 pin" })
                {
                    Pins pin = ws.DataAccess.GlobalPinsCollection.AddNew();
                    pin.ConnectorName = "XLR";
                    pin.ProfileName = profile;
                }
                ws.DataAccess.GlobalPinsCollection.Save();

                frmConnectorsGrid grid = new frmConnectorsGrid(ws);
                grid.Show();
                GridView view = Field<GridView>(grid, "View");
                // One row: only the stored BNC connector.
                Assert.Equal(1, view.RowCount);
                Assert.False(view.Columns["ConnectorGUID"].Visible);

                // Changing the connector name refills the pin column's choices with that
                // connector's profiles, in stored order.
                view.SetRowCellValue(0, "Connector", "XLR");
                RepositoryItemComboBox pins = Field<RepositoryItemComboBox>(grid, "PinsColumn");
                Assert.Equal(new object[] { "XLR 3 pin", "XLR 5 pin" }, new object[] { pins.Items[0], pins.Items[1] });
                Assert.Same(pins, view.Columns[ResourceLookup.StringTable.GetString(184462)].ColumnEdit);
                // Discards the edit so the close below has no pending change.
                grid.Collection.RejectChanges();
                grid.Close();
            }
        }

        [Fact]
        public void J11_ConnectorsGridSaveRenamesTheConnectionOfEveryPortThatUsesIt()
        {
            using (Workspace ws = FreshWorkspace())
            {
                Manufacturers acme = AddManufacturer(ws, "Acme");
                AddEquipment(ws, acme, "Mixer 12", "XLR");
                Equipment second = AddEquipment(ws, acme, "Amp 2", "XLR");
                // One output of the second equipment moves to Speakon, so not every port uses XLR.
                second.OutputsCollectionByFkEquipment[0].Conn = "Speakon";
                ws.DataAccess.GlobalEquipmentCollection.Save();

                frmConnectorsGrid grid = new frmConnectorsGrid(ws);
                grid.Show();
                BarManager bars = Field<BarManager>(grid, "barManager");
                BarSubItem menu = null;
                foreach (BarItem item in bars.Items)
                {
                    // The menu is found by its caption from the string table. If none matches,
                    // menu stays null and the click below throws.
                    if (item is BarSubItem && item.Caption == ResourceLookup.StringTable.GetString(184516))
                        menu = (BarSubItem)item;
                }
                WithDialogs(() => menu.ItemLinks[0].Item.PerformClick(),
                    Step(ResourceLookup.StringTable.GetString(184668), f =>
                    {
                        frmIncomingSignalTypes dialog = (frmIncomingSignalTypes)f;
                        // Mapping XLR to "XLR 3" must rewrite every input and output that used XLR
                        // and leave Speakon alone.
                        dialog.mappingGrid.Rows["XLR"].Properties.Value = "XLR 3";
                        Click(f, "OK");
                    }));
                grid.Close();

                InputsCollection inputs = new InputsCollection();
                inputs.es.Connection.Name = ws.GlobalEquipmentConnection.Name;
                inputs.LoadAll();
                OutputsCollection outputs = new OutputsCollection();
                outputs.es.Connection.Name = ws.GlobalEquipmentConnection.Name;
                outputs.LoadAll();
                Assert.All(inputs, i => Assert.Equal("XLR 3", i.Conn));
                Assert.Equal(new[] { "Speakon", "XLR 3" }, new List<string> { outputs[0].Conn, outputs[1].Conn }.OrderBy(c => c));
            }
        }

        [Fact]
        public void J11_AddPortsNumbersNewPortsOnFromTheExistingOnes()
        {
            using (Workspace ws = FreshWorkspace())
            {
                Equipment equipment = AddEquipment(ws, AddManufacturer(ws, "Acme"), "Mixer 12", "XLR");
                // The equipment already has IN 1 and OUT 1. Numbering goes on from these: two new
                // inputs become IN 2 and IN 3.
                frmAddPorts dialog = new frmAddPorts(ws, equipment.EquipmentGUID.Value, null);
                dialog.Show();
                dialog.inputCountEdit.Text = "2";
                dialog.outputCountEdit.Text = "1";
                dialog.typeEdit.Text = "Video";
                dialog.connectorEdit.Text = "BNC";
                dialog.okButton.PerformClick();
                dialog.Close();

                Equipment saved = FindEquipment(ws.GlobalEquipmentConnection, "Mixer 12")[0];
                List<string> inputs = new List<string>();
                foreach (Inputs input in saved.InputsCollectionByFKEquip)
                    inputs.Add(input.Name + "/" + input.Type + "/" + input.Conn);
                // Sorted so the check does not depend on load order.
                inputs.Sort();
                Assert.Equal(new[] { "IN 1/Audio/XLR", "IN 2/Video/BNC", "IN 3/Video/BNC" }, inputs);
                // One existing output plus one new.
                Assert.Equal(2, saved.OutputsCollectionByFkEquipment.Count);
            }
        }

        [Fact]
        public void J11_CtrlDelInSignalTypesDeletesTheSelectedRowNotOnTheNewItemRowUntilRejectedAndSaveRemovesIt()
        {
            using (Workspace ws = FreshWorkspace())
            {
                foreach (string type in new[] { "Audio", "Data", "Video" })
                    ws.DataAccess.GlobalSignalTypesCollection.AddNew().Type = type;
                ws.DataAccess.GlobalSignalTypesCollection.Save();
                frmSignalTypes grid = new frmSignalTypes(ws);
                grid.Show();
                GridView view = Field<GridView>(grid, "View");
                DataGridView cells = (DataGridView)Field<DevExpress.XtraGrid.GridControl>(grid, "grid").Controls[0];
                KeyEventArgs ctrlDel = new KeyEventArgs(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Delete);
                // OnKeyDown is protected, so it is called by reflection to deliver Ctrl+Del as a
                // key press would.
                MethodInfo keyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);

                // A click on the new-item row makes it current; Ctrl+Del there takes no data row.
                view.FocusedRowHandle = 1;
                // Row 3 follows the three data rows, so it is the new-item row.
                cells.CurrentCell = cells.Rows[3].Cells[0];
                keyDown.Invoke(cells, new object[] { ctrlDel });
                Assert.Equal(3, view.RowCount);

                view.FocusedRowHandle = 1;
                // With a data row current, Ctrl+Del deletes row 1, which the final assert shows is
                // "Data".
                keyDown.Invoke(cells, new object[] { ctrlDel });
                Assert.Equal(2, view.RowCount);
                // Cancel brings the deleted row back.
                grid.cancelItem.PerformClick();
                Assert.Equal(3, view.RowCount);

                view.FocusedRowHandle = 1;
                keyDown.Invoke(cells, new object[] { ctrlDel });
                // Save makes the deletion permanent.
                grid.saveItem.PerformClick();
                grid.Close();

                SignalTypesCollection saved = new SignalTypesCollection();
                saved.es.Connection.Name = ws.GlobalEquipmentConnection.Name;
                saved.LoadAll();
                Assert.Equal(new[] { "Audio", "Video" }, saved.Select(t => t.Type).OrderBy(t => t).ToArray());
            }
        }

        [Fact]
        public void J16_EditBaseWindowSavesRejectsAndAsksBeforeClosingWithChanges()
        {
            using (Workspace ws = FreshWorkspace())
            {
                AddManufacturer(ws, "Acme");
                frmManuGrid grid = new frmManuGrid(ws);
                grid.Show();
                GridView view = Field<GridView>(grid, "View");
                BarButtonItem saveItem = grid.saveItem;

                view.SetRowCellValue(0, "ManufacturerName", "Acme Pro");
                // Save is enabled only while there are unsaved changes, and disabled again after
                // saving.
                Assert.True(saveItem.Enabled);
                saveItem.PerformClick();
                Assert.False(saveItem.Enabled);
                ManufacturersCollection saved = new ManufacturersCollection();
                saved.es.Connection.Name = ws.GlobalEquipmentConnection.Name;
                saved.LoadAll();
                Assert.Equal("Acme Pro", saved[0].ManufacturerName);

                // Reject restores the row and leaves the Tools menu usable.
                view.SetRowCellValue(0, "ManufacturerName", "Acme Max");
                grid.cancelItem.PerformClick();
                Assert.Equal("Acme Pro", view.GetRowCellValue(0, "ManufacturerName"));
                // After a reject there is nothing left to cancel, but the Tools menu must stay
                // enabled.
                Assert.False(grid.cancelItem.Enabled);
                Assert.True(grid.toolsMenu.Enabled);

                // Closing with changes asks; Cancel keeps the window, No closes it unsaved.
                view.SetRowCellValue(0, "ManufacturerName", "Acme Max");
                // The close question appears in a box captioned with the window's own title.
                WithDialogs(() => grid.Close(), Step(grid.Text, f => Click(f, "Cancel")));
                Assert.True(grid.Visible);
                WithDialogs(() => grid.Close(), Step(grid.Text, f => Click(f, "No")));
                Assert.False(grid.Visible);
            }
        }

        [Fact]
        public void J16_EditBaseWindowStaysOpenWhenSaveAtCloseFailsAndAsksAfterAllRowsAreDeleted()
        {
            using (Workspace ws = FreshWorkspace())
            {
                AddManufacturer(ws, "Acme");
                frmManuGrid grid = new frmManuGrid(ws);
                grid.Show();
                GridView view = Field<GridView>(grid, "View");

                // Yes at close with a save that fails keeps the window and its changes.
                view.SetRowCellValue(0, "ManufacturerName", "Acme Pro");
                // With the table renamed the save fails. After an error box without a caption is
                // answered OK, the window must stay open with its change.
                RenameTable(ws, "Manufacturers", "ManufacturersAway");
                WithDialogs(() => grid.Close(), Step(grid.Text, f => Click(f, "Yes")), Step("", f => Click(f, "OK")));
                Assert.True(grid.Visible);
                // The table is restored before the next save, which must succeed.
                RenameTable(ws, "ManufacturersAway", "Manufacturers");

                // With every row deleted the close still asks, and Yes saves the deletion.
                view.FocusedRowHandle = 0;
                // Deleting the last row still counts as a change, so the close asks.
                view.DeleteSelectedRows();
                Assert.Equal(0, view.RowCount);
                WithDialogs(() => grid.Close(), Step(grid.Text, f => Click(f, "Yes")));
                Assert.False(grid.Visible);
                Assert.Empty(SavedManufacturerNames(ws));
            }
        }

        [Fact]
        public void J16_StatusReportShowsItsTextAndSavesItToAFile()
        {
            // A unique temp file name, so repeated runs never meet an existing file.
            string file = Path.Combine(Path.GetTempPath(), "dlg-status-" + Guid.NewGuid().ToString("N") + ".txt");
            frmStatusReport report = new frmStatusReport();
            report.StatusText = "3 blocks written";
            report.Show();
            WithDialogs(() => report.exportItem.PerformClick(), Step("Save As", f =>
            {
                // The first editable drop-down combo box in the Save As dialog is taken as its
                // file name box.
                Find<ComboBox>(f, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                Click(f, "Save");
            }));
            report.printItem.PerformClick();
            report.closeItem.PerformClick();

            // The file holds exactly the report text, with nothing added.
            Assert.Equal("3 blocks written", File.ReadAllText(file));
            Assert.True(report.IsDisposed || !report.Visible);
        }
    }
}
