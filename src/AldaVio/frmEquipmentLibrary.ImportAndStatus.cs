/*
 * Copies the selected equipment record, with its inputs and outputs, into equipmentCollection on
 * the global equipment connection, and manages grid row styling and a timed status bar message.
 * Before copying, it makes sure the manufacturer exists there by name and that no record with the
 * same GUID is already present. It then lets the user remap signal types in a dialog.
 * ShowStatusMessage and OnStatusTimerTick share statusTimer, so each new message restarts the
 * countdown that later resets the caption.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AldaVio.GlobalDataAccess;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using EntitySpaces.Interfaces;

namespace AldaVio
{
    public partial class frmEquipmentLibrary : XtraForm
    {
        #region Handlers
		/// <summary>
		/// Copying runs in a fixed order: manufacturer, then the equipment row, then its children.
		/// Each later step needs a key or a saved row from the step before it.
		/// </summary>
		private void SaveEquipment(object sender, EventArgs e)
		{
			if(!EquipmentExists())
				return;
			Equipment equipment=equipmentBindingSource2.Current as Equipment;
			if(equipment==null)
				return;
			Manufacturers upToManufacturersByFKManufacturer=equipment.UpToManufacturersByFKManufacturer;
			ManufacturersCollection manufacturersCollection=new ManufacturersCollection();
			// The manufacturer is looked up by name, not by key, on the global connection.
			manufacturersCollection.es.Connection.Name=workspace.GlobalEquipmentConnection.Name;
			ManufacturersQuery query2=manufacturersCollection.Query;
			object[] array2=new object[1];
			array2[0]=manufacturersCollection.Query.ManufacturerName==upToManufacturersByFKManufacturer.ManufacturerName;
			query2.Where(array2);
			if(!manufacturersCollection.Query.Load())
			{
				// Marking all columns Added makes Save insert the attached manufacturer.
				// Afterwards manufacturersCollection[0] holds either the loaded row or this new
				// one.
				manufacturersCollection.AttachEntity(upToManufacturersByFKManufacturer);
				upToManufacturersByFKManufacturer.MarkAllColumnsAsDirty(DataRowState.Added);
				manufacturersCollection.Save();
			}
			// QueryReset clears earlier filters so the GUID match is the only condition. If a row
			// loads, a message is shown and nothing more is written.
			equipmentCollection.QueryReset();
			EquipmentQuery query=equipmentCollection.Query;
			object[] array=new object[1];
			array[0]=equipmentCollection.Query.EquipmentGUID==equipment.EquipmentGUID;
			query.Where(array);
			if(equipmentCollection.Query.Load())
			{
				XtraMessageBox.Show(this, ResourceLookup.StringTable.GetString(39372));
				return;
			}
			// Collects distinct Type values, inputs first, in first-seen order. For example, input
			// types A, B, A and output type B give the list [A, B].
			List<string> list=new List<string>();
			foreach(Inputs inputs in equipment.InputsCollectionByFKEquip)
			{
				bool flag=false;
				foreach(string text in list)
				{
					if(text.Equals(inputs.Type))
					{
						flag=true;
						break;
					}
				}
				if(!flag)
					list.Add(inputs.Type);
			}
			foreach(Outputs outputs in equipment.OutputsCollectionByFkEquipment)
			{
				bool flag=false;
				foreach(string text in list)
				{
					if(text.Equals(outputs.Type))
					{
						flag=true;
						break;
					}
				}
				if(!flag)
					list.Add(outputs.Type);
			}
			frmIncomingSignalTypes frmIncomingSignalTypes=new frmIncomingSignalTypes(workspace);
			frmIncomingSignalTypes.InitData(list);
			// Cancel returns here, but the manufacturer insert above has already been saved.
			if(DialogResult.Cancel==frmIncomingSignalTypes.ShowDialog())
				return;
			foreach(Inputs inputs in (IEnumerable<Inputs>)equipment.InputsCollectionByFKEquip)
			{
				// The source input is changed in place: its Type becomes the value in the mapping
				// grid row keyed by its old Type.
				inputs.Type=frmIncomingSignalTypes.mappingGrid.Rows[inputs.Type].Properties.Value.ToString();
			}
			foreach(Outputs outputs in (IEnumerable<Outputs>)equipment.OutputsCollectionByFkEquipment)
			{
				outputs.Type=frmIncomingSignalTypes.mappingGrid.Rows[outputs.Type].Properties.Value.ToString();
			}
			// EndEdit commits pending edits before every metadata column is copied by property
			// name into the new row.
			equipment.EndEdit();
			Equipment equipment2=equipmentCollection.AddNew();
			foreach(esColumnMetadata esColumnMetadata in equipment.es.Meta.Columns)
			{
				equipment2.SetColumn(esColumnMetadata.PropertyName, equipment.GetColumn(esColumnMetadata.PropertyName));
			}
			// Overrides the copied foreign key so the copy points at the manufacturer found or
			// inserted above.
			equipment2.FKManufacturer=manufacturersCollection[0].ManuGUID;
			equipment2.EndEdit();
			// The equipment is saved before its children are added.
			equipment2.Collection.Save();
			foreach(Inputs inputs in (IEnumerable<Inputs>)equipment.InputsCollectionByFKEquip)
			{
				Inputs inputs2=equipment2.InputsCollectionByFKEquip.AddNew();
				// Each child gets the new equipment's GUID. During the column copy, the one column
				// whose lowercased name matches the string-table entry is skipped.
				inputs2.FKEquip=equipment2.EquipmentGUID;
				foreach(esColumnMetadata esColumnMetadata in inputs.es.Meta.Columns)
				{
					if(esColumnMetadata.Name.ToLower()!=ResourceLookup.StringTable.GetString(39466))
						inputs2.SetColumn(esColumnMetadata.PropertyName, inputs.GetColumn(esColumnMetadata.PropertyName));
				}
			}
			equipment2.InputsCollectionByFKEquip.Save();
			foreach(Outputs outputs in (IEnumerable<Outputs>)equipment.OutputsCollectionByFkEquipment)
			{
				Outputs outputs2=equipment2.OutputsCollectionByFkEquipment.AddNew();
				outputs2.FkEquipment=equipment2.EquipmentGUID;
				foreach(esColumnMetadata esColumnMetadata in outputs.es.Meta.Columns)
				{
					if(esColumnMetadata.Name.ToLower()!=ResourceLookup.StringTable.GetString(39484))
						outputs2.SetColumn(esColumnMetadata.PropertyName, outputs.GetColumn(esColumnMetadata.PropertyName));
				}
			}
			equipment2.OutputsCollectionByFkEquipment.Save();
			equipment2.Collection.Save();
			// The message includes the equipment name and shows for 3000 ms.
			ShowStatusMessage(string.Format(ResourceLookup.StringTable.GetString(39510), equipment.EquipmentName), 3000);
		}
		#endregion

        #region Methods
		private void ApplyGridFormatting()
		{
			// When the checkbox is unchecked, IsInCommunity is set on each item in
			// allEquipmentCollection whose GUID is found in the freshly reloaded
			// equipmentCollection. Items without a GUID are skipped.
			if(!this.defaultCheckBox.Checked)
			{
				this.equipmentCollection.QueryReset();
				this.equipmentCollection.LoadAll();
				using(IEnumerator<Equipment> enumerator=((IEnumerable<Equipment>)this.allEquipmentCollection).GetEnumerator())
				{
					while(enumerator.MoveNext())
					{
						Equipment equipment=enumerator.Current;
						if(!equipment.EquipmentGUID.HasValue)
							continue;
						Equipment equipment2=this.equipmentCollection.FindByPrimaryKey(equipment.EquipmentGUID.Value);
						if(equipment2!=null)
							equipment.IsInCommunity=true;
					}
				}
				// Whole rows whose value in the named column equals null get ControlDark text.
				DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition=new DevExpress.XtraGrid.StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal, this.equipmentGridView.Columns[ResourceLookup.StringTable.GetString(39604)], null, true);
				styleFormatCondition.ApplyToRow=true;
				styleFormatCondition.Appearance.ForeColor=SystemColors.ControlDark;
				this.equipmentGrid.MainView.FormatConditions.Add(styleFormatCondition);
			}
			else
			{
				// When checked, all format conditions are removed.
				this.equipmentGrid.MainView.FormatConditions.Clear();
			}
		}
		
		public void SetSbText(string mess)
		{
			ShowStatusMessage(mess, 3000);
		}
		
		private void ShowStatusMessage(string mess, int delay)
		{
			// Setting Interval and enabling the timer restarts it, so the latest message always
			// gets the full delay.
			statusBarItem.Caption=mess;
			statusTimer.Interval=delay;
			statusTimer.Enabled=true;
		}
		
		private void OnStatusTimerTick(object sender, EventArgs e)
		{
			statusTimer.Enabled=false;
			// The one-shot timer disables itself, then restores the default caption.
			statusBarItem.Caption=ResourceLookup.StringTable.GetString(39640);
		}
		
		private void OnToolbarItemClick(object sender, ItemClickEventArgs e)
		{
			// Forwards the toolbar click to the new-equipment handler, with null event args.
			this.OnNewEquipmentClick(sender,null);
		}
		
		private void OnReloadItemClick(object sender, ItemClickEventArgs e)
		{
			this.OnNewManufacturerClick(null,null);
		}
		
		private void OnNoOpEvent(object sender, EventArgs e)
		{
		}
		
		private void OnDocumentChanged(object sender, EventArgs e)
		{
			// Refreshes the preview from the drawing control's active document.
			UpdatePreview(this.drawingControl.ActiveDocument);
		}
		#endregion
    }
}
