using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AldaVio;
using AldaVio.GlobalDataAccess;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraVerticalGrid;
using Xunit;

namespace AldaVio.Tests
{
    /// <summary>
    /// The equipment library window (J4 browse and search, J5 edit, save and delete), opened on a
    /// workspace the test builds behind the licence check.
    /// </summary>
    public class LibraryWindowTests
    {
        // The search appends a hidden text (38306 here, the wildcard in the real string table)
        // to what the user types, so "Mix" finds the equipment whose name is "Mix" + that text.
        private static readonly string MixerName = "Mix" + ResourceLookup.StringTable.GetString(38306);

        private static Workspace FreshLibrary(bool withEquipment = true)
        {
            // File.Delete does nothing when the file is absent, so a first run passes as well.
            // Both files are rebuilt by the call below.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ResourceLookup.StringTable.GetString(170564)));
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ResourceLookup.StringTable.GetString(171042)));
            // Setup stops here if the paths and files cannot be created.
            Assert.True(SettingsUtilities.CreatePathsAndFilesIfNotFound());
            // No tip of the day and no window placement from an earlier run.
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(53116), false.ToString());
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, "frmEquipmentLibrary", string.Empty);
            Workspace workspace = new Workspace(new string[0]);
            if (!withEquipment)
                return workspace;
            DataAccess data = workspace.DataAccess;
            // Each manufacturer is saved before any equipment refers to its ManuGUID.
            Manufacturers acme = AddManufacturer(data, "Acme");
            Manufacturers zenith = AddManufacturer(data, "Zenith");
            // The pin counts are relied on: Mixer has 3 inputs and 3 outputs, Amplifier 2,
            // Projector 1.
            AddEquipment(data, acme, MixerName, 3);
            AddEquipment(data, acme, "Amplifier", 2);
            AddEquipment(data, zenith, "Projector", 1);
            data.GlobalEquipmentCollection.Save();
            return workspace;
        }

        private static Manufacturers AddManufacturer(DataAccess data, string name)
        {
            Manufacturers manufacturer = data.GlobalManufacturersCollection.AddNew();
            manufacturer.ManufacturerName = name;
            manufacturer.ManufacturerID = name;
            data.GlobalManufacturersCollection.Save();
            return manufacturer;
        }

        private static void AddEquipment(DataAccess data, Manufacturers manufacturer, string name, int pins)
        {
            Equipment equipment = data.GlobalEquipmentCollection.AddNew();
            equipment.EquipmentName = name;
            equipment.EquipmentDescription = name + " description";
            equipment.FKManufacturer = manufacturer.ManuGUID;
            for (int i = 0; i < pins; i++)
            {
                // Tests compare these exact names, e.g. "Amplifier in 0".
                equipment.InputsCollectionByFKEquip.AddNew().Name = name + " in " + i;
                equipment.OutputsCollectionByFkEquipment.AddNew().Name = name + " out " + i;
            }
        }

        private static T Get<T>(frmEquipmentLibrary form, string field)
        {
            // GetField returns null for a renamed or missing field, which shows up here as a
            // NullReferenceException. A field of another type throws on the cast.
            return (T)typeof(frmEquipmentLibrary).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>Pumps messages until the condition holds (or fails the test after 20 s).</summary>
        private static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                // The deadline is checked only after the condition fails, so a condition that
                // already holds returns at once without pumping.
                Assert.True(DateTime.Now < end, "timed out");
                // BackgroundWorker posts its completion to this thread, so IsBusy would never
                // clear here without pumping messages.
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private static frmEquipmentLibrary OpenWindow(Workspace workspace, bool projectLibrary = true, EventHandler onLoad = null)
        {
            frmEquipmentLibrary form = new frmEquipmentLibrary(workspace);
            // Subscribing before Show lets the handler see Load. Adding a null handler does
            // nothing.
            form.Load += onLoad;
            form.Show();
            WaitFor(() => form.IsLocked && !Get<BackgroundWorker>(form, "libraryWorker").IsBusy);
            // The refresh timer then counts the community library once.
            WaitFor(() => !Get<Timer>(form, "refreshTimer").Enabled && !Get<BackgroundWorker>(form, "backgroundWorker").IsBusy);
            // Most tests work on the project library, so its box is checked. Tests of the
            // community side pass false.
            if (projectLibrary)
                Get<CheckEdit>(form, "defaultCheckBox").Checked = true;
            return form;
        }

        /// <summary>
        /// Answers the next message boxes the window shows by pressing their button with the
        /// given result.
        /// </summary>
        private static Timer AnswerMessageBoxes(DialogResult answer)
        {
            // A Windows Forms timer ticks through the message loop, so it still fires while a
            // modal box runs its own loop. Disposing it through the caller's using ends the
            // answering.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                // The forms are copied first because clicking a button closes a form, and changing
                // OpenForms while it is being enumerated would throw.
                foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // The library window itself and non-modal forms are never answered.
                    if (open is frmEquipmentLibrary || !open.Modal)
                        continue;
                    Button button = open.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == answer);
                    if (button != null)
                        button.PerformClick();
                    else
                        open.DialogResult = answer;
                }
            };
            timer.Start();
            return timer;
        }

        private static string[] ShownNames(GridView view)
        {
            // Rows come in the grid's display order, so callers sort before comparing when order
            // is not the point.
            return Enumerable.Range(0, view.RowCount).Select(i => (string)view.GetRowCellValue(i, "EquipmentName")).ToArray();
        }

        private static void Select(frmEquipmentLibrary form, string name)
        {
            GridView view = Get<GridView>(form, "equipmentGridView");
            // The index among shown rows is used as the row handle. The assertion message names
            // the missing equipment.
            int row = Array.IndexOf(ShownNames(view), name);
            Assert.True(row >= 0, name);
            view.FocusedRowHandle = row;
            // This checks that the binding source followed the grid's focus.
            Assert.Equal(name, ((Equipment)Get<BindingSource>(form, "equipmentBindingSource2").Current).EquipmentName);
        }

        [Fact]
        public void J4_LibraryLoadsAtStartAndSearchFindsEquipmentByPartOfItsName()
        {
            using (Workspace workspace = FreshLibrary())
            using (frmEquipmentLibrary form = OpenWindow(workspace))
            {
                GridView view = Get<GridView>(form, "equipmentGridView");
                Assert.Equal(new[] { "Amplifier", MixerName, "Projector" }, ShownNames(view).OrderBy(n => n).ToArray());

                Get<CheckEdit>(form, "defaultCheckBox").Checked = true;
                Get<TextEdit>(form, "searchTextBox").Text = "Mix";
                Get<SimpleButton>(form, "actionButton").PerformClick();

                Assert.Equal(new[] { MixerName }, ShownNames(view));
                // The caption and status bar follow the current equipment (their formats are
                // hidden texts without placeholders here), and its ports are shown.
                Select(form, MixerName);
                Assert.Equal(ResourceLookup.StringTable.GetString(36170), form.Text);
                Assert.Equal(ResourceLookup.StringTable.GetString(36234), Get<BarStaticItem>(form, "statusBarItem").Caption);
                Assert.Equal(3, Get<GridView>(form, "inputsGridView").RowCount);
                Assert.Equal(3, Get<GridView>(form, "outputsGridView").RowCount);

                // The wizard finds the equipment it saved by its GUID.
                form.FindItem(workspace.DataAccess.GlobalEquipmentCollection.Single(e => e.EquipmentName == "Projector").EquipmentGUID);
                Assert.Equal(new[] { "Projector" }, ShownNames(view));
            }
        }

        [Fact]
        public void J5_EditSavedFromTheWindowIsInTheDatabaseAndDeleteRemovesIt()
        {
            // The GUIDs are kept so they can be looked up after the window and workspace are gone.
            Guid amplifier, projector;
            using (Workspace workspace = FreshLibrary())
            using (frmEquipmentLibrary form = OpenWindow(workspace))
            {
                // An edit that is discarded goes back to the stored text.
                Select(form, MixerName);
                VGridControl details = Get<VGridControl>(form, "detailsGrid");
                details.SetCellValue(details.GetRowByFieldName("EquipmentDescription"), details.FocusedRecord, "Discarded text");
                Get<BarItem>(form, "discardItem").PerformClick();
                Assert.Equal(MixerName + " description", ((Equipment)Get<BindingSource>(form, "equipmentBindingSource2").Current).EquipmentDescription);

                Select(form, "Amplifier");
                amplifier = ((Equipment)Get<BindingSource>(form, "equipmentBindingSource2").Current).EquipmentGUID.Value;
                details.SetCellValue(details.GetRowByFieldName("EquipmentDescription"), details.FocusedRecord, "Stereo power amplifier");
                // editItem is the save command.
                Get<BarItem>(form, "editItem").PerformClick();

                Select(form, "Projector");
                projector = ((Equipment)Get<BindingSource>(form, "equipmentBindingSource2").Current).EquipmentGUID.Value;
                // On the equipment tab, delete removes the current equipment after asking.
                Assert.Equal(0, Get<DevExpress.XtraTab.XtraTabControl>(form, "equipmentTabs").SelectedTabPageIndex);
                using (AnswerMessageBoxes(DialogResult.Yes))
                {
                    Get<BarItem>(form, "deleteItem").PerformClick();
                }
            }

            // A new workspace and collection read what reached the database, not the objects the
            // window held.
            using (Workspace workspace = new Workspace(new string[0]))
            {
                EquipmentCollection reloaded = new EquipmentCollection();
                reloaded.es.Connection.Name = workspace.GlobalEquipmentConnection.Name;
                reloaded.LoadAll();
                Assert.Equal("Stereo power amplifier", reloaded.FindByPrimaryKey(amplifier).EquipmentDescription);
                Assert.Null(reloaded.FindByPrimaryKey(projector));
                Assert.Equal(MixerName + " description", reloaded.Single(e => e.EquipmentName == MixerName).EquipmentDescription);
                // Three were added and Projector was deleted, leaving 2.
                Assert.Equal(2, reloaded.Count);
            }
        }
        [Fact]
        public void CommunityLibraryLocksEditingAndProjectLibraryUnlocksIt()
        {
            using (Workspace workspace = FreshLibrary())
            {
                // The community library holds one equipment under the name its empty search lists.
                ManufacturersCollection communityMakers = new ManufacturersCollection();
                communityMakers.es.Connection.Name = workspace.GlobalCommunityConnection.Name;
                Manufacturers maker = communityMakers.AddNew();
                maker.ManufacturerName = "Orbit";
                communityMakers.Save();
                EquipmentCollection community = new EquipmentCollection();
                community.es.Connection.Name = workspace.GlobalCommunityConnection.Name;
                Equipment shared = community.AddNew();
                shared.EquipmentName = ResourceLookup.StringTable.GetString(38342);
                shared.FKManufacturer = maker.ManuGUID;
                community.Save();

                // Passing false leaves the default box unchecked, so the window stays on the
                // community library.
                using (frmEquipmentLibrary form = OpenWindow(workspace, false))
                {
                    CheckEdit lockBox = Get<CheckEdit>(form, "lockCheckBox");
                    CheckEdit defaultBox = Get<CheckEdit>(form, "defaultCheckBox");
                    // A non-empty library frees the lock box.
                    Assert.False(lockBox.Properties.ReadOnly);
                    Assert.False(defaultBox.Checked);

                    // Locking shows the community library, where only cancel stays enabled.
                    lockBox.Checked = true;
                    Assert.Equal(new[] { shared.EquipmentName }, ShownNames(Get<GridView>(form, "equipmentGridView")));
                    Assert.False(Get<SimpleButton>(form, "saveButton").Enabled);
                    Assert.True(Get<SimpleButton>(form, "cancelButton2").Enabled);
                    Assert.False(Get<SimpleButton>(form, "deleteButton").Enabled);
                    Assert.False(Get<SimpleButton>(form, "addButton2").Enabled);

                    // Unlock first, then switch to the project library, whose commands are enabled
                    // again.
                    lockBox.Checked = false;
                    defaultBox.Checked = true;
                    Assert.Equal(new[] { "Amplifier", MixerName, "Projector" }, ShownNames(Get<GridView>(form, "equipmentGridView")).OrderBy(n => n).ToArray());
                    Assert.True(Get<SimpleButton>(form, "saveButton").Enabled);
                    Assert.False(Get<SimpleButton>(form, "cancelButton2").Enabled);
                    Assert.True(Get<SimpleButton>(form, "deleteButton").Enabled);
                }
            }
        }

        [Fact]
        public void AtStartTheWorkerIsMarshalledAndTheCurrentEquipmentShowsItsPorts()
        {
            bool workerNeedsInvoke = false;
            // Load starts libraryWorker, whose steps must reach the window's thread (Mono raises
            // Load before a window made by Show records that thread).
            using (Workspace workspace = FreshLibrary())
            using (frmEquipmentLibrary form = OpenWindow(workspace, false, (s, e) => workerNeedsInvoke = System.Threading.Tasks.Task.Run(() => ((Control)s).InvokeRequired).Result))
            {
                Assert.True(workerNeedsInvoke);
                // The ports of the equipment that is current when the window opens are shown.
                Equipment current = (Equipment)Get<BindingSource>(form, "equipmentBindingSource2").Current;
                // Without this, an equipment with no inputs would pass the equality below as 0 ==
                // 0.
                Assert.NotEmpty(current.InputsCollectionByFKEquip);
                Assert.Equal(current.InputsCollectionByFKEquip.Count, Get<GridView>(form, "inputsGridView").RowCount);
            }
        }

        [Fact]
        public void EmptyLibraryKeepsTheCommunityBoxLocked()
        {
            using (Workspace workspace = FreshLibrary(false))
            using (frmEquipmentLibrary form = OpenWindow(workspace, false))
            {
                // OpenWindow did not check the box, so with an empty library the window checks it
                // itself.
                Assert.True(Get<CheckEdit>(form, "defaultCheckBox").Checked);
                Assert.True(Get<CheckEdit>(form, "lockCheckBox").Properties.ReadOnly);
                Assert.False(Get<SimpleButton>(form, "saveButton").Enabled);
                Assert.False(Get<SimpleButton>(form, "cancelButton2").Enabled);
                Assert.Equal(ResourceLookup.StringTable.GetString(38988), Get<LabelControl>(form, "statusLabel").Text);
                Assert.Equal(0, Get<GridView>(form, "equipmentGridView").RowCount);
            }
        }

        [Fact]
        public void ExportToCommunityCopiesTheEquipmentWithItsPorts()
        {
            using (Workspace workspace = FreshLibrary())
            using (frmEquipmentLibrary form = OpenWindow(workspace))
            {
                Select(form, "Amplifier");
                Get<BarItem>(form, "exportCommunityItem").PerformClick();

                EquipmentCollection community = new EquipmentCollection();
                community.es.Connection.Name = workspace.GlobalCommunityConnection.Name;
                community.LoadAll();
                Equipment shared = community.Single();
                Assert.Equal("Amplifier", shared.EquipmentName);
                Assert.Equal("Acme", shared.UpToManufacturersByFKManufacturer.ManufacturerName);
                Assert.Equal(new[] { "Amplifier in 0", "Amplifier in 1" }, shared.InputsCollectionByFKEquip.Select(i => i.Name).OrderBy(n => n).ToArray());
                Assert.Equal(2, shared.OutputsCollectionByFkEquipment.Count);
            }
        }

        [Fact]
        public void ExportCountsTheLibraryRightWhileTheRefreshWorkerCountsIt()
        {
            using (Workspace workspace = FreshLibrary())
            using (frmEquipmentLibrary form = OpenWindow(workspace))
            {
                BackgroundWorker worker = Get<BackgroundWorker>(form, "backgroundWorker");
                Exception error = null;
                // Only the first worker error is kept, so a later clean run cannot hide it.
                worker.RunWorkerCompleted += (s, e) => error = error ?? e.Error;
                // The count an export starts with, on the window's thread, while Refresh counts on the worker.
                MethodInfo exists = typeof(frmEquipmentLibrary).GetMethod("EquipmentExists", BindingFlags.Instance | BindingFlags.NonPublic);
                // Forty rounds give the export count many chances to overlap a running refresh.
                for (int i = 0; i < 40; i++)
                {
                    Get<BarItem>(form, "refreshItem").PerformClick();
                    while (worker.IsBusy)
                    {
                        // An exception from EquipmentExists surfaces as a
                        // TargetInvocationException and fails the test.
                        Assert.True((bool)exists.Invoke(form, null));
                        Application.DoEvents();
                    }
                    Assert.Null(error);
                    Assert.Equal(ResourceLookup.StringTable.GetString(38912), Get<LabelControl>(form, "statusLabel").Text);
                }
            }
        }

        [Fact]
        public void CopyingPinsWhenTheSearchListsNoEquipmentDoesNothing()
        {
            using (Workspace workspace = FreshLibrary())
            using (frmEquipmentLibrary form = OpenWindow(workspace))
            {
                Select(form, "Amplifier");
                // Tab 2 is the signals tab, where the copy buttons act on pins.
                Get<DevExpress.XtraTab.XtraTabControl>(form, "equipmentTabs").SelectedTabPageIndex = 2;
                Get<TextEdit>(form, "searchTextBox").Text = "Turntable";
                Get<SimpleButton>(form, "actionButton").PerformClick();
                // A search that matches nothing leaves no current equipment.
                Assert.Null(Get<BindingSource>(form, "equipmentBindingSource2").Current);
                ButtonEdit copy = Get<ButtonEdit>(form, "portsCopyEdit");
                // Neither copy button may throw with no equipment current. The test has no other
                // assertion.
                copy.PerformClick(copy.Properties.Buttons[0]);
                copy.PerformClick(copy.Properties.Buttons[1]);
            }
        }

        [Fact]
        public void SortingPinsRenumbersThem()
        {
            using (Workspace workspace = FreshLibrary())
            using (frmEquipmentLibrary form = OpenWindow(workspace))
            {
                Select(form, MixerName);
                GridView inputs = Get<GridView>(form, "inputsGridView");
                GridView outputs = Get<GridView>(form, "outputsGridView");

                // Sorting the pin grids writes each row's position into its number column.
                Get<CheckEdit>(form, "filterCheckEdit").Checked = true;
                // The box state is stored as a setting as well.
                Assert.Equal(true.ToString(), SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(38270), null));
                // Boxed ints are compared one by one, so the column must hold int positions 0, 1,
                // 2.
                Assert.Equal(new object[] { 0, 1, 2 }, Enumerable.Range(0, 3).Select(i => inputs.GetRowCellValue(i, ResourceLookup.StringTable.GetString(41828))).ToArray());
                Assert.Equal(new object[] { 0, 1, 2 }, Enumerable.Range(0, 3).Select(i => outputs.GetRowCellValue(i, ResourceLookup.StringTable.GetString(41814))).ToArray());
            }
        }

        [Fact]
        public void LabelButtonSelectsThePinsCarryingItsLabel()
        {
            using (Workspace workspace = FreshLibrary())
            using (frmEquipmentLibrary form = OpenWindow(workspace))
            {
                Select(form, MixerName);
                Get<DevExpress.XtraTab.XtraTabControl>(form, "equipmentTabs").SelectedTabPageIndex = 2;
                GridView inputs = Get<GridView>(form, "inputsGridView");
                GridView outputs = Get<GridView>(form, "outputsGridView");
                // The outputs get the labels reversed (labels[2 - i]), which again gives Video,
                // Audio, Video. "Audio" is therefore in row 1 on both sides.
                string[] labels = { "Video", "Audio", "Video" };
                for (int i = 0; i < 3; i++)
                {
                    inputs.SetRowCellValue(i, ResourceLookup.StringTable.GetString(38198), labels[i]);
                    outputs.SetRowCellValue(i, ResourceLookup.StringTable.GetString(38210), labels[2 - i]);
                }
                // Selection is cleared so that only what the label button selects is left.
                inputs.ClearSelection();
                outputs.ClearSelection();
                SimpleButton button = Get<SimpleButton>(form, "helpButton");
                // The button searches for pins carrying its own text.
                button.Text = "Audio";
                button.PerformClick();

                Assert.Equal(new[] { 1 }, inputs.GetSelectedRows());
                Assert.Equal(new[] { 1 }, outputs.GetSelectedRows());
            }
        }
        [Fact]
        public void PinNameStillBeingTypedIsPostedWhenSaveIsClicked()
        {
            using (Workspace workspace = FreshLibrary())
            {
                using (frmEquipmentLibrary form = OpenWindow(workspace))
                {
                    Select(form, "Amplifier");
                    Get<DevExpress.XtraTab.XtraTabControl>(form, "equipmentTabs").SelectedTabPageIndex = 2;
                    // The edit goes through the DataGridView hosted inside the grid control.
                    DataGridView cells = (DataGridView)Get<DevExpress.XtraGrid.GridControl>(form, "inputsGrid").Controls[0];
                    cells.CurrentCell = cells.Rows[1].Cells[0];
                    Assert.True(cells.BeginEdit(true));
                    // The text sits only in the editor and has not been posted to the row, so the
                    // save below must post it itself.
                    cells.EditingControl.Text = "Left In";
                    Get<BarItem>(form, "editItem").PerformClick();
                }
            }

            using (Workspace workspace = new Workspace(new string[0]))
            {
                EquipmentCollection reloaded = new EquipmentCollection();
                reloaded.es.Connection.Name = workspace.GlobalEquipmentConnection.Name;
                reloaded.LoadAll();
                Assert.Contains("Left In", reloaded.Single(e => e.EquipmentName == "Amplifier").InputsCollectionByFKEquip.Select(i => i.Name));
            }
        }

        [Fact]
        public void ReturnInAPinNameEditorEndsTheEditAndEnablesSave()
        {
            using (Workspace workspace = FreshLibrary())
            using (frmEquipmentLibrary form = OpenWindow(workspace))
            {
                Select(form, "Amplifier");
                Get<DevExpress.XtraTab.XtraTabControl>(form, "equipmentTabs").SelectedTabPageIndex = 2;
                BarItem save = Get<BarItem>(form, "editItem");
                // Saving first disables save, so the assertion below can prove that the Return
                // press alone enabled it again.
                save.PerformClick();
                Assert.False(save.Enabled);
                DataGridView cells = (DataGridView)Get<DevExpress.XtraGrid.GridControl>(form, "inputsGrid").Controls[0];
                cells.CurrentCell = cells.Rows[1].Cells[0];
                Assert.True(cells.BeginEdit(true));
                cells.EditingControl.Text = "Left In";

                // The key message as the message loop hands it to the editor (no dialog-key pass under DoEvents).
                Message key = Message.Create(cells.EditingControl.Handle, 0x100, (IntPtr)(int)System.Windows.Forms.Keys.Return, IntPtr.Zero);
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cells.EditingControl, new object[] { key });

                Assert.False(cells.IsCurrentCellInEditMode);
                Assert.Equal("Left In", Get<GridView>(form, "inputsGridView").GetRowCellValue(1, "Name"));
                // Save is re-enabled only after the edit ends, so this waits while pumping
                // messages instead of asserting at once.
                WaitFor(() => save.Enabled);
            }
        }

        [Fact]
        public void PinsCopiedToTheOtherSideAndDeletedPinsAreSaved()
        {
            using (Workspace workspace = FreshLibrary())
            {
                using (frmEquipmentLibrary form = OpenWindow(workspace))
                {
                    Select(form, "Amplifier");
                    Get<DevExpress.XtraTab.XtraTabControl>(form, "equipmentTabs").SelectedTabPageIndex = 2;
                    GridView inputs = Get<GridView>(form, "inputsGridView");
                    GridView outputs = Get<GridView>(form, "outputsGridView");

                    // The right-hand button copies the selected inputs to the outputs.
                    inputs.ClearSelection();
                    // Only input 0 is copied, so the outputs go from 2 to 3.
                    inputs.SelectRow(0);
                    ButtonEdit copy = Get<ButtonEdit>(form, "portsCopyEdit");
                    copy.PerformClick(copy.Properties.Buttons[1]);
                    Assert.Equal(3, outputs.RowCount);

                    // Delete on the signals tab removes the selected pins after asking.
                    inputs.ClearSelection();
                    outputs.ClearSelection();
                    // After the copy, input 1 is deleted, taking the inputs from 2 to 1.
                    inputs.SelectRow(1);
                    using (AnswerMessageBoxes(DialogResult.Yes))
                    {
                        Get<BarItem>(form, "deleteItem").PerformClick();
                    }
                    Assert.Equal(1, inputs.RowCount);
                }
            }

            using (Workspace workspace = new Workspace(new string[0]))
            {
                EquipmentCollection reloaded = new EquipmentCollection();
                reloaded.es.Connection.Name = workspace.GlobalEquipmentConnection.Name;
                reloaded.LoadAll();
                Equipment amplifier = reloaded.Single(e => e.EquipmentName == "Amplifier");
                Assert.Equal(new[] { "Amplifier in 0" }, amplifier.InputsCollectionByFKEquip.Select(i => i.Name).ToArray());
                // The outputs hold the copied input plus the two original outputs.
                Assert.Equal(new[] { "Amplifier in 0", "Amplifier out 0", "Amplifier out 1" }, amplifier.OutputsCollectionByFkEquipment.Select(o => o.Name).OrderBy(n => n).ToArray());
            }
        }

        [Fact]
        public void LivePreviewRunsOnceForTheChosenEquipmentAndThenStaysIdle()
        {
            using (Workspace workspace = FreshLibrary())
            using (frmEquipmentLibrary form = OpenWindow(workspace))
            {
                Get<CheckEdit>(form, "selectAllCheck").Checked = true;
                Select(form, "Projector");
                Timer previewTimer = Get<Timer>(form, "previewTimer");
                Assert.True(previewTimer.Enabled);

                // Building the preview saves the display settings, which must not start another.
                DateTime idle = DateTime.Now.AddSeconds(1.5);
                WaitFor(() => DateTime.Now > idle);
                Assert.False(previewTimer.Enabled);
            }
        }

        [Fact]
        public void FillDownCopiesTheFirstSelectedCellDownItsColumnAndSaveKeepsIt()
        {
            using (Workspace workspace = FreshLibrary())
            using (frmEquipmentLibrary form = OpenWindow(workspace))
            {
                Select(form, MixerName);
                Get<DevExpress.XtraTab.XtraTabControl>(form, "equipmentTabs").SelectedTabPageIndex = 2;
                GridView inputs = Get<GridView>(form, "inputsGridView");
                // Row 0 is given a value, then the Type cell of every row is selected so fill-down
                // copies row 0 into rows 1 and 2.
                inputs.SetRowCellValue(0, "Type", "Video");
                inputs.ClearSelection();
                for (int row = 0; row < inputs.RowCount; row++)
                    inputs.SelectCell(row, inputs.Columns["Type"]);
                Get<BarItem>(form, "fillDownItem").PerformClick();
                Get<BarItem>(form, "editItem").PerformClick();
            }

            using (Workspace workspace = new Workspace(new string[0]))
            {
                EquipmentCollection reloaded = new EquipmentCollection();
                reloaded.es.Connection.Name = workspace.GlobalEquipmentConnection.Name;
                reloaded.LoadAll();
                InputsCollection pins = reloaded.Single(e => e.EquipmentName == MixerName).InputsCollectionByFKEquip;
                Assert.Equal(new[] { "Video", "Video", "Video" }, pins.Select(i => i.Type).ToArray());
                // The names are unchanged, because fill-down touched only the Type column.
                Assert.Equal(new[] { MixerName + " in 0", MixerName + " in 1", MixerName + " in 2" }, pins.Select(i => i.Name).OrderBy(n => n).ToArray());
            }
        }

        [Fact]
        public void ExportThroughTheSaveDialogProposesADatedNameThatIsWritten()
        {
            using (Workspace workspace = FreshLibrary())
            using (frmEquipmentLibrary form = OpenWindow(workspace))
            {
                Select(form, "Amplifier");
                string proposed = null;
                // The timer is disposed once the export returns, so it cannot answer later
                // dialogs.
                using (Timer timer = new Timer())
                {
                    timer.Interval = 100;
                    timer.Tick += (s, e) =>
                    {
                        // The save dialog is answered once; anything shown after it is closed.
                        Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                        if (dialog == null)
                            return;
                        // After the first answer, any further dialog is closed.
                        if (proposed != null)
                        {
                            dialog.Close();
                            return;
                        }
                        // The proposed file name is read from the dialog's editable combo box.
                        proposed = dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text;
                        ((Button)dialog.AcceptButton).PerformClick();
                    };
                    timer.Start();
                    Get<BarItem>(form, "exportItem").PerformClick();
                }

                Assert.StartsWith("Amplifier", proposed);
                // A '/' in the name would be taken as a directory separator.
                Assert.DoesNotContain("/", proposed);
                string file = Get<string>(form, "helpFilePath");
                Assert.True(File.Exists(file), file);
                // The exported file is removed so later runs start without it.
                File.Delete(file);
            }
        }
    }
}
