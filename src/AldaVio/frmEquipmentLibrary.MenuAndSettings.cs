/*
 * Partial members of the equipment library form that handle its menu, settings and tab events.
 * Background colours for the two drawing controls are read from the application project settings,
 * and SettingsChanged reapplies them. Several menu items reuse a child form held in a field until
 * it is disposed, while others open a new modal dialog each time. The update check runs on a
 * background worker, which posts StartUpdateTimer back to the UI thread with BeginInvoke; the
 * handler that later stops updateTimer shows the alert on the UI thread.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using GlobalDAL;
using VectorDraw.Professional.vdObjects;

namespace AldaVio
{
    public partial class frmEquipmentLibrary : XtraForm
    {
		/// <summary>
		/// Apply settings
		/// </summary>
		private void ApplyPaletteSettings()
		{
			// Any exception while reading, parsing or applying a colour is swallowed, and the rest
			// of the block is skipped, so a failure on the first control leaves the second control
			// unchanged as well.
			try
			{
				// The vdColor is bound to this document's palette before FromString, so the stored
				// text is resolved against that palette, and its SystemColor becomes the
				// background. RegenAll then redraws the document so the new colour appears.
				VectorDraw.Professional.vdObjects.vdColor vdColor = new vdColor();
				vdColor.Palette = drawingControl.ActiveDocument.Palette;
				vdColor.FromString(SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(52004), ResourceLookup.StringTable.GetString(52040)));
				drawingControl.ActiveDocument.Palette.Background = vdColor.SystemColor;
				drawingControl.ActiveDocument.CommandAction.RegenAll();

				// A fresh vdColor is bound to the second control's palette and read from a
				// different pair of setting keys.
				vdColor = new VectorDraw.Professional.vdObjects.vdColor();
				vdColor.Palette = drawingControl2.ActiveDocument.Palette;
				vdColor.FromString(SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(52066), ResourceLookup.StringTable.GetString(52102)));
				drawingControl2.ActiveDocument.Palette.Background = vdColor.SystemColor;
				drawingControl2.ActiveDocument.CommandAction.RegenAll();
			}
			catch { }
		}

		public void SettingsChanged()
		{
			// Only the palette colours are reapplied here; no other setting is refreshed.
			ApplyPaletteSettings();
		}

		private void UpdateEditButtons(object sender, DevExpress.XtraVerticalGrid.Events.CellValueChangedEventArgs e)
		{
			// Any cell value change enables both buttons, and nothing in this handler disables
			// them again.
			canEdit = true;
			editItem.Enabled = canEdit;
			deleteItem.Enabled = canEdit;
		}

		private void OnEditActionClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Only tab indexes 0 and 2 take an action; on any other tab the click does nothing.
			switch (equipmentTabs.SelectedTabPageIndex)
			{
				case 0:
					DeleteEquipment(null, null);
					break;
				case 2:
					UpdateSelectionCounts(null, null);
					break;
			}
		}

		/// <summary>
		/// Activation of buttons based on tab selection
		/// </summary>
		private void UpdateTipItemOnTabChange(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			// The tip item is enabled only when the new page has one of these two names.
			if (e.Page.Name != ResourceLookup.StringTable.GetString(52128)
				&& e.Page.Name != ResourceLookup.StringTable.GetString(52154))
			{
				tipItem.Enabled = false;
			}
			else
			{
				tipItem.Enabled = true;
			}
		}

		/// <summary>
		/// Used to find a specific item of the current collection
		/// </summary>
		public void FindItem(System.Nullable<Guid> itemGuid)
		{
			if ((itemGuid.HasValue == false))
			{
				// With no GUID, the normal filtered list is restored instead of a single-item
				// lookup.
				ApplyEquipmentFilter(null, null);
			}
			else
			{
				// QueryReset clears earlier criteria, so the GUID match becomes the only
				// condition. After Load, ResetBindings(false) tells bound controls to re-read the
				// items without a schema change.
				equipmentCollection.QueryReset();
				AldaVio.GlobalDataAccess.EquipmentQuery query = equipmentCollection.Query;
				object[] _1 = new object[1];
				_1[0] = (equipmentCollection.Query.EquipmentGUID == (object)itemGuid);
				query.Where(_1);
				equipmentCollection.Query.Load();
				equipmentBindingSource2.ResetBindings(false);

			}
		}

		private void ConfirmAndSaveEquipment(object sender, EventArgs e)
		{
			bool bRenumbered = false;
			if (DevExpress.XtraEditors.XtraMessageBox.Show(this, ResourceLookup.StringTable.GetString(52176), ResourceLookup.StringTable.GetString(52270), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Each row gets its own index as a short in the named column, so rows are numbered
				// 0 to RowCount-1 in the grid's current order; three rows become 0, 1 and 2.
				for (int i = 0; i <= inputsGridView.RowCount - 1; i++)
				{
					inputsGridView.SetRowCellValue(i, ResourceLookup.StringTable.GetString(52308), (short)i);
				}
				bRenumbered = true;
			}

			if (DevExpress.XtraEditors.XtraMessageBox.Show(this, ResourceLookup.StringTable.GetString(52336), ResourceLookup.StringTable.GetString(52432), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				for (int i = 0; i <= outputsGridView.RowCount - 1; i++)
				{
					outputsGridView.SetRowCellValue(i, ResourceLookup.StringTable.GetString(52470), (short)i);
				}
				bRenumbered = true;
			}

			// If both prompts are answered No, nothing is saved.
			if (!bRenumbered)
			{
				return;
			}

			AldaVio.GlobalDataAccess.Equipment eqItemTmp = equipmentBindingSource2.Current as AldaVio.GlobalDataAccess.Equipment;
			// A save needs a current Equipment with a name and a manufacturer; otherwise the
			// method returns quietly and the renumbered values stay unsaved.
			if (eqItemTmp == null || eqItemTmp.EquipmentName == null || eqItemTmp.UpToManufacturersByFKManufacturer == null)
			{
				return;
			}

			try
			{
				// The whole collection that owns the item is saved. Any exception is reported in a
				// message box and does not propagate.
				eqItemTmp.Collection.Save();
			}
			catch (Exception)
			{
				DevExpress.XtraEditors.XtraMessageBox.Show(ResourceLookup.StringTable.GetString(52498));
			}
		}

		/// <summary>
		/// Used when a tab is selected, checks BEFORE changing (check if empty, etc)
		/// </summary>
		private void OnTabPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
		{
			// In EditBlockInPlace mode, tab changes are never blocked.
			if (editMode == EquipmentLibraryEditModes.EditBlockInPlace)
			{
				return;
			}

			// This is a direct cast, so a Current of any other type throws. A null item, or one
			// with no manufacturer, cancels the change.
			AldaVio.GlobalDataAccess.Equipment tmp = (AldaVio.GlobalDataAccess.Equipment)equipmentBindingSource2.Current;
			if (tmp == null || tmp.UpToManufacturersByFKManufacturer == null)
			{
				e.Cancel = true;
			}

			// The message appears whenever Cancel is true at this point, including when it was
			// already true on entry.
			if (e.Cancel)
			{
				DevExpress.XtraEditors.XtraMessageBox.Show(ResourceLookup.StringTable.GetString(52542));
			}
		}

		private void OnPreviewRefresh(object sender, EventArgs e)
		{
			// The timer is stopped first, so each start gives exactly one refresh. isInitialized
			// is true only while SelectAllRows runs, and the preview is then rebuilt from the
			// first drawing control's document.
			previewTimer.Enabled = false;
			isInitialized = true;
			SelectAllRows(null, null);
			isInitialized = false;
			UpdatePreview(drawingControl.ActiveDocument);
		}

		private void OnAddItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
		}

		private void OnRemoveItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
		}

		private void OpenManufacturersGrid(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The cached form is rebuilt when it is null or disposed; otherwise the same instance
			// is shown again, maximized and in the taskbar.
			if (manuGrid == null)
			{
				manuGrid = new frmManuGrid(workspace);
			}
			if (manuGrid.IsDisposed)
			{
				manuGrid = new frmManuGrid(workspace);
			}
			manuGrid.WindowState = FormWindowState.Maximized;
			manuGrid.ShowInTaskbar = true;
			manuGrid.Show();
		}

		private void OpenConnectorsGrid(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// This follows the same recreate rule as the manufacturers grid.
			if (frmConnGrid == null)
			{
				frmConnGrid = new frmConnectorsGrid(workspace);
			}
			if (frmConnGrid.IsDisposed)
			{
				frmConnGrid = new frmConnectorsGrid(workspace);
			}
			frmConnGrid.WindowState = FormWindowState.Maximized;
			frmConnGrid.ShowInTaskbar = true;
			frmConnGrid.Show();
		}

		private void OnBlankItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
		}

		private void OnHelpItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			OpenHelp(ResourceLookup.StringTable.GetString(52876));
		}

		private void OnCheckUpdatesClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			checkForUpdatesForm.ShowDialog();
		}

		private void OnAboutItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			DevExpress.XtraEditors.XtraMessageBox.Show(ResourceLookup.StringTable.GetString(52934));
		}

		private void OnOpenLibraryClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			LibraryToolWindow libraryWindow = new LibraryToolWindow(workspace);
			libraryWindow.ShowDialog();
		}

		private void OnSettingsItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// ShowDialog does not dispose a form when it closes, so the settings form is disposed
			// here explicitly.
			SyroTia.frmSettings settingsForm = new SyroTia.frmSettings(workspace);
			settingsForm.ShowDialog();
			settingsForm.Dispose();
		}

		private void OnSignalTypesClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (signalTypesForm == null)
			{
				signalTypesForm = new frmSignalTypes(workspace);
			}
			if (signalTypesForm.IsDisposed)
			{
				signalTypesForm = new frmSignalTypes(workspace);
			}
			signalTypesForm.WindowState = FormWindowState.Maximized;
			signalTypesForm.ShowInTaskbar = true;
			signalTypesForm.Show();
		}

		private void OnSkinChanged(object sender, EventArgs e)
		{
			// The chosen skin is applied at once and written to the application settings.
			defaultLookAndFeel.LookAndFeel.SkinName = (string)skinEditItem.EditValue;
			SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(53096), (string)skinEditItem.EditValue);
		}

		private void PopulateSkinList()
		{
			// Every skin registered with the default SkinManager is added by name.
			foreach (SkinContainer skin in SkinManager.Default.Skins)
			{
				skinComboBox.Items.Add(skin.SkinName);
			}
		}

		private void OnSyncEquipmentClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			frmSyncEquip syncForm = new frmSyncEquip(workspace);
			syncForm.ShowDialog();
		}

		private void ShowStartupTip(object sender, EventArgs e)
		{
			// The timer is stopped so the tip can appear only once. The setting defaults to
			// "True", but an unparsable stored value makes TryParse return false in bShowTip,
			// which hides the tip.
			startupTimer.Enabled = false;
			string showTipSetting = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(53116), true.ToString());
			bool bShowTip = true;
			bool.TryParse(showTipSetting, out bShowTip);
			if (!bShowTip)
			{
				return;
			}
			SyroTia.TipForm tipForm = new SyroTia.TipForm(workspace);
			tipForm.ShowDialog();
		}

		public string GetDrawingEngineVersion()
		{
			// The version comes from the assembly that defines drawingControl's runtime type.
			Assembly assembly = drawingControl.GetType().Assembly;
			AssemblyName assemblyName = new AssemblyName(assembly.FullName);
			return assemblyName.Version.ToString();
		}

		public void SetProgressBar(int percent)
		{
			// The value is assigned as given, with no clamping to 0–100.
			progressItem.EditValue = percent;
		}

		private void OnLoadDataWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// This runs on the worker thread. BeginInvoke queues StartUpdateTimer on the UI thread
			// and returns without waiting.
			updatesAvailable = checkForUpdatesForm.CheckForUpdates(false);
			BeginInvoke(new VoidHandler(StartUpdateTimer));
		}

		private void OnUpdateAlertClick(object sender, DevExpress.XtraBars.Alerter.AlertClickEventArgs e)
		{
			checkForUpdatesForm.ShowDialog();
		}

		private void StartUpdateTimer()
		{
			updateTimer.Enabled = true;
		}

		private void OnFormShown(object sender, EventArgs e)
		{
			// updateTimer is stopped so the alert fires once. Invoke moves ShowAlert onto the UI
			// thread when this is called from another thread.
			updateTimer.Enabled = false;
			if (!InvokeRequired)
			{
				ShowAlert();
			}
			else
			{
				this.Invoke(new VoidHandler(ShowAlert));
			}
		}
	}
}
