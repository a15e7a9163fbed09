// Replaces DevExpress's DevExpress.XtraVerticalGrid (with .Rows and .Events): a small stand-in on WinForms.
// A vertical grid shows one record (the current item of its DataSource, or the SelectedObject of a
// property grid) as rows of caption and value, in a DataGridView. Rows and child rows are found by Name;
// a row's Properties.Value reads and writes the record's field named by FieldName.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        readonly BaseRow row;
        string caption;
        internal object unboundValue;

        internal RowProperties(BaseRow row) { this.row = row; }

        public BaseRow Row { get { return row; } }
        public string FieldName { get; set; } = string.Empty;
        RepositoryItem rowEdit;
        bool readOnly;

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

        public int ImageIndex { get; set; } = -1;
        public string ToolTip { get; set; }
        public Type RowType { get { PropertyDescriptor pd = row.Grid == null ? null : row.Grid.FindField(FieldName); return pd == null ? typeof(object) : pd.PropertyType; } }

        public string Caption
        {
            get { return caption ?? FieldName; }
            set { caption = value; row.Changed(); }
        }

        /// <summary>The value of this row in the focused record.</summary>
        public object Value
        {
            get { return row.Grid == null ? unboundValue : row.Grid.GetCellValue(row, row.Grid.FocusedRecord); }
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

    public class VGridOptionsRow
    {
        public bool AllowFocus { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class BaseRow : Component
    {
        bool visible = true;
        bool expanded = true;

        public BaseRow()
        {
            Properties = new RowProperties(this);
            ChildRows = new VGridRows(this);
        }

        public BaseRow(string fieldName) : this() { Properties.FieldName = fieldName; Name = "row" + fieldName; }

        public string Name { get; set; } = string.Empty;
        public object Tag { get; set; }
        public int Height { get; set; } = -1;
        public RowProperties Properties { get; }
        public VGridRows ChildRows { get; }
        public BaseRow ParentRow { get; internal set; }
        public bool HasChildren { get { return ChildRows.Count > 0; } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public int Index { get { return ParentRow != null ? ParentRow.ChildRows.IndexOf(this) : Grid == null ? -1 : Grid.Rows.IndexOf(this); } }
        internal VGridControlBase OwnerGrid { get; set; }

        public VGridControlBase Grid
        {
            get
            {
                BaseRow r = this;
                while (r.ParentRow != null)
                {
                    r = r.ParentRow;
                }
                return r.OwnerGrid;
            }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; Changed(); }
        }

        internal void Changed() { Grid?.RowsChanged(); }
    }

    public class EditorRow : BaseRow
    {
        public EditorRow() { }
        public EditorRow(string fieldName) : base(fieldName) { }
    }

    public class CategoryRow : BaseRow
    {
        public CategoryRow() { }
        public CategoryRow(string caption) { Properties.Caption = caption; Name = caption; }
    }

    public class MultiEditorRow : BaseRow
    {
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
        public int IndexOf(BaseRow row) { return List.IndexOf(row); }
        public void Remove(BaseRow row) { List.Remove(row); }
        public BaseRow GetRowByFieldName(string fieldName) { return GetRowByFieldName(fieldName, false); }

        public BaseRow GetRowByFieldName(string fieldName, bool recursive)
        {
            foreach (BaseRow r in List)
            {
                if (r.Properties.FieldName == fieldName)
                {
                    return r;
                }
                if (recursive)
                {
                    BaseRow found = r.ChildRows.GetRowByFieldName(fieldName, true);
                    if (found != null)
                    {
                        return found;
                    }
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

        protected override void OnRemoveComplete(int index, object value)
        {
            BaseRow row = (BaseRow)value;
            row.ParentRow = null;
            row.OwnerGrid = null;
            Grid?.RowsChanged();
        }

        protected override void OnClearComplete() { Grid?.RowsChanged(); }
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(BaseRow row) { Row = row; }
        public BaseRow Row { get; }
    }

    public class CellValueChangedEventArgs : RowEventArgs
    {
        public CellValueChangedEventArgs(BaseRow row, int recordIndex, object value) : base(row) { RecordIndex = recordIndex; Value = value; }
        public int RecordIndex { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedRowChangedEventArgs : RowEventArgs
    {
        public FocusedRowChangedEventArgs(BaseRow row, BaseRow oldRow) : base(row) { OldRow = oldRow; }
        public BaseRow OldRow { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CustomDrawRowValueCellEventArgs : EventArgs
    {
        public CustomDrawRowValueCellEventArgs(GraphicsCache cache, Rectangle bounds, BaseRow row, int recordIndex, object cellValue, Font font)
        {
            Cache = cache;
            Bounds = bounds;
            Row = row;
            RecordIndex = recordIndex;
            CellValue = cellValue;
            Appearance.Font = font ?? Control.DefaultFont;
        }

        public GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get; }
        public BaseRow Row { get; }
        public int RecordIndex { get; }
        public object CellValue { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawRowValueCellEventHandler(object sender, CustomDrawRowValueCellEventArgs e);
}

namespace DevExpress.XtraVerticalGrid
{
    public enum LayoutViewStyle { BandsView, SingleRecordView, MultiRecordView }
    public enum ScrollVisibility { Never, Always, Auto, Vertical, Horizontal }

    public class VGridOptionsView
    {
        public bool ShowButtons { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
    }

    public class VGridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool AutoSelectAllInEditor { get; set; } = true;
    }

    /// <summary>Rows of caption and value over one record.</summary>
    public class VGridControlBase : UserControl, ISupportInitialize
    {
        internal readonly DataGridView Display = new DataGridView();
        readonly List<BaseRow> shownRows = new List<BaseRow>();
        BaseRow focusedRow;
        int updateCount;
        bool syncing;
        BaseEdit activeEditor;

        public VGridControlBase()
        {
            Rows = new VGridRows(null);
            Rows.OwnerGrid = this;
            Display.Dock = DockStyle.Fill;
            Display.AllowUserToAddRows = false;
            Display.AllowUserToDeleteRows = false;
            Display.AllowUserToResizeRows = false;
            Display.RowHeadersVisible = false;
            Display.ColumnHeadersVisible = false;
            Display.SelectionMode = DataGridViewSelectionMode.CellSelect;
            Display.MultiSelect = false;
            Display.BackgroundColor = SystemColors.Window;
            Display.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            Display.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DataGridViewTextBoxColumn caption = new DataGridViewTextBoxColumn();
            caption.ReadOnly = true;
            caption.FillWeight = 40;
            caption.DefaultCellStyle.BackColor = SystemColors.Control;
            DataGridViewTextBoxColumn value = new DataGridViewTextBoxColumn();
            value.FillWeight = 60;
            Display.Columns.Add(caption);
            Display.Columns.Add(value);
            Display.CurrentCellChanged += OnCurrentCellChanged;
            Display.CellEndEdit += OnCellEndEdit;
            Display.CellClick += OnCellClick;
            Display.CellPainting += OnCellPainting;
            Display.CellBeginEdit += OnCellBeginEdit;
            Display.CurrentCellDirtyStateChanged += (s, e) => { if (Display.CurrentCell is DataGridViewCheckBoxCell || Display.CurrentCell is DataGridViewComboBoxCell) { Display.CommitEdit(DataGridViewDataErrorContexts.Commit); OnCellEndEdit(s, new DataGridViewCellEventArgs(Display.CurrentCell.ColumnIndex, Display.CurrentCell.RowIndex)); } };
            Display.DataError += (s, e) => e.ThrowException = false;
            Controls.Add(Display);
        }

        public VGridRows Rows { get; }
        public VGridOptionsView OptionsView { get; } = new VGridOptionsView();
        public VGridOptionsBehavior OptionsBehavior { get; } = new VGridOptionsBehavior();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ScrollVisibility ScrollVisibility { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public virtual int FocusedRecord { get; set; }
        public virtual int RecordCount { get { return Record(0) == null ? 0 : 1; } }

        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event Events.FocusedRowChangedEventHandler FocusedRowChanged;
        public event CustomDrawRowValueCellEventHandler CustomDrawRowValueCell;
        public event CancelEventHandler ShowingEditor;

        /// <summary>The object that the rows read and write for a record.</summary>
        protected virtual object Record(int recordIndex) { return null; }

        protected virtual PropertyDescriptorCollection Fields(object record) { return record == null ? null : TypeDescriptor.GetProperties(record); }

        internal PropertyDescriptor FindField(string fieldName)
        {
            object record = Record(FocusedRecord);
            object owner;
            return Resolve(record, fieldName, out owner);
        }

        /// <summary>Follows a dotted field name ("Parent.Child") to its property and owner.</summary>
        PropertyDescriptor Resolve(object record, string fieldName, out object owner)
        {
            owner = record;
            if (record == null || string.IsNullOrEmpty(fieldName))
            {
                return null;
            }
            string[] parts = fieldName.Split('.');
            PropertyDescriptorCollection props = Fields(record);
            PropertyDescriptor pd = null;
            for (int i = 0; i < parts.Length; i++)
            {
                if (props == null)
                {
                    return null;
                }
                pd = props.Find(parts[i], false) ?? props.Find(parts[i], true);
                if (pd == null)
                {
                    return null;
                }
                if (i < parts.Length - 1)
                {
                    owner = pd.GetValue(owner);
                    props = owner == null ? null : TypeDescriptor.GetProperties(owner);
                }
            }
            return pd;
        }

        public object GetCellValue(BaseRow row, int recordIndex)
        {
            if (row == null)
            {
                return null;
            }
            object owner;
            PropertyDescriptor pd = Resolve(Record(recordIndex), row.Properties.FieldName, out owner);
            return pd != null && owner != null ? pd.GetValue(owner) : row.Properties.unboundValue;
        }

        public object GetCellValue(string fieldName, int recordIndex) { return GetCellValue(Rows.GetRowByFieldName(fieldName, true), recordIndex); }

        /// <summary>Writes the value to the record's field (converted to its type) and raises CellValueChanged.</summary>
        public void SetCellValue(BaseRow row, int recordIndex, object value)
        {
            if (row == null)
            {
                return;
            }
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(row, recordIndex, value));
            object owner;
            PropertyDescriptor pd = Resolve(Record(recordIndex), row.Properties.FieldName, out owner);
            if (pd != null && owner != null)
            {
                if (pd.IsReadOnly)
                {
                    return;
                }
                pd.SetValue(owner, ConvertTo(pd, value));
            }
            else
            {
                row.Properties.unboundValue = value;
            }
            RefreshValues();
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(row, recordIndex, value));
        }

        static object ConvertTo(PropertyDescriptor pd, object value)
        {
            if (value == null || pd.PropertyType.IsInstanceOfType(value))
            {
                return value;
            }
            TypeConverter converter = pd.Converter;
            if (converter != null && converter.CanConvertFrom(value.GetType()))
            {
                return converter.ConvertFrom(null, System.Globalization.CultureInfo.CurrentCulture, value);
            }
            return Convert.ChangeType(value, Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType);
        }

        public BaseRow FocusedRow
        {
            get { return focusedRow; }
            set
            {
                if (focusedRow == value)
                {
                    return;
                }
                BaseRow old = focusedRow;
                focusedRow = value;
                int index = shownRows.IndexOf(value);
                if (index >= 0 && index < Display.Rows.Count)
                {
                    syncing = true;
                    Display.CurrentCell = Display.Rows[index].Cells[1];
                    syncing = false;
                }
                FocusedRowChanged?.Invoke(this, new Events.FocusedRowChangedEventArgs(value, old));
            }
        }

        /// <summary>The value in the open editor, or the focused row's value.</summary>
        public object EditingValue
        {
            get { return activeEditor != null ? activeEditor.EditValue : focusedRow == null ? null : GetCellValue(focusedRow, FocusedRecord); }
            set
            {
                if (activeEditor != null)
                {
                    activeEditor.EditValue = value;
                }
                else if (focusedRow != null)
                {
                    SetCellValue(focusedRow, FocusedRecord, value);
                }
            }
        }

        public BaseRow GetRowByFieldName(string fieldName) { return Rows.GetRowByFieldName(fieldName, true); }

        public void ShowEditor()
        {
            int index = shownRows.IndexOf(focusedRow);
            if (index >= 0 && activeEditor == null)
            {
                Display.CurrentCell = Display.Rows[index].Cells[1];
                Display.BeginEdit(true);
            }
        }

        public void CloseEditor() { Display.EndEdit(); }
        public void HideEditor() { Display.CancelEdit(); }
        public bool PostEditor() { return Display.EndEdit(); }
        public void BeginUpdate() { updateCount++; }
        public void EndUpdate() { if (updateCount > 0) { updateCount--; } RowsChanged(); }
        public void BeginInit() { updateCount++; }
        public void EndInit() { EndUpdate(); }
        public void BestFit() { }
        public new void Refresh() { RowsChanged(); base.Refresh(); }

        /// <summary>Makes one row per row that can be built from the record's fields.</summary>
        public virtual void RetrieveFields()
        {
            PropertyDescriptorCollection props = Fields(Record(FocusedRecord));
            if (props == null)
            {
                return;
            }
            BeginUpdate();
            try
            {
                Rows.Clear();
                Dictionary<string, CategoryRow> categories = new Dictionary<string, CategoryRow>();
                foreach (PropertyDescriptor pd in props)
                {
                    if (!pd.IsBrowsable)
                    {
                        continue;
                    }
                    EditorRow row = new EditorRow(pd.Name);
                    row.Name = pd.DisplayName;
                    row.Properties.Caption = pd.DisplayName;
                    row.Properties.ReadOnly = pd.IsReadOnly;
                    string category = pd.Category;
                    if (this is PropertyGridControl && !string.IsNullOrEmpty(category))
                    {
                        CategoryRow cat;
                        if (!categories.TryGetValue(category, out cat))
                        {
                            cat = new CategoryRow(category);
                            categories[category] = cat;
                            Rows.Add(cat);
                        }
                        cat.ChildRows.Add(row);
                    }
                    else
                    {
                        Rows.Add(row);
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        internal void RowsChanged()
        {
            if (updateCount > 0)
            {
                return;
            }
            syncing = true;
            try
            {
                Display.EndEdit();
                shownRows.Clear();
                Collect(Rows);
                Display.Rows.Clear();
                foreach (BaseRow row in shownRows)
                {
                    int i = Display.Rows.Add();
                    DataGridViewRow r = Display.Rows[i];
                    r.Cells[0].Value = row.Properties.Caption;
                    if (row is CategoryRow)
                    {
                        r.DefaultCellStyle.Font = new Font(Display.Font, FontStyle.Bold);
                        r.DefaultCellStyle.BackColor = SystemColors.ControlLight;
                        r.ReadOnly = true;
                        continue;
                    }
                    r.Cells[1] = CreateValueCell(row);
                    r.Cells[1].ReadOnly = row.Properties.ReadOnly || !OptionsBehavior.Editable;
                }
                RefreshValuesCore();
                int focusIndex = shownRows.IndexOf(focusedRow);
                if (focusIndex >= 0)
                {
                    Display.CurrentCell = Display.Rows[focusIndex].Cells[1];
                }
            }
            finally
            {
                syncing = false;
            }
        }

        void Collect(VGridRows rows)
        {
            foreach (BaseRow row in rows)
            {
                if (!row.Visible)
                {
                    continue;
                }
                shownRows.Add(row);
                if (row.Expanded)
                {
                    Collect(row.ChildRows);
                }
            }
        }

        DataGridViewCell CreateValueCell(BaseRow row)
        {
            RepositoryItem edit = row.Properties.RowEdit;
            Type type = row.Properties.RowType;
            if (edit is RepositoryItemCheckEdit || (edit == null && (type == typeof(bool) || type == typeof(bool?))))
            {
                return new DataGridViewCheckBoxCell();
            }
            RepositoryItemComboBox combo = edit as RepositoryItemComboBox;
            if (combo != null || (edit == null && type.IsEnum))
            {
                DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
                cell.FlatStyle = FlatStyle.Flat;
                if (combo != null)
                {
                    foreach (object item in combo.Items)
                    {
                        cell.Items.Add(Convert.ToString(item));
                    }
                }
                else
                {
                    cell.Items.AddRange(Enum.GetNames(type));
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
            try
            {
                RefreshValuesCore();
            }
            finally
            {
                syncing = old;
            }
        }

        void RefreshValuesCore()
        {
            for (int i = 0; i < shownRows.Count && i < Display.Rows.Count; i++)
            {
                if (shownRows[i] is CategoryRow || (Display.IsCurrentCellInEditMode && Display.CurrentCell.RowIndex == i))
                {
                    continue;
                }
                object value = GetCellValue(shownRows[i], FocusedRecord);
                DataGridViewCell cell = Display.Rows[i].Cells[1];
                if (cell is DataGridViewCheckBoxCell)
                {
                    cell.Value = value is bool && (bool)value;
                }
                else
                {
                    string text = value == null ? string.Empty : Convert.ToString(value);
                    if (cell is DataGridViewComboBoxCell && !((DataGridViewComboBoxCell)cell).Items.Contains(text))
                    {
                        ((DataGridViewComboBoxCell)cell).Items.Add(text);
                    }
                    cell.Value = text;
                }
            }
        }

        void OnCurrentCellChanged(object sender, EventArgs e)
        {
            if (syncing || Display.CurrentCell == null)
            {
                return;
            }
            int index = Display.CurrentCell.RowIndex;
            if (index >= 0 && index < shownRows.Count)
            {
                FocusedRow = shownRows[index];
            }
        }

        void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            ShowingEditor?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        void OnCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (syncing || e.ColumnIndex != 1 || e.RowIndex < 0 || e.RowIndex >= shownRows.Count)
            {
                return;
            }
            BaseRow row = shownRows[e.RowIndex];
            object value = Display.Rows[e.RowIndex].Cells[1].Value;
            if (!Equals(Convert.ToString(value), Convert.ToString(GetCellValue(row, FocusedRecord))))
            {
                SetCellValue(row, FocusedRecord, value);
            }
        }

        /// <summary>A click on the value of a button-edit row raises the item's button events with an
        /// in-place editor as sender; what the handler puts in the editor goes back into the row.</summary>
        void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 1 || e.RowIndex < 0 || e.RowIndex >= shownRows.Count)
            {
                return;
            }
            BaseRow row = shownRows[e.RowIndex];
            RepositoryItemButtonEdit buttons = row.Properties.RowEdit as RepositoryItemButtonEdit;
            if (buttons == null || buttons is RepositoryItemPopupBase || buttons.Buttons.Count == 0 || row.Properties.ReadOnly)
            {
                return;
            }
            FocusedRow = row;
            PerformButtonClick(row, buttons, buttons.Buttons[0]);
        }

        internal void PerformButtonClick(BaseRow row, RepositoryItemButtonEdit item, EditorButton button)
        {
            ButtonEdit editor = new ButtonEdit();
            editor.Properties.Buttons.Clear();
            object original = GetCellValue(row, FocusedRecord);
            editor.EditValue = original;
            activeEditor = editor;
            try
            {
                item.PerformButtonClick(editor, button);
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
                CustomDrawRowValueCellEventArgs args = new CustomDrawRowValueCellEventArgs(cache, e.CellBounds, shownRows[e.RowIndex], FocusedRecord, GetCellValue(shownRows[e.RowIndex], FocusedRecord), e.CellStyle.Font);
                CustomDrawRowValueCell(this, args);
                if (!args.Handled)
                {
                    e.PaintContent(e.CellBounds);
                }
            }
            e.Handled = true;
        }
    }

    /// <summary>Shows the current record of a data source.</summary>
    public class VGridControl : VGridControlBase
    {
        object dataSource;
        string dataMember = string.Empty;
        CurrencyManager manager;

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; Bind(); }
        }

        public string DataMember
        {
            get { return dataMember; }
            set { dataMember = value ?? string.Empty; Bind(); }
        }

        void Bind()
        {
            if (manager != null)
            {
                manager.CurrentChanged -= OnCurrentChanged;
                manager.ListChanged -= OnListChanged;
            }
            manager = null;
            if (dataSource != null)
            {
                if (BindingContext == null)
                {
                    BindingContext = new BindingContext();
                }
                manager = (CurrencyManager)BindingContext[dataSource, dataMember];
                manager.CurrentChanged += OnCurrentChanged;
                manager.ListChanged += OnListChanged;
                if (Rows.Count == 0)
                {
                    RetrieveFields();
                }
            }
            RowsChanged();
        }

        void OnCurrentChanged(object sender, EventArgs e) { RefreshValues(); }
        void OnListChanged(object sender, ListChangedEventArgs e) { RefreshValues(); }

        public override int FocusedRecord
        {
            get { return manager == null ? -1 : manager.Position; }
            set { if (manager != null && value >= 0 && value < manager.Count) { manager.Position = value; } }
        }

        public override int RecordCount { get { return manager == null ? 0 : manager.Count; } }

        protected override object Record(int recordIndex)
        {
            return manager == null || recordIndex < 0 || recordIndex >= manager.Count ? null : manager.List[recordIndex];
        }

        protected override PropertyDescriptorCollection Fields(object record)
        {
            return manager != null ? manager.GetItemProperties() : base.Fields(record);
        }

        public void RefreshDataSource() { RefreshValues(); }
    }

    /// <summary>Shows the properties of SelectedObject.</summary>
    public class PropertyGridControl : VGridControlBase
    {
        object selectedObject;

        public bool AutoGenerateRows { get; set; } = true;

        public object SelectedObject
        {
            get { return selectedObject; }
            set
            {
                selectedObject = value;
                if (AutoGenerateRows && Rows.Count == 0 && value != null)
                {
                    RetrieveFields();
                }
                RowsChanged();
            }
        }

        public object[] SelectedObjects
        {
            get { return selectedObject == null ? new object[0] : new[] { selectedObject }; }
            set { SelectedObject = value == null || value.Length == 0 ? null : value[0]; }
        }

        public override int FocusedRecord { get { return 0; } set { } }

        protected override object Record(int recordIndex) { return selectedObject; }

    }
}
