/*
 * Hosts settings pages in a navigation bar beside a shared content panel. On load, each page is
 * registered under a category and reads its current values. Clicking an item hides every page and
 * docks the chosen one into the content panel. Save and restore act on every registered page, then
 * notify the main form.
 */
using System;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using AldaVio;

namespace SyroTia
{
	public partial class frmSettings : DevExpress.XtraEditors.XtraForm
	{
		public frmSettings(Workspace workspace)
		{
			this.workspace = workspace;
			InitializeComponent();
		}

		private void frmSettings_Load(object sender, EventArgs e)
		{
			this.navBar.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBar_LinkClicked);
			// The returned item is kept so its page can be shown first once all pages are
			// registered.
			DevExpress.XtraNavBar.NavBarItem appSettingsItem = RegisterSettingsPanel(new ucAppSettings(), global::SyroTia.Properties.Resources.gear, "Unit Settings", "AldaVio");
			RegisterSettingsPanel(new ucUserSettings(), global::SyroTia.Properties.Resources.palette, "User Settings", "Program Settings");
			RegisterSettingsPanel(new ucOuputcs(), global::SyroTia.Properties.Resources.gear, "Speech", "Program Settings");
			RegisterSettingsPanel(new ucOuputToDWG(), global::SyroTia.Properties.Resources.gear, "DWG Settings", "Program Settings");
			RegisterSettingsPanel(new ucDatabase(), global::SyroTia.Properties.Resources.database, "Database", "Database Settings");
			RegisterSettingsPanel(new ucSupportPaths(), global::SyroTia.Properties.Resources.folder, "Support File Paths", "Database Settings");
			HideAllPanels();
			UserControl ucConfig = (UserControl)appSettingsItem.Tag;
			ucConfig.Parent = this.contentPanel;
			ucConfig.Dock = DockStyle.Fill;
			ucConfig.Visible = true;
		}

		private void navBar_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			HideAllPanels();
			// All pages were hidden above, so an item with no control leaves the content area
			// empty.
			if (!(e.Link.Item.Tag is UserControl))
			{
				return;
			}
			UserControl ucConfig = (UserControl)e.Link.Item.Tag;
			ucConfig.Parent = this.contentPanel;
			ucConfig.Dock = DockStyle.Fill;
			ucConfig.Visible = true;
		}

		private void HideAllPanels()
		{
			foreach (DevExpress.XtraNavBar.NavBarItem item in navBar.Items)
			{
				if (item.Tag is UserControl)
				{
					((UserControl)(item.Tag)).Visible = false;
				}
			}
		}

		/// <summary>
		/// Every registered page is saved, not just those visited, and the cast requires
		/// workspace.MainForm to be a frmEquipmentLibrary.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			foreach (DevExpress.XtraNavBar.NavBarItem item in navBar.Items)
			{
				if (item.Tag is ISettingsPage)
				{
					((ISettingsPage)(item.Tag)).SaveSettings();
				}
			}
			((frmEquipmentLibrary)this.workspace.MainForm).SettingsChanged();
			this.Close();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			// Closes without calling SaveSettings, so edits are not written.
			this.Close();
		}

		/// <summary>
		/// Defaults apply to every page and the main form is notified, but the dialog stays open.
		/// </summary>
		private void btnRestoreDefaults_Click(object sender, EventArgs e)
		{
			foreach (DevExpress.XtraNavBar.NavBarItem item in navBar.Items)
			{
				if (item.Tag is ISettingsPage)
				{
					((ISettingsPage)(item.Tag)).RestoreDefaults();
				}
			}
			((frmEquipmentLibrary)this.workspace.MainForm).SettingsChanged();
		}
	}
}
