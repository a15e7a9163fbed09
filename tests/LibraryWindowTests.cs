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

        private static Workspace FreshLibrary()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ResourceLookup.StringTable.GetString(170564)));
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ResourceLookup.StringTable.GetString(171042)));
            Assert.True(SettingsUtilities.CreatePathsAndFilesIfNotFound());
            // No tip of the day and no window placement from an earlier run.
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(53116), false.ToString());
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, "frmEquipmentLibrary", string.Empty);
            Workspace workspace = new Workspace(new string[0]);
            DataAccess data = workspace.DataAccess;
            Manufacturers acme = AddManufacturer(data, "Acme");
            Manufacturers zenith = AddManufacturer(data, "Zenith");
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
                equipment.InputsCollectionByFKEquip.AddNew().Name = name + " in " + i;
                equipment.OutputsCollectionByFkEquipment.AddNew().Name = name + " out " + i;
            }
        }

        private static T Get<T>(frmEquipmentLibrary form, string field)
        {
            return (T)typeof(frmEquipmentLibrary).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>Pumps messages until the condition holds (or fails the test after 20 s).</summary>
        private static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private static frmEquipmentLibrary OpenWindow(Workspace workspace)
        {
            frmEquipmentLibrary form = new frmEquipmentLibrary(workspace);
            form.Show();
            WaitFor(() => form.IsLocked && !Get<BackgroundWorker>(form, "libraryWorker").IsBusy);
            return form;
        }

        /// <summary>
        /// Answers the next message boxes the window shows by pressing their button with the
        /// given result.
        /// </summary>
        private static Timer AnswerMessageBoxes(DialogResult answer)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                {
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
            return Enumerable.Range(0, view.RowCount).Select(i => (string)view.GetRowCellValue(i, "EquipmentName")).ToArray();
        }

        private static void Select(frmEquipmentLibrary form, string name)
        {
            GridView view = Get<GridView>(form, "equipmentGridView");
            int row = Array.IndexOf(ShownNames(view), name);
            Assert.True(row >= 0, name);
            view.FocusedRowHandle = row;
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
                Assert.Equal(3, Get<GridView>(form, "equipmentGridView2").RowCount);
                Assert.Equal(3, Get<GridView>(form, "manufacturerGridView").RowCount);
            }
        }

        [Fact]
        public void J5_EditSavedFromTheWindowIsInTheDatabaseAndDeleteRemovesIt()
        {
            Guid amplifier, projector;
            using (Workspace workspace = FreshLibrary())
            using (frmEquipmentLibrary form = OpenWindow(workspace))
            {
                Select(form, "Amplifier");
                amplifier = ((Equipment)Get<BindingSource>(form, "equipmentBindingSource2").Current).EquipmentGUID.Value;
                VGridControl details = Get<VGridControl>(form, "detailsGrid");
                details.SetCellValue(details.GetRowByFieldName("EquipmentDescription"), details.FocusedRecord, "Stereo power amplifier");
                Get<BarItem>(form, "editItem").PerformClick();

                Select(form, "Projector");
                projector = ((Equipment)Get<BindingSource>(form, "equipmentBindingSource2").Current).EquipmentGUID.Value;
                Get<DevExpress.XtraTab.XtraTabControl>(form, "equipmentTabs").SelectedTabPageIndex = 0;
                using (AnswerMessageBoxes(DialogResult.Yes))
                {
                    Get<BarItem>(form, "deleteItem").PerformClick();
                }
            }

            using (Workspace workspace = new Workspace(new string[0]))
            {
                EquipmentCollection reloaded = new EquipmentCollection();
                reloaded.es.Connection.Name = workspace.GlobalEquipmentConnection.Name;
                reloaded.LoadAll();
                Assert.Equal("Stereo power amplifier", reloaded.FindByPrimaryKey(amplifier).EquipmentDescription);
                Assert.Null(reloaded.FindByPrimaryKey(projector));
                Assert.Equal(2, reloaded.Count);
            }
        }
    }
}
