using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using AldaVio;
using DevExpress.XtraEditors;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win.Gauges.Linear;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using VectorDraw.Professional.Control;
using SyroTia;
using Xunit;

namespace AldaVio.Tests
{
    /// <summary>
    /// Tests for the settings dialog and its pages, the busy window, the update check and grid
    /// fill-down. They write to the shared application settings, so a value saved by one test stays
    /// for the next.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// Reads a private instance field by name. A misspelt or renamed field makes GetField
        /// return null, so the call fails with a NullReferenceException rather than a clear
        /// message.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// The key is the string-table entry for the id. A missing key reads back as null.
        /// </summary>
        private static string Setting(int id)
        {
            return SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(id), null);
        }

        /// <summary>
        /// Pumps the Windows Forms message queue while polling, so events the UI thread must
        /// handle, such as a background worker's completion, can run. Gives up after 60 seconds;
        /// the sleep stops the loop from spinning.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Single throws unless exactly one navigation item carries a page of type T in its Tag.
        /// </summary>
        private static T Page<T>(frmSettings settings)
        {
            return Field<NavBarControl>(settings, "navBar").Items.Select(item => item.Tag).OfType<T>().Single();
        }

        [Fact]
        public void J12_BackgroundColourSavedInTheDialogReachesTheDrawingsAndRestoreDefaultsResetsIt()
        {
            Assert.True(SettingsUtilities.CreatePathsAndFilesIfNotFound());
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(53116), false.ToString());
            using (Workspace workspace = new Workspace(new string[0]))
            using (frmEquipmentLibrary library = new frmEquipmentLibrary(workspace))
            {
                library.Show();
                // Waits until the library is locked and its loader has finished, so the test does
                // not act while the library is still loading.
                WaitFor(() => library.IsLocked && !Field<System.ComponentModel.BackgroundWorker>(library, "libraryWorker").IsBusy);
                // The dialog reports to the workspace's main window; the test's window stands in for
                // the one the licence check would choose.
                typeof(Workspace).GetField("mainForm", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(workspace, library);

                // The Settings menu item opens the dialog modally; a timer works it from inside.
                frmSettings opened = null;
                // The results are kept in locals and asserted after PerformClick returns, outside
                // the Tick handler.
                int pageCount = 0;
                bool appPageFirst = false, userPageShown = false;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                // PerformClick below blocks while the dialog is modal, so the timer polls every
                // 100 ms until the dialog is open.
                timer.Interval = 100;
                timer.Tick += (sender, e) =>
                {
                    opened = System.Windows.Forms.Application.OpenForms.OfType<frmSettings>().FirstOrDefault();
                    if (opened == null)
                        return;
                    // Stopped first, so a later tick does not enter again while the dialog is
                    // being worked or closed.
                    timer.Stop();
                    try
                    {
                        NavBarControl navBar = Field<NavBarControl>(opened, "navBar");
                        pageCount = navBar.Items.Count;
                        appPageFirst = Page<ucAppSettings>(opened).Visible;
                        navBar.PerformLinkClick(navBar.Groups.Cast<NavBarGroup>().SelectMany(g => g.ItemLinks).Single(l => l.Item.Tag is ucUserSettings));
                        userPageShown = Page<ucUserSettings>(opened).Visible && !Page<ucAppSettings>(opened).Visible;
                        Field<ButtonEdit>(Page<ucUserSettings>(opened), "txDrawingBackground").Text = "10,20,30";
                        Field<SimpleButton>(opened, "btnSave").PerformClick();
                    }
                    finally
                    {
                        // Closing in finally ends the modal loop even when a step throws.
                        // Otherwise PerformClick never returns and the test hangs.
                        opened.Close();
                    }
                };
                timer.Start();
                Field<DevExpress.XtraBars.BarButtonItem>(library, "settingsItem").PerformClick();
                timer.Dispose();
                Assert.NotNull(opened);
                Assert.Equal(6, pageCount);
                Assert.True(appPageFirst);
                Assert.True(userPageShown);
                // The text "10,20,30" must reach the active document's background as RGB 10, 20,
                // 30. ToArgb compares the values only.
                Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), Field<VectorDrawBaseControl>(library, "drawingControl").ActiveDocument.Palette.Background.ToArgb());

                // A new dialog shows the value the first one saved, so the value was stored and
                // not only held by the first form.
                using (frmSettings settings = new frmSettings(workspace))
                {
                    settings.Show();
                    Assert.Equal("10,20,30", Field<ButtonEdit>(Page<ucUserSettings>(settings), "txDrawingBackground").Text);
                    Field<SimpleButton>(settings, "btnRestoreDefaults").PerformClick();
                    // Restore defaults resets both the box and the stored setting to the same
                    // string-table default.
                    Assert.Equal(ResourceLookup.StringTable.GetString(52040), Field<ButtonEdit>(Page<ucUserSettings>(settings), "txDrawingBackground").Text);
                    Assert.Equal(ResourceLookup.StringTable.GetString(52040), Setting(52004));
                }
            }
        }

        [Fact]
        public void J12_DwgPageSavesExportOptionsAndRestoresTheExportFallbacks()
        {
            ucOuputToDWG page = new ucOuputToDWG();
            // Loads the stored values into the page first, so SaveSettings writes the edited
            // fields together with the loaded ones.
            page.GetSettings();
            Field<CheckEdit>(page, "ckOverwrite").Checked = false;
            Field<ButtonEdit>(page, "txExportFolder").Text = "/tmp/exported-blocks";
            page.SaveSettings();
            // Booleans are stored as bool.ToString text, "True" or "False".
            Assert.Equal("False", Setting(42016));
            Assert.Equal("/tmp/exported-blocks", Setting(42072));

            page.RestoreDefaults();
            Assert.Equal("True", Setting(42016));
            // Only the prefix is checked: the fallback folder lies somewhere under the user's
            // Personal folder.
            Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Setting(42072));
            Assert.True(Field<CheckEdit>(page, "ckOverwrite").Checked);
            Assert.Equal(Setting(42072), Field<ButtonEdit>(page, "txExportFolder").Text);
        }

        [Fact]
        public void J12_DatabasePageRestoreDefaultsChoosesTheEmbeddedDatabase()
        {
            ucDatabase page = new ucDatabase();
            page.GetSettings();
            Field<CheckEdit>(page, "ckUseServer").Checked = true;
            Field<CheckEdit>(page, "ckTrusted").Checked = false;
            Field<TextEdit>(page, "txUser").Text = "librarian";
            // Turning the server on with trusted login off must enable the user name box.
            Assert.True(Field<TextEdit>(page, "txUser").Enabled);
            page.SaveSettings();
            Assert.Equal("True", SettingsUtilities.GetProjectSetting(SettingsPaths.Application, Workspace.UseServerDatabaseKey, null));
            Assert.Equal("librarian", Setting(170178));

            // Restore defaults turns the server off, clears the user and resets the host. The host
            // box is disabled again and the database folder box is enabled.
            page.RestoreDefaults();
            Assert.Equal("False", SettingsUtilities.GetProjectSetting(SettingsPaths.Application, Workspace.UseServerDatabaseKey, null));
            Assert.Equal(string.Empty, Setting(170178));
            Assert.Equal(ResourceLookup.StringTable.GetString(170156), Field<TextEdit>(page, "txHost").Text);
            Assert.False(Field<TextEdit>(page, "txHost").Enabled);
            Assert.True(Field<ButtonEdit>(page, "txDatabaseFolder").Enabled);
        }

        [Fact]
        public void J17_BusyWindowLightsTheLampsUpToTheScaleValue()
        {
            using (frmSpinnyThing form = new frmSpinnyThing())
            {
                Assert.Single(form.Controls.OfType<DevExpress.XtraGauges.Win.GaugeControl>());
                for (int i = 1; i <= 10; i++)
                {
                    // The ten lamps are private fields named indicator1 to indicator10.
                    LinearScaleStateIndicatorComponent lamp = Field<LinearScaleStateIndicatorComponent>(form, "indicator" + i);
                    // The scale stands at 65: lamps whose active state starts at 0.01, 10, ... 60 are lit.
                    Assert.Equal(i <= 7 ? (StateIndicatorShapeType)117 : (StateIndicatorShapeType)113, lamp.State.ShapeType);
                }
            }
        }

        /// <summary>
        /// Serves one HTTP answer with the body on 127.0.0.1 and gives its address.
        /// </summary>
        private static string ServeFeedOnce(string body)
        {
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Thread server = new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    // Skips the request up to the blank line that ends its headers. A closed
                    // connection (null) also ends the loop.
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }
                    byte[] content = Encoding.UTF8.GetBytes(body);
                    // Content-Length is the byte count of the UTF-8 body, not its character count.
                    // "Connection: close" marks the end of the body as the socket closing.
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(content, 0, content.Length);
                }
                // Serves a single request. A second fetch of the same address finds no listener.
                listener.Stop();
            });
            // Marked as background so that, if the feed is never fetched, the thread waiting in
            // AcceptTcpClient does not keep the process alive.
            server.IsBackground = true;
            server.Start();
            return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/feed.txt";
        }

        /// <summary>
        /// Sets the address through the application page, as a user would, instead of writing the
        /// key directly.
        /// </summary>
        private static void SaveFeedAddressThroughAppPage(string address)
        {
            ucAppSettings page = new ucAppSettings();
            page.GetSettings();
            Field<TextEdit>(page, "txUpdateFeed").Text = address;
            page.SaveSettings();
        }

        [Fact]
        public void J18_UpdateCheckComparesTheFeedVersionWithTheProgram()
        {
            frmCheckForUpdates form = new frmCheckForUpdates(null);
            try
            {
                // The feed version 99.0 is above the program's, so an update is found, download is
                // enabled and the release notes are shown.
                SaveFeedAddressThroughAppPage(ServeFeedOnce("99.0\nhttp://127.0.0.1/setup.exe\nNew symbols."));
                Assert.True(form.CheckForUpdates(false));
                form.ShowCheckResult();
                Assert.True(Field<SimpleButton>(form, "btnDownload").Enabled);
                Assert.Contains("New symbols.", Field<System.Windows.Forms.TextBox>(form, "txReleaseNotes").Text);

                SaveFeedAddressThroughAppPage(ServeFeedOnce("1.0.0.0\n"));
                Assert.False(form.CheckForUpdates(false));
                form.ShowCheckResult();
                Assert.False(Field<SimpleButton>(form, "btnDownload").Enabled);
            }
            finally
            {
                // Clears the address so later tests and runs do not fetch from a listener that is
                // gone.
                SettingsUtilities.SetProjectSetting(SettingsPaths.Application, frmCheckForUpdates.UpdateFeedKey, string.Empty);
                form.Dispose();
            }
        }

        [Fact]
        public void J18_UpdateCheckWithoutFeedOrWithUnreadableFeedFindsNothing()
        {
            frmCheckForUpdates form = new frmCheckForUpdates(null);
            try
            {
                SaveFeedAddressThroughAppPage(string.Empty);
                Assert.False(form.CheckForUpdates(false));

                // Starting and then stopping a listener leaves a port that is almost surely
                // unused, so the request is refused.
                TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
                closed.Start();
                int port = ((IPEndPoint)closed.LocalEndpoint).Port;
                closed.Stop();
                SaveFeedAddressThroughAppPage("http://127.0.0.1:" + port + "/feed.txt");
                Assert.False(form.CheckForUpdates(false));

                // A version that cannot be parsed counts as no update, not as an error.
                SaveFeedAddressThroughAppPage(ServeFeedOnce("not a version"));
                Assert.False(form.CheckForUpdates(false));
            }
            finally
            {
                SettingsUtilities.SetProjectSetting(SettingsPaths.Application, frmCheckForUpdates.UpdateFeedKey, string.Empty);
                form.Dispose();
            }
        }

        [Fact]
        public void J19_FillDownCopiesTheFirstSelectedRowIntoTheOtherSelectedCellsOnly()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Type");
            table.Rows.Add("HDMI in", "Video");
            table.Rows.Add("SDI in", "Video");
            table.Rows.Add("XLR in", "Audio");
            GridControl grid = new GridControl();
            GridView view = new GridView(grid);
            grid.MainView = view;
            grid.DataSource = table;
            view.OptionsSelection.MultiSelect = true;
            view.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            // Only the Name cells of rows 0 and 2 are selected. Row 1 and the Type column must
            // keep their values.
            view.SelectCell(0, view.Columns["Name"]);
            view.SelectCell(2, view.Columns["Name"]);

            App.Grid.GridPainting.SelectCellsAndRefresh(view);

            Assert.Equal(new object[] { "HDMI in", "SDI in", "HDMI in" }, table.Rows.Cast<DataRow>().Select(r => r["Name"]).ToArray());
            Assert.Equal("Audio", table.Rows[2]["Type"]);
        }
    }
}
