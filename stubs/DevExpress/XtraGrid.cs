// Replaces DevExpress's DevExpress.XtraGrid (with .Columns, .Views.Base, .Views.Grid, .Views.Grid.ViewInfo,
// .Views.Layout, .Repository): a small stand-in on WinForms. A GridControl shows the rows of its DataSource
// through its MainView in a virtual-mode DataGridView; the view keeps row order (sorting), the focused row,
// the selection and unbound cell values, and raises its events when they change.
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
        public StyleFormatCondition() { }
        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object value1) { Condition = condition; Column = column; Tag = tag; Value1 = value1; }
        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object value1, object value2, bool applyToRow) : this(condition, column, tag, value1) { Value2 = value2; ApplyToRow = applyToRow; }

        public FormatConditionEnum Condition { get; set; }
        public GridColumn Column { get; set; }
        public object Tag { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public bool ApplyToRow { get; set; }
        public bool Enabled { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public bool Matches(object value)
        {
            int c1 = Compare(value, Value1);
            switch (Condition)
            {
                case FormatConditionEnum.Equal: return c1 == 0;
                case FormatConditionEnum.NotEqual: return c1 != 0;
                case FormatConditionEnum.Less: return c1 < 0;
                case FormatConditionEnum.Greater: return c1 > 0;
                case FormatConditionEnum.LessOrEqual: return c1 <= 0;
                case FormatConditionEnum.GreaterOrEqual: return c1 >= 0;
                case FormatConditionEnum.Between: return c1 >= 0 && Compare(value, Value2) <= 0;
                case FormatConditionEnum.NotBetween: return c1 < 0 || Compare(value, Value2) > 0;
                default: return false;
            }
        }

        internal static int Compare(object a, object b)
        {
            if (a is DBNull)
            {
                a = null;
            }
            if (b is DBNull)
            {
                b = null;
            }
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
        internal event EventHandler Changed;
        public StyleFormatCondition this[int index] { get { return (StyleFormatCondition)List[index]; } }
        public int Add(StyleFormatCondition condition) { return List.Add(condition); }
        public void AddRange(StyleFormatCondition[] conditions) { foreach (StyleFormatCondition c in conditions) { List.Add(c); } }
        protected override void OnInsertComplete(int index, object value) { Changed?.Invoke(this, EventArgs.Empty); }
        protected override void OnRemoveComplete(int index, object value) { Changed?.Invoke(this, EventArgs.Empty); }
        protected override void OnClearComplete() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>A node of the level tree: a relation name and the view that shows it.</summary>
    public class GridLevelNode
    {
        public GridLevelNode() { Nodes = new GridLevelNodeCollection(this); }
        public string RelationName { get; set; }
        public BaseView LevelTemplate { get; set; }
        public GridLevelNode Parent { get; internal set; }
        public GridLevelNodeCollection Nodes { get; }
        public bool HasChildren { get { return Nodes.Count > 0; } }
    }

    public class GridLevelNodeCollection : CollectionBase
    {
        readonly GridLevelNode owner;
        internal GridLevelNodeCollection(GridLevelNode owner) { this.owner = owner; }
        public GridLevelNode this[int index] { get { return (GridLevelNode)List[index]; } }
        public GridLevelNode this[string relationName] { get { foreach (GridLevelNode n in List) { if (n.RelationName == relationName) { return n; } } return null; } }

        public GridLevelNode Add(string relationName, BaseView template)
        {
            GridLevelNode node = new GridLevelNode();
            node.RelationName = relationName;
            node.LevelTemplate = template;
            Add(node);
            return node;
        }

        public int Add(GridLevelNode node) { node.Parent = owner; return List.Add(node); }
        public void AddRange(GridLevelNode[] nodes) { foreach (GridLevelNode n in nodes) { Add(n); } }
    }

    public class ViewRepositoryCollection : CollectionBase
    {
        public BaseView this[int index] { get { return (BaseView)List[index]; } }
        public int Add(BaseView view) { return List.Contains(view) ? List.IndexOf(view) : List.Add(view); }
        public void AddRange(BaseView[] views) { foreach (BaseView v in views) { Add(v); } }
    }

    /// <summary>Holds a data source and shows it through its MainView.</summary>
    public partial class GridControl : UserControl, ISupportInitialize
    {
        object dataSource;
        string dataMember = string.Empty;
        BaseView mainView;
        int initCount;
        internal readonly DataGridView Display = new DataGridView();

        public GridControl()
        {
            Display.Dock = DockStyle.Fill;
            Display.VirtualMode = true;
            Display.AllowUserToAddRows = false;
            Display.AllowUserToDeleteRows = false;
            Display.AllowUserToResizeRows = false;
            Display.RowHeadersWidth = 24;
            Display.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Display.BackgroundColor = SystemColors.Window;
            Controls.Add(Display);
            LevelTree.RelationName = "Level1";
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (MainView != null)
                {
                    MainView.Bind();
                }
            }
        }

        public string DataMember
        {
            get { return dataMember; }
            set { dataMember = value ?? string.Empty; if (MainView != null) { MainView.Bind(); } }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView != null)
                {
                    mainView.Detach();
                }
                mainView = value;
                if (mainView != null)
                {
                    ViewCollection.Add(mainView);
                    mainView.Attach(this);
                    LevelTree.LevelTemplate = mainView;
                }
            }
        }

        public BaseView DefaultView { get { return mainView; } }
        public BaseView FocusedView { get { return mainView; } set { } }
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public GridLevelNode LevelTree { get; } = new GridLevelNode();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public PersistentRepository ExternalRepository { get; set; }
        public bool UseEmbeddedNavigator { get; set; }
        public bool ShowOnlyPredefinedDetails { get; set; }
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public bool IsInitialized { get { return initCount == 0; } }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0)
            {
                initCount--;
            }
            if (initCount == 0 && MainView != null)
            {
                MainView.Bind();
            }
        }

        public void BeginUpdate() { initCount++; }
        public void EndUpdate() { EndInit(); }

        public void ForceInitialize()
        {
            initCount = 0;
            if (MainView != null)
            {
                MainView.Bind();
            }
        }

        public void RefreshDataSource()
        {
            if (MainView != null)
            {
                MainView.RefreshData();
            }
        }

        public void ShowPrintPreview() { }
        public void Print() { }
        public void ExportToXls(string path) { ExportToText(path, '\t'); }
        public void ExportToCsv(string path) { ExportToText(path, ','); }

        void ExportToText(string path, char separator)
        {
            ColumnView view = MainView as ColumnView;
            if (view == null)
            {
                return;
            }
            using (System.IO.StreamWriter w = new System.IO.StreamWriter(path))
            {
                List<GridColumn> cols = view.VisibleColumnsList();
                List<string> cells = new List<string>();
                foreach (GridColumn c in cols)
                {
                    cells.Add(c.GetCaption());
                }
                w.WriteLine(string.Join(separator.ToString(), cells.ToArray()));
                for (int r = 0; r < view.RowCount; r++)
                {
                    cells.Clear();
                    foreach (GridColumn c in cols)
                    {
                        cells.Add(view.GetRowCellDisplayText(r, c));
                    }
                    w.WriteLine(string.Join(separator.ToString(), cells.ToArray()));
                }
            }
        }
    }

    public class GridControlCancelEventArgs : CancelEventArgs
    {
    }
}


namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool FixedWidth { get; set; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
    }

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
        public int MinWidth { get; set; }
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public FixedStyle Fixed { get; set; }
        public int SortIndex { get; set; } = -1;
        public int GroupIndex { get; set; } = -1;
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public DevExpress.XtraEditors.Repository.FormatInfo DisplayFormat { get; } = new DevExpress.XtraEditors.Repository.FormatInfo();
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }

        public string Caption
        {
            get { return caption ?? FieldName; }
            set { caption = value; Changed(); }
        }

        public string CustomizationCaption { get; set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value)
                {
                    return;
                }
                visible = value;
                if (visible && visibleIndex < 0 && View != null)
                {
                    visibleIndex = View.VisibleColumnsList().Count;
                }
                Changed();
            }
        }

        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                Changed();
            }
        }

        internal int RawVisibleIndex { get { return visibleIndex; } }

        public ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                sortOrder = value;
                if (View != null)
                {
                    View.SortInfo.SetSort(this, value);
                }
            }
        }

        internal void SetSortOrderOnly(ColumnSortOrder value) { sortOrder = value; }

        public string GetCaption() { return Caption; }
        public string GetTextCaption() { return Caption; }
        public void BestFit() { }

        void Changed() { View?.ColumnsChanged(); }
    }

    public class GridColumnCollection : CollectionBase
    {
        readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; }

        public GridColumn this[int index] { get { return (GridColumn)List[index]; } }

        /// <summary>The column with this FieldName (or Name).</summary>
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); } }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn c in List)
            {
                if (string.Equals(c.FieldName, fieldName, StringComparison.Ordinal))
                {
                    return c;
                }
            }
            return null;
        }

        public GridColumn ColumnByName(string name)
        {
            foreach (GridColumn c in List)
            {
                if (c.Name == name)
                {
                    return c;
                }
            }
            return null;
        }

        public GridColumn Add() { GridColumn c = new GridColumn(); Add(c); return c; }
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

        public GridColumn AddVisible(string fieldName, string caption)
        {
            GridColumn c = AddVisible(fieldName);
            c.Caption = caption;
            return c;
        }

        public int IndexOf(GridColumn column) { return List.IndexOf(column); }
        public bool Contains(GridColumn column) { return List.Contains(column); }
        public void Remove(GridColumn column) { List.Remove(column); }

        protected override void OnInsertComplete(int index, object value) { ((GridColumn)value).View = view; view.ColumnsChanged(); }
        protected override void OnRemoveComplete(int index, object value) { ((GridColumn)value).View = null; view.ColumnsChanged(); }
        protected override void OnClearComplete() { view.ColumnsChanged(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnSortInfoCollection : CollectionBase
    {
        readonly ColumnView view;
        internal GridColumnSortInfoCollection(ColumnView view) { this.view = view; }

        public GridColumnSortInfo this[int index] { get { return (GridColumnSortInfo)List[index]; } }

        public int Add(GridColumnSortInfo info) { return List.Add(info); }
        public int Add(GridColumn column, ColumnSortOrder sortOrder) { return Add(new GridColumnSortInfo(column, sortOrder)); }

        public void ClearAndAddRange(GridColumnSortInfo[] infos)
        {
            Clear();
            foreach (GridColumnSortInfo info in infos)
            {
                Add(info);
            }
        }

        internal void SetSort(GridColumn column, ColumnSortOrder order)
        {
            for (int i = List.Count - 1; i >= 0; i--)
            {
                if (((GridColumnSortInfo)List[i]).Column == column)
                {
                    InnerList.RemoveAt(i);
                }
            }
            if (order != ColumnSortOrder.None)
            {
                InnerList.Add(new GridColumnSortInfo(column, order));
            }
            view.SortChanged();
        }

        protected override void OnInsertComplete(int index, object value)
        {
            GridColumnSortInfo info = (GridColumnSortInfo)value;
            info.Column.SetSortOrderOnly(info.SortOrder);
            view.SortChanged();
        }

        protected override void OnClear()
        {
            foreach (GridColumnSortInfo info in InnerList)
            {
                info.Column.SetSortOrderOnly(ColumnSortOrder.None);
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

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn) { PrevFocusedColumn = prevFocusedColumn; FocusedColumn = focusedColumn; }
        public GridColumn PrevFocusedColumn { get; }
        public GridColumn FocusedColumn { get; }
    }

    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(int rowHandle, GridColumn column, object value, string displayText) { RowHandle = rowHandle; Column = column; Value = value; DisplayText = displayText; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class ColumnViewOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowDeleteRows { get; set; } = true;
        public bool AllowAddRows { get; set; } = true;
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool ImmediateUpdateRowPosition { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public EditorShowMode EditorShowMode { get; set; }
        public bool CacheValuesOnRowUpdating { get; set; }
        public bool FocusLeaveOnTab { get; set; }
    }

    public class ColumnViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool InvertSelection { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
    }

    public class ColumnViewOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowFilterPanel { get; set; } = true;
        public DefaultBoolean ShowFilterPanelMode { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public GridShowButtonModeEnum ShowButtonMode { get; set; }
    }

    public enum GridShowButtonModeEnum { Default, ShowAlways, ShowForFocusedCell, ShowForFocusedRow, ShowOnlyInEditor }

    public class ColumnViewOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowRowSizing { get; set; }
    }

    public class ColumnViewOptionsDetail
    {
        public bool ShowDetailTabs { get; set; } = true;
        public bool EnableDetailToolTip { get; set; }
        public bool EnableMasterViewMode { get; set; } = true;
        public bool AllowZoomDetail { get; set; } = true;
        public bool AllowExpandCollapse { get; set; } = true;
        public bool SmartDetailExpand { get; set; } = true;
    }

    public class ViewAppearances
    {
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
    }

    /// <summary>The data side of a view: the bound list, the row order, focus and selection.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        public BaseView() { }

        public GridControl GridControl { get; set; }
        public string Name { get; set; } = string.Empty;
        public string ViewCaption { get; set; } = string.Empty;
        public string LevelName { get; set; }
        public object Tag { get; set; }
        public ViewAppearances Appearance { get; } = new ViewAppearances();
        public StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditionCollection();
        public bool IsDetailView { get { return false; } }

        internal virtual void Attach(GridControl grid) { GridControl = grid; }
        internal virtual void Detach() { }
        internal virtual void Bind() { }
        public virtual void RefreshData() { }
        public virtual void LayoutChanged() { }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        public virtual void BeginUpdate() { }
        public virtual void EndUpdate() { }
        public void Invalidate() { GridControl?.Display.Invalidate(); }
        public void PopulateColumns(object dataSource) { PopulateColumnsCore(dataSource); }
        internal virtual void PopulateColumnsCore(object dataSource) { }
    }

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
        GridColumn focusedColumn;
        string filterString = string.Empty;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            FormatConditions.GetType();
        }

        public ColumnView(GridControl grid) : this()
        {
            GridControl = grid;
        }

        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; }
        public GridSummarySortInfoCollection GroupSummarySortInfo { get; } = new GridSummarySortInfoCollection();
        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
        public ColumnViewOptionsSelection OptionsSelection { get; } = new ColumnViewOptionsSelection();
        public ColumnViewOptionsView OptionsView { get; } = new ColumnViewOptionsView();
        public ColumnViewOptionsCustomization OptionsCustomization { get; } = new ColumnViewOptionsCustomization();
        public ColumnViewOptionsDetail OptionsDetail { get; } = new ColumnViewOptionsDetail();
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public object DataSource { get { return manager == null ? null : manager.List; } }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event EventHandler ColumnFilterChanged;
        public event EventHandler StartSorting;
        public event EventHandler EndSorting;
        public event EventHandler DataSourceChanged;
        public event EventHandler RowCountChanged;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseDown;
        public event CancelEventHandler ShowingEditor;

        internal override void Attach(GridControl grid)
        {
            base.Attach(grid);
            DataGridView d = grid.Display;
            d.CellValueNeeded += OnCellValueNeeded;
            d.CellValuePushed += OnCellValuePushed;
            d.CellFormatting += OnCellFormatting;
            d.CellPainting += OnCellPainting;
            d.CurrentCellChanged += OnCurrentCellChanged;
            d.SelectionChanged += OnDisplaySelectionChanged;
            d.ColumnHeaderMouseClick += OnHeaderClick;
            d.CellClick += OnCellClick;
            d.CellBeginEdit += OnCellBeginEdit;
            d.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            d.Click += (s, e) => Click?.Invoke(this, e);
            d.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
            d.MouseDown += (s, e) => MouseDown?.Invoke(this, e);
            d.DataError += (s, e) => e.ThrowException = false;
            FormatConditions.Changed += (s, e) => Invalidate();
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
            object source = GridControl.DataSource;
            manager = null;
            list = null;
            fields = null;
            if (source != null)
            {
                if (GridControl.BindingContext == null)
                {
                    GridControl.BindingContext = new BindingContext();
                }
                manager = (CurrencyManager)GridControl.BindingContext[source, GridControl.DataMember];
                manager.ListChanged += OnListChanged;
                list = manager.List;
                fields = manager.GetItemProperties();
                if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns)
                {
                    PopulateColumns();
                }
            }
            selectedRows.Clear();
            selectedCells.Clear();
            DataSourceChanged?.Invoke(this, EventArgs.Empty);
            Rebuild(true);
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
            {
                fields = manager.GetItemProperties();
            }
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                Invalidate();
                return;
            }
            Rebuild(false);
        }

        /// <summary>Builds the row order (filter and sort) and redraws.</summary>
        void Rebuild(bool resetFocus)
        {
            bool sorted = false;
            object focusedRow = focusedObject;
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
            CleanSelection();
            int newFocus = rows.Count == 0 ? GridControl.InvalidRowHandle : 0;
            if (!resetFocus && focusedRow != null)
            {
                int handle = GetRowHandleOf(focusedRow);
                if (handle >= 0)
                {
                    newFocus = handle;
                }
            }
            RefreshDisplay();
            SetFocusedRow(newFocus, true);
            RowCountChanged?.Invoke(this, EventArgs.Empty);
            if (sorted)
            {
                EndSorting?.Invoke(this, EventArgs.Empty);
            }
        }

        void CleanSelection()
        {
            if (list == null)
            {
                selectedRows.Clear();
                selectedCells.Clear();
                return;
            }
            HashSet<object> present = new HashSet<object>();
            foreach (int i in rows)
            {
                present.Add(list[i]);
            }
            selectedRows.RemoveWhere(r => !present.Contains(r));
            selectedCells.RemoveWhere(c => !present.Contains(c.Key));
        }

        int GetRowHandleOf(object row)
        {
            for (int h = 0; h < rows.Count; h++)
            {
                if (ReferenceEquals(list[rows[h]], row))
                {
                    return h;
                }
            }
            return GridControl.InvalidRowHandle;
        }

        bool ApplySort()
        {
            if (SortInfo.Count == 0 || sortLock > 0)
            {
                return false;
            }
            StartSorting?.Invoke(this, EventArgs.Empty);
            List<GridColumnSortInfo> infos = new List<GridColumnSortInfo>();
            foreach (GridColumnSortInfo info in SortInfo)
            {
                if (info.SortOrder != ColumnSortOrder.None)
                {
                    infos.Add(info);
                }
            }
            List<KeyValuePair<int, int>> order = new List<KeyValuePair<int, int>>();
            for (int i = 0; i < rows.Count; i++)
            {
                order.Add(new KeyValuePair<int, int>(i, rows[i]));
            }
            order.Sort((a, b) =>
            {
                foreach (GridColumnSortInfo info in infos)
                {
                    int c = StyleFormatCondition.Compare(GetListCellValue(a.Value, info.Column), GetListCellValue(b.Value, info.Column));
                    if (c != 0)
                    {
                        return info.SortOrder == ColumnSortOrder.Descending ? -c : c;
                    }
                }
                return a.Key.CompareTo(b.Key);
            });
            rows.Clear();
            foreach (KeyValuePair<int, int> p in order)
            {
                rows.Add(p.Value);
            }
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

        internal List<GridColumn> VisibleColumnsList()
        {
            List<GridColumn> visible = new List<GridColumn>();
            foreach (GridColumn c in Columns)
            {
                if (c.Visible)
                {
                    visible.Add(c);
                }
            }
            visible.Sort((a, b) => a.RawVisibleIndex != b.RawVisibleIndex ? a.RawVisibleIndex.CompareTo(b.RawVisibleIndex) : a.AbsoluteIndex.CompareTo(b.AbsoluteIndex));
            return visible;
        }

        public GridColumn[] VisibleColumns { get { return VisibleColumnsList().ToArray(); } }

        /// <summary>Makes the display's columns and row count match the view.</summary>
        void RefreshDisplay()
        {
            if (GridControl == null || GridControl.MainView != this || updateCount > 0)
            {
                return;
            }
            DataGridView d = GridControl.Display;
            syncing = true;
            try
            {
                List<GridColumn> visible = VisibleColumnsList();
                bool same = d.Columns.Count == visible.Count;
                for (int i = 0; same && i < visible.Count; i++)
                {
                    same = d.Columns[i].Tag == visible[i] && d.Columns[i].HeaderText == visible[i].Caption;
                }
                if (!same)
                {
                    d.RowCount = 0;
                    d.Columns.Clear();
                    foreach (GridColumn c in visible)
                    {
                        d.Columns.Add(CreateDisplayColumn(c));
                    }
                }
                d.RowHeadersVisible = OptionsView.ShowIndicator;
                d.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
                d.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                d.MultiSelect = OptionsSelection.MultiSelect;
                d.SelectionMode = OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
                d.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
                if (d.Columns.Count > 0)
                {
                    d.RowCount = rows.Count;
                }
                ShowSelection();
                d.Invalidate();
            }
            finally
            {
                syncing = false;
            }
        }

        DataGridViewColumn CreateDisplayColumn(GridColumn c)
        {
            DataGridViewColumn col;
            PropertyDescriptor pd = Field(c);
            if (c.ColumnEdit is RepositoryItemCheckEdit || (c.ColumnEdit == null && pd != null && (pd.PropertyType == typeof(bool) || pd.PropertyType == typeof(bool?))))
            {
                col = new DataGridViewCheckBoxColumn();
            }
            else if (c.ColumnEdit is RepositoryItemPictureEdit || (pd != null && (typeof(Image).IsAssignableFrom(pd.PropertyType) || pd.PropertyType == typeof(byte[]))))
            {
                DataGridViewImageColumn image = new DataGridViewImageColumn();
                image.ImageLayout = DataGridViewImageCellLayout.Zoom;
                col = image;
            }
            else
            {
                col = new DataGridViewTextBoxColumn();
            }
            col.Tag = c;
            col.Name = c.Name;
            col.HeaderText = c.Caption;
            col.Width = Math.Max(20, c.Width);
            col.ReadOnly = !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly || c.ColumnEdit is RepositoryItemButtonEdit && ((RepositoryItemButtonEdit)c.ColumnEdit).TextEditStyle != XtraEditors.Controls.TextEditStyles.Standard;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            col.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : c.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
            return col;
        }

        GridColumn DisplayColumn(int index)
        {
            DataGridView d = GridControl.Display;
            return index >= 0 && index < d.Columns.Count ? d.Columns[index].Tag as GridColumn : null;
        }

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
                if (focused >= 0 && focused < d.RowCount)
                {
                    int col = Math.Max(0, focusedColumn == null ? 0 : d.Columns.IndexOf(FindDisplayColumn(focusedColumn)));
                    if (d.CurrentCell == null || d.CurrentCell.RowIndex != focused)
                    {
                        d.CurrentCell = d.Rows[focused].Cells[col];
                    }
                }
                if (OptionsSelection.MultiSelect)
                {
                    bool cellMode = d.SelectionMode == DataGridViewSelectionMode.CellSelect;
                    for (int h = 0; h < d.RowCount; h++)
                    {
                        if (cellMode)
                        {
                            foreach (DataGridViewCell cell in d.Rows[h].Cells)
                            {
                                cell.Selected = IsCellSelected(h, DisplayColumn(cell.ColumnIndex));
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

        DataGridViewColumn FindDisplayColumn(GridColumn column)
        {
            foreach (DataGridViewColumn c in GridControl.Display.Columns)
            {
                if (c.Tag == column)
                {
                    return c;
                }
            }
            return null;
        }

        void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (GridControl.MainView != this)
            {
                return;
            }
            GridColumn c = DisplayColumn(e.ColumnIndex);
            if (c == null || e.RowIndex >= rows.Count)
            {
                return;
            }
            object value = GetRowCellValue(e.RowIndex, c);
            if (value is byte[] && GridControl.Display.Columns[e.ColumnIndex] is DataGridViewImageColumn)
            {
                try
                {
                    value = Image.FromStream(new System.IO.MemoryStream((byte[])value));
                }
                catch (ArgumentException)
                {
                    value = null;
                }
            }
            e.Value = GridControl.Display.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn ? (object)GetRowCellDisplayText(e.RowIndex, c) : value;
        }

        void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (GridControl.MainView != this)
            {
                return;
            }
            GridColumn c = DisplayColumn(e.ColumnIndex);
            if (c != null)
            {
                SetRowCellValue(e.RowIndex, c, e.Value);
            }
        }

        void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (GridControl.MainView != this)
            {
                return;
            }
            CancelEventArgs args = new CancelEventArgs();
            ShowingEditor?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (GridControl.MainView != this || e.RowIndex < 0)
            {
                return;
            }
            GridColumn c = DisplayColumn(e.ColumnIndex);
            RepositoryItemButtonEdit buttons = c == null ? null : c.ColumnEdit as RepositoryItemButtonEdit;
            if (buttons != null && !(buttons is RepositoryItemPopupBase) && buttons.Buttons.Count > 0)
            {
                buttons.PerformButtonClick(this, buttons.Buttons[0]);
            }
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (GridControl.MainView != this || e.RowIndex < 0 || e.RowIndex >= rows.Count)
            {
                return;
            }
            GridColumn c = DisplayColumn(e.ColumnIndex);
            foreach (StyleFormatCondition condition in FormatConditions)
            {
                if (!condition.Enabled || condition.Column == null)
                {
                    continue;
                }
                if ((condition.ApplyToRow || condition.Column == c) && condition.Matches(GetRowCellValue(e.RowIndex, condition.Column)))
                {
                    if (!condition.Appearance.ForeColor.IsEmpty)
                    {
                        e.CellStyle.ForeColor = condition.Appearance.ForeColor;
                    }
                    if (!condition.Appearance.BackColor.IsEmpty)
                    {
                        e.CellStyle.BackColor = condition.Appearance.BackColor;
                    }
                    if (condition.Appearance.Options.UseFont)
                    {
                        e.CellStyle.Font = condition.Appearance.Font;
                    }
                }
            }
        }

        void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (GridControl.MainView != this || e.RowIndex != -1 || e.ColumnIndex < 0)
            {
                return;
            }
            GridView grid = this as GridView;
            if (grid == null || !grid.HasCustomDrawColumnHeader)
            {
                return;
            }
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                GridColumn c = DisplayColumn(e.ColumnIndex);
                ColumnHeaderCustomDrawEventArgs args = new ColumnHeaderCustomDrawEventArgs(cache, c, e.CellBounds, e.CellStyle.Font);
                grid.RaiseCustomDrawColumnHeader(args);
                e.Handled = args.Handled;
            }
        }

        void OnHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridColumn c = DisplayColumn(e.ColumnIndex);
            if (GridControl.MainView != this || c == null || !c.OptionsColumn.AllowSort || !OptionsCustomization.AllowSort)
            {
                return;
            }
            ColumnSortOrder next = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            BeginSort();
            try
            {
                SortInfo.Clear();
                c.SortOrder = next;
            }
            finally
            {
                EndSort();
            }
        }

        void OnCurrentCellChanged(object sender, EventArgs e)
        {
            if (syncing || GridControl.MainView != this)
            {
                return;
            }
            DataGridViewCell cell = GridControl.Display.CurrentCell;
            if (cell != null)
            {
                GridColumn c = DisplayColumn(cell.ColumnIndex);
                if (c != focusedColumn)
                {
                    GridColumn prev = focusedColumn;
                    focusedColumn = c;
                    FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(prev, c));
                }
                SetFocusedRow(cell.RowIndex, false);
            }
        }

        void OnDisplaySelectionChanged(object sender, EventArgs e)
        {
            if (syncing || GridControl.MainView != this || !OptionsSelection.MultiSelect)
            {
                return;
            }
            DataGridView d = GridControl.Display;
            selectedRows.Clear();
            selectedCells.Clear();
            if (d.SelectionMode == DataGridViewSelectionMode.CellSelect)
            {
                foreach (DataGridViewCell cell in d.SelectedCells)
                {
                    if (cell.RowIndex >= 0 && cell.RowIndex < rows.Count)
                    {
                        selectedCells.Add(new KeyValuePair<object, GridColumn>(list[rows[cell.RowIndex]], DisplayColumn(cell.ColumnIndex)));
                        selectedRows.Add(list[rows[cell.RowIndex]]);
                    }
                }
            }
            else
            {
                foreach (DataGridViewRow row in d.SelectedRows)
                {
                    if (row.Index >= 0 && row.Index < rows.Count)
                    {
                        selectedRows.Add(list[rows[row.Index]]);
                    }
                }
            }
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
        }

        void SetFocusedRow(int handle, bool redraw)
        {
            if (handle >= rows.Count)
            {
                handle = rows.Count - 1;
            }
            if (handle < 0)
            {
                handle = GridControl.InvalidRowHandle;
            }
            int prev = focused;
            focused = handle;
            focusedObject = GetRow(handle);
            if (manager != null && handle >= 0 && manager.Position != rows[handle])
            {
                manager.Position = rows[handle];
            }
            if (redraw && GridControl != null && GridControl.MainView == this)
            {
                ShowSelection();
            }
            if (prev != handle || redraw)
            {
                if (!OptionsSelection.MultiSelect)
                {
                    SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, handle));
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

        object GetListCellValue(int listIndex, GridColumn column)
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

        bool PassesFilter(object row)
        {
            if (string.IsNullOrEmpty(filterString))
            {
                return true;
            }
            string field;
            string op;
            string value;
            if (!ParseFilter(filterString, out field, out op, out value))
            {
                return true;
            }
            PropertyDescriptor pd = fields == null ? null : fields.Find(field, true);
            if (pd == null)
            {
                return true;
            }
            string text = Convert.ToString(pd.GetValue(row));
            switch (op)
            {
                case "=": return string.Equals(text, value, StringComparison.CurrentCultureIgnoreCase);
                case "<>": return !string.Equals(text, value, StringComparison.CurrentCultureIgnoreCase);
                case "LIKE": return LikeMatch(text, value);
                default: return true;
            }
        }

        /// <summary>Reads a filter of the form [Field] op 'value' (op: =, &lt;&gt;, Like).</summary>
        static bool ParseFilter(string filter, out string field, out string op, out string value)
        {
            field = op = value = null;
            string f = filter.Trim();
            int open = f.IndexOf('[');
            int close = f.IndexOf(']');
            if (open != 0 || close < 0)
            {
                return false;
            }
            field = f.Substring(1, close - 1);
            string rest = f.Substring(close + 1).Trim();
            foreach (string candidate in new[] { "<>", "=", "LIKE" })
            {
                if (rest.StartsWith(candidate, StringComparison.OrdinalIgnoreCase))
                {
                    op = candidate;
                    rest = rest.Substring(candidate.Length).Trim();
                    break;
                }
            }
            if (op == null)
            {
                return false;
            }
            value = rest.Length >= 2 && rest[0] == '\'' && rest[rest.Length - 1] == '\'' ? rest.Substring(1, rest.Length - 2).Replace("''", "'") : rest;
            return true;
        }

        static bool LikeMatch(string text, string pattern)
        {
            string regex = "^" + System.Text.RegularExpressions.Regex.Escape(pattern).Replace("%", ".*").Replace("_", ".") + "$";
            return System.Text.RegularExpressions.Regex.IsMatch(text ?? string.Empty, regex, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
        }

        public string ActiveFilterString
        {
            get { return filterString; }
            set
            {
                filterString = value ?? string.Empty;
                Rebuild(false);
                ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void ClearColumnsFilter() { ActiveFilterString = string.Empty; }

        public void PopulateColumns()
        {
            PopulateColumnsCore(null);
        }

        internal override void PopulateColumnsCore(object dataSource)
        {
            PropertyDescriptorCollection props = fields;
            if (dataSource != null)
            {
                props = ListBindingHelper.GetListItemProperties(dataSource);
            }
            if (props == null)
            {
                return;
            }
            updateCount++;
            try
            {
                Columns.Clear();
                int index = 0;
                foreach (PropertyDescriptor pd in props)
                {
                    if (!pd.IsBrowsable || typeof(IList).IsAssignableFrom(pd.PropertyType) && pd.PropertyType != typeof(byte[]))
                    {
                        continue;
                    }
                    GridColumn c = Columns.AddField(pd.Name);
                    c.Caption = pd.DisplayName;
                    c.VisibleIndex = index++;
                    c.OptionsColumn.ReadOnly = pd.IsReadOnly;
                }
            }
            finally
            {
                updateCount--;
            }
            RefreshDisplay();
        }

        public int RowCount { get { return rows.Count; } }
        public int DataRowCount { get { return rows.Count; } }

        public bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < rows.Count; }
        public bool IsDataRow(int rowHandle) { return IsValidRowHandle(rowHandle); }
        public bool IsNewItemRow(int rowHandle) { return rowHandle == GridControl.NewItemRowHandle; }
        public int GetDataSourceRowIndex(int rowHandle) { return IsValidRowHandle(rowHandle) ? rows[rowHandle] : -1; }
        public int GetRowHandle(int dataSourceIndex) { return rows.IndexOf(dataSourceIndex); }
        public int GetVisibleIndex(int rowHandle) { return rowHandle; }
        public int GetVisibleRowHandle(int visibleIndex) { return visibleIndex; }

        public object GetRow(int rowHandle) { return IsValidRowHandle(rowHandle) && rows[rowHandle] < list.Count ? list[rows[rowHandle]] : null; }

        public System.Data.DataRow GetDataRow(int rowHandle)
        {
            System.Data.DataRowView view = GetRow(rowHandle) as System.Data.DataRowView;
            return view == null ? null : view.Row;
        }

        public object GetFocusedRow() { return GetRow(focused); }
        public System.Data.DataRow GetFocusedDataRow() { return GetDataRow(focused); }

        public int FocusedRowHandle
        {
            get { return focused; }
            set { SetFocusedRow(value, true); }
        }

        public GridColumn FocusedColumn
        {
            get { return focusedColumn; }
            set
            {
                GridColumn prev = focusedColumn;
                focusedColumn = value;
                ShowSelection();
                if (prev != value)
                {
                    FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(prev, value));
                }
            }
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return IsValidRowHandle(rowHandle) && column != null ? GetListCellValue(rows[rowHandle], column) : null;
        }

        public object GetRowCellValue(int rowHandle, string fieldName) { return GetRowCellValue(rowHandle, Columns[fieldName] ?? TempColumn(fieldName)); }
        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(focused, column); }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(focused, fieldName); }

        GridColumn TempColumn(string fieldName)
        {
            GridColumn c = new GridColumn();
            c.FieldName = fieldName;
            return c;
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            object value = GetRowCellValue(rowHandle, column);
            string text = value == null || value is DBNull ? string.Empty : value is byte[] || value is Image ? string.Empty : Convert.ToString(value);
            if (column != null && value is IFormattable && !string.IsNullOrEmpty(column.DisplayFormat.FormatString))
            {
                text = string.Format(column.DisplayFormat.FormatString, value);
            }
            if (CustomColumnDisplayText != null)
            {
                CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs(rowHandle, column, value, text);
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName) { return GetRowCellDisplayText(rowHandle, Columns[fieldName] ?? TempColumn(fieldName)); }

        /// <summary>Writes the value to the row (or keeps it for an unbound column) and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsValidRowHandle(rowHandle) || column == null)
            {
                return;
            }
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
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
            if (GridControl != null && GridControl.MainView == this && rowHandle < GridControl.Display.RowCount)
            {
                GridControl.Display.InvalidateRow(rowHandle);
            }
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, Columns[fieldName] ?? TempColumn(fieldName), value); }
        public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(focused, column, value); }
        public void SetFocusedRowCellValue(string fieldName, object value) { SetRowCellValue(focused, fieldName, value); }

        static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull)
            {
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            }
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value))
            {
                return value;
            }
            if (target == typeof(Guid))
            {
                return new Guid(value.ToString());
            }
            if (target.IsEnum)
            {
                return Enum.Parse(target, value.ToString());
            }
            try
            {
                return Convert.ChangeType(value, target);
            }
            catch (FormatException)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
        }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        public int[] GetSelectedRows()
        {
            List<int> result = new List<int>();
            if (!OptionsSelection.MultiSelect)
            {
                if (IsValidRowHandle(focused))
                {
                    result.Add(focused);
                }
                return result.ToArray();
            }
            for (int h = 0; h < rows.Count; h++)
            {
                if (selectedRows.Contains(list[rows[h]]))
                {
                    result.Add(h);
                }
            }
            return result.ToArray();
        }

        public bool IsRowSelected(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle))
            {
                return false;
            }
            return OptionsSelection.MultiSelect ? selectedRows.Contains(list[rows[rowHandle]]) : rowHandle == focused;
        }

        public void SelectRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle))
            {
                return;
            }
            if (!OptionsSelection.MultiSelect)
            {
                FocusedRowHandle = rowHandle;
                return;
            }
            if (selectedRows.Add(list[rows[rowHandle]]))
            {
                ShowSelection();
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Add, rowHandle));
            }
        }

        public void UnselectRow(int rowHandle)
        {
            if (IsValidRowHandle(rowHandle) && selectedRows.Remove(list[rows[rowHandle]]))
            {
                ShowSelection();
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Remove, rowHandle));
            }
        }

        public void SelectRange(int startRowHandle, int endRowHandle)
        {
            for (int h = Math.Min(startRowHandle, endRowHandle); h <= Math.Max(startRowHandle, endRowHandle); h++)
            {
                if (IsValidRowHandle(h))
                {
                    selectedRows.Add(list[rows[h]]);
                }
            }
            ShowSelection();
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
        }

        public void SelectAll()
        {
            if (!OptionsSelection.MultiSelect)
            {
                return;
            }
            foreach (int i in rows)
            {
                selectedRows.Add(list[i]);
            }
            if (GridControl != null && GridControl.MainView == this && GridControl.Display.SelectionMode == DataGridViewSelectionMode.CellSelect)
            {
                foreach (int i in rows)
                {
                    foreach (GridColumn c in VisibleColumnsList())
                    {
                        selectedCells.Add(new KeyValuePair<object, GridColumn>(list[i], c));
                    }
                }
            }
            ShowSelection();
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
        }

        public void ClearSelection()
        {
            selectedRows.Clear();
            selectedCells.Clear();
            ShowSelection();
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
        }

        public void SelectCell(int rowHandle, GridColumn column)
        {
            if (IsValidRowHandle(rowHandle))
            {
                selectedCells.Add(new KeyValuePair<object, GridColumn>(list[rows[rowHandle]], column));
                selectedRows.Add(list[rows[rowHandle]]);
                ShowSelection();
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Add, rowHandle));
            }
        }

        bool IsCellSelected(int rowHandle, GridColumn column)
        {
            return IsValidRowHandle(rowHandle) && selectedCells.Contains(new KeyValuePair<object, GridColumn>(list[rows[rowHandle]], column));
        }

        /// <summary>The selected cells; in row selection every visible cell of each selected row.</summary>
        public GridCell[] GetSelectedCells()
        {
            List<GridCell> result = new List<GridCell>();
            bool cellMode = OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect;
            List<GridColumn> visible = VisibleColumnsList();
            foreach (int h in GetSelectedRows())
            {
                foreach (GridColumn c in visible)
                {
                    if (!cellMode || IsCellSelected(h, c))
                    {
                        result.Add(new GridCell(h, c));
                    }
                }
            }
            if (!OptionsSelection.MultiSelect && focusedColumn != null && IsValidRowHandle(focused))
            {
                result.Clear();
                result.Add(new GridCell(focused, focusedColumn));
            }
            return result.ToArray();
        }

        public GridCell[] GetSelectedCells(int rowHandle)
        {
            List<GridCell> result = new List<GridCell>();
            foreach (GridCell cell in GetSelectedCells())
            {
                if (cell.RowHandle == rowHandle)
                {
                    result.Add(cell);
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
                doomed.Add(list[rows[h]]);
            }
            foreach (object row in doomed)
            {
                DeleteRowObject(row);
            }
            selectedRows.Clear();
            selectedCells.Clear();
            Rebuild(false);
        }

        public void DeleteRow(int rowHandle)
        {
            if (IsValidRowHandle(rowHandle))
            {
                DeleteRowObject(list[rows[rowHandle]]);
                Rebuild(false);
            }
        }

        void DeleteRowObject(object row)
        {
            int index = list.IndexOf(row);
            if (index < 0)
            {
                return;
            }
            System.Data.DataRowView view = row as System.Data.DataRowView;
            if (view != null)
            {
                view.Delete();
            }
            else
            {
                list.RemoveAt(index);
            }
            unbound.Remove(row);
        }

        public void AddNewRow()
        {
            if (manager == null)
            {
                return;
            }
            manager.AddNew();
            manager.EndCurrentEdit();
            Rebuild(false);
            FocusedRowHandle = GetRowHandleOf(list[list.Count - 1]);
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

        public void RefreshRow(int rowHandle) { if (GridControl != null && GridControl.MainView == this && rowHandle >= 0 && rowHandle < GridControl.Display.RowCount) { GridControl.Display.InvalidateRow(rowHandle); } }
        public void BeginSort() { sortLock++; }

        public void EndSort()
        {
            if (sortLock > 0)
            {
                sortLock--;
            }
            if (sortLock == 0)
            {
                RefreshSortGlyphs();
                SortChanged();
            }
        }

        void RefreshSortGlyphs()
        {
            if (GridControl == null || GridControl.MainView != this)
            {
                return;
            }
            foreach (DataGridViewColumn col in GridControl.Display.Columns)
            {
                GridColumn c = col.Tag as GridColumn;
                if (c != null)
                {
                    col.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : c.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
                }
            }
        }

        public void ClearSorting() { SortInfo.Clear(); }
        public override void BeginUpdate() { updateCount++; }
        public override void EndUpdate() { if (updateCount > 0) { updateCount--; } RefreshDisplay(); }
        public void BeginDataUpdate() { BeginUpdate(); }
        public void EndDataUpdate() { EndUpdate(); RefreshData(); }
        public override void LayoutChanged() { RefreshDisplay(); }
        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveLast() { FocusedRowHandle = rows.Count - 1; }
        public void MoveNext() { FocusedRowHandle = focused + 1; }
        public void MovePrev() { FocusedRowHandle = Math.Max(0, focused - 1); }
        public void ShowEditor() { if (GridControl != null && GridControl.MainView == this) { GridControl.Display.BeginEdit(true); } }
        public void HideEditor() { if (GridControl != null && GridControl.MainView == this) { GridControl.Display.CancelEdit(); } }
        public void CloseEditor() { if (GridControl != null && GridControl.MainView == this) { GridControl.Display.EndEdit(); } }
        public bool PostEditor() { CloseEditor(); return true; }
        public bool UpdateCurrentRow() { CloseEditor(); if (manager != null) { manager.EndCurrentEdit(); } return true; }
        public void BestFitColumns() { }
        public void Focus() { GridControl?.Display.Focus(); }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public enum NewItemRowPosition { None, Top, Bottom }
    public enum GridMultiSelectMode { RowSelect, CellSelect }

    /// <summary>Header painting data: the caption and its rectangle.</summary>
    public class GridColumnInfoArgs : ObjectInfoArgs
    {
        public string Caption { get; set; }
        public Rectangle CaptionRect { get; set; }
        public GridColumn Column { get; set; }
    }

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
            Bounds = bounds;
            Appearance.Font = font ?? Control.DefaultFont;
            Info = new GridColumnInfoArgs { Cache = cache, Bounds = bounds, CaptionRect = Rectangle.Inflate(bounds, -3, -2), Caption = column == null ? string.Empty : column.Caption, Column = column };
        }

        public GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public GridColumn Column { get; }
        public Rectangle Bounds { get; }
        public GridColumnInfoArgs Info { get; }
        public ObjectPainter Painter { get; } = new HeaderObjectPainter();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool Handled { get; set; }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class GridView : ColumnView
    {
        public GridView() { }
        public GridView(GridControl grid) : base(grid) { }

        public int ColumnPanelRowHeight { get; set; } = -1;
        public int RowHeight { get; set; } = -1;
        public GridViewAppearances Appearances { get; } = new GridViewAppearances();

        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;

        internal bool HasCustomDrawColumnHeader { get { return CustomDrawColumnHeader != null; } }
        internal void RaiseCustomDrawColumnHeader(ColumnHeaderCustomDrawEventArgs e) { CustomDrawColumnHeader?.Invoke(this, e); }

        public GridHitInfo CalcHitInfo(Point point)
        {
            GridHitInfo info = new GridHitInfo();
            if (GridControl == null || GridControl.MainView != this)
            {
                return info;
            }
            DataGridView.HitTestInfo hit = GridControl.Display.HitTest(point.X, point.Y);
            info.RowHandle = hit.RowIndex;
            info.Column = hit.ColumnIndex >= 0 && hit.ColumnIndex < GridControl.Display.Columns.Count ? GridControl.Display.Columns[hit.ColumnIndex].Tag as GridColumn : null;
            info.HitTest = hit.Type == DataGridViewHitTestType.Cell ? GridHitTest.RowCell : hit.Type == DataGridViewHitTestType.ColumnHeader ? GridHitTest.Column : hit.Type == DataGridViewHitTestType.RowHeader ? GridHitTest.RowIndicator : GridHitTest.None;
            return info;
        }

        public void ExpandAllGroups() { }
        public void CollapseAllGroups() { }
        public void ExpandMasterRow(int rowHandle) { }
        public void CollapseMasterRow(int rowHandle) { }
    }

    public class GridViewAppearances : ViewAppearances
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Column, RowCell, RowIndicator, Row, EmptyRow }

    public class GridHitInfo
    {
        public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; set; }
        public GridHitTest HitTest { get; set; }
        public bool InRow { get { return HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator; } }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
        public bool InColumn { get { return HitTest == GridHitTest.Column; } }
        public bool InColumnPanel { get { return HitTest == GridHitTest.Column; } }
        public bool IsValid { get { return true; } }
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    public class LayoutView : ColumnView
    {
        public LayoutView() { }
        public LayoutView(GridControl grid) : base(grid) { }
    }
}

namespace DevExpress.XtraGrid
{
    public partial class GridControl
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        public const int AutoFilterRowHandle = int.MinValue + 2;
    }
}
