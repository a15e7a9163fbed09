// Replaces DevExpress's DevExpress.XtraGrid (with .Columns, .Views.Base, .Views.Grid, .Views.Layout):
// a small stand-in on WinForms. A GridControl shows the rows of its DataSource through its MainView in a
// virtual-mode DataGridView; the view keeps the row order (filter and sort), the focused row, the
// selection and unbound cell values, and raises its events when they change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    /// <summary>Paints the cells (or the row) whose column value meets the condition.</summary>
    public class StyleFormatCondition
    {
        /// <summary>
        /// The tag argument is dropped in this stub, while DevExpress keeps it in the condition's
        /// Tag.
        /// </summary>
        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object value1) { Condition = condition; Column = column; Value1 = value1; }

        public FormatConditionEnum Condition { get; set; }
        public GridColumn Column { get; set; }
        public object Value1 { get; set; }
        public bool ApplyToRow { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        internal bool Matches(object value)
        {
            int c = Compare(value, Value1);
            switch (Condition)
            {
                case FormatConditionEnum.Equal: return c == 0;
                case FormatConditionEnum.NotEqual: return c != 0;
                case FormatConditionEnum.Less: return c < 0;
                case FormatConditionEnum.Greater: return c > 0;
                case FormatConditionEnum.LessOrEqual: return c <= 0;
                case FormatConditionEnum.GreaterOrEqual: return c >= 0;
                // Between, NotBetween and Expression never match in this stub. DevExpress tests
                // Between and NotBetween against a second value, and evaluates an expression.
                default: return false;
            }
        }

        /// <summary>Orders two cell values (nulls first; numbers, dates and texts by value).</summary>
        internal static int Compare(object a, object b)
        {
            a = a is DBNull ? null : a;
            b = b is DBNull ? null : b;
            if (a == null || b == null)
            {
                return a == null ? (b == null ? 0 : -1) : 1;
            }
            if (a.GetType() != b.GetType() && a is IConvertible && b is IConvertible)
            {
                try
                {
                    b = Convert.ChangeType(b, a.GetType());
                }
                catch (Exception)
                {
                    return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
                }
            }
            IComparable ca = a as IComparable;
            return ca != null ? ca.CompareTo(b) : string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }
    }

    public class StyleFormatConditionCollection : CollectionBase
    {
        public int Add(StyleFormatCondition condition) { return List.Add(condition); }
    }

    /// <summary>A node of the level tree: a relation name and the view that shows it.</summary>
    public class GridLevelNode
    {
        public string RelationName { get; set; }
        public BaseView LevelTemplate { get; set; }
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class GridLevelNodeCollection : CollectionBase
    {
        public GridLevelNode Add(string relationName, BaseView template)
        {
            GridLevelNode node = new GridLevelNode();
            node.RelationName = relationName;
            node.LevelTemplate = template;
            List.Add(node);
            return node;
        }
    }

    /// <summary>Holds a data source and shows it through its MainView.</summary>
    public partial class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        object dataSource;
        BaseView mainView;
        int initCount;
        internal readonly DataGridView Display = new CellDisplay();

        public GridControl()
        {
            Display.Dock = DockStyle.Fill;
            Display.VirtualMode = true;
            Display.AllowUserToAddRows = false;
            Display.AllowUserToDeleteRows = false;
            Display.RowHeadersWidth = 24;
            Display.BackgroundColor = SystemColors.Window;
            Display.MouseDown += (s, e) => OnMouseDown(e);
            Display.MouseUp += (s, e) => OnMouseUp(e);
            Display.DoubleClick += (s, e) => OnDoubleClick(e);
            Display.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(Display);
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                mainView?.Bind();
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (mainView != null)
                {
                    mainView.Attach(this);
                }
            }
        }

        /// <summary>
        /// Nodes added to this tree show no detail views in this stub. DevExpress shows
        /// master-detail levels through them.
        /// </summary>
        public GridLevelNode LevelTree { get; } = new GridLevelNode();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        internal bool IsInitialized { get { return initCount == 0; } }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            initCount = Math.Max(0, initCount - 1);
            if (initCount == 0)
            {
                mainView?.Bind();
            }
        }

        public void ForceInitialize()
        {
            initCount = 0;
            mainView?.Bind();
        }

        public void RefreshDataSource() { mainView?.RefreshData(); }

        /// <summary>Posts the cell edits open in the grids on the control to their rows, as a grid
        /// posts its editor when focus leaves it (Mono's grid keeps the edit open).</summary>
        internal static void PostEditors(Control parent)
        {
            if (parent == null)
            {
                return;
            }
            foreach (Control c in parent.Controls)
            {
                GridControl grid = c as GridControl;
                if (grid == null)
                {
                    PostEditors(c);
                }
                else if (grid.Display.IsCurrentCellInEditMode)
                {
                    grid.Display.EndEdit();
                }
            }
        }
    }

    /// <summary>The display of the grids. Enter and Tab pressed in a cell's editor end the edit (Tab moves
    /// on) also where the message loop hands keys straight to the editor (Application.DoEvents), as a
    /// grid's in-place editor does.</summary>
    internal class CellDisplay : DataGridView
    {
        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyDown -= OnEditorKeyDown;
            e.Control.KeyDown += OnEditorKeyDown;
            base.OnEditingControlShowing(e);
        }

        void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == System.Windows.Forms.Keys.Enter || e.KeyCode == System.Windows.Forms.Keys.Tab) && IsCurrentCellInEditMode)
            {
                e.Handled = ProcessDataGridViewKey(e);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column of a view, bound to a field of the rows by FieldName.</summary>
    public class GridColumn : Component
    {
        string caption;
        bool visible;
        int visibleIndex = -1;
        ColumnSortOrder sortOrder;

        public ColumnView View { get; internal set; }
        public string Name { get; set; } = string.Empty;
        public string FieldName { get; set; } = string.Empty;
        public int Width { get; set; } = 75;
        public RepositoryItem ColumnEdit { get; set; }
        internal bool ReadOnly { get; set; }

        public string Caption
        {
            get { return caption ?? FieldName; }
            set { caption = value; View?.ColumnsChanged(); }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible != value)
                {
                    visibleIndex = value && visibleIndex < 0 && View != null ? View.VisibleColumns().Count : visibleIndex;
                    visible = value;
                    View?.ColumnsChanged();
                }
            }
        }

        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                View?.ColumnsChanged();
            }
        }

        internal int Order { get { return visibleIndex; } }

        public ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                sortOrder = value;
                View?.SortInfo.SetSort(this, value);
            }
        }

        internal void SetSortOrderOnly(ColumnSortOrder value) { sortOrder = value; }
    }

    public class GridColumnCollection : CollectionBase
    {
        readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; }

        public GridColumn this[int index] { get { return (GridColumn)List[index]; } }

        /// <summary>The column with this FieldName (or, failing that, this Name).</summary>
        public GridColumn this[string fieldName]
        {
            get
            {
                foreach (GridColumn c in List)
                {
                    if (c.FieldName == fieldName)
                    {
                        return c;
                    }
                }
                foreach (GridColumn c in List)
                {
                    if (c.Name == fieldName)
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        public int Add(GridColumn column) { return List.Add(column); }
        public void AddRange(GridColumn[] columns) { foreach (GridColumn c in columns) { Add(c); } }

        public GridColumn AddField(string fieldName)
        {
            GridColumn c = new GridColumn();
            c.FieldName = fieldName;
            c.Name = "col" + fieldName;
            Add(c);
            return c;
        }

        public GridColumn AddVisible(string fieldName)
        {
            GridColumn c = AddField(fieldName);
            c.Visible = true;
            return c;
        }

        public int IndexOf(GridColumn column) { return List.IndexOf(column); }

        protected override void OnInsertComplete(int index, object value) { ((GridColumn)value).View = view; view.ColumnsChanged(); }
        protected override void OnRemoveComplete(int index, object value) { ((GridColumn)value).View = null; view.ColumnsChanged(); }
        protected override void OnClearComplete() { view.ColumnsChanged(); }
    }

    /// <summary>The sort columns in order; changing it re-sorts the view.</summary>
    public class GridColumnSortInfoCollection : CollectionBase
    {
        readonly ColumnView view;
        internal GridColumnSortInfoCollection(ColumnView view) { this.view = view; }

        internal GridColumn Column(int index) { return (GridColumn)InnerList[index]; }

        internal void SetSort(GridColumn column, ColumnSortOrder order)
        {
            InnerList.Remove(column);
            if (order != ColumnSortOrder.None)
            {
                InnerList.Add(column);
            }
            view.SortChanged();
        }

        protected override void OnClear()
        {
            foreach (GridColumn c in InnerList)
            {
                c.SetSortOrderOnly(ColumnSortOrder.None);
            }
        }

        protected override void OnClearComplete() { view.SortChanged(); }
    }

    public class GridSummarySortInfoCollection : CollectionBase
    {
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedCell, ShowForFocusedRow, ShowOnlyInEditor }

    public class GridCell
    {
        public GridCell(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>View options; a change that the display shows redraws the view.</summary>
    public class ViewOptions
    {
        internal ColumnView View { get; set; }

        protected void Changed() { View?.ColumnsChanged(); }
    }

    public class ColumnViewOptionsBehavior : ViewOptions
    {
        bool editable = true;
        public bool Editable { get { return editable; } set { editable = value; Changed(); } }
        public EditorShowMode EditorShowMode { get; set; }
    }

    public class ColumnViewOptionsSelection : ViewOptions
    {
        bool multiSelect;
        GridMultiSelectMode multiSelectMode;
        public bool MultiSelect { get { return multiSelect; } set { multiSelect = value; Changed(); } }
        public GridMultiSelectMode MultiSelectMode { get { return multiSelectMode; } set { multiSelectMode = value; Changed(); } }
    }

    public class ColumnViewOptionsView : ViewOptions
    {
        bool columnAutoWidth = true;
        NewItemRowPosition newItemRowPosition;
        public bool ShowGroupPanel { get; set; } = true;
        public bool ColumnAutoWidth { get { return columnAutoWidth; } set { columnAutoWidth = value; Changed(); } }
        public NewItemRowPosition NewItemRowPosition { get { return newItemRowPosition; } set { newItemRowPosition = value; Changed(); } }
    }

    public class ColumnViewOptionsDetail
    {
        public bool ShowDetailTabs { get; set; } = true;
        public bool EnableDetailToolTip { get; set; }
    }

    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; } = string.Empty;
        public string ViewCaption { get; set; } = string.Empty;
        public StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditionCollection();

        internal virtual void Attach(GridControl grid) { GridControl = grid; }
        internal virtual void Bind() { }
        public virtual void RefreshData() { }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The data side of a view: the bound list, the row order, focus and selection.</summary>
    public class ColumnView : BaseView
    {
        CurrencyManager manager;
        IList list;
        PropertyDescriptorCollection fields;
        readonly List<int> rows = new List<int>();
        readonly HashSet<object> selectedRows = new HashSet<object>();
        readonly HashSet<KeyValuePair<object, GridColumn>> selectedCells = new HashSet<KeyValuePair<object, GridColumn>>();
        readonly Dictionary<object, Dictionary<string, object>> unbound = new Dictionary<object, Dictionary<string, object>>();
        int focused = GridControl.InvalidRowHandle;
        object focusedObject;
        int updateCount;
        int sortLock;
        bool syncing;
        bool adding;
        bool pushing;
        bool rebuildColumns;
        string filterString = string.Empty;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            OptionsBehavior.View = OptionsSelection.View = OptionsView.View = this;
        }

        public ColumnView(GridControl grid) : this() { GridControl = grid; }

        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; }
        public GridSummarySortInfoCollection GroupSummarySortInfo { get; } = new GridSummarySortInfoCollection();
        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
        public ColumnViewOptionsSelection OptionsSelection { get; } = new ColumnViewOptionsSelection();
        public ColumnViewOptionsView OptionsView { get; } = new ColumnViewOptionsView();
        public ColumnViewOptionsDetail OptionsDetail { get; } = new ColumnViewOptionsDetail();
        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event EventHandler EndSorting;

        bool Shown { get { return GridControl != null && GridControl.MainView == this; } }

        internal override void Attach(GridControl grid)
        {
            base.Attach(grid);
            DataGridView d = grid.Display;
            d.CellValueNeeded += (s, e) => { if (Shown) { e.Value = DisplayValue(e.RowIndex, e.ColumnIndex); } };
            d.CellValuePushed += OnCellValuePushed;
            d.CellFormatting += OnCellFormatting;
            d.CellPainting += OnCellPainting;
            d.CurrentCellChanged += (s, e) => { if (!syncing && Shown && d.CurrentCell != null) { Later(() => FocusRow(GetRow(d.CurrentCell == null ? -1 : d.CurrentCell.RowIndex))); } };
            d.SelectionChanged += OnDisplaySelectionChanged;
            d.ColumnHeaderMouseClick += OnHeaderClick;
            d.CellClick += OnCellClick;
            d.KeyDown += (s, e) => { if (Shown && e.KeyData == (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Delete) && OptionsBehavior.Editable && (d.CurrentRow == null || !d.CurrentRow.IsNewRow)) { DeleteSelectedRows(); } };
            d.DataError += (s, e) => e.ThrowException = false;
            Bind();
        }

        internal override void Bind()
        {
            if (GridControl == null || !GridControl.IsInitialized)
            {
                return;
            }
            if (manager != null)
            {
                manager.ListChanged -= OnListChanged;
            }
            manager = null;
            list = null;
            fields = null;
            if (GridControl.DataSource != null)
            {
                if (GridControl.BindingContext == null)
                {
                    GridControl.BindingContext = new BindingContext();
                }
                manager = (CurrencyManager)GridControl.BindingContext[GridControl.DataSource];
                manager.ListChanged += OnListChanged;
                list = manager.List;
                fields = manager.GetItemProperties();
                if (Columns.Count == 0)
                {
                    PopulateColumns();
                }
            }
            selectedRows.Clear();
            selectedCells.Clear();
            Rebuild(true);
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (adding)
            {
                if (e.ListChangedType == ListChangedType.ItemAdded && !rows.Contains(e.NewIndex))
                {
                    rows.Add(e.NewIndex);
                }
                return;
            }
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                GridControl.Display.Invalidate();
                return;
            }
            fields = manager.GetItemProperties();
            Rebuild(false);
        }

        /// <summary>Builds the row order (filter, then sort), keeps the focused row and redraws.</summary>
        void Rebuild(bool resetFocus)
        {
            bool sorted = false;
            rows.Clear();
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (PassesFilter(list[i]))
                    {
                        rows.Add(i);
                    }
                }
                sorted = ApplySort();
            }
            HashSet<object> present = new HashSet<object>();
            foreach (int i in rows)
            {
                present.Add(list[i]);
            }
            selectedRows.RemoveWhere(r => !present.Contains(r));
            selectedCells.RemoveWhere(c => !present.Contains(c.Key));
            int handle = resetFocus || focusedObject == null ? -1 : HandleOf(focusedObject);
            RefreshDisplay();
            SetFocusedRow(handle >= 0 ? handle : rows.Count == 0 ? GridControl.InvalidRowHandle : 0, true);
            if (sorted)
            {
                EndSorting?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Runs an action for a change made in the display once the display has finished it
        /// (handlers may rebuild the rows, which the DataGridView cannot take inside its own events).</summary>
        void Later(Action action)
        {
            if (GridControl.IsHandleCreated)
            {
                GridControl.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        void FocusRow(object row)
        {
            int handle = row == null ? -1 : HandleOf(row);
            if (handle >= 0)
            {
                SetFocusedRow(handle, false);
            }
        }

        int HandleOf(object row)
        {
            for (int h = 0; h < rows.Count; h++)
            {
                if (ReferenceEquals(list[rows[h]], row))
                {
                    return h;
                }
            }
            return -1;
        }

        bool ApplySort()
        {
            if (SortInfo.Count == 0 || sortLock > 0)
            {
                return false;
            }
            List<int> order = new List<int>(rows);
            Dictionary<int, int> position = new Dictionary<int, int>();
            for (int i = 0; i < order.Count; i++)
            {
                position[order[i]] = i;
            }
            order.Sort((a, b) =>
            {
                for (int i = 0; i < SortInfo.Count; i++)
                {
                    GridColumn c = SortInfo.Column(i);
                    int r = StyleFormatCondition.Compare(ListValue(a, c), ListValue(b, c));
                    if (r != 0)
                    {
                        return c.SortOrder == ColumnSortOrder.Descending ? -r : r;
                    }
                }
                return position[a].CompareTo(position[b]);
            });
            rows.Clear();
            rows.AddRange(order);
            return true;
        }

        internal void SortChanged()
        {
            if (sortLock == 0 && list != null)
            {
                Rebuild(false);
            }
        }

        internal void ColumnsChanged()
        {
            if (updateCount == 0)
            {
                RefreshDisplay();
            }
        }

        internal List<GridColumn> VisibleColumns()
        {
            List<GridColumn> visible = new List<GridColumn>();
            foreach (GridColumn c in Columns)
            {
                if (c.Visible)
                {
                    visible.Add(c);
                }
            }
            visible.Sort((a, b) => a.Order != b.Order ? a.Order.CompareTo(b.Order) : Columns.IndexOf(a).CompareTo(Columns.IndexOf(b)));
            return visible;
        }

        /// <summary>Makes the display's columns and row count match the view.</summary>
        void RefreshDisplay()
        {
            if (!Shown || updateCount > 0)
            {
                return;
            }
            DataGridView d = GridControl.Display;
            syncing = true;
            try
            {
                List<GridColumn> visible = VisibleColumns();
                bool same = d.Columns.Count == visible.Count && !rebuildColumns;
                rebuildColumns = false;
                for (int i = 0; same && i < visible.Count; i++)
                {
                    same = d.Columns[i].Tag == visible[i] && d.Columns[i].HeaderText == visible[i].Caption;
                }
                d.AllowUserToAddRows = false;
                if (!same)
                {
                    d.RowCount = 0;
                    d.Columns.Clear();
                    foreach (GridColumn c in visible)
                    {
                        d.Columns.Add(CreateDisplayColumn(c));
                    }
                }
                d.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                d.MultiSelect = OptionsSelection.MultiSelect;
                d.SelectionMode = CellMode ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
                d.ReadOnly = !OptionsBehavior.Editable;
                IBindingList bindingList = list as IBindingList;
                // Top and Bottom both put the new-item row last in this stub. DevExpress shows a
                // Top new-item row above the data rows.
                d.AllowUserToAddRows = OptionsBehavior.Editable && OptionsView.NewItemRowPosition != NewItemRowPosition.None && bindingList != null && bindingList.AllowNew && d.Columns.Count > 0;
                if (d.Columns.Count > 0)
                {
                    d.RowCount = rows.Count + (d.AllowUserToAddRows ? 1 : 0);
                }
                if (this is GridView && ((GridView)this).ColumnPanelRowHeight > 0)
                {
                    d.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                    d.ColumnHeadersHeight = ((GridView)this).ColumnPanelRowHeight;
                }
                ShowSelection();
                d.Invalidate();
            }
            finally
            {
                syncing = false;
            }
        }

        bool CellMode { get { return OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect; } }

        DataGridViewColumn CreateDisplayColumn(GridColumn c)
        {
            PropertyDescriptor pd = Field(c);
            Type type = pd == null ? typeof(object) : pd.PropertyType;
            DataGridViewColumn col;
            if (c.ColumnEdit is RepositoryItemCheckEdit || (c.ColumnEdit == null && (type == typeof(bool) || type == typeof(bool?))))
            {
                col = new DataGridViewCheckBoxColumn();
            }
            else if (c.ColumnEdit is RepositoryItemPictureEdit || typeof(Image).IsAssignableFrom(type) || type == typeof(byte[]))
            {
                col = new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom };
                col.DefaultCellStyle.NullValue = null;
            }
            else if (c.ColumnEdit is RepositoryItemComboBox)
            {
                // A drop-down of the editor's items; the list follows changes of the items.
                RepositoryItemComboBox combo = (RepositoryItemComboBox)c.ColumnEdit;
                DataGridViewComboBoxColumn list = new DataGridViewComboBoxColumn { FlatStyle = FlatStyle.Flat };
                foreach (object item in combo.Items)
                {
                    list.Items.Add(Convert.ToString(item));
                }
                // Mono's combo column cannot change its items once shown: the columns are made anew.
                combo.Items.Changed += (s, e) => { if (list.DataGridView != null) { rebuildColumns = true; RefreshDisplay(); } };
                col = list;
            }
            else
            {
                col = new DataGridViewTextBoxColumn();
            }
            col.Tag = c;
            col.HeaderText = c.Caption;
            col.Width = Math.Max(20, c.Width);
            col.ReadOnly = c.ReadOnly || c.ColumnEdit is RepositoryItemButtonEdit && ((RepositoryItemButtonEdit)c.ColumnEdit).TextEditStyle != XtraEditors.Controls.TextEditStyles.Standard;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            col.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : c.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
            return col;
        }

        GridColumn DisplayColumn(int index)
        {
            DataGridView d = GridControl.Display;
            return index >= 0 && index < d.Columns.Count ? d.Columns[index].Tag as GridColumn : null;
        }

        object DisplayValue(int rowHandle, int columnIndex)
        {
            GridColumn c = DisplayColumn(columnIndex);
            object value = GetRowCellValue(rowHandle, c);
            DataGridViewColumn col = GridControl.Display.Columns[columnIndex];
            if (col is DataGridViewTextBoxColumn)
            {
                return GetRowCellDisplayText(rowHandle, c);
            }
            if (col is DataGridViewComboBoxColumn)
            {
                string text = GetRowCellDisplayText(rowHandle, c);
                return ((DataGridViewComboBoxColumn)col).Items.Contains(text) ? text : null;
            }
            if (value is byte[] && col is DataGridViewImageColumn)
            {
                try
                {
                    return Image.FromStream(new System.IO.MemoryStream((byte[])value));
                }
                catch (ArgumentException)
                {
                    return null;
                }
            }
            return value;
        }

        /// <summary>A value typed into the new-item row first adds a row to the data source.</summary>
        void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (!Shown)
            {
                return;
            }
            if (e.RowIndex >= rows.Count && manager != null && GridControl.Display.AllowUserToAddRows)
            {
                AddNewRow();
            }
            pushing = true;
            try
            {
                SetRowCellValue(e.RowIndex, DisplayColumn(e.ColumnIndex), e.Value);
            }
            finally
            {
                pushing = false;
            }
        }

        void AddNewRow()
        {
            adding = true;
            try
            {
                manager.AddNew();
                manager.EndCurrentEdit();
            }
            finally
            {
                adding = false;
            }
            focused = rows.Count - 1;
            focusedObject = GetRow(focused);
        }

        /// <summary>Shows the focused row and the selection in the display.</summary>
        void ShowSelection()
        {
            DataGridView d = GridControl.Display;
            if (d.Columns.Count == 0)
            {
                return;
            }
            bool old = syncing;
            syncing = true;
            try
            {
                if (focused >= 0 && focused < d.RowCount && (d.CurrentCell == null || d.CurrentCell.RowIndex != focused))
                {
                    d.CurrentCell = d.Rows[focused].Cells[0];
                }
                if (OptionsSelection.MultiSelect)
                {
                    for (int h = 0; h < d.RowCount; h++)
                    {
                        if (CellMode)
                        {
                            foreach (DataGridViewCell cell in d.Rows[h].Cells)
                            {
                                cell.Selected = selectedCells.Contains(new KeyValuePair<object, GridColumn>(GetRow(h), DisplayColumn(cell.ColumnIndex)));
                            }
                        }
                        else
                        {
                            d.Rows[h].Selected = IsRowSelected(h);
                        }
                    }
                }
            }
            finally
            {
                syncing = old;
            }
        }

        /// <summary>A click on a button-edit cell raises the item's button events with an in-place
        /// editor as sender; what the handler puts in the editor goes back into the cell.</summary>
        void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            GridColumn c = Shown && e.RowIndex >= 0 ? DisplayColumn(e.ColumnIndex) : null;
            RepositoryItemButtonEdit buttons = c == null ? null : c.ColumnEdit as RepositoryItemButtonEdit;
            if (buttons == null || buttons is RepositoryItemPopupBase || buttons.Buttons.Count == 0)
            {
                return;
            }
            XtraEditors.ButtonEdit editor = new XtraEditors.ButtonEdit();
            object original = GetRowCellValue(e.RowIndex, c);
            editor.EditValue = original;
            // Whichever button was clicked, this stub always raises the click for the first
            // button. DevExpress raises it for the button under the mouse.
            buttons.PerformButtonClick(editor, buttons.Buttons[0]);
            if (!Equals(editor.EditValue, original))
            {
                SetRowCellValue(e.RowIndex, c, editor.EditValue);
            }
            editor.Dispose();
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (!Shown || e.RowIndex < 0 || e.RowIndex >= rows.Count)
            {
                return;
            }
            GridColumn c = DisplayColumn(e.ColumnIndex);
            foreach (StyleFormatCondition condition in FormatConditions)
            {
                if (condition.Column != null && (condition.ApplyToRow || condition.Column == c) && condition.Matches(GetRowCellValue(e.RowIndex, condition.Column)))
                {
                    if (!condition.Appearance.ForeColor.IsEmpty)
                    {
                        e.CellStyle.ForeColor = condition.Appearance.ForeColor;
                    }
                    if (!condition.Appearance.BackColor.IsEmpty)
                    {
                        e.CellStyle.BackColor = condition.Appearance.BackColor;
                    }
                }
            }
        }

        void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            GridView grid = this as GridView;
            if (!Shown || e.RowIndex != -1 || e.ColumnIndex < 0 || grid == null || !grid.HasCustomDrawColumnHeader)
            {
                return;
            }
            // The header is handed over with its origin at (0, 0): libgdiplus places vertical text
            // relative to the device origin, which would put every caption into the first column.
            System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
            e.Graphics.TranslateTransform(e.CellBounds.X, e.CellBounds.Y);
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                ColumnHeaderCustomDrawEventArgs args = new ColumnHeaderCustomDrawEventArgs(cache, DisplayColumn(e.ColumnIndex), new Rectangle(Point.Empty, e.CellBounds.Size), e.CellStyle.Font);
                grid.RaiseCustomDrawColumnHeader(args);
                e.Handled = args.Handled;
            }
            e.Graphics.Restore(state);
        }

        void OnHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridColumn c = Shown ? DisplayColumn(e.ColumnIndex) : null;
            if (c != null)
            {
                // A click on a header clears every other sort column in this stub. DevExpress
                // keeps them when Shift is held.
                ColumnSortOrder next = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
                BeginSort();
                SortInfo.Clear();
                c.SortOrder = next;
                EndSort();
            }
        }

        void OnDisplaySelectionChanged(object sender, EventArgs e)
        {
            if (syncing || !Shown || !OptionsSelection.MultiSelect)
            {
                return;
            }
            DataGridView d = GridControl.Display;
            selectedRows.Clear();
            selectedCells.Clear();
            foreach (DataGridViewCell cell in d.SelectedCells)
            {
                object row = GetRow(cell.RowIndex);
                if (row != null)
                {
                    selectedRows.Add(row);
                    selectedCells.Add(new KeyValuePair<object, GridColumn>(row, DisplayColumn(cell.ColumnIndex)));
                }
            }
            Later(() => SelectionChanged?.Invoke(this, new SelectionChangedEventArgs()));
        }

        void SetFocusedRow(int handle, bool redraw)
        {
            handle = handle >= rows.Count ? rows.Count - 1 : handle;
            handle = handle < 0 ? GridControl.InvalidRowHandle : handle;
            int prev = focused;
            focused = handle;
            focusedObject = GetRow(handle);
            if (manager != null && handle >= 0 && manager.Position != rows[handle])
            {
                manager.Position = rows[handle];
            }
            if (redraw && Shown)
            {
                ShowSelection();
            }
            if (prev != handle || redraw)
            {
                if (!OptionsSelection.MultiSelect)
                {
                    SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
                }
                if (prev != handle)
                {
                    FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, handle));
                }
            }
        }

        PropertyDescriptor Field(GridColumn column)
        {
            if (column == null || fields == null || string.IsNullOrEmpty(column.FieldName))
            {
                return null;
            }
            return fields.Find(column.FieldName, false) ?? fields.Find(column.FieldName, true);
        }

        object ListValue(int listIndex, GridColumn column)
        {
            object row = list[listIndex];
            PropertyDescriptor pd = Field(column);
            if (pd != null)
            {
                return pd.GetValue(row);
            }
            Dictionary<string, object> values;
            object value;
            return row != null && unbound.TryGetValue(row, out values) && values.TryGetValue(column.FieldName, out value) ? value : null;
        }

        /// <summary>A filter of the form [Field] = 'value', [Field] &lt;&gt; 'value' or [Field] Like 'pattern%'.</summary>
        public string ActiveFilterString
        {
            get { return filterString; }
            set
            {
                filterString = value ?? string.Empty;
                Rebuild(false);
            }
        }

        bool PassesFilter(object row)
        {
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(filterString, @"^\s*\[([^\]]+)\]\s*(=|<>|like)\s*'(.*)'\s*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            PropertyDescriptor pd = m.Success && fields != null ? fields.Find(m.Groups[1].Value, true) : null;
            if (pd == null)
            {
                // A filter string that is not one of the three forms shows every row in this stub.
                // DevExpress parses its full criteria language.
                return true;
            }
            string text = Convert.ToString(pd.GetValue(row));
            string value = m.Groups[3].Value.Replace("''", "'");
            string op = m.Groups[2].Value.ToLowerInvariant();
            if (op == "like")
            {
                string pattern = "^" + System.Text.RegularExpressions.Regex.Escape(value).Replace("%", ".*").Replace("_", ".") + "$";
                return System.Text.RegularExpressions.Regex.IsMatch(text, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            }
            return string.Equals(text, value, StringComparison.CurrentCultureIgnoreCase) == (op == "=");
        }

        /// <summary>One visible column per field of the rows.</summary>
        public void PopulateColumns()
        {
            if (fields == null)
            {
                return;
            }
            updateCount++;
            Columns.Clear();
            foreach (PropertyDescriptor pd in fields)
            {
                if (pd.IsBrowsable && (pd.PropertyType == typeof(byte[]) || !typeof(IList).IsAssignableFrom(pd.PropertyType)))
                {
                    GridColumn c = Columns.AddVisible(pd.Name);
                    c.Caption = pd.DisplayName;
                    c.ReadOnly = pd.IsReadOnly;
                }
            }
            updateCount--;
            RefreshDisplay();
        }

        public int RowCount { get { return rows.Count; } }

        bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < rows.Count && rows[rowHandle] < list.Count; }

        public object GetRow(int rowHandle) { return IsValidRowHandle(rowHandle) ? list[rows[rowHandle]] : null; }

        public int FocusedRowHandle
        {
            get { return focused; }
            set { SetFocusedRow(value, true); }
        }

        public object GetRowCellValue(int rowHandle, GridColumn column) { return IsValidRowHandle(rowHandle) && column != null ? ListValue(rows[rowHandle], column) : null; }
        public object GetRowCellValue(int rowHandle, string fieldName) { return GetRowCellValue(rowHandle, ColumnOf(fieldName)); }

        GridColumn ColumnOf(string fieldName) { return Columns[fieldName] ?? new GridColumn { FieldName = fieldName }; }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            object value = GetRowCellValue(rowHandle, column);
            return value == null || value is DBNull || value is byte[] || value is Image ? string.Empty : Convert.ToString(value);
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName) { return GetRowCellDisplayText(rowHandle, ColumnOf(fieldName)); }

        /// <summary>Writes the value to the row (or keeps it for an unbound column) and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsValidRowHandle(rowHandle) || column == null)
            {
                return;
            }
            object row = list[rows[rowHandle]];
            PropertyDescriptor pd = Field(column);
            if (pd != null)
            {
                if (!pd.IsReadOnly)
                {
                    pd.SetValue(row, ConvertTo(value, pd.PropertyType));
                }
            }
            else if (row != null)
            {
                Dictionary<string, object> values;
                if (!unbound.TryGetValue(row, out values))
                {
                    values = new Dictionary<string, object>();
                    unbound[row] = values;
                }
                values[column.FieldName] = value;
            }
            if (Shown && rowHandle < GridControl.Display.RowCount)
            {
                GridControl.Display.InvalidateRow(rowHandle);
            }
            CellValueChangedEventArgs changed = new CellValueChangedEventArgs(rowHandle, column, value);
            if (pushing)
            {
                Later(() => CellValueChanged?.Invoke(this, changed));
            }
            else
            {
                CellValueChanged?.Invoke(this, changed);
            }
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, ColumnOf(fieldName), value); }

        static object ConvertTo(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull)
            {
                return type.IsValueType && target == type ? Activator.CreateInstance(type) : null;
            }
            if (target.IsInstanceOfType(value))
            {
                return value;
            }
            try
            {
                return target == typeof(Guid) ? new Guid(value.ToString()) : target.IsEnum ? Enum.Parse(target, value.ToString()) : Convert.ChangeType(value, target);
            }
            catch (FormatException)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
        }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        /// <summary>The selected rows in shown order; without multi-select the focused row.</summary>
        public int[] GetSelectedRows()
        {
            List<int> result = new List<int>();
            for (int h = 0; h < rows.Count; h++)
            {
                if (IsRowSelected(h))
                {
                    result.Add(h);
                }
            }
            return result.ToArray();
        }

        public bool IsRowSelected(int rowHandle)
        {
            return IsValidRowHandle(rowHandle) && (OptionsSelection.MultiSelect ? selectedRows.Contains(GetRow(rowHandle)) : rowHandle == focused);
        }

        public void SelectRow(int rowHandle)
        {
            if (!OptionsSelection.MultiSelect)
            {
                FocusedRowHandle = rowHandle;
            }
            else if (IsValidRowHandle(rowHandle) && selectedRows.Add(GetRow(rowHandle)))
            {
                foreach (GridColumn c in VisibleColumns())
                {
                    selectedCells.Add(new KeyValuePair<object, GridColumn>(GetRow(rowHandle), c));
                }
                SelectionDone(CollectionChangeAction.Add, rowHandle);
            }
        }

        public void SelectCell(int rowHandle, GridColumn column)
        {
            if (IsValidRowHandle(rowHandle))
            {
                selectedRows.Add(GetRow(rowHandle));
                selectedCells.Add(new KeyValuePair<object, GridColumn>(GetRow(rowHandle), column));
                SelectionDone(CollectionChangeAction.Add, rowHandle);
            }
        }

        public void SelectAll()
        {
            if (!OptionsSelection.MultiSelect)
            {
                return;
            }
            for (int h = 0; h < rows.Count; h++)
            {
                selectedRows.Add(GetRow(h));
                foreach (GridColumn c in VisibleColumns())
                {
                    selectedCells.Add(new KeyValuePair<object, GridColumn>(GetRow(h), c));
                }
            }
            SelectionDone(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        public void ClearSelection()
        {
            selectedRows.Clear();
            selectedCells.Clear();
            SelectionDone(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        void SelectionDone(CollectionChangeAction action, int rowHandle)
        {
            if (Shown)
            {
                ShowSelection();
            }
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(action, rowHandle));
        }

        /// <summary>The selected cells; in row selection every visible cell of each selected row.</summary>
        public GridCell[] GetSelectedCells()
        {
            List<GridCell> result = new List<GridCell>();
            foreach (int h in GetSelectedRows())
            {
                foreach (GridColumn c in VisibleColumns())
                {
                    if (!CellMode || selectedCells.Contains(new KeyValuePair<object, GridColumn>(GetRow(h), c)))
                    {
                        result.Add(new GridCell(h, c));
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>Removes the selected rows from the data source.</summary>
        public void DeleteSelectedRows()
        {
            List<object> doomed = new List<object>();
            foreach (int h in GetSelectedRows())
            {
                doomed.Add(GetRow(h));
            }
            foreach (object row in doomed)
            {
                int index = list.IndexOf(row);
                if (row is System.Data.DataRowView)
                {
                    ((System.Data.DataRowView)row).Delete();
                }
                else if (index >= 0)
                {
                    list.RemoveAt(index);
                }
                unbound.Remove(row);
            }
            selectedRows.Clear();
            selectedCells.Clear();
            Rebuild(false);
        }

        public override void RefreshData()
        {
            if (manager != null)
            {
                list = manager.List;
                fields = manager.GetItemProperties();
            }
            Rebuild(false);
        }

        public void BeginSort() { sortLock++; }

        public void EndSort()
        {
            sortLock = Math.Max(0, sortLock - 1);
            if (sortLock == 0 && Shown)
            {
                foreach (DataGridViewColumn col in GridControl.Display.Columns)
                {
                    GridColumn c = (GridColumn)col.Tag;
                    col.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : c.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
                }
            }
            SortChanged();
        }

        public void BeginUpdate() { updateCount++; }

        public void EndUpdate()
        {
            updateCount = Math.Max(0, updateCount - 1);
            RefreshDisplay();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum GridMultiSelectMode { RowSelect, CellSelect }

    /// <summary>Header painting data: the caption and its rectangle.</summary>
    public class GridColumnInfoArgs : ObjectInfoArgs
    {
        public string Caption { get; set; }
        public Rectangle CaptionRect { get; set; }
    }

    /// <summary>Draws a header box and its caption.</summary>
    public class HeaderObjectPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            base.DrawObject(e);
            GridColumnInfoArgs info = e as GridColumnInfoArgs;
            if (info != null && !string.IsNullOrEmpty(info.Caption))
            {
                TextRenderer.DrawText(e.Graphics, info.Caption, Control.DefaultFont, info.CaptionRect, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }
    }

    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(GraphicsCache cache, GridColumn column, Rectangle bounds, Font font)
        {
            Cache = cache;
            Column = column;
            Appearance.Font = font ?? Control.DefaultFont;
            Info = new GridColumnInfoArgs { Cache = cache, Bounds = bounds, CaptionRect = Rectangle.Inflate(bounds, -3, -2), Caption = column == null ? string.Empty : column.Caption };
        }

        public GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public GridColumn Column { get; }
        public GridColumnInfoArgs Info { get; }
        public ObjectPainter Painter { get; } = new HeaderObjectPainter();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool Handled { get; set; }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    public class GridView : ColumnView
    {
        public GridView() { }
        public GridView(GridControl grid) : base(grid) { }

        /// <summary>Height of the column header row; -1 leaves it automatic.</summary>
        public int ColumnPanelRowHeight { get; set; } = -1;

        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;

        internal bool HasCustomDrawColumnHeader { get { return CustomDrawColumnHeader != null; } }
        internal void RaiseCustomDrawColumnHeader(ColumnHeaderCustomDrawEventArgs e) { CustomDrawColumnHeader?.Invoke(this, e); }
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    /// <summary>
    /// A LayoutView shows its rows in the same table as a GridView in this stub. DevExpress lays
    /// each row out as a card.
    /// </summary>
    public class LayoutView : ColumnView
    {
    }
}
