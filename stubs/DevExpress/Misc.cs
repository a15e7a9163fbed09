// Replaces DevExpress's DevExpress.XtraTab, .XtraTreeList, .XtraNavBar, .XtraWizard, .XtraRichEdit and
// .XtraGauges: a small stand-in on WinForms (tabs on TabControl, tree on TreeView, nav bar on a
// TreeView of groups and links, wizard pages with Back/Next/Finish/Cancel, rich edit on RichTextBox,
// gauges drawn as lamps).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public class TabPageChangingEventArgs : CancelEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public class XtraTabPage : TabPage
    {
        bool pageEnabled = true;
        bool pageVisible = true;

        public XtraTabPage() { UseVisualStyleBackColor = true; }
        public XtraTabPage(string text) : this() { Text = text; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public Image Image { get; set; }
        public SuperToolTip SuperTip { get; set; }

        public bool PageEnabled
        {
            get { return pageEnabled; }
            set { pageEnabled = value; Enabled = value; }
        }

        public bool PageVisible
        {
            get { return pageVisible; }
            set { pageVisible = value; (Parent as XtraTabControl)?.UpdateVisiblePages(); }
        }
    }

    public class XtraTabPageCollection : IEnumerable
    {
        readonly XtraTabControl owner;
        internal readonly List<XtraTabPage> pages = new List<XtraTabPage>();
        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }

        public int Count { get { return pages.Count; } }
        public XtraTabPage this[int index] { get { return pages[index]; } }
        public XtraTabPage Add(string text) { XtraTabPage page = new XtraTabPage(text); Add(page); return page; }
        public void Add(XtraTabPage page) { pages.Add(page); owner.UpdateVisiblePages(); }
        public void AddRange(XtraTabPage[] pages) { foreach (XtraTabPage p in pages) { Add(p); } }
        public void Remove(XtraTabPage page) { pages.Remove(page); owner.UpdateVisiblePages(); }
        public int IndexOf(XtraTabPage page) { return pages.IndexOf(page); }
        public bool Contains(XtraTabPage page) { return pages.Contains(page); }
        public void Clear() { pages.Clear(); owner.UpdateVisiblePages(); }
        public IEnumerator GetEnumerator() { return pages.GetEnumerator(); }
    }

    /// <summary>Tab control whose page changes can be cancelled (SelectedPageChanging) and that
    /// reports them (SelectedPageChanged).</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        XtraTabPage current;
        bool updating;

        public XtraTabControl() { TabPages = new XtraTabPageCollection(this); }

        public new XtraTabPageCollection TabPages { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();

        public event TabPageChangingEventHandler SelectedPageChanging;
        public event TabPageChangedEventHandler SelectedPageChanged;

        public XtraTabPage SelectedTabPage
        {
            get { return current; }
            set { Select(value); }
        }

        public int SelectedTabPageIndex
        {
            get { return current == null ? -1 : TabPages.IndexOf(current); }
            set { Select(value >= 0 && value < TabPages.Count ? TabPages[value] : null); }
        }

        bool Select(XtraTabPage page)
        {
            if (page == current)
            {
                return true;
            }
            XtraTabPage prev = current;
            TabPageChangingEventArgs changing = new TabPageChangingEventArgs(prev, page);
            SelectedPageChanging?.Invoke(this, changing);
            if (changing.Cancel)
            {
                ShowCurrent();
                return false;
            }
            current = page;
            ShowCurrent();
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, page));
            return true;
        }

        void ShowCurrent()
        {
            updating = true;
            try
            {
                if (current != null && base.TabPages.Contains(current))
                {
                    base.SelectedTab = current;
                }
            }
            finally
            {
                updating = false;
            }
        }

        internal void UpdateVisiblePages()
        {
            updating = true;
            try
            {
                base.TabPages.Clear();
                foreach (XtraTabPage page in TabPages.pages)
                {
                    if (page.PageVisible)
                    {
                        base.TabPages.Add(page);
                    }
                }
            }
            finally
            {
                updating = false;
            }
            if (current == null || !TabPages.Contains(current))
            {
                current = null;
                foreach (XtraTabPage page in TabPages.pages)
                {
                    if (page.PageVisible)
                    {
                        current = page;
                        break;
                    }
                }
            }
            ShowCurrent();
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (updating || e.TabPage == null)
            {
                return;
            }
            XtraTabPage page = e.TabPage as XtraTabPage;
            if (page != null && (!page.PageEnabled || !Select(page)))
            {
                e.Cancel = true;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        internal TreeListNode(TreeList owner, int id, object[] values)
        {
            TreeList = owner;
            Id = id;
            Values = values ?? new object[0];
            Nodes = new TreeListNodes(owner, this);
            View = new TreeNode(values != null && values.Length > 0 ? Convert.ToString(values[0]) : string.Empty);
            View.Tag = this;
        }

        internal TreeNode View { get; }
        internal object[] Values { get; }
        public TreeList TreeList { get; }
        public int Id { get; }
        public object Tag { get; set; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodes Nodes { get; }
        public bool HasChildren { get { return Nodes.Count > 0; } }
        public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }
        public int ImageIndex { get { return View.ImageIndex; } set { View.ImageIndex = value; } }
        public int SelectImageIndex { get { return View.SelectedImageIndex; } set { View.SelectedImageIndex = value; } }
        public bool Expanded { get { return View.IsExpanded; } set { if (value) { View.Expand(); } else { View.Collapse(); } } }
        public bool Checked { get { return View.Checked; } set { View.Checked = value; } }
        public bool Selected { get { return View.TreeView != null && View.TreeView.SelectedNode == View; } }

        public object GetValue(int columnIndex) { return columnIndex >= 0 && columnIndex < Values.Length ? Values[columnIndex] : null; }

        public void SetValue(int columnIndex, object value)
        {
            if (columnIndex >= 0 && columnIndex < Values.Length)
            {
                Values[columnIndex] = value;
                if (columnIndex == 0)
                {
                    View.Text = Convert.ToString(value);
                }
            }
        }
    }

    public class TreeListNodes : IEnumerable
    {
        readonly TreeList owner;
        readonly TreeListNode parent;
        readonly List<TreeListNode> nodes = new List<TreeListNode>();

        internal TreeListNodes(TreeList owner, TreeListNode parent) { this.owner = owner; this.parent = parent; }

        public int Count { get { return nodes.Count; } }
        public TreeListNode this[int index] { get { return nodes[index]; } }
        public IEnumerator GetEnumerator() { return nodes.GetEnumerator(); }
        public TreeListNode Add(object[] values) { return owner.AppendNode(values, parent); }

        internal void AddNode(TreeListNode node)
        {
            node.ParentNode = parent;
            nodes.Add(node);
            (parent == null ? owner.View.Nodes : parent.View.Nodes).Add(node.View);
        }

        internal void RemoveNode(TreeListNode node)
        {
            nodes.Remove(node);
            node.View.Remove();
        }

        internal void ClearNodes()
        {
            nodes.Clear();
            (parent == null ? owner.View.Nodes : parent.View.Nodes).Clear();
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
        public int MinWidth { get; set; }
    }
}

namespace DevExpress.XtraTreeList
{
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;

    public enum HitInfoType { None, Cell, Button, StateImage, SelectImage, Empty, Column, Row }

    public class TreeListHitInfo
    {
        internal TreeListHitInfo(TreeListNode node, HitInfoType type) { Node = node; HitInfoType = type; }
        public TreeListNode Node { get; }
        public HitInfoType HitInfoType { get; }
    }

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; }
        public TreeListNode OldNode { get; }
        public TreeListNode Node { get; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class TreeListOptionsView
    {
        public bool ShowIndicator { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
    }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
        public void AddRange(TreeListColumn[] columns) { base.AddRange(columns); }
    }

    /// <summary>Tree of nodes with values (the first value is shown), on a TreeView.</summary>
    public class TreeList : UserControl, ISupportInitialize
    {
        internal readonly TreeView View = new TreeView();
        readonly Dictionary<int, TreeListNode> byId = new Dictionary<int, TreeListNode>();
        int nextId;

        public TreeList()
        {
            Nodes = new TreeListNodes(this, null);
            View.Dock = DockStyle.Fill;
            View.HideSelection = false;
            View.AfterSelect += (s, e) =>
            {
                TreeListNode old = focused;
                focused = e.Node == null ? null : (TreeListNode)e.Node.Tag;
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, focused));
            };
            View.MouseDown += (s, e) => OnMouseDown(e);
            View.MouseUp += (s, e) => OnMouseUp(e);
            View.MouseClick += (s, e) => OnMouseClick(e);
            View.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            View.Click += (s, e) => OnClick(e);
            View.DoubleClick += (s, e) => OnDoubleClick(e);
            View.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(View);
        }

        TreeListNode focused;

        public TreeListNodes Nodes { get; }
        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        public TreeListNode FocusedNode
        {
            get { return focused; }
            set { View.SelectedNode = value == null ? null : value.View; }
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            object[] values = nodeData as object[] ?? (nodeData == null ? null : new[] { nodeData });
            TreeListNode node = new TreeListNode(this, nextId++, values);
            byId[node.Id] = node;
            (parentNode == null ? Nodes : parentNode.Nodes).AddNode(node);
            return node;
        }

        public TreeListNode AppendNode(object nodeData, int parentNodeId)
        {
            TreeListNode parent;
            byId.TryGetValue(parentNodeId, out parent);
            return AppendNode(nodeData, parent);
        }

        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
        {
            TreeListNode node = AppendNode(nodeData, parentNodeId);
            node.ImageIndex = imageIndex;
            node.SelectImageIndex = selectImageIndex;
            return node;
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            TreeListNode node = AppendNode(nodeData, parentNode);
            node.Tag = tag;
            return node;
        }


        public void DeleteNode(TreeListNode node)
        {
            if (node == null)
            {
                return;
            }
            (node.ParentNode == null ? Nodes : node.ParentNode.Nodes).RemoveNode(node);
            byId.Remove(node.Id);
        }

        public void ClearNodes()
        {
            Nodes.ClearNodes();
            byId.Clear();
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            TreeViewHitTestInfo hit = View.HitTest(point);
            TreeListNode node = hit.Node == null ? null : (TreeListNode)hit.Node.Tag;
            HitInfoType type = node == null ? HitInfoType.Empty : hit.Location == TreeViewHitTestLocations.PlusMinus ? HitInfoType.Button : HitInfoType.Cell;
            return new TreeListHitInfo(node, type);
        }

        public void ExpandAll() { View.ExpandAll(); }
        public void CollapseAll() { View.CollapseAll(); }
        public void BeginUpdate() { View.BeginUpdate(); }
        public void EndUpdate() { View.EndUpdate(); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraNavBar
{
    public class NavBarItem : Component
    {
        public NavBarItem() { }
        public NavBarItem(string caption) { Caption = caption; }
        public string Caption { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public object Tag { get; set; }
        public Image SmallImage { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public string Hint { get; set; }
        public NavBarControl NavBar { get; internal set; }
        public event NavBarLinkEventHandler LinkClicked;
        internal void RaiseLinkClicked(NavBarLinkEventArgs e) { LinkClicked?.Invoke(this, e); }
    }

    public class NavBarItemLink
    {
        internal NavBarItemLink(NavBarGroup group, NavBarItem item) { Group = group; Item = item; }
        public NavBarItem Item { get; }
        public NavBarGroup Group { get; }
        public string Caption { get { return Item.Caption; } }
        public bool Visible { get { return Item.Visible; } }
        public NavBarControl NavBar { get { return Group.NavBar; } }
    }

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; }
    }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarItemLinkCollection : List<NavBarItemLink>
    {
    }

    public class NavBarGroup : Component
    {
        bool expanded;

        public NavBarGroup() { }
        public NavBarGroup(string caption) { Caption = caption; }

        public string Caption { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public object Tag { get; set; }
        public Image SmallImage { get; set; }
        public bool Visible { get; set; } = true;
        public NavBarItemLinkCollection ItemLinks { get; } = new NavBarItemLinkCollection();
        public NavBarControl NavBar { get; internal set; }

        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; NavBar?.Rebuild(); }
        }

        /// <summary>Adds a new item (also to the control's Items) and its link in this group.</summary>
        public NavBarItemLink AddItem()
        {
            NavBarItem item = new NavBarItem();
            if (NavBar != null)
            {
                NavBar.Items.Add(item);
            }
            return AddItem(item);
        }

        public NavBarItemLink AddItem(NavBarItem item)
        {
            NavBarItemLink link = new NavBarItemLink(this, item);
            ItemLinks.Add(link);
            NavBar?.Rebuild();
            return link;
        }
    }

    public class NavGroupCollection : IEnumerable
    {
        readonly NavBarControl owner;
        readonly List<NavBarGroup> groups = new List<NavBarGroup>();
        internal NavGroupCollection(NavBarControl owner) { this.owner = owner; }

        public int Count { get { return groups.Count; } }
        public NavBarGroup this[int index] { get { return groups[index]; } }

        /// <summary>The group with this Name (or caption), or null.</summary>
        public NavBarGroup this[string name] { get { return groups.Find(g => g.Name == name) ?? groups.Find(g => g.Caption == name); } }

        public NavBarGroup Add() { return Add(new NavBarGroup()); }

        public NavBarGroup Add(NavBarGroup group)
        {
            group.NavBar = owner;
            groups.Add(group);
            foreach (NavBarItemLink link in group.ItemLinks)
            {
                if (!owner.Items.Contains(link.Item))
                {
                    owner.Items.Add(link.Item);
                }
            }
            owner.Rebuild();
            return group;
        }

        public void AddRange(NavBarGroup[] groups) { foreach (NavBarGroup g in groups) { Add(g); } }
        public void Clear() { groups.Clear(); owner.Rebuild(); }
        public IEnumerator GetEnumerator() { return groups.GetEnumerator(); }
    }

    public class NavItemCollection : List<NavBarItem>
    {
        readonly NavBarControl owner;
        internal NavItemCollection(NavBarControl owner) { this.owner = owner; }
        public new void Add(NavBarItem item) { item.NavBar = owner; base.Add(item); }
        public void AddRange(NavBarItem[] items) { foreach (NavBarItem i in items) { Add(i); } }
        public NavBarItem this[string name] { get { return Find(i => i.Name == name); } }
    }

    public class OptionsNavPane
    {
        public int ExpandedWidth { get; set; }
    }

    /// <summary>Groups of links shown as a tree; clicking a link raises LinkClicked.</summary>
    public class NavBarControl : UserControl, ISupportInitialize
    {
        readonly TreeView view = new TreeView();
        int updateCount;

        public NavBarControl()
        {
            Groups = new NavGroupCollection(this);
            Items = new NavItemCollection(this);
            view.Dock = DockStyle.Fill;
            view.HideSelection = false;
            view.ShowRootLines = false;
            view.FullRowSelect = true;
            view.NodeMouseClick += (s, e) => { NavBarItemLink link = e.Node.Tag as NavBarItemLink; if (link != null) { view.SelectedNode = e.Node; PerformLinkClick(link); } };
            view.KeyDown += (s, e) => { NavBarItemLink link = view.SelectedNode == null ? null : view.SelectedNode.Tag as NavBarItemLink; if (link != null && e.KeyCode == System.Windows.Forms.Keys.Enter) { PerformLinkClick(link); } };
            Controls.Add(view);
        }

        public NavGroupCollection Groups { get; }
        public NavItemCollection Items { get; }
        public NavBarGroup ActiveGroup { get; set; }
        public string ContentButtonHint { get; set; }
        public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public object View { get; set; }
        public NavBarItemLink SelectedLink { get; set; }

        public event NavBarLinkEventHandler LinkClicked;
        public event NavBarLinkEventHandler LinkPressed;

        /// <summary>Raises LinkPressed and LinkClicked for the link, as a click does.</summary>
        public void PerformLinkClick(NavBarItemLink link)
        {
            if (!link.Item.Enabled)
            {
                return;
            }
            SelectedLink = link;
            NavBarLinkEventArgs e = new NavBarLinkEventArgs(link);
            LinkPressed?.Invoke(this, e);
            link.Item.RaiseLinkClicked(e);
            LinkClicked?.Invoke(this, e);
        }

        internal void Rebuild()
        {
            if (updateCount > 0)
            {
                return;
            }
            view.BeginUpdate();
            view.Nodes.Clear();
            foreach (NavBarGroup group in Groups)
            {
                if (!group.Visible)
                {
                    continue;
                }
                TreeNode g = view.Nodes.Add(group.Caption);
                g.Tag = group;
                g.NodeFont = new Font(Font, FontStyle.Bold);
                foreach (NavBarItemLink link in group.ItemLinks)
                {
                    if (link.Item.Visible)
                    {
                        TreeNode n = g.Nodes.Add(link.Item.Caption);
                        n.Tag = link;
                    }
                }
                if (group.Expanded || Groups.Count == 1)
                {
                    g.Expand();
                }
            }
            view.EndUpdate();
        }

        public void BeginUpdate() { updateCount++; }
        public void EndUpdate() { if (updateCount > 0) { updateCount--; } Rebuild(); }
        public void BeginInit() { updateCount++; }
        public void EndInit() { EndUpdate(); }
    }
}

namespace DevExpress.XtraWizard
{
    public class WizardPageChangingEventArgs : CancelEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; set; }
        public Direction Direction { get; }
    }

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; }
        public Direction Direction { get; }
    }

    public enum Direction { Forward, Backward }

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);
    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    public class BaseWizardPage : Panel
    {
        public BaseWizardPage() { Dock = DockStyle.Fill; Visible = false; }
        public bool AllowNext { get; set; } = true;
        public bool AllowBack { get; set; } = true;
        public bool AllowCancel { get; set; } = true;
        public bool AllowFinish { get; set; } = true;
        public WizardControl Owner { get { return Parent as WizardControl; } }
    }

    public class WizardPage : BaseWizardPage
    {
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
        public string ProceedText { get; set; }
    }

    public class CompletionWizardPage : BaseWizardPage
    {
        public string FinishText { get; set; }
        public string ProceedText { get; set; }
    }

    public class WizardPageCollection : IEnumerable
    {
        readonly WizardControl owner;
        readonly List<BaseWizardPage> pages = new List<BaseWizardPage>();
        internal WizardPageCollection(WizardControl owner) { this.owner = owner; }

        public int Count { get { return pages.Count; } }
        public BaseWizardPage this[int index] { get { return pages[index]; } }
        public int IndexOf(BaseWizardPage page) { return pages.IndexOf(page); }
        public IEnumerator GetEnumerator() { return pages.GetEnumerator(); }

        public void Add(BaseWizardPage page)
        {
            if (!pages.Contains(page))
            {
                pages.Add(page);
                owner.PageAdded(page);
            }
        }

        public void AddRange(BaseWizardPage[] pages) { foreach (BaseWizardPage p in pages) { Add(p); } }
    }

    /// <summary>Pages shown one at a time above a Back/Next/Finish/Cancel row. Moving raises
    /// SelectedPageChanging (cancellable) and SelectedPageChanged; Finish and Cancel raise
    /// FinishClick and CancelClick and close the form unless cancelled.</summary>
    public class WizardControl : Control, ISupportInitialize
    {
        readonly FlowLayoutPanel buttons = new FlowLayoutPanel();
        readonly Button backButton = new Button();
        readonly Button nextButton = new Button();
        readonly Button cancelButton = new Button();
        readonly Button helpButton = new Button();
        BaseWizardPage selected;

        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            Dock = DockStyle.Fill;
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 36;
            backButton.Text = "< Back";
            nextButton.Text = "Next >";
            cancelButton.Text = "Cancel";
            helpButton.Text = "Help";
            helpButton.Visible = false;
            backButton.Click += (s, e) => SelectedPage = PageAt(SelectedPageIndex - 1);
            nextButton.Click += (s, e) => { if (IsLastPage) { PerformFinish(); } else { SelectedPage = PageAt(SelectedPageIndex + 1); } };
            cancelButton.Click += (s, e) => PerformCancel();
            helpButton.Click += (s, e) => HelpClick?.Invoke(this, EventArgs.Empty);
            buttons.Controls.AddRange(new Control[] { cancelButton, nextButton, backButton, helpButton });
            Controls.Add(buttons);
        }

        public WizardPageCollection Pages { get; }
        public string Title { get; set; }
        public Image Image { get; set; }
        public bool UseCancelButton { get; set; } = true;
        public string NextText { get; set; } = "Next >";
        public string FinishText { get; set; } = "Finish";
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();

        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;
        public event CancelEventHandler NextClick;
        public event CancelEventHandler PrevClick;
        public event EventHandler HelpClick;

        BaseWizardPage PageAt(int index) { return index >= 0 && index < Pages.Count ? Pages[index] : null; }
        bool IsLastPage { get { return SelectedPageIndex == Pages.Count - 1; } }

        public int SelectedPageIndex
        {
            get { return selected == null ? -1 : Pages.IndexOf(selected); }
            set { SelectedPage = PageAt(value); }
        }

        public BaseWizardPage SelectedPage
        {
            get { return selected; }
            set
            {
                if (value == null || value == selected)
                {
                    return;
                }
                BaseWizardPage prev = selected;
                Direction direction = Pages.IndexOf(value) >= SelectedPageIndex ? Direction.Forward : Direction.Backward;
                if (prev != null)
                {
                    CancelEventArgs click = new CancelEventArgs();
                    if (direction == Direction.Forward)
                    {
                        NextClick?.Invoke(this, click);
                    }
                    else
                    {
                        PrevClick?.Invoke(this, click);
                    }
                    if (click.Cancel)
                    {
                        return;
                    }
                }
                WizardPageChangingEventArgs e = new WizardPageChangingEventArgs(prev, value, direction);
                SelectedPageChanging?.Invoke(this, e);
                if (e.Cancel || e.Page == null)
                {
                    return;
                }
                selected = e.Page;
                ShowSelected();
                SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(prev, selected, direction));
            }
        }

        internal void PageAdded(BaseWizardPage page)
        {
            if (page.Parent != this)
            {
                Controls.Add(page);
                page.BringToFront();
            }
            if (selected == null)
            {
                selected = page;
            }
            ShowSelected();
        }

        void ShowSelected()
        {
            foreach (BaseWizardPage page in Pages)
            {
                page.Visible = page == selected;
            }
            backButton.Enabled = SelectedPageIndex > 0 && (selected == null || selected.AllowBack) && !(selected is CompletionWizardPage && false);
            nextButton.Text = IsLastPage ? FinishText : NextText;
            nextButton.Enabled = selected == null || (IsLastPage ? selected.AllowFinish : selected.AllowNext);
            cancelButton.Enabled = selected == null || selected.AllowCancel;
            cancelButton.Visible = UseCancelButton;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            BaseWizardPage page = e.Control as BaseWizardPage;
            if (page != null)
            {
                Pages.Add(page);
            }
        }

        /// <summary>Raises FinishClick; closes the form unless a handler cancels.</summary>
        public void PerformFinish()
        {
            CancelEventArgs e = new CancelEventArgs();
            FinishClick?.Invoke(this, e);
            if (!e.Cancel)
            {
                Form form = FindForm();
                if (form != null)
                {
                    form.DialogResult = DialogResult.OK;
                    form.Close();
                }
            }
        }

        /// <summary>Raises CancelClick; closes the form unless a handler cancels.</summary>
        public void PerformCancel()
        {
            CancelEventArgs e = new CancelEventArgs();
            CancelClick?.Invoke(this, e);
            if (!e.Cancel)
            {
                Form form = FindForm();
                if (form != null)
                {
                    form.DialogResult = DialogResult.Cancel;
                    form.Close();
                }
            }
        }

        public void BeginInit() { }
        public void EndInit() { ShowSelected(); }
    }
}

namespace DevExpress.XtraRichEdit
{
    public enum RichEditViewType { Simple, Draft, PrintLayout }
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html }

    /// <summary>Text document on a RichTextBox; saving writes plain text or RTF.</summary>
    public class RichEditControl : RichTextBox
    {
        public RichEditViewType ActiveViewType { get; set; }
        public new bool Modified { get { return base.Modified; } set { base.Modified = value; } }

        public void ShowPrintPreview() { }
        public void Print() { }

        public void SaveDocument(string fileName, DocumentFormat format)
        {
            if (format == DocumentFormat.Rtf)
            {
                SaveFile(fileName, RichTextBoxStreamType.RichText);
            }
            else
            {
                System.IO.File.WriteAllText(fileName, Text);
            }
            Modified = false;
        }

        public bool SaveDocumentAs() { return SaveDocumentAs(FindForm()); }

        public bool SaveDocumentAs(IWin32Window parent)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Text (*.txt)|*.txt|Rich Text (*.rtf)|*.rtf";
                if (dialog.ShowDialog(parent) != DialogResult.OK)
                {
                    return false;
                }
                SaveDocument(dialog.FileName, dialog.FilterIndex == 2 ? DocumentFormat.Rtf : DocumentFormat.PlainText);
                return true;
            }
        }

        public void LoadDocument(string fileName)
        {
            if (fileName.EndsWith(".rtf", StringComparison.OrdinalIgnoreCase))
            {
                LoadFile(fileName, RichTextBoxStreamType.RichText);
            }
            else
            {
                Text = System.IO.File.ReadAllText(fileName);
            }
        }
    }
}

namespace DevExpress.XtraGauges.Core.Base
{
    public struct PointF2D
    {
        public PointF2D(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }
}

namespace DevExpress.XtraGauges.Core.Drawing
{
    public abstract class BrushObject
    {
        public abstract Brush CreateBrush();
    }

    public class SolidBrushObject : BrushObject
    {
        public SolidBrushObject(Color color) { Color = color; }

        /// <summary>Colour from text: "Color:Name", "Color:#RRGGBB", a name or "#RRGGBB"; otherwise black.</summary>
        public SolidBrushObject(string colorText)
        {
            string text = colorText ?? string.Empty;
            int colon = text.IndexOf(':');
            if (colon >= 0)
            {
                text = text.Substring(colon + 1);
            }
            Color color = Color.Black;
            try
            {
                color = ColorTranslator.FromHtml(text.Trim());
            }
            catch (Exception)
            {
                color = Color.Black;
            }
            Color = color;
        }

        public Color Color { get; set; }
        public override Brush CreateBrush() { return new SolidBrush(Color); }
    }

    public class BaseTextAppearance
    {
        public Font Font { get; set; } = Control.DefaultFont;
        public BrushObject TextBrush { get; set; }
    }
}

namespace DevExpress.XtraGauges.Core.Model
{
    using DevExpress.XtraGauges.Core.Base;
    using DevExpress.XtraGauges.Core.Drawing;

    public enum StateIndicatorShapeType { Default = 0 }
    public enum TickmarkShapeType { Default = 0 }

    public interface IIndicatorState
    {
        string Name { get; set; }
        StateIndicatorShapeType ShapeType { get; set; }
        float StartValue { get; set; }
        float IntervalLength { get; set; }
    }

    public class ScaleIndicatorState : IIndicatorState
    {
        public string Name { get; set; }
        public StateIndicatorShapeType ShapeType { get; set; }
        public float StartValue { get; set; }
        public float IntervalLength { get; set; }
    }

    public interface ILabel
    {
        string Name { get; set; }
        string Text { get; set; }
    }

    public class ScaleLabel : ILabel
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public string FormatString { get; set; }
        public PointF2D Position { get; set; }
        public SizeF Size { get; set; }
        public BaseTextAppearance AppearanceText { get; } = new BaseTextAppearance();
    }

    public class TickmarkOptions
    {
        public string FormatString { get; set; }
        public float ShapeOffset { get; set; }
        public TickmarkShapeType ShapeType { get; set; }
        public bool ShowText { get; set; } = true;
        public bool ShowTick { get; set; } = true;
        public float TextOffset { get; set; }
    }
}

namespace DevExpress.XtraGauges.Win.Gauges.Linear
{
    using DevExpress.XtraGauges.Core.Base;
    using DevExpress.XtraGauges.Core.Drawing;
    using DevExpress.XtraGauges.Core.Model;

    public class LinearScaleComponent : ISupportInitialize
    {
        float value;
        public string Name { get; set; }
        public PointF2D StartPoint { get; set; }
        public PointF2D EndPoint { get; set; }
        public float MinValue { get; set; }
        public float MaxValue { get; set; } = 100f;
        public int MajorTickCount { get; set; }
        public int MinorTickCount { get; set; }
        public TickmarkOptions MajorTickmark { get; } = new TickmarkOptions();
        public TickmarkOptions MinorTickmark { get; } = new TickmarkOptions();
        public BaseTextAppearance AppearanceTickmarkText { get; } = new BaseTextAppearance();
        public List<ILabel> Labels { get; } = new List<ILabel>();
        internal LinearGauge Gauge { get; set; }

        public float Value
        {
            get { return value; }
            set { this.value = Math.Max(MinValue, Math.Min(MaxValue, value)); Gauge?.Changed(); }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LinearScaleStateIndicatorComponent : ISupportInitialize
    {
        public string Name { get; set; }
        public PointF2D Center { get; set; }
        public SizeF Size { get; set; } = new SizeF(20f, 20f);
        public LinearScaleComponent IndicatorScale { get; set; }
        public List<IIndicatorState> States { get; } = new List<IIndicatorState>();
        public int ZOrder { get; set; }

        /// <summary>The first state whose [StartValue, StartValue + IntervalLength] holds the scale's value, or null.</summary>
        public IIndicatorState State
        {
            get
            {
                float v = IndicatorScale == null ? 0f : IndicatorScale.Value;
                foreach (IIndicatorState s in States)
                {
                    if (v >= s.StartValue && v <= s.StartValue + s.IntervalLength)
                    {
                        return s;
                    }
                }
                return null;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LinearGauge : ISupportInitialize
    {
        public string Name { get; set; }
        public Rectangle Bounds { get; set; }
        public GaugeItemList<LinearScaleStateIndicatorComponent> Indicators { get; }
        public GaugeItemList<LinearScaleComponent> Scales { get; }
        internal Control Host { get; set; }

        public LinearGauge()
        {
            Indicators = new GaugeItemList<LinearScaleStateIndicatorComponent>(this);
            Scales = new GaugeItemList<LinearScaleComponent>(this);
        }

        internal void Changed() { Host?.Invalidate(); }

        /// <summary>Draws each indicator as a lamp, lit while its first state is the active one.</summary>
        internal void Draw(Graphics g)
        {
            float sx = Bounds.Width / 125f;
            float sy = Bounds.Height / 250f;
            foreach (LinearScaleStateIndicatorComponent ind in Indicators)
            {
                float w = ind.Size.Width * sx;
                float h = ind.Size.Height * sy;
                RectangleF r = new RectangleF(Bounds.X + ind.Center.X * sx - w / 2, Bounds.Y + ind.Center.Y * sy - h / 2, w, h);
                using (Brush b = new SolidBrush(ind.State != null && ind.States.IndexOf(ind.State) == 0 ? Color.SteelBlue : Color.Gainsboro))
                {
                    g.FillEllipse(b, r);
                }
            }
        }

        public void BeginInit() { }
        public void EndInit() { Changed(); }
    }

    public class GaugeItemList<T> : List<T>
    {
        readonly LinearGauge owner;
        internal GaugeItemList(LinearGauge owner) { this.owner = owner; }

        public new void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                Add(item);
                LinearScaleComponent scale = item as LinearScaleComponent;
                if (scale != null)
                {
                    scale.Gauge = owner;
                }
            }
            owner.Changed();
        }
    }
}

namespace DevExpress.XtraGauges.Win
{
    using DevExpress.XtraGauges.Win.Gauges.Linear;

    public class GaugeCollection : List<LinearGauge>
    {
        readonly GaugeControl owner;
        internal GaugeCollection(GaugeControl owner) { this.owner = owner; }
        public new void Add(LinearGauge gauge) { gauge.Host = owner; base.Add(gauge); owner.Invalidate(); }
    }

    /// <summary>Control that draws its gauges.</summary>
    public class GaugeControl : Control, ISupportInitialize
    {
        public GaugeControl()
        {
            Gauges = new GaugeCollection(this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        public GaugeCollection Gauges { get; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (LinearGauge gauge in Gauges)
            {
                gauge.Draw(e.Graphics);
            }
        }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }
    }
}
