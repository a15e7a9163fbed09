/*
 * Shows the workspace's global connectors in an editable grid and lets the user rename connection
 * names used by inputs and outputs. On load it binds the connector collection to the inherited
 * grid, hides columns, sorts by connector and adds a menu with a Save item. Editing a Connector
 * cell reloads the shared pin combo box with the pin profiles stored for that connector name. Save
 * gathers the distinct connection names from inputs and outputs, shows a mapping dialog, and
 * writes the mapped names back to every input and output row. The workspace passed to the
 * constructor is used by all of these steps.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using AldaVio.ApplicationProperties;
using DevExpress.XtraGrid.Views.Base;
using AldaVio.GlobalDataAccess;
using EntitySpaces.Core;
using EntitySpaces.Interfaces;



namespace AldaVio
{
	/// <summary>
	/// Grid form for connectors, built on the inherited View, Collection, persistentRepository and
	/// barManager members.
	/// </summary>
	public class frmConnectorsGrid : AldaVio.GridFormBase.GridFormBase
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// One combo editor serves every row of the pins column, so its items reflect the last
		/// edited connector rather than each row's own.
		/// </summary>
		RepositoryItemComboBox PinsColumn = new RepositoryItemComboBox();
		Workspace ActiveDocWorkspace; 

		/// <summary>
		/// The workspace is stored before InitializeComponent wires the Load handler, because every
		/// later step reads it.
		/// </summary>
		public frmConnectorsGrid(Workspace ws)
		{
			ActiveDocWorkspace = ws;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// frmConnectorsGrid
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(503, 316);
			this.Name = "frmConnectorsGrid";
			this.Load += new System.EventHandler(this.frmConnectorsGrid_Load);
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
			this.ResumeLayout(false);

		}

	   

		/// <summary>
		/// Binds the data first, then configures the columns and menu, so that the column lookups
		/// below run against the bound collection.
		/// </summary>
		void frmConnectorsGrid_Load(object sender, EventArgs e)
		{
		  BarItem saveNamesItem;
		  BarSubItem additionalMenu;
		  try
		  {
			  Application = ActiveDocWorkspace;
			  // QueryReset clears any filter left on the workspace's shared connector collection,
			  // so LoadAll returns every connector.
			  ActiveDocWorkspace.DataAccess.GlobalConnectorsCollection.QueryReset();
			  ActiveDocWorkspace.DataAccess.GlobalConnectorsCollection.LoadAll();
			  Collection = ActiveDocWorkspace.DataAccess.GlobalConnectorsCollection;

		  }
		  catch (Exception)
		  {
			throw;
		  }

		  View.Columns[ResourceLookup.StringTable.GetString(184408)].Visible = false;
		  View.Columns[ResourceLookup.StringTable.GetString(184438)].Visible = false;

		  View.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.View_CellValueChanged);
		  // The editor is added to the persistent repository before it is assigned as a column
		  // editor.
		  persistentRepository.Items.Add(this.PinsColumn);
		  View.Columns[ResourceLookup.StringTable.GetString(184462)].ColumnEdit = PinsColumn;

		  View.Columns[ActiveDocWorkspace.DataAccess.GlobalConnectorsCollection.Query.ConnCost1].Visible = false;
		  View.Columns[ActiveDocWorkspace.DataAccess.GlobalConnectorsCollection.Query.ConnCost2].Visible = false;
		  View.Columns[ActiveDocWorkspace.DataAccess.GlobalConnectorsCollection.Query.ConnectorGUID].Visible = false;
		  View.Columns[ActiveDocWorkspace.DataAccess.GlobalConnectorsCollection.Query.ConnVendor1].Visible = false;
		  View.Columns[ActiveDocWorkspace.DataAccess.GlobalConnectorsCollection.Query.ConnVendor2].Visible = false;
		  View.Columns[ActiveDocWorkspace.DataAccess.GlobalConnectorsCollection.Query.CreatedOn].Visible = false;
		  View.Columns[ActiveDocWorkspace.DataAccess.GlobalConnectorsCollection.Query.DefaultPinOut].Visible = false;
		  View.Columns[ActiveDocWorkspace.DataAccess.GlobalConnectorsCollection.Query.ModifiedBy].Visible = false;
		  View.Columns[ActiveDocWorkspace.DataAccess.GlobalConnectorsCollection.Query.ModifiedOn].Visible = false;
		  View.Columns[ActiveDocWorkspace.DataAccess.GlobalConnectorsCollection.Query.TerminationMethod].Visible = false;

			// BeginSort batches the sort changes. The finally block makes sure EndSort runs even
			// if a column lookup throws.
			View.BeginSort();
			try
			{
			// Clearing the group summary sort leaves the ascending Connector sort in control of
			// the row order.
			View.GroupSummarySortInfo.Clear();
			View.Columns[ActiveDocWorkspace.DataAccess.GlobalConnectorsCollection.Query.Connector.ToString()].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

			}
			finally
			{
				
			 View.EndSort();
			}

		  this.Text = "Connectors";

		  #region Additional Menu Creation

		  // ForceInitialize prepares the bar manager so that MainMenu and new item ids can be used
		  // below.
		  barManager.ForceInitialize();

		  saveNamesItem = new BarButtonItem();
		  additionalMenu = new BarSubItem();
		  // GetNewItemId gives each new bar item an id distinct from the existing ones.
		  additionalMenu.Id = barManager.GetNewItemId();
		  barManager.Items.Add(additionalMenu);
		  barManager.MainMenu.AddItem(additionalMenu);
		  additionalMenu.Caption = ResourceLookup.StringTable.GetString(184516);

		  saveNamesItem.Id = barManager.GetNewItemId();
		  saveNamesItem.Caption = "Save";
		  saveNamesItem.Visibility = BarItemVisibility.Always;
		  barManager.Items.Add(saveNamesItem);
		  additionalMenu.ItemLinks.Add(saveNamesItem);
		  saveNamesItem.ItemClick += new ItemClickEventHandler(saveNamesItem_ItemClick);

		  #endregion

		  // New rows are entered in a row pinned above the data.
		  View.OptionsView.NewItemRowPosition = NewItemRowPosition.Top;
		}

		void View_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
		  // Only edits to the Connector column refresh the pin list. The display text is used as
		  // the connector name to match. The column is matched by its field name, as it is read.
		  if (e.Column.FieldName != "Connector")
			return;

		  RefreshPinList(View.GetRowCellDisplayText(e.RowHandle, "Connector"));
		}

		void saveNamesItem_ItemClick(object sender, ItemClickEventArgs e)
		{
		  SaveConnectionNames();
		}

		  /// <summary>
		  /// Reloads the workspace's pin collection, filtered to rows whose ConnectorName equals
		  /// the given name. It then copies each ProfileName into the combo in load order, so three
		  /// matching pins fill indices 0 to 2.
		  /// </summary>
		  void RefreshPinList(String connectorName)
		  {
			  int i;
			  // Items are cleared first, so an unknown name or an empty name leaves an empty list.
			  PinsColumn.Items.Clear();
			  ActiveDocWorkspace.DataAccess.GlobalPinsCollection.QueryReset();
			  ActiveDocWorkspace.DataAccess.GlobalPinsCollection.Query.Where(ActiveDocWorkspace.DataAccess.GlobalPinsCollection.Query.ConnectorName.Equal(connectorName));
			  ActiveDocWorkspace.DataAccess.GlobalPinsCollection.Query.Load();
			  if (ActiveDocWorkspace.DataAccess.GlobalPinsCollection.Count <= 0)
				  return;

			  i = 0;
			  while 

				  (i <=ActiveDocWorkspace.DataAccess.GlobalPinsCollection.Count - 1) 
			  {
				  PinsColumn.Items.Add(ActiveDocWorkspace.DataAccess.GlobalPinsCollection[i].ProfileName);
				  i++;
			  }
		  }

		  /// <summary>
		  /// Collects the connection names, lets the user map old names to new ones, and rewrites
		  /// and saves both collections if the dialog is confirmed.
		  /// </summary>
		  void SaveConnectionNames()
		  {

			AldaVio.GlobalDataAccess.InputsCollection objInputs = null;
			  AldaVio.GlobalDataAccess.OutputsCollection objOutputs = null;
			List<string> objConnNames = new List<string>();
			AldaVio.GlobalDataAccess.Inputs objInput = null;
			AldaVio.GlobalDataAccess.Outputs objOutput = null;
			AldaVio.frmIncomingSignalTypes objFrmIncomingSignalTypes = null;

			objInputs = new InputsCollection();
			objOutputs = new AldaVio.GlobalDataAccess.OutputsCollection();
			// Both collections read and save through the workspace's equipment connection.
			objInputs.es.Connection.Name = ActiveDocWorkspace.GlobalEquipmentConnection.Name;
			objOutputs.es.Connection.Name = ActiveDocWorkspace.GlobalEquipmentConnection.Name;

			// The distinct query loads only the Conn values, one entity per name.
			objInputs.Query.es.Distinct = true;
			objInputs.Query.Select(objInputs.Query.Conn);
			objInputs.Query.OrderBy(ResourceLookup.StringTable.GetString(184644), EntitySpaces.Interfaces.esOrderByDirection.Ascending);
			objInputs.Query.Load();

			objOutputs.Query.es.Distinct = true;
			objOutputs.Query.Select(objOutputs.Query.Conn);
			objOutputs.Query.OrderBy(ResourceLookup.StringTable.GetString(184656), EntitySpaces.Interfaces.esOrderByDirection.Ascending);
			objOutputs.Query.Load();

			foreach (AldaVio.GlobalDataAccess.Inputs objInput_loopVariable in objInputs)
			{
				objInput = objInput_loopVariable;
				objConnNames.Add(objInput.Conn);
			}

			// Adds the output names that the inputs do not already have. For example, inputs {A,B}
			// and outputs {B,C} give {A,B,C}.
			foreach (AldaVio.GlobalDataAccess.Outputs objOutput_loopVariable in objOutputs)
			{
				objOutput = objOutput_loopVariable;
				if (!(objConnNames.Contains(objOutput.Conn)))
				{
					objConnNames.Add(objOutput.Conn);
				}
			}

			//Loads Conn name of Inputs,outputs and passes to form
			objFrmIncomingSignalTypes = new AldaVio.frmIncomingSignalTypes(ActiveDocWorkspace);
			// The names are sorted so the dialog lists them alphabetically, whatever order the two
			// queries returned.
			objConnNames.Sort();
			objFrmIncomingSignalTypes.Text = ResourceLookup.StringTable.GetString(184668);
			objFrmIncomingSignalTypes.InitData((objConnNames), true);
			// Any result other than Cancel applies the mapping.
			if ((objFrmIncomingSignalTypes.ShowDialog() != DialogResult.Cancel))
			{
				//***************************Saving Inputs**********************************
				objInputs.QueryReset();
				// The full input rows are reloaded, because the distinct query held only one
				// partial entity per name. Every input row is then updated.
				objInputs.LoadAll();
				foreach (AldaVio.GlobalDataAccess.Inputs objInput_loopVariable in objInputs)
				{
					objInput = objInput_loopVariable;
					// The mapping grid row is found by the old name. A name is changed only when
					// both that row and its value exist; otherwise it is left as it is.
					if (!(objFrmIncomingSignalTypes.mappingGrid.Rows[objInput.Conn] == null) && !(objFrmIncomingSignalTypes.mappingGrid.Rows[objInput.Conn].Properties.Value == null))
					{
						objInput.Conn = objFrmIncomingSignalTypes.mappingGrid.Rows[objInput.Conn].Properties.Value.ToString();
					}
				}
				objInputs.Save();

				//*******************************Saving Outputs***********************************
				objOutputs.QueryReset();
				// Outputs are reloaded in full and remapped in the same way as inputs.
				objOutputs.LoadAll();

				foreach (AldaVio.GlobalDataAccess.Outputs objOutput_loopVariable in objOutputs)
				{
					objOutput = objOutput_loopVariable;
					if (!(objFrmIncomingSignalTypes.mappingGrid.Rows[objOutput.Conn] == null) && !(objFrmIncomingSignalTypes.mappingGrid.Rows[objOutput.Conn].Properties.Value == null))
					{
						objOutput.Conn = objFrmIncomingSignalTypes.mappingGrid.Rows[objOutput.Conn].Properties.Value.ToString();
					}
				}
				objOutputs.Save();
			}
			// The dialog is disposed whether it was confirmed or cancelled.
			objFrmIncomingSignalTypes.Dispose();
		  }
	}

}
