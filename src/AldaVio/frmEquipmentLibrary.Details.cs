/*
 * Fills and wires the equipment library's detail panels for the equipment currently selected in
 * equipmentBindingSource2. RefreshEquipmentDetails puts the equipment's display settings into the
 * property grid. It reloads the equipment's input and output child collections and binds them to
 * their grids, then sets sorting, lookup editors and hidden columns. It also loads the other
 * equipment of the same manufacturer and resolves the block file path. The remaining handlers let
 * the user browse for support files, copy rows between inputs and outputs, activate the action
 * button from a text editor, and build the three detail levels of the equipment grid.
 */
namespace AldaVio
{
	#region Using Directives

	using DevExpress.Data;
	using DevExpress.Utils;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraVerticalGrid;
	using DevExpress.XtraVerticalGrid.Rows;
	using EntitySpaces.Core;
	using EntitySpaces.Interfaces;
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;
	using AldaVio.Equipment_Library;
	using AldaVio.GlobalDataAccess;
	using EquipmentLibraryHelpers = AldaVio.Equipment_Library.EquipmentLibraryHelpers;
	#endregion
	public partial class frmEquipmentLibrary : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Refreshes the display settings, inputs and outputs of the selected equipment
		/// </summary>
		internal void RefreshEquipmentDetails()
		{
			// Both are declared up front so the early returns below can leave them unset.
			AldaVio.GlobalDataAccess.Equipment equipment = null;
			DisplayPropertyInfo displayInfo = null;
			// The refresh goes ahead only when IsLocked is true; otherwise the grids and the
			// property grid keep what they showed before.
			if (!this.IsLocked)
			{
				return;
			}
			// The grids are detached before the current item is checked, so they end up empty when
			// no equipment is selected and the method returns next.
			this.inputsGrid.DataSource = null;
			this.outputsGrid.DataSource = null;
			equipment = this.equipmentBindingSource2.Current as AldaVio.GlobalDataAccess.Equipment;
			if (equipment == null)
			{
				return;
			}
			// The equipment's own DisplayParams string wins. When it is null or empty, the
			// application-level project setting is parsed instead, and that setting falls back to
			// an empty string if it is absent.
			if (!string.IsNullOrEmpty(equipment.DisplayParams))
			{
				displayInfo = new DisplayPropertyInfo(equipment.DisplayParams);
			}
			else
			{
				string defaultParams = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, global::ResourceLookup.StringTable.GetString(51006), string.Empty);
				displayInfo = new DisplayPropertyInfo(defaultParams);
			}
			this.propertyGrid.SelectedObject = displayInfo;
			this.propertyGrid.Refresh();
			// Removing the handlers before adding them keeps one subscription per collection when
			// the same equipment is refreshed again. Without it, each refresh would add another
			// UpdateControlsEnabled call per list change. Removing a handler that was never added
			// does nothing.
			equipment.InputsCollectionByFKEquip.ListChanged -= new System.ComponentModel.ListChangedEventHandler(this.UpdateControlsEnabled);
			equipment.OutputsCollectionByFkEquipment.ListChanged -= new System.ComponentModel.ListChangedEventHandler(this.UpdateControlsEnabled);
			equipment.InputsCollectionByFKEquip.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.UpdateControlsEnabled);
			equipment.OutputsCollectionByFkEquipment.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.UpdateControlsEnabled);
			// The child collections are reloaded from the database before binding, so the grids
			// show current rows rather than whatever was cached on the entity.
			equipment.OutputsCollectionByFkEquipment.LoadAll();
			equipment.InputsCollectionByFKEquip.LoadAll();
			// Setting DataSource to null first makes each binding source reset even when the same
			// collection object is assigned again.
			this.outputsBindingSource.DataSource = null;
			this.outputsBindingSource.DataSource = equipment.OutputsCollectionByFkEquipment;
			this.inputsBindingSource.DataSource = null;
			this.inputsBindingSource.DataSource = equipment.InputsCollectionByFKEquip;
			// Any exception from attaching the binding sources is discarded and the method goes on
			// to ForceInitialize.
			try
			{
				this.outputsGrid.DataSource = this.outputsBindingSource;
				this.inputsGrid.DataSource = this.inputsBindingSource;
			}
			catch
			{
			}
			// ForceInitialize makes both views create their columns now, so the column lookups by
			// field name further down can find them.
			this.inputsGrid.ForceInitialize();
			this.outputsGrid.ForceInitialize();
			try
			{
				// Sorting rules: in Standard mode with the filter box checked, outputs are sorted
				// by the secondary column and inputs by the primary column. If the box is
				// unchecked or the mode is not Standard, both views are left unsorted. Exceptions
				// here are discarded too.
				if (this.EditMode == frmEquipmentLibrary.EquipmentLibraryEditModes.Standard)
				{
					if (this.filterCheckEdit.Checked)
					{
						ApplySecondarySort(this.outputsGridView);
						ApplyPrimarySort(this.inputsGridView);
					}
					else
					{
						this.outputsGridView.SortInfo.Clear();
						this.inputsGridView.SortInfo.Clear();
					}
				}
				else
				{
					this.inputsGridView.SortInfo.Clear();
					this.outputsGridView.SortInfo.Clear();
				}
			}
			catch
			{
			}
			// Inputs and outputs share the same primary and secondary lookup editors. With
			// EditorShowMode.Click, a single click on a cell opens its editor. Two columns in each
			// view are hidden.
			this.inputsGridView.Columns[global::ResourceLookup.StringTable.GetString(51054)].ColumnEdit = this.primaryLookUp;
			this.inputsGridView.Columns[global::ResourceLookup.StringTable.GetString(51066)].ColumnEdit = this.secondaryLookUp;
			this.inputsGridView.OptionsBehavior.EditorShowMode = EditorShowMode.Click;
			this.inputsGridView.Columns[global::ResourceLookup.StringTable.GetString(51078)].Visible = false;
			this.outputsGridView.Columns[global::ResourceLookup.StringTable.GetString(51092)].Visible = false;
			this.inputsGridView.Columns[global::ResourceLookup.StringTable.GetString(51106)].Visible = false;
			this.outputsGridView.Columns[global::ResourceLookup.StringTable.GetString(51130)].Visible = false;
			this.outputsGridView.Columns[global::ResourceLookup.StringTable.GetString(51154)].ColumnEdit = this.primaryLookUp;
			this.outputsGridView.Columns[global::ResourceLookup.StringTable.GetString(51166)].ColumnEdit = this.secondaryLookUp;
			this.outputsGridView.OptionsBehavior.EditorShowMode = EditorShowMode.Click;
			// With a manufacturer set, equipmentCollection2 is requeried for all equipment of that
			// manufacturer, in ascending order, and rebound. Without one, the binding source is
			// cleared so no stale list remains.
			if (equipment.FKManufacturer.HasValue)
			{
				this.equipmentCollection2.QueryReset();
				this.equipmentCollection2.Query.Where(this.equipmentCollection2.Query.FKManufacturer == (object)equipment.FKManufacturer).OrderBy(global::ResourceLookup.StringTable.GetString(51178), esOrderByDirection.Ascending);
				this.equipmentCollection2.Query.Load();
				this.equipmentBindingSource.DataSource = null;
				this.equipmentBindingSource.DataSource = this.equipmentCollection2;
			}
			else
			{
				this.equipmentBindingSource.DataSource = null;
			}
			// The object is read back from the property grid, which holds the instance created
			// above.
			displayInfo = (DisplayPropertyInfo)this.propertyGrid.SelectedObject;
			if (displayInfo == null)
			{
				return;
			}
			// BlockReferecePath is set only when BlockRef resolves to a non-empty full path of an
			// existing file. In every other case it is left unchanged.
			string blockPath = this.libraryHelpers.FullPathFromSupportPath(equipment.BlockRef);
			if (string.IsNullOrEmpty(blockPath))
			{
				return;
			}
			if (!System.IO.File.Exists(blockPath))
			{
				return;
			}
			displayInfo.BlockReferecePath = blockPath;
		}

		/// <summary>
		/// Sorts the grid view in ascending order by its primary sort column
		/// </summary>
		/// <param name="view"></param>
		/// <returns></returns>
		private static void ApplyPrimarySort(DevExpress.XtraGrid.Views.Grid.GridView view)
		{
			// Clearing SortInfo first leaves one sort column. BeginSort and EndSort make the view
			// re-sort once, and the finally block still calls EndSort if the column lookup throws,
			// for example when the column is missing.
			try
			{
				view.SortInfo.Clear();
				view.BeginSort();
				view.Columns[global::ResourceLookup.StringTable.GetString(51208)].SortOrder = ColumnSortOrder.Ascending;
			}
			finally
			{
				view.EndSort();
			}
		}

		/// <summary>
		/// Sorts the grid view in ascending order by its secondary sort column
		/// </summary>
		/// <param name="view"></param>
		/// <returns></returns>
		private static void ApplySecondarySort(DevExpress.XtraGrid.Views.Grid.GridView view)
		{
			// Same pattern as ApplyPrimarySort, but it sorts by a different column.
			try
			{
				view.SortInfo.Clear();
				view.BeginSort();
				view.Columns[global::ResourceLookup.StringTable.GetString(51236)].SortOrder = ColumnSortOrder.Ascending;
			}
			finally
			{
				view.EndSort();
			}
		}

		/// <summary>
		/// Handles the <see cref="E:SelectAll" /> event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void SelectAllInputs(object sender, EventArgs e)
		{
			// Selects every row in the inputs view, for example so the copy button can act on all
			// of them.
			this.inputsGridView.SelectAll();
		}

		/// <summary>
		/// Handles the <see cref="E:SelectAll" /> event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void SelectAllOutputs(object sender, EventArgs e)
		{
			// Selects every row in the outputs view.
			this.outputsGridView.SelectAll();
		}

		/// <summary>
		/// Handles the <see cref="E:ButtonClick" /> event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="ButtonPressedEventArgs"/> instance containing the event data.</param>
		private void BrowseBlockFile(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// The dialog allows a single file only.
			OpenFileDialog dialog = new OpenFileDialog();
			(dialog as System.Windows.Forms.OpenFileDialog).Multiselect = false;
			// The direct cast throws if sender is not a ButtonEdit, so the null check only catches
			// a null sender.
			ButtonEdit editor = (ButtonEdit)sender;
			if (editor == null)
			{
				return;
			}
			// The focused row of detailsGrid picks the start folder: shapes, the common AldaVio
			// folder, common blocks, or the user's Personal folder. Each branch turns the chosen
			// full path into a support path with its own second argument. For any other row no
			// dialog opens and the editor is only refreshed.
			if (this.detailsGrid.FocusedRow.Name == global::ResourceLookup.StringTable.GetString(51248))
			{
				dialog.InitialDirectory = this.workspace.GetShapesFolder();
				if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
				{
					return;
				}
				// The in-place editor is activated before its Text is set, so the new value goes
				// through the editor into the focused row. A Cancel returns before this and leaves
				// the text unchanged.
				this.detailsGrid.ShowEditor();
				editor.Text = this.libraryHelpers.ConvertFullPathToSupportPath(dialog.FileName, global::ResourceLookup.StringTable.GetString(51274));
			}
			else
			{
				if (this.detailsGrid.FocusedRow.Name == global::ResourceLookup.StringTable.GetString(51294))
				{
					dialog.InitialDirectory = Paths.GetCommonAldaVioFolderPath();
					if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
					{
						return;
					}
					this.detailsGrid.ShowEditor();
					editor.Text = this.libraryHelpers.ConvertFullPathToSupportPath(dialog.FileName, global::ResourceLookup.StringTable.GetString(51322));
				}
				else
				{
					if (this.detailsGrid.FocusedRow.Name == global::ResourceLookup.StringTable.GetString(51342))
					{
						dialog.InitialDirectory = this.workspace.GetCommonBlocksFolder();
						if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
						{
							return;
						}
						this.detailsGrid.ShowEditor();
						editor.Text = this.libraryHelpers.ConvertFullPathToSupportPath(dialog.FileName, global::ResourceLookup.StringTable.GetString(51376));
					}
					else
					{
						if (this.detailsGrid.FocusedRow.Name == global::ResourceLookup.StringTable.GetString(51402))
						{
							dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
							if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
							{
								return;
							}
							this.detailsGrid.ShowEditor();
							editor.Text = this.libraryHelpers.ConvertFullPathToSupportPath(dialog.FileName, global::ResourceLookup.StringTable.GetString(51434));
						}
					}
				}
			}
			// Redraws the editor so the new support path shows at once.
			editor.Refresh();
		}

		/// <summary>
		/// Handles the <see cref="E:Load" /> event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnFormLoad(object sender, EventArgs e)
		{
			// When LoadWindowPlacement returns true, IsLocked is set from a second call to it, and
			// the save step below is skipped.
			if (LoadWindowPlacement(this))
			{
				this.IsLocked = LoadWindowPlacement(this);
				return;
			}
			// The load-time save runs only when editing is allowed and the mode is Standard.
			if (!this.canEdit || this.editMode != frmEquipmentLibrary.EquipmentLibraryEditModes.Standard)
			{
				return;
			}
			// The save handler is called directly with null arguments. canEdit is then cleared, so
			// later code sees editing as off.
			this.OnSaveClick(null, null);
			this.canEdit = false;
		}

		/// <summary>
		/// Handles the <see cref="E:ButtonClick" /> event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="ButtonPressedEventArgs"/> instance containing the event data.</param>
		private void HandleEquipmentButtonPress(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			AldaVio.GlobalDataAccess.Equipment equipment = null;
			// The button kind sets the direction. Right copies the rows of the inputs view into
			// the current equipment's outputs, and any other kind copies the outputs view into its
			// inputs. With no current equipment nothing is copied. A current item of another type
			// makes the direct cast throw.
			if (e.Button.Kind == ButtonPredefines.Right)
			{
				equipment = (AldaVio.GlobalDataAccess.Equipment)equipmentBindingSource2.Current;
				if (equipment != null)
				{
					this.CopyInputsToOutputs(this.inputsGridView, equipment.OutputsCollectionByFkEquipment);
				}
				return;
			}
			equipment = (AldaVio.GlobalDataAccess.Equipment)equipmentBindingSource2.Current;
			if (equipment != null)
			{
				this.CopyOutputsToInputs(this.outputsGridView, equipment.InputsCollectionByFKEquip);
			}
		}

		/// <summary>
		/// Handles the editor's EditValueChanging event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			// Passes the change event on to ValidateEditor, which decides whether to enable the
			// action button.
			this.ValidateEditor(sender, e);
		}

		/// <summary>
		/// Activates the action button when the matching text editor changes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ValidateEditor(object sender, object e)
		{
			// Only TextEdit senders count. The editor's name is lowercased and compared with one
			// string-table entry, so name case does not matter, and only a match activates
			// actionButton. The event arguments are not read.
			TextEdit textEdit = null;
			if (!(sender is TextEdit))
			{
				return;
			}
			textEdit = (TextEdit)sender;
			bool flag = textEdit.Name.ToLower() != global::ResourceLookup.StringTable.GetString(51452);
			if (flag)
			{
				return;
			}
			ActivateButton(this, this.actionButton);
		}

		/// <summary>
		/// Builds the detail views of the equipment grid
		/// </summary>
		private void BuildDetailViews()
		{
			// Creates three detail GridViews for equipmentGrid. Each is added to LevelTree under
			// its level name. DevExpress matches level nodes to data relations by name, so each
			// name must equal a relation in the grid's data for its view to appear.
			GridView[] views = new GridView[3];
			this.equipmentGridView.OptionsView.ColumnAutoWidth = true;
			this.pictureEditor.AutoHeight = false;
			this.pictureEditor.NullText = global::ResourceLookup.StringTable.GetString(51470);
			string[] levelNames = new string[3];
			levelNames[0] = global::ResourceLookup.StringTable.GetString(51522);
			levelNames[1] = global::ResourceLookup.StringTable.GetString(51576);
			levelNames[2] = global::ResourceLookup.StringTable.GetString(51640);
			// The checked block adds overflow checks to the loop arithmetic; with a bound of 3 the
			// index cannot overflow.
			checked
			{
				for (int index = 0; index < 3; index++)
				{
					views[index] = new GridView(this.equipmentGrid);
					views[index].OptionsDetail.ShowDetailTabs = true;
					views[index].OptionsDetail.EnableDetailToolTip = true;
					views[index].OptionsView.ShowGroupPanel = false;
					views[index].PopulateColumns();
					this.equipmentGrid.LevelTree.Nodes.Add(levelNames[index], views[index]);
					// Levels 0 and 1 each get four columns placed at visible positions 0 to 3 plus
					// a caption. Level 2 gets three columns and ShowButtonMode.ShowAlways, so its
					// cell editor buttons are always drawn.
					if (index == 0)
					{
						views[index].Columns.AddField(global::ResourceLookup.StringTable.GetString(51708)).VisibleIndex = 0;
						views[index].Columns.AddField(global::ResourceLookup.StringTable.GetString(51720)).VisibleIndex = 1;
						views[index].Columns.AddField(global::ResourceLookup.StringTable.GetString(51732)).VisibleIndex = 2;
						views[index].Columns.AddField(global::ResourceLookup.StringTable.GetString(51744)).VisibleIndex = 3;
						views[index].ViewCaption = global::ResourceLookup.StringTable.GetString(51762);
					}
					else
					{
						if (index == 1)
						{
							views[index].Columns.AddField(global::ResourceLookup.StringTable.GetString(51800)).VisibleIndex = 0;
							views[index].Columns.AddField(global::ResourceLookup.StringTable.GetString(51812)).VisibleIndex = 1;
							views[index].Columns.AddField(global::ResourceLookup.StringTable.GetString(51824)).VisibleIndex = 2;
							views[index].Columns.AddField(global::ResourceLookup.StringTable.GetString(51836)).VisibleIndex = 3;
							views[index].ViewCaption = global::ResourceLookup.StringTable.GetString(51854);
						}
						else
						{
							if (index == 2)
							{
								views[index].Columns.AddField(global::ResourceLookup.StringTable.GetString(51894)).VisibleIndex = 0;
								views[index].Columns.AddField(global::ResourceLookup.StringTable.GetString(51912)).VisibleIndex = 1;
								views[index].Columns.AddField(global::ResourceLookup.StringTable.GetString(51936)).VisibleIndex = 2;
								views[index].ViewCaption = global::ResourceLookup.StringTable.GetString(51962);
								views[index].ShowButtonMode = ShowButtonModeEnum.ShowAlways;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Placeholder event handler.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnPlaceholderEvent(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Handles the <see cref="E:SelectionChanged" /> event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="SelectionChangedEventArgs"/> instance containing the event data.</param>
		private void OnSelectionChangedNoOp(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
		}

		/// <summary>
		/// Handles the <see cref="E:FocusedRowChanged" /> event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs"/> instance containing the event data.</param>
		private void OnFocusedRowChangedNoOp(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
		}
	}
}
