// Replaces DevExpress's DevExpress.XtraTab, .XtraTreeList, .XtraNavBar, .XtraWizard, .XtraRichEdit and
// .XtraGauges: a small stand-in on WinForms (tabs on TabControl, tree on TreeView, nav bar on a
// TreeView of groups and links, wizard pages with Back/Next/Cancel, rich edit on RichTextBox,
// gauges drawn as lamps).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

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
        public XtraTabPage() { UseVisualStyleBackColor = true; }

        public bool PageEnabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }
    }

    /// <summary>Tab control whose page changes can be cancelled (SelectedPageChanging) and that
    /// reports them (SelectedPageChanged).</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        XtraTabPage current;
        bool updating;

        public event TabPageChangingEventHandler SelectedPageChanging;
        public event TabPageChangedEventHandler SelectedPageChanged;

        public XtraTabPage SelectedTabPage
        {
            get { return current ?? SelectedTab as XtraTabPage; }
            set { Select(value); }
        }

        public int SelectedTabPageIndex
        {
            get { return TabPages.IndexOf(SelectedTabPage); }
            set { Select(value >= 0 && value < TabPages.Count ? TabPages[value] as XtraTabPage : null); }
        }

        bool Select(XtraTabPage page)
        {
            XtraTabPage prev = SelectedTabPage;
            if (page != prev)
            {
                TabPageChangingEventArgs changing = new TabPageChangingEventArgs(prev, page);
                SelectedPageChanging?.Invoke(this, changing);
                if (changing.Cancel)
                {
                    return false;
                }
            }
            current = page;
            updating = true;
            SelectedTab = current;
            updating = false;
            if (page != prev)
            {
                SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, page));
            }
            return true;
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            XtraTabPage page = e.TabPage as XtraTabPage;
            if (!updating && page != null && (!page.PageEnabled || !Select(page)))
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
        internal TreeListNode(int id, object[] values)
        {
            Id = id;
            // Only the first value becomes the node's text; DevExpress TreeList shows each value
            // in its own column.
            View = new TreeNode(values != null && values.Length > 0 ? Convert.ToString(values[0]) : string.Empty);
            View.Tag = this;
        }

        internal TreeNode View { get; }
        public int Id { get; }
        public object Tag { get; set; }
        public TreeListNode ParentNode { get; internal set; }
    }
}

namespace DevExpress.XtraTreeList
{
    using DevExpress.XtraTreeList.Nodes;

    public class TreeListHitInfo
    {
        internal TreeListHitInfo(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }

    /// <summary>Tree of nodes (the first value of each is shown), on a TreeView.</summary>
    public class TreeList : UserControl, ISupportInitialize
    {
        readonly TreeView view = new TreeView();
        readonly Dictionary<int, TreeListNode> byId = new Dictionary<int, TreeListNode>();

        public TreeList()
        {
            view.Dock = DockStyle.Fill;
            view.HideSelection = false;
            view.MouseDown += (s, e) => OnMouseDown(e);
            view.MouseUp += (s, e) => OnMouseUp(e);
            view.MouseClick += (s, e) => OnMouseClick(e);
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            Controls.Add(view);
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            TreeListNode node = new TreeListNode(byId.Count, nodeData as object[] ?? (nodeData == null ? null : new[] { nodeData }));
            node.ParentNode = parentNode;
            byId[node.Id] = node;
            (parentNode == null ? view.Nodes : parentNode.View.Nodes).Add(node.View);
            parentNode?.View.Expand();
            return node;
        }

        /// <summary>
        /// stateImageIndex is ignored here; DevExpress shows it as the node's state image.
        /// </summary>
        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
        {
            TreeListNode parent;
            byId.TryGetValue(parentNodeId, out parent);
            TreeListNode node = AppendNode(nodeData, parent);
            node.View.ImageIndex = imageIndex;
            node.View.SelectedImageIndex = selectImageIndex;
            return node;
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            TreeNode hit = view.HitTest(point).Node;
            return new TreeListHitInfo(hit == null ? null : (TreeListNode)hit.Tag);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraNavBar
{
    public class NavBarItem : Component
    {
        string caption = string.Empty;

        public string Name { get; set; } = string.Empty;
        public object Tag { get; set; }
        public Image SmallImage { get; set; }
        internal NavBarControl NavBar { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; NavBar?.Rebuild(); }
        }
    }

    public class NavBarItemLink
    {
        internal NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; }
    }

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; }
    }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarGroup : Component
    {
        bool expanded;

        public NavBarGroup(string caption) { Caption = caption; }

        public string Caption { get; set; }
        public string Name { get; set; } = string.Empty;
        public List<NavBarItemLink> ItemLinks { get; } = new List<NavBarItemLink>();
        internal NavBarControl NavBar { get; set; }

        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; NavBar?.Rebuild(); }
        }

        /// <summary>Adds a new item (also to the control's Items) and its link in this group.</summary>
        public NavBarItemLink AddItem()
        {
            NavBarItemLink link = new NavBarItemLink(new NavBarItem { NavBar = NavBar });
            ItemLinks.Add(link);
            NavBar?.Items.Add(link.Item);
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

        /// <summary>The group with this Name, or null.</summary>
        public NavBarGroup this[string name] { get { return groups.Find(g => g.Name == name); } }

        public NavBarGroup Add(NavBarGroup group)
        {
            group.NavBar = owner;
            groups.Add(group);
            owner.Rebuild();
            return group;
        }

        public IEnumerator GetEnumerator() { return groups.GetEnumerator(); }
    }

    public class OptionsNavPane
    {
        public int ExpandedWidth { get; set; }
    }

    /// <summary>Groups of links shown as a tree; clicking a link raises LinkClicked.</summary>
    public class NavBarControl : UserControl, ISupportInitialize
    {
        readonly TreeView view = new TreeView();

        public NavBarControl()
        {
            Groups = new NavGroupCollection(this);
            view.Dock = DockStyle.Fill;
            view.HideSelection = false;
            view.NodeMouseClick += (s, e) => { if (e.Node.Tag is NavBarItemLink) { view.SelectedNode = e.Node; PerformLinkClick((NavBarItemLink)e.Node.Tag); } };
            Controls.Add(view);
        }

        public NavGroupCollection Groups { get; }
        public List<NavBarItem> Items { get; } = new List<NavBarItem>();
        public NavBarGroup ActiveGroup { get; set; }
        public string ContentButtonHint { get; set; }
        public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();

        public event NavBarLinkEventHandler LinkClicked;

        /// <summary>Raises LinkClicked for the link, as a click on it does.</summary>
        public void PerformLinkClick(NavBarItemLink link) { LinkClicked?.Invoke(this, new NavBarLinkEventArgs(link)); }

        internal void Rebuild()
        {
            view.BeginUpdate();
            view.Nodes.Clear();
            foreach (NavBarGroup group in Groups)
            {
                TreeNode g = view.Nodes.Add(group.Caption);
                foreach (NavBarItemLink link in group.ItemLinks)
                {
                    g.Nodes.Add(link.Item.Caption).Tag = link;
                }
                if (group.Expanded)
                {
                    g.Expand();
                }
            }
            view.EndUpdate();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraWizard
{
    public class WizardPageChangingEventArgs : CancelEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page) { PrevPage = prevPage; Page = page; }
        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; }
    }

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    public class BaseWizardPage : Panel
    {
        public BaseWizardPage() { Dock = DockStyle.Fill; Visible = false; }
    }

    public class WizardPage : BaseWizardPage
    {
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
    }

    public class CompletionWizardPage : BaseWizardPage
    {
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

    /// <summary>Pages shown one at a time above a Back/Next/Cancel row. Moving raises
    /// SelectedPageChanging (cancellable); Next on the last page is Finish: it raises FinishClick,
    /// Cancel raises CancelClick; each closes the form unless a handler cancels.</summary>
    public class WizardControl : Control, ISupportInitialize
    {
        readonly Button backButton = new Button { Text = "< Back" };
        readonly Button nextButton = new Button { Text = "Next >" };
        readonly Button cancelButton = new Button { Text = "Cancel" };
        BaseWizardPage selected;

        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            backButton.Click += (s, e) => SelectedPageIndex--;
            nextButton.Click += (s, e) => { if (SelectedPageIndex == Pages.Count - 1) { PerformFinish(); } else { SelectedPageIndex++; } };
            cancelButton.Click += (s, e) => Close(CancelClick, DialogResult.Cancel);
            buttons.Controls.AddRange(new Control[] { cancelButton, nextButton, backButton });
            Controls.Add(buttons);
        }

        public WizardPageCollection Pages { get; }

        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;

        public int SelectedPageIndex
        {
            get { return selected == null ? -1 : Pages.IndexOf(selected); }
            set
            {
                if (value < 0 || value >= Pages.Count || Pages[value] == selected)
                {
                    return;
                }
                WizardPageChangingEventArgs e = new WizardPageChangingEventArgs(selected, Pages[value]);
                SelectedPageChanging?.Invoke(this, e);
                if (!e.Cancel)
                {
                    selected = Pages[value];
                    ShowSelected();
                }
            }
        }

        internal void PageAdded(BaseWizardPage page)
        {
            if (page.Parent != this)
            {
                Controls.Add(page);
            }
            page.BringToFront();
            selected = selected ?? page;
            ShowSelected();
        }

        void ShowSelected()
        {
            foreach (BaseWizardPage page in Pages)
            {
                page.Visible = page == selected;
            }
            backButton.Enabled = SelectedPageIndex > 0;
            nextButton.Text = SelectedPageIndex == Pages.Count - 1 ? "Finish" : "Next >";
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is BaseWizardPage)
            {
                Pages.Add((BaseWizardPage)e.Control);
            }
        }

        /// <summary>Raises FinishClick; closes the form unless a handler cancels.</summary>
        public void PerformFinish() { Close(FinishClick, DialogResult.OK); }

        void Close(CancelEventHandler handler, DialogResult result)
        {
            CancelEventArgs e = new CancelEventArgs();
            handler?.Invoke(this, e);
            Form form = FindForm();
            if (!e.Cancel && form != null)
            {
                form.DialogResult = result;
                form.Close();
            }
        }

        public void BeginInit() { }
        public void EndInit() { ShowSelected(); }
    }
}

namespace DevExpress.XtraRichEdit
{
    public enum RichEditViewType { Simple, Draft, PrintLayout }

    /// <summary>Text document on a RichTextBox; saving writes plain text or RTF.</summary>
    public class RichEditControl : RichTextBox
    {
        /// <summary>
        /// Stored only: the text box looks the same for every view type, unlike DevExpress, which
        /// switches the document view.
        /// </summary>
        public RichEditViewType ActiveViewType { get; set; }

        /// <summary>
        /// Does nothing in this stub; DevExpress opens a print preview of the document.
        /// </summary>
        public void ShowPrintPreview() { }

        public bool SaveDocumentAs(IWin32Window parent)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                // Only plain text and RTF can be saved here; DevExpress also saves formats such as
                // DOCX and HTML.
                dialog.Filter = "Text (*.txt)|*.txt|Rich Text (*.rtf)|*.rtf";
                if (dialog.ShowDialog(parent) != DialogResult.OK)
                {
                    return false;
                }
                SaveFile(dialog.FileName, dialog.FilterIndex == 2 ? RichTextBoxStreamType.RichText : RichTextBoxStreamType.PlainText);
                return true;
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
    public class SolidBrushObject
    {
        /// <summary>Colour from text: "Color:Name", "Color:#RRGGBB", a name or "#RRGGBB"; otherwise black.</summary>
        public SolidBrushObject(string colorText)
        {
            string text = colorText ?? string.Empty;
            text = text.Substring(text.IndexOf(':') + 1).Trim();
            try
            {
                Color = ColorTranslator.FromHtml(text);
            }
            catch (Exception)
            {
                Color = Color.Black;
            }
        }

        public Color Color { get; }
    }

    public class BaseTextAppearance
    {
        public Font Font { get; set; }
        public SolidBrushObject TextBrush { get; set; }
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
        public float MaxValue { get; set; } = 100f;
        public int MajorTickCount { get; set; }
        public int MinorTickCount { get; set; }
        public TickmarkOptions MajorTickmark { get; } = new TickmarkOptions();
        public TickmarkOptions MinorTickmark { get; } = new TickmarkOptions();
        public BaseTextAppearance AppearanceTickmarkText { get; } = new BaseTextAppearance();
        public List<ILabel> Labels { get; } = new List<ILabel>();
        internal Control Host { get; set; }

        public float Value
        {
            get { return value; }
            set { this.value = Math.Max(0f, Math.Min(MaxValue, value)); Host?.Invalidate(); }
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
                return States.Find(s => v >= s.StartValue && v <= s.StartValue + s.IntervalLength);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LinearGauge : ISupportInitialize
    {
        public string Name { get; set; }
        public Rectangle Bounds { get; set; }
        public List<LinearScaleStateIndicatorComponent> Indicators { get; } = new List<LinearScaleStateIndicatorComponent>();
        public List<LinearScaleComponent> Scales { get; } = new List<LinearScaleComponent>();

        /// <summary>Draws each indicator as a lamp, lit while its first state is the active one.</summary>
        internal void Draw(Graphics g, Control host)
        {
            // Scales, tickmarks and labels are never drawn, and a scale's value shows only through
            // the lamps; DevExpress draws the whole linear gauge.
            Scales.ForEach(s => s.Host = host);
            float sx = Bounds.Width / 125f;
            float sy = Bounds.Height / 250f;
            foreach (LinearScaleStateIndicatorComponent ind in Indicators)
            {
                RectangleF r = new RectangleF(Bounds.X + (ind.Center.X - ind.Size.Width / 2) * sx, Bounds.Y + (ind.Center.Y - ind.Size.Height / 2) * sy, ind.Size.Width * sx, ind.Size.Height * sy);
                // The lamp colours are fixed and the state's ShapeType is ignored, whereas
                // DevExpress draws the shape each state names.
                g.FillEllipse(ind.State != null && ind.States.IndexOf(ind.State) == 0 ? Brushes.SteelBlue : Brushes.Gainsboro, r);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGauges.Win
{
    using DevExpress.XtraGauges.Win.Gauges.Linear;

    /// <summary>Control that draws its gauges.</summary>
    public class GaugeControl : Control
    {
        public GaugeControl() { SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true); }

        public List<LinearGauge> Gauges { get; } = new List<LinearGauge>();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Gauges.ForEach(g => g.Draw(e.Graphics, this));
        }
    }
}
