using System;
using System.IO;
using System.Windows.Forms;
using App.Activation;
using NetReg;
using VistaDB;
using VistaDB.DDA;
using VistaDB.Diagnostic;
using Xunit;

namespace AldaVio.Tests
{
    /// <summary>
    /// The licence gate. The profile store is named by hidden strings: GetCommonDataFolder gives
    /// "93378" (its format has no slots), and the file, table and columns are spelt with other ids
    /// where the profile is created (101002, table 101130), read (100236, table 100364, every
    /// column under one id for its null test and another for its value) and written (99450, table
    /// 99578). So the profile the form creates is never the one it reads, and what it writes is
    /// never read back. The trial tests lay out the read and write stores under the names those
    /// sites use and drive the check through them.
    /// </summary>
    public class LicenceTests
    {
        private static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string CreatedFile = Path.Combine(Folder, "93378101002");
        private static readonly string ReadFile = Path.Combine(Folder, "93378100236");
        private static readonly string WrittenFile = Path.Combine(Folder, "9337899450");

        private static int UnixNow
        {
            get { return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds; }
        }

        private static void ClearProfile()
        {
            File.Delete(CreatedFile);
            File.Delete(ReadFile);
            File.Delete(WrittenFile);
        }

        [Fact]
        public void J3_NewInstallCannotReadItsProfileSoTheActivationWindowIsMainAndKeysAreRejected()
        {
            ClearProfile();
            using (Workspace workspace = new Workspace(new string[0]))
            {
                Form main = workspace.MainForm;
                // The check creates the profile under its create name, then opens the read name.
                Assert.IsType<ActivationForm>(main);
                Assert.True(File.Exists(CreatedFile));
                Assert.False(File.Exists(ReadFile));
                File.Delete(CreatedFile);
                Assert.Throws<VistaDBException>(() => ((ActivationForm)main).CheckLicenseStatus());
                main.Dispose();
            }
            Mackenzie rule = new Mackenzie();
            Assert.False(rule.Validate(null, "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY-1234"));
            Assert.False(rule.Validate(null, "ABCDE-FGHIJ"));
            Assert.False(rule.Validate(null, null));
        }

        [Fact]
        public void TrialRunsFiveDaysFromTheProfileCreationThenTheActivationWindowIsMain()
        {
            using (Workspace workspace = new Workspace(new string[0]))
            {
                // Fresh profile: a default row is written (machine code, creation time) and the
                // check reports the trial.
                PrepareStores(null);
                ActivationForm form = new ActivationForm(workspace);
                Assert.False(form.CheckLicenseStatus());
                Assert.True(form.isSaveRequested);
                Assert.False(form.isActivated);
                using (IVistaDBDatabase db = VistaDBEngine.Connections.OpenDDA().OpenDatabase(WrittenFile, VistaDBDatabaseOpenMode.NonexclusiveReadWrite, null))
                {
                    IVistaDBTable table = db.OpenTable("99578", false, true);
                    Assert.Equal(1L, table.RowCount);
                    Assert.Equal("93550", table.Get("99614").Value);
                    Assert.InRange((DateTime)table.Get("99804").Value, DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5));
                }
                form.Dispose();

                PrepareStores(new object[] { "100432", DateTime.Now.AddDays(-4) });
                form = new ActivationForm(workspace);
                Assert.False(form.CheckLicenseStatus());
                Assert.True(form.isSaveRequested);
                form.Dispose();

                // Created six days ago: true, but not activated, so the gate shows the activation window.
                PrepareStores(new object[] { "100432", DateTime.Now.AddDays(-6) });
                form = new ActivationForm(workspace);
                Assert.True(form.CheckLicenseStatus());
                Assert.False(form.isSaveRequested);
                Assert.False(form.isActivated);
                form.Dispose();
                File.Delete(CreatedFile);
                Assert.IsType<ActivationForm>(workspace.MainForm);
                workspace.MainForm.Dispose();
            }
        }

        [Fact]
        public void StoredExpiryActivatesOnlyWithinSevenDaysOnThisMachine()
        {
            using (Workspace workspace = new Workspace(new string[0]))
            {
                int rank = UnixNow + 3 * 86400;
                // Key, this machine's code, a check time ahead and an expiry within seven days.
                Assert.True(Check(workspace, rank, (UnixNow + 6 * 86400).ToString(), "93550").isActivated);
                Assert.True(Check(workspace, rank, int.MaxValue.ToString(), "93550").isActivated);
                // An expiry more than seven days ahead, or one already past, is not valid.
                Assert.False(Check(workspace, rank, (UnixNow + 8 * 86400).ToString(), "93550").isActivated);
                Assert.False(Check(workspace, rank, (UnixNow - 60).ToString(), "93550").isActivated);
                // A profile with another machine's code is blocked before any expiry is read.
                ActivationForm copied = Check(workspace, rank, (UnixNow + 6 * 86400).ToString(), "other");
                Assert.False(copied.isActivated);
                Assert.False(copied.IsDisposed);
            }
        }

        [Fact]
        public void PassedCheckTimeAsksTheServerWhoseHiddenAddressIsNoAddress()
        {
            using (Workspace workspace = new Workspace(new string[0]))
            {
                PrepareStores(new object[] { "100400", "KEY", "100538", UnixNow - 60, "100684", "93550", "100984", "" });
                ActivationForm form = new ActivationForm(workspace);
                // The address is "93442" + the query: not an absolute URI, so no request is made.
                Assert.Throws<UriFormatException>(() => form.CheckLicenseStatus());
                form.Dispose();
            }
        }

        [Fact]
        public void J17_SplashShowsModeAndProgressThenClosesFull()
        {
            using (Workspace workspace = new Workspace(new string[0]))
            {
                frmSplash splash = new frmSplash(workspace);
                splash.Show();
                splash.ShowMessage(null);
                Assert.Equal("29336", splash.messageLabelItem.Text);
                splash.SetProgress("29282", 40);
                Assert.Equal(40, Convert.ToInt32(splash.progressBar.EditValue));
                splash.ResetProgress();
                Assert.Equal(splash.progressBar.Properties.Maximum, Convert.ToInt32(splash.progressBar.EditValue));
                Assert.True(splash.IsDisposed);
            }
        }

        private static ActivationForm Check(Workspace workspace, int rank, string expiry, string machineCode)
        {
            PrepareStores(new object[] { "100400", "KEY", "100538", rank, "100684", machineCode, "100984", expiry });
            ActivationForm form = new ActivationForm(workspace);
            // Past the trial (no creation time is stored), so the check passes either way; only
            // isActivated tells a licence apart.
            Assert.True(form.CheckLicenseStatus());
            return form;
        }

        /// <summary>
        /// The read store (one row holding the given read-column values, each with its null-test
        /// column set too; none: an empty table) and an empty write store.
        /// </summary>
        private static void PrepareStores(object[] values)
        {
            ClearProfile();
            IVistaDBDDA dda = VistaDBEngine.Connections.OpenDDA();
            using (IVistaDBDatabase db = dda.CreateDatabase(ReadFile, false, null, 1, 0, false))
            {
                IVistaDBTableSchema schema = db.NewTable("100364");
                int[] ids = { 100390, 100400, 100410, 100432, 100454, 100474, 100494, 100538, 100582, 100602, 100622, 100642, 100662, 100684, 100706, 100732, 100758, 100780, 100802, 100832, 100862, 100884, 100906, 100936, 100966, 100984 };
                for (int i = 0; i < ids.Length; i++)
                {
                    VistaDBType type = ids[i] == 100432 || ids[i] == 100474 ? VistaDBType.DateTime : ids[i] == 100538 || ids[i] == 100602 ? VistaDBType.Int : ids[i] == 100642 ? VistaDBType.Bit : VistaDBType.NVarChar;
                    schema.AddColumn(ids[i].ToString(), type);
                }
                IVistaDBTable table = db.CreateTable(schema, false, false);
                if (values != null)
                {
                    table.Insert();
                    for (int i = 0; i < values.Length; i += 2)
                    {
                        int id = int.Parse((string)values[i]);
                        table.PutFromObject((string)values[i], values[i + 1]);
                        table.PutFromObject(ids[Array.IndexOf(ids, id) - 1].ToString(), values[i + 1]);
                    }
                    table.Post();
                }
            }
            using (IVistaDBDatabase db = dda.CreateDatabase(WrittenFile, false, null, 1, 0, false))
            {
                IVistaDBTableSchema schema = db.NewTable("99578");
                foreach (int id in new[] { 99604, 99614, 99636, 99662, 99684, 99714, 99736, 99766 })
                    schema.AddColumn(id.ToString(), VistaDBType.NVarChar);
                schema.AddColumn("99784", VistaDBType.Int);
                schema.AddColumn("99804", VistaDBType.DateTime);
                schema.AddColumn("99826", VistaDBType.DateTime);
                schema.AddColumn("99846", VistaDBType.Int);
                db.CreateTable(schema, false, false);
            }
        }
    }
}
