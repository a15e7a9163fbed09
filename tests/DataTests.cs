using System;
using System.Data;
using System.IO;
using System.Linq;
using AldaVio;
using AldaVio.GlobalDataAccess;
using EntitySpaces.Interfaces;
using Xunit;

namespace AldaVio.Tests
{
    /// <summary>
    /// Each test rebuilds both database files from nothing, so rows saved by one test never reach
    /// another.
    /// </summary>
    public class DataTests
    {
        /// <summary>
        /// The file name comes from the string table and is resolved against the test binaries'
        /// folder, not the working directory.
        /// </summary>
        private static string DatabaseFile(int id)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ResourceLookup.StringTable.GetString(id));
        }

        /// <summary>Starts from no databases, as on a fresh machine, and builds a workspace on them.</summary>
        private static Workspace FreshWorkspace()
        {
            // File.Delete does not throw for a missing file, so a clean folder works too. Both
            // deletes come before the next call so it starts from no files.
            File.Delete(DatabaseFile(170564));
            File.Delete(DatabaseFile(171042));
            // The helper reports through its return value. False fails the test here rather than
            // at the first query.
            Assert.True(SettingsUtilities.CreatePathsAndFilesIfNotFound());
            return new Workspace(new string[0]);
        }

        /// <summary>
        /// Nothing is saved here; callers save the equipment collection. A null manufacturer leaves
        /// FKManufacturer null, which the left join in the search test relies on. The ports are
        /// added through the equipment's child collections, so their foreign keys point at it.
        /// </summary>
        private static Equipment AddEquipment(DataAccess data, Manufacturers manufacturer, string name)
        {
            Equipment equipment = data.GlobalEquipmentCollection.AddNew();
            equipment.EquipmentName = name;
            equipment.FKManufacturer = manufacturer == null ? null : manufacturer.ManuGUID;
            equipment.InputsCollectionByFKEquip.AddNew().Name = name + " in";
            equipment.OutputsCollectionByFkEquipment.AddNew().Name = name + " out";
            return equipment;
        }

        /// <summary>
        /// Saves at once, so equipment added later can refer to a stored row. The ID is the name
        /// cut to 8 characters: "Acme Audio" gives "Acme Aud". Names of 8 or fewer stay whole.
        /// </summary>
        private static Manufacturers AddManufacturer(DataAccess data, string name)
        {
            Manufacturers manufacturer = data.GlobalManufacturersCollection.AddNew();
            manufacturer.ManufacturerName = name;
            manufacturer.ManufacturerID = name.Length > 8 ? name.Remove(8) : name;
            data.GlobalManufacturersCollection.Save();
            return manufacturer;
        }

        [Fact]
        public void J13_FreshFolderGetsSchemaAndSavedLibraryReloadsAfterRestart()
        {
            Guid equipmentGuid;
            using (Workspace workspace = FreshWorkspace())
            {
                Assert.True(File.Exists(DatabaseFile(170564)));
                Assert.True(File.Exists(DatabaseFile(171042)));
                Assert.Empty(workspace.DataAccess.GlobalManufacturersCollection);
                Manufacturers manufacturer = AddManufacturer(workspace.DataAccess, "Acme Audio");
                Equipment equipment = AddEquipment(workspace.DataAccess, manufacturer, "Mixer 12");
                equipment.Approved = true;
                equipment.EquipmentHeight = 2.5m;
                // The key exists right after AddNew, before any save, so it can be kept to find
                // the row after the restart.
                equipmentGuid = equipment.EquipmentGUID.Value;
                Connectors connector = workspace.DataAccess.GlobalConnectorsCollection.AddNew();
                connector.Connector = "XLR";
                connector.SetColumn(ResourceLookup.StringTable.GetString(184462), "3 pin");
                // Still dirty: nothing in this block saves the equipment or the connector. Their
                // reload below depends on the workspace writing them when disposed.
                Assert.True(workspace.DataAccess.GlobalEquipmentCollection.IsDirty);
            }

            // A plain Workspace rather than FreshWorkspace, which would delete the files just
            // written.
            using (Workspace workspace = new Workspace(new string[0]))
            {
                DataAccess data = workspace.DataAccess;
                Assert.Equal("Acme Audio", data.GlobalManufacturersCollection.Single().ManufacturerName);
                // On a new workspace the equipment collection starts unloaded, unlike
                // manufacturers and connectors. The LoadAll below is needed before looking the row
                // up.
                Assert.Empty(data.GlobalEquipmentCollection);
                Assert.Equal("3 pin", data.GlobalConnectorsCollection.Single().GetColumn(ResourceLookup.StringTable.GetString(184462)));
                data.GlobalEquipmentCollection.LoadAll();
                Equipment equipment = data.GlobalEquipmentCollection.FindByPrimaryKey(equipmentGuid);
                Assert.Equal("Mixer 12", equipment.EquipmentName);
                Assert.True(equipment.Approved.Value);
                Assert.Equal(2.5m, equipment.EquipmentHeight);
                Assert.Equal("Acme Audio", equipment.UpToManufacturersByFKManufacturer.ManufacturerName);
                // The input's FKEquip was filled in by adding it through the child collection,
                // never set by hand.
                Assert.Equal(equipmentGuid, equipment.InputsCollectionByFKEquip.Single().FKEquip);
                Assert.Equal("Mixer 12 out", equipment.OutputsCollectionByFkEquipment.Single().Name);

                // A separate collection on the community connection shows the library rows did not
                // land in that database. LoadAll returns false when it reads no rows.
                EquipmentCollection community = new EquipmentCollection();
                community.es.Connection.Name = workspace.GlobalCommunityConnection.Name;
                Assert.False(community.LoadAll());
            }
        }

        [Fact]
        public void SearchQueryJoinsManufacturerFiltersWithOrAndOrders()
        {
            using (Workspace workspace = FreshWorkspace())
            {
                DataAccess data = workspace.DataAccess;
                Manufacturers zeta = AddManufacturer(data, "Zeta");
                Manufacturers acme = AddManufacturer(data, "Acme");
                AddEquipment(data, zeta, "Amplifier");
                AddEquipment(data, acme, "Switcher");
                AddEquipment(data, acme, "Amp rack");
                // This row has no manufacturer. The left join keeps it with a null name, and it
                // matches none of the three conditions below, so it must not be returned.
                AddEquipment(data, null, "Loose amp");
                data.GlobalEquipmentCollection.Save();

                ManufacturersQuery manuQuery = new ManufacturersQuery("m");
                EquipmentQuery equipmentQuery = new EquipmentQuery("eq");
                manuQuery.es.Connection.Name = workspace.GlobalEquipmentConnection.Name;
                equipmentQuery.es.Connection.Name = workspace.GlobalEquipmentConnection.Name;
                // The three Where conditions below are joined with Or. Under the default And
                // nothing would match, since no row sets Synonyms.
                equipmentQuery.es.DefaultConjunction = esConjunction.Or;
                // Besides every equipment column, the manufacturer name comes back as an extra
                // column. It is read by GetColumn and exposed as a property through ITypedList.
                equipmentQuery.Select(manuQuery.ManufacturerName, equipmentQuery);
                // Left join, so equipment without a manufacturer still forms a row, with a null
                // ManufacturerName.
                equipmentQuery.LeftJoin(manuQuery).On(manuQuery.ManuGUID == equipmentQuery.FKManufacturer);
                equipmentQuery.OrderBy(manuQuery.ManufacturerName.Ascending, equipmentQuery.EquipmentName.Ascending);
                equipmentQuery.OrderBy(ResourceLookup.StringTable.GetString(51178), esOrderByDirection.Ascending);
                // Matches: "Amplifier" on its name and on Zeta, and "Amp rack" on its name.
                // "Switcher" and "Loose amp" fail all three.
                equipmentQuery.Where(equipmentQuery.EquipmentName.Like("Amp%"), manuQuery.ManufacturerName.Like("Ze%"), equipmentQuery.Synonyms.Like("#amp"));

                EquipmentCollection found = new EquipmentCollection();
                Assert.True(found.Load(equipmentQuery));
                // Ascending manufacturer name puts Acme's "Amp rack" before Zeta's "Amplifier".
                Assert.Equal(new[] { "Amp rack", "Amplifier" }, found.Select(e => e.EquipmentName).ToArray());
                Assert.Equal("Acme", found[0].GetColumn("ManufacturerName"));
                Assert.NotNull(((System.ComponentModel.ITypedList)found).GetItemProperties(null).Find("ManufacturerName", false));

                // Re-sorts the loaded rows in memory without another query. Afterwards "Amplifier"
                // must come first.
                found.Sort = ResourceLookup.StringTable.GetString(38406) + ", EquipmentName DESC";
                Assert.Equal("Amplifier", found[0].EquipmentName);

                EquipmentCollection counted = new EquipmentCollection();
                counted.es.Connection.Name = workspace.GlobalEquipmentConnection.Name;
                // CountAll makes the query count all equipment: four, including the one without a
                // manufacturer. Comparing as text keeps the check independent of the numeric type
                // the provider returns.
                counted.Query.es.CountAll = true;
                Assert.Equal("4", counted.Query.ExecuteScalar().ToString());
                // Drops the counting query so the load below fetches rows.
                counted.QueryReset();
                // This query keeps the default And. Only "Switcher" has both that name and Acme's
                // key.
                counted.Query.Where(counted.Query.EquipmentName == "Switcher", counted.Query.FKManufacturer == (object)acme.ManuGUID);
                Assert.True(counted.Query.Load());
                Assert.Single(counted);
            }
        }

        [Fact]
        public void MarkAsDeletedThenSaveDeletesTheEquipmentWithItsPorts()
        {
            using (Workspace workspace = FreshWorkspace())
            {
                DataAccess data = workspace.DataAccess;
                Equipment kept = AddEquipment(data, null, "Kept");
                Equipment doomed = AddEquipment(data, null, "Doomed");
                data.GlobalEquipmentCollection.Save();
                // Reloads the saved rows so FindByPrimaryKey returns an entity read from the
                // database.
                data.GlobalEquipmentCollection.LoadAll();

                // The marked row leaves the enumeration at once but stays a pending change until
                // Save. The next two asserts check both.
                data.GlobalEquipmentCollection.FindByPrimaryKey(doomed.EquipmentGUID.Value).MarkAsDeleted();
                Assert.True(data.GlobalEquipmentCollection.IsDirty);
                Assert.Single(data.GlobalEquipmentCollection);
                // Saving the deletion must also remove its ports. The fresh collections below read
                // the tables directly, so cached children cannot hide a leftover port.
                data.GlobalEquipmentCollection.Save();

                InputsCollection inputs = new InputsCollection();
                inputs.es.Connection.Name = workspace.GlobalEquipmentConnection.Name;
                inputs.LoadAll();
                OutputsCollection outputs = new OutputsCollection();
                outputs.es.Connection.Name = workspace.GlobalEquipmentConnection.Name;
                outputs.LoadAll();
                Assert.Equal(kept.EquipmentGUID, inputs.Single().FKEquip);
                Assert.Equal(kept.EquipmentGUID, outputs.Single().FkEquipment);
                data.GlobalEquipmentCollection.LoadAll();
                Assert.Equal("Kept", data.GlobalEquipmentCollection.Single().EquipmentName);
            }
        }

        [Fact]
        public void RejectChangesRestoresValuesDeletedRowsAndDropsNewRows()
        {
            using (Workspace workspace = FreshWorkspace())
            {
                DataAccess data = workspace.DataAccess;
                // Both are saved, so RejectChanges has a stored state to return to.
                Manufacturers first = AddManufacturer(data, "First");
                Manufacturers second = AddManufacturer(data, "Second");
                ManufacturersCollection manufacturers = data.GlobalManufacturersCollection;

                first.ManufacturerName = "Renamed";
                second.MarkAsDeleted();
                manufacturers.AddNew().ManufacturerName = "New";
                Assert.True(manufacturers.IsDirty);
                // Undoes all three kinds of change: the rename, the deletion and the new row.
                manufacturers.RejectChanges();

                Assert.False(manufacturers.IsDirty);
                Assert.Equal(new[] { "First", "Second" }, manufacturers.Select(m => m.ManufacturerName).OrderBy(n => n).ToArray());
                // The restored row is the same object as before, so references held elsewhere stay
                // valid.
                Assert.Same(second, manufacturers.FindByPrimaryKey(second.ManuGUID.Value));
                // An unknown key gives null rather than an exception.
                Assert.Null(manufacturers.FindByPrimaryKey(Guid.NewGuid()));
            }
        }

        [Fact]
        public void EquipmentCopiedIntoCommunityKeepsItsKeysAndManufacturer()
        {
            using (Workspace workspace = FreshWorkspace())
            {
                DataAccess data = workspace.DataAccess;
                Manufacturers manufacturer = AddManufacturer(data, "Shared Co");
                Equipment local = AddEquipment(data, manufacturer, "Shared amp");
                data.GlobalEquipmentCollection.Save();

                // The library's own manufacturer entity, reached through the foreign key and
                // attached below to the community collection.
                Manufacturers exportManu = local.UpToManufacturersByFKManufacturer;
                ManufacturersCollection communityManufacturers = new ManufacturersCollection();
                communityManufacturers.es.Connection.Name = workspace.GlobalCommunityConnection.Name;
                // Checks the community database has no manufacturer of that name, so the insert
                // below cannot make a second one.
                communityManufacturers.Query.Where(communityManufacturers.Query.ManufacturerName == exportManu.ManufacturerName);
                Assert.False(communityManufacturers.Query.Load());
                communityManufacturers.AttachEntity(exportManu);
                // Marking every column as added makes Save insert the row with all its values,
                // ManuGUID included, into the community database.
                exportManu.MarkAllColumnsAsDirty(DataRowState.Added);
                communityManufacturers.Save();

                EquipmentCollection communityEquipment = new EquipmentCollection();
                communityEquipment.es.Connection.Name = workspace.GlobalCommunityConnection.Name;
                Equipment copy = communityEquipment.AddNew();
                // Copies every mapped column, keys included, so the copy keeps its EquipmentGUID
                // and FKManufacturer. The manufacturer was saved to the community first, so that
                // key resolves there.
                foreach (esColumnMetadata column in local.es.Meta.Columns)
                    copy.SetColumn(column.PropertyName, local.GetColumn(column.PropertyName));
                communityEquipment.Save();

                communityEquipment.LoadAll();
                Equipment shared = communityEquipment.Single();
                Assert.Equal(local.EquipmentGUID, shared.EquipmentGUID);
                Assert.Equal(workspace.GlobalCommunityConnection.Name, shared.es.Connection.Name);
                Assert.Equal("Shared Co", shared.UpToManufacturersByFKManufacturer.ManufacturerName);
                // The library still holds exactly one equipment; the copy neither moved nor
                // duplicated the local row.
                data.GlobalEquipmentCollection.LoadAll();
                Assert.Single(data.GlobalEquipmentCollection);
            }
        }
    }
}
