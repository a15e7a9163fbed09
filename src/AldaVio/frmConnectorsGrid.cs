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
		RepositoryItemComboBox PinsColumn = new RepositoryItemComboBox();
		Workspace ActiveDocWorkspace; 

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

	   

		void frmConnectorsGrid_Load(object sender, EventArgs e)
		{
		  BarItem item2;
		  BarSubItem item3;
		  try
		  {
			  Application = ActiveDocWorkspace;
			  // Resetting the query drops any earlier filter, so LoadAll fetches every connector.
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

			// EndSort sits in finally so the view leaves batch-sort mode even if a column lookup
			// throws.
			View.BeginSort();
			try
			{
			View.GroupSummarySortInfo.Clear();
			View.Columns[ActiveDocWorkspace.DataAccess.GlobalConnectorsCollection.Query.Connector.ToString()].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

			}
			finally
			{
				
			 View.EndSort();
			}

		  this.Text = "Connectors";

		  #region Additional Menu Creation

		  // The bar manager has to be fully built before items are added to its main menu.
		  barManager.ForceInitialize();

		  item2 = new BarButtonItem();
		  item3 = new BarSubItem();
		  item3.Id = barManager.GetNewItemId();
		  barManager.Items.Add(item3);
		  barManager.MainMenu.AddItem(item3);
		  item3.Caption = ResourceLookup.StringTable.GetString(184516);

		  item2.Id = barManager.GetNewItemId();
		  item2.Caption = "Save";
		  item2.Visibility = BarItemVisibility.Always;
		  barManager.Items.Add(item2);
		  item3.ItemLinks.Add(item2);
		  item2.ItemClick += new ItemClickEventHandler(item2_ItemClick);

		  #endregion

		  // The new-item row sits above the data rows, so new connectors are entered at the top.
		  View.OptionsView.NewItemRowPosition = NewItemRowPosition.Top;
		}

		void View_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
		  // Only edits to the Connector column refresh the pin list. The display text is used as
		  // the connector name to match. The column is matched by its field name, as it is read.
		  if (e.Column.FieldName != "Connector")
			return;

		  PinsColumn_GotFocus(View.GetRowCellDisplayText(e.RowHandle, "Connector"));
		}

		void item2_ItemClick(object sender, ItemClickEventArgs e)
		{
		  SaveSignalTypes();
		}

		  void PinsColumn_GotFocus(String SearchPinsData)
		  {
			  int i;
			  // The items are cleared first so pins from the previously chosen connector never
			  // stay in the list. If the connector has no pins, the list stays empty.
			  PinsColumn.Items.Clear();
			  // Resetting the query drops the previous connector's Where clause before the new
			  // filter is added.
			  ActiveDocWorkspace.DataAccess.GlobalPinsCollection.QueryReset();
			  ActiveDocWorkspace.DataAccess.GlobalPinsCollection.Query.Where(ActiveDocWorkspace.DataAccess.GlobalPinsCollection.Query.ConnectorName.Equal(SearchPinsData));
			  ActiveDocWorkspace.DataAccess.GlobalPinsCollection.Query.Load();
			  if (ActiveDocWorkspace.DataAccess.GlobalPinsCollection.Count <= 0)
				  return;

			  i = 0;
			  while 

				  (i <=ActiveDocWorkspace.DataAccess.GlobalPinsCollection.Count - 1) 
			  {
				  // One entry is added per pin record, so repeated profile names show up
				  // repeatedly.
				  PinsColumn.Items.Add(ActiveDocWorkspace.DataAccess.GlobalPinsCollection[i].ProfileName);
				  i++;
			  }
		  }

		  void SaveSignalTypes()
		  {

			AldaVio.GlobalDataAccess.InputsCollection Inputs = null;
			  AldaVio.GlobalDataAccess.OutputsCollection objOutput = null;
			List<string> objConnNames = new List<string>();
			AldaVio.GlobalDataAccess.Inputs objInput = null;
			AldaVio.GlobalDataAccess.Outputs objOutputs = null;
			AldaVio.frmIncomingSignalTypes objFrmIncomingSignalTypes = null;

			Inputs = new InputsCollection();
			objOutput = new AldaVio.GlobalDataAccess.OutputsCollection();
			Inputs.es.Connection.Name = ActiveDocWorkspace.GlobalEquipmentConnection.Name;
			objOutput.es.Connection.Name = ActiveDocWorkspace.GlobalEquipmentConnection.Name;

			// Distinct with a single selected column gives one row per connection name, not full
			// records.
			Inputs.Query.es.Distinct = true;
			Inputs.Query.Select(Inputs.Query.Conn);
			Inputs.Query.OrderBy(ResourceLookup.StringTable.GetString(184644), EntitySpaces.Interfaces.esOrderByDirection.Ascending);
			Inputs.Query.Load();

			objOutput.Query.es.Distinct = true;
			objOutput.Query.Select(objOutput.Query.Conn);
			objOutput.Query.OrderBy(ResourceLookup.StringTable.GetString(184656), EntitySpaces.Interfaces.esOrderByDirection.Ascending);
			objOutput.Query.Load();

			foreach (AldaVio.GlobalDataAccess.Inputs objInput_loopVariable in Inputs)
			{
				objInput = objInput_loopVariable;
				objConnNames.Add(objInput.Conn);
			}

			foreach (AldaVio.GlobalDataAccess.Outputs objOutput_loopVariable in objOutput)
			{
				objOutputs = objOutput_loopVariable;
				// Input names are already distinct from the query, so only Outputs need the check.
				// The check is case-sensitive, so names differing only in case both appear.
				if (!(objConnNames.Contains(objOutputs.Conn)))
				{
					objConnNames.Add(objOutputs.Conn);
				}
			}

			//Loads Conn name of Inputs,outputs and passes to form
			objFrmIncomingSignalTypes = new AldaVio.frmIncomingSignalTypes(ActiveDocWorkspace);
			// Each query was ordered on its own, so the merged list has to be sorted again.
			objConnNames.Sort();
			objFrmIncomingSignalTypes.Text = ResourceLookup.StringTable.GetString(184668);
			objFrmIncomingSignalTypes.InitData((objConnNames), true);
			// Only Cancel aborts. Any other dialog result rewrites and saves both tables.
			if ((objFrmIncomingSignalTypes.ShowDialog() != DialogResult.Cancel))
			{
				//***************************Saving Inputs**********************************
				Inputs.QueryReset();
				Inputs.LoadAll();
				foreach (AldaVio.GlobalDataAccess.Inputs objInput_loopVariable in Inputs)
				{
					objInput = objInput_loopVariable;
					// A row is looked up by the record's current connection name. If there is no
					// such row, or it has no value, the record keeps its Conn unchanged.
					if (!(objFrmIncomingSignalTypes.mappingGrid.Rows[objInput.Conn] == null) && !(objFrmIncomingSignalTypes.mappingGrid.Rows[objInput.Conn].Properties.Value == null))
					{
						// This replaces the connection name itself with the value picked in the
						// dialog, so every record sharing that name gets the same new value.
						objInput.Conn = objFrmIncomingSignalTypes.mappingGrid.Rows[objInput.Conn].Properties.Value.ToString();
					}
				}
				// Inputs are saved before Outputs are loaded. If the Outputs save fails, the
				// Inputs changes are already stored.
				Inputs.Save();

				//*******************************Saving Outputs***********************************
				objOutput.QueryReset();
				objOutput.LoadAll();

				foreach (AldaVio.GlobalDataAccess.Outputs objOutput_loopVariable in objOutput)
				{
					objOutputs = objOutput_loopVariable;
					if (!(objFrmIncomingSignalTypes.mappingGrid.Rows[objOutputs.Conn] == null) && !(objFrmIncomingSignalTypes.mappingGrid.Rows[objOutputs.Conn].Properties.Value == null))
					{
						objOutputs.Conn = objFrmIncomingSignalTypes.mappingGrid.Rows[objOutputs.Conn].Properties.Value.ToString();
					}
				}
				objOutput.Save();
			}
			objFrmIncomingSignalTypes.Dispose();
		  }
	}

}
