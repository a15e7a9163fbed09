// Replaces DevExpress's DevExpress.XtraVerticalGrid (with .Rows and .Events): a small stand-in on WinForms.
// A vertical grid shows one record (the current item of its DataSource, or the SelectedObject of a
// property grid) as rows of caption and value, in a DataGridView. Rows and child rows are found by Name;
// a row's Properties.Value reads and writes the record's field named by FieldName (or, with no field,
// the row's own value).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        readonly BaseRow row;
        string caption;
        RepositoryItem rowEdit;
        bool readOnly;
        internal object unboundValue;

        internal RowProperties(BaseRow row) { this.row = row; }

        public string FieldName { get; set; } = string.Empty;

        public string Caption
        {
            get { return caption ?? FieldName; }
            set { caption = value; row.Changed(); }
        }

        public RepositoryItem RowEdit
        {
            get { return rowEdit; }
            set { rowEdit = value; row.Changed(); }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; row.Changed(); }
        }

        /// <summary>The value of this row in the focused record.</summary>
        public object Value
        {
            get { return row.Grid == null ? unboundValue : row.Grid.GetCellValue(row); }
            set
            {
                if (row.Grid == null)
                {
                    unboundValue = value;
                }
                else
                {
                    row.Grid.SetCellValue(row, row.Grid.FocusedRecord, value);
                }
            }
        }
    }

    public class BaseRow : Component
    {
        bool visible = true;

        public BaseRow()
        {
            Properties = new RowProperties(this);
            ChildRows = new VGridRows(this);
        }

        public string Name { get; set; } = string.Empty;
        public RowProperties Properties { get; }
        public VGridRows ChildRows { get; }
        internal BaseRow ParentRow { get; set; }
        internal VGridControlBase OwnerGrid { get; set; }

        public VGridControlBase Grid { get { return ParentRow != null ? ParentRow.Grid : OwnerGrid; } }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        internal void Changed() { Grid?.RowsChanged(); }
    }

    public class EditorRow : BaseRow
    {
        public EditorRow() { }
        public EditorRow(string fieldName) { Properties.FieldName = fieldName; Name = "row" + fieldName; }
    }

    public class CategoryRow : BaseRow
    {
        public CategoryRow(string caption) { Properties.Caption = caption; Name = caption; }
    }

    public class VGridRows : CollectionBase
    {
        readonly BaseRow ownerRow;
        internal VGridControlBase OwnerGrid { get; set; }

        internal VGridRows(BaseRow ownerRow) { this.ownerRow = ownerRow; }

        public BaseRow this[int index] { get { return (BaseRow)List[index]; } }

        /// <summary>The row with this Name in this collection (or, failing that, at any depth below).</summary>
        public BaseRow this[string name]
        {
            get
            {
                foreach (BaseRow r in List)
                {
                    if (r.Name == name)
                    {
                        return r;
                    }
                }
                foreach (BaseRow r in List)
                {
                    BaseRow found = r.ChildRows[name];
                    if (found != null)
                    {
                        return found;
                    }
                }
                return null;
            }
        }

        public int Add(BaseRow row) { return List.Add(row); }
        public void AddRange(BaseRow[] rows) { foreach (BaseRow r in rows) { Add(r); } }

        internal BaseRow ByFieldName(string fieldName)
        {
            foreach (BaseRow r in List)
            {
                BaseRow found = r.Properties.FieldName == fieldName ? r : r.ChildRows.ByFieldName(fieldName);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        VGridControlBase Grid { get { return ownerRow != null ? ownerRow.Grid : OwnerGrid; } }

        protected override void OnInsertComplete(int index, object value)
        {
            BaseRow row = (BaseRow)value;
            row.ParentRow = ownerRow;
            row.OwnerGrid = ownerRow == null ? OwnerGrid : null;
            Grid?.RowsChanged();
        }

        protected override void OnClearComplete() { Grid?.RowsChanged(); }
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(BaseRow row, object value) { Row = row; Value = value; }
        public BaseRow Row { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CustomDrawRowValueCellEventArgs : EventArgs
    {
        public CustomDrawRowValueCellEventArgs(GraphicsCache cache, Rectangle bounds, BaseRow row, object cellValue, Font font)
        {
            Cache = cache;
            Bounds = bounds;
            Row = row;
            CellValue = cellValue;
            Appearance.Font = font ?? Control.DefaultFont;
        }

        public GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get; }
        public BaseRow Row { get; }
        public object CellValue { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawRowValueCellEventHandler(object sender, CustomDrawRowValueCellEventArgs e);
}

namespace DevExpress.XtraVerticalGrid
{
    /// <summary>Rows of caption and value over one record.</summary>
    public class VGridControlBase : UserControl, ISupportInitialize
    {
        readonly DataGridView display = new DevExpress.XtraGrid.CellDisplay();
        readonly List<BaseRow> shownRows = new List<BaseRow>();
        BaseRow focusedRow;
        int updateCount;
        bool syncing;
        BaseEdit activeEditor;

        public VGridControlBase()
        {
            Rows = new VGridRows(null) { OwnerGrid = this };
            display.Dock = DockStyle.Fill;
            display.AllowUserToAddRows = false;
            display.AllowUserToDeleteRows = false;
            display.RowHeadersVisible = false;
            display.ColumnHeadersVisible = false;
            display.SelectionMode = DataGridViewSelectionMode.CellSelect;
            display.MultiSelect = false;
            display.BackgroundColor = SystemColors.Window;
            display.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            display.Columns.Add(new DataGridViewTextBoxColumn { ReadOnly = true, FillWeight = 40 });
            display.Columns.Add(new DataGridViewTextBoxColumn { FillWeight = 60 });
            display.Columns[0].DefaultCellStyle.BackColor = SystemColors.Control;
            display.CurrentCellChanged += (s, e) => { if (!syncing && display.CurrentCell != null && display.CurrentCell.RowIndex < shownRows.Count) { FocusedRow = shownRows[display.CurrentCell.RowIndex]; } };
            display.CellEndEdit += OnCellEndEdit;
            display.CellClick += OnCellClick;
            display.CellPainting += OnCellPainting;
            display.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (display.CurrentCell is DataGridViewCheckBoxCell || display.CurrentCell is DataGridViewComboBoxCell)
                {
                    display.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    OnCellEndEdit(s, new DataGridViewCellEventArgs(1, display.CurrentCell.RowIndex));
                }
            };
            display.DataError += (s, e) => e.ThrowException = false;
            Controls.Add(display);
        }

        public VGridRows Rows { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public virtual int FocusedRecord { get; set; }

        public event CellValueChangedEventHandler CellValueChanged;
        public event CustomDrawRowValueCellEventHandler CustomDrawRowValueCell;

        /// <summary>The object that the rows read and write for a record.</summary>
        protected virtual object Record(int recordIndex) { return null; }

        protected virtual PropertyDescriptorCollection Fields(object record) { return record == null ? null : TypeDescriptor.GetProperties(record); }

        PropertyDescriptor Field(object record, string fieldName)
        {
            PropertyDescriptorCollection props = Fields(record);
            return props == null || string.IsNullOrEmpty(fieldName) ? null : props.Find(fieldName, false) ?? props.Find(fieldName, true);
        }

        internal object GetCellValue(BaseRow row)
        {
            object record = Record(FocusedRecord);
            PropertyDescriptor pd = Field(record, row.Properties.FieldName);
            return pd != null && record != null ? pd.GetValue(record) : row.Properties.unboundValue;
        }

        /// <summary>Writes the value to the record's field (converted to its type) and raises CellValueChanged.</summary>
        public void SetCellValue(BaseRow row, int recordIndex, object value)
        {
            if (row == null)
            {
                return;
            }
            object record = Record(recordIndex);
            PropertyDescriptor pd = Field(record, row.Properties.FieldName);
            if (pd != null && record != null)
            {
                if (pd.IsReadOnly)
                {
                    return;
                }
                if (value != null && !pd.PropertyType.IsInstanceOfType(value))
                {
                    value = pd.Converter.CanConvertFrom(value.GetType()) ? pd.Converter.ConvertFrom(value) : Convert.ChangeType(value, Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType);
                }
                pd.SetValue(record, value);
            }
            else
            {
                row.Properties.unboundValue = value;
            }
            RefreshValues();
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(row, value));
        }

        public BaseRow FocusedRow
        {
            get { return focusedRow; }
            set
            {
                focusedRow = value;
                int index = shownRows.IndexOf(value);
                if (index >= 0 && (display.CurrentCell == null || display.CurrentCell.RowIndex != index))
                {
                    syncing = true;
                    display.CurrentCell = display.Rows[index].Cells[1];
                    syncing = false;
                }
            }
        }

        /// <summary>The value in the open editor, or the focused row's value.</summary>
        public object EditingValue
        {
            get { return activeEditor != null ? activeEditor.EditValue : focusedRow == null ? null : GetCellValue(focusedRow); }
            set
            {
                if (activeEditor != null)
                {
                    activeEditor.EditValue = value;
                }
                else
                {
                    SetCellValue(focusedRow, FocusedRecord, value);
                }
            }
        }

        public BaseRow GetRowByFieldName(string fieldName) { return Rows.ByFieldName(fieldName); }

        public void ShowEditor()
        {
            int index = shownRows.IndexOf(focusedRow);
            if (index >= 0 && activeEditor == null)
            {
                display.CurrentCell = display.Rows[index].Cells[1];
                display.BeginEdit(true);
            }
        }

        /// <summary>Re-reads the shown values from the record and repaints.</summary>
        public override void Refresh()
        {
            RefreshValues();
            base.Refresh();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            ResetScrollBars();
        }

        /// <summary>Makes the DataGridView recompute its scroll bars (under Mono they stay stale when the
        /// rows change while it is hidden).</summary>
        void ResetScrollBars()
        {
            if (Visible)
            {
                display.ScrollBars = ScrollBars.None;
                display.ScrollBars = ScrollBars.Both;
            }
        }

        public void BeginUpdate() { updateCount++; }

        public void EndUpdate()
        {
            updateCount = Math.Max(0, updateCount - 1);
            RowsChanged();
        }

        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }

        /// <summary>Makes one row per field of the record (a property grid groups them by category).</summary>
        protected void RetrieveFields()
        {
            PropertyDescriptorCollection props = Fields(Record(FocusedRecord));
            if (props == null)
            {
                return;
            }
            BeginUpdate();
            Dictionary<string, CategoryRow> categories = new Dictionary<string, CategoryRow>();
            foreach (PropertyDescriptor pd in props)
            {
                if (!pd.IsBrowsable)
                {
                    continue;
                }
                EditorRow row = new EditorRow(pd.Name) { Name = pd.DisplayName };
                row.Properties.Caption = pd.DisplayName;
                row.Properties.ReadOnly = pd.IsReadOnly;
                if (this is PropertyGridControl)
                {
                    CategoryRow category;
                    if (!categories.TryGetValue(pd.Category, out category))
                    {
                        category = new CategoryRow(pd.Category);
                        categories[pd.Category] = category;
                        Rows.Add(category);
                    }
                    category.ChildRows.Add(row);
                }
                else
                {
                    Rows.Add(row);
                }
            }
            EndUpdate();
        }

        internal void RowsChanged()
        {
            if (updateCount > 0)
            {
                return;
            }
            syncing = true;
            display.EndEdit();
            shownRows.Clear();
            Collect(Rows);
            display.Rows.Clear();
            foreach (BaseRow row in shownRows)
            {
                DataGridViewRow r = display.Rows[display.Rows.Add()];
                r.Cells[0].Value = row.Properties.Caption;
                if (row is CategoryRow)
                {
                    r.DefaultCellStyle.Font = new Font(display.Font, FontStyle.Bold);
                    r.DefaultCellStyle.BackColor = SystemColors.ControlLight;
                    r.ReadOnly = true;
                    continue;
                }
                r.Cells[1] = CreateValueCell(row);
                r.Cells[1].ReadOnly = row.Properties.ReadOnly;
            }
            RefreshValues();
            int focusIndex = shownRows.IndexOf(focusedRow);
            if (focusIndex >= 0)
            {
                display.CurrentCell = display.Rows[focusIndex].Cells[1];
            }
            ResetScrollBars();
            syncing = false;
        }

        void Collect(VGridRows rows)
        {
            foreach (BaseRow row in rows)
            {
                if (row.Visible)
                {
                    shownRows.Add(row);
                    Collect(row.ChildRows);
                }
            }
        }

        DataGridViewCell CreateValueCell(BaseRow row)
        {
            object value = GetCellValue(row);
            RepositoryItemComboBox combo = row.Properties.RowEdit as RepositoryItemComboBox;
            if (row.Properties.RowEdit is RepositoryItemCheckEdit || (row.Properties.RowEdit == null && value is bool))
            {
                return new DataGridViewCheckBoxCell();
            }
            if (combo != null || (row.Properties.RowEdit == null && value is Enum))
            {
                DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell { FlatStyle = FlatStyle.Flat };
                foreach (object item in combo != null ? (IEnumerable)combo.Items : Enum.GetNames(value.GetType()))
                {
                    cell.Items.Add(Convert.ToString(item));
                }
                return cell;
            }
            return new DataGridViewTextBoxCell();
        }

        /// <summary>Reloads the shown values from the record.</summary>
        public void RefreshValues()
        {
            bool old = syncing;
            syncing = true;
            for (int i = 0; i < shownRows.Count && i < display.Rows.Count; i++)
            {
                if (shownRows[i] is CategoryRow || (display.IsCurrentCellInEditMode && display.CurrentCell.RowIndex == i))
                {
                    continue;
                }
                object value = GetCellValue(shownRows[i]);
                DataGridViewCell cell = display.Rows[i].Cells[1];
                string text = Convert.ToString(value);
                if (cell is DataGridViewComboBoxCell && !((DataGridViewComboBoxCell)cell).Items.Contains(text))
                {
                    ((DataGridViewComboBoxCell)cell).Items.Add(text);
                }
                cell.Value = cell is DataGridViewCheckBoxCell ? (object)(value is bool && (bool)value) : text;
            }
            syncing = old;
        }

        void OnCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (syncing || e.ColumnIndex != 1 || e.RowIndex < 0 || e.RowIndex >= shownRows.Count)
            {
                return;
            }
            BaseRow row = shownRows[e.RowIndex];
            object value = display.Rows[e.RowIndex].Cells[1].Value;
            if (Convert.ToString(value) == Convert.ToString(GetCellValue(row)))
            {
                return;
            }
            // The value is written once the grid has finished moving to the next cell: the handlers of
            // CellValueChanged may rebuild the rows, which the grid cannot take in the middle of a move.
            int record = FocusedRecord;
            if (IsHandleCreated)
            {
                BeginInvoke((Action)(() => SetCellValue(row, record, value)));
            }
            else
            {
                SetCellValue(row, record, value);
            }
        }

        /// <summary>A click on the value of a button-edit row raises the item's button events with an
        /// in-place editor as sender; what the handler puts in the editor goes back into the row.</summary>
        void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            BaseRow row = e.ColumnIndex == 1 && e.RowIndex >= 0 && e.RowIndex < shownRows.Count ? shownRows[e.RowIndex] : null;
            RepositoryItemButtonEdit buttons = row == null ? null : row.Properties.RowEdit as RepositoryItemButtonEdit;
            if (buttons == null || buttons is RepositoryItemPopupBase || buttons.Buttons.Count == 0 || row.Properties.ReadOnly)
            {
                return;
            }
            FocusedRow = row;
            ButtonEdit editor = new ButtonEdit();
            object original = GetCellValue(row);
            editor.EditValue = original;
            activeEditor = editor;
            try
            {
                // A click anywhere on the value cell counts as a press of the first button in this
                // stub, unlike DevExpress, where ButtonClick is raised only for a click on the
                // button itself.
                buttons.PerformButtonClick(editor, buttons.Buttons[0]);
            }
            finally
            {
                activeEditor = null;
            }
            if (!Equals(editor.EditValue, original))
            {
                SetCellValue(row, FocusedRecord, editor.EditValue);
            }
            editor.Dispose();
        }

        void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (CustomDrawRowValueCell == null || e.ColumnIndex != 1 || e.RowIndex < 0 || e.RowIndex >= shownRows.Count || shownRows[e.RowIndex] is CategoryRow)
            {
                return;
            }
            e.PaintBackground(e.CellBounds, (e.State & DataGridViewElementStates.Selected) != 0);
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                CustomDrawRowValueCellEventArgs args = new CustomDrawRowValueCellEventArgs(cache, e.CellBounds, shownRows[e.RowIndex], GetCellValue(shownRows[e.RowIndex]), e.CellStyle.Font);
                CustomDrawRowValueCell(this, args);
                if (!args.Handled)
                {
                    e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                }
            }
            e.Handled = true;
        }
    }

    /// <summary>Shows the current record of a data source.</summary>
    public class VGridControl : VGridControlBase
    {
        object dataSource;
        CurrencyManager manager;

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (manager != null)
                {
                    manager.CurrentChanged -= OnCurrentChanged;
                    manager.ListChanged -= OnCurrentChanged;
                }
                dataSource = value;
                manager = null;
                if (value != null)
                {
                    BindingContext = BindingContext ?? new BindingContext();
                    manager = (CurrencyManager)BindingContext[value];
                    manager.CurrentChanged += OnCurrentChanged;
                    manager.ListChanged += OnCurrentChanged;
                    if (Rows.Count == 0)
                    {
                        RetrieveFields();
                    }
                }
                RowsChanged();
            }
        }

        void OnCurrentChanged(object sender, EventArgs e) { RefreshValues(); }

        public override int FocusedRecord
        {
            get { return manager == null ? -1 : manager.Position; }
            set { if (manager != null && value >= 0 && value < manager.Count) { manager.Position = value; } }
        }

        protected override object Record(int recordIndex) { return manager == null || recordIndex < 0 || recordIndex >= manager.Count ? null : manager.List[recordIndex]; }
        protected override PropertyDescriptorCollection Fields(object record) { return manager != null ? manager.GetItemProperties() : base.Fields(record); }
    }

    /// <summary>Shows the properties of SelectedObject, one category row per property category.</summary>
    public class PropertyGridControl : VGridControlBase
    {
        object selectedObject;

        public object SelectedObject
        {
            get { return selectedObject; }
            set
            {
                selectedObject = value;
                if (Rows.Count == 0 && value != null)
                {
                    RetrieveFields();
                }
                RowsChanged();
            }
        }

        public override int FocusedRecord { get { return 0; } set { } }
        protected override object Record(int recordIndex) { return selectedObject; }
    }
}
