// Replaces DevExpress's DevExpress.XtraLayout (with .Utils and .Customization): a small stand-in on WinForms.
// A LayoutControl is a panel: controls keep the bounds the designer gives them; items hide/show their
// control (ContentVisible, Visibility) and label items show their text; tabbed groups switch pages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int All { get { return Left; } set { Left = Right = Top = Bottom = value; } }
    }

    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
    public enum LayoutMode { Regular, Flow, Table }
}


namespace DevExpress.XtraLayout
{
    using DevExpress.XtraLayout.Utils;

    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize, UseParentOptionsWithCustomSize }
    public enum TextAlignModeGroup { AlignLocal, AlignWithChildren, UseParentOptions }
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

    public class OptionsToolTip
    {
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
    }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        string text = string.Empty;
        LayoutVisibility visibility;
        bool textVisible = true;

        public string Name { get; set; }
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size TextSize { get; set; }
        public int TextToControlDistance { get; set; }
        public Locations TextLocation { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public Padding Padding { get; set; }
        public Padding Spacing { get; set; }
        public bool AllowHide { get; set; } = true;
        public object Tag { get; set; }
        public OptionsToolTip OptionsToolTip { get; } = new OptionsToolTip();
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public LayoutControlGroup Parent { get; internal set; }
        public Rectangle Bounds { get { return new Rectangle(Location, Size); } }

        public virtual string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; Changed(); }
        }

        public bool TextVisible
        {
            get { return textVisible; }
            set { textVisible = value; Changed(); }
        }

        public LayoutVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; Changed(); }
        }

        public bool Visible { get { return visibility == LayoutVisibility.Always || visibility == LayoutVisibility.OnlyInRuntime; } }

        internal LayoutControl Owner
        {
            get
            {
                BaseLayoutItem item = this;
                while (item.Parent != null)
                {
                    item = item.Parent;
                }
                LayoutControlGroup root = item as LayoutControlGroup;
                return root == null ? null : root.OwnerControl;
            }
        }

        /// <summary>Position of the item inside the LayoutControl (groups add their borders).</summary>
        internal Point AbsoluteLocation
        {
            get
            {
                Point p = Location;
                for (LayoutControlGroup g = Parent; g != null; g = g.Parent)
                {
                    p.Offset(g.Location);
                    if (g.GroupBordersVisible && g.Parent != null)
                    {
                        p.Offset(g.Padding.Left + 2, g.Padding.Top + (g.TextVisible ? 20 : 2));
                    }
                }
                return p;
            }
        }

        internal bool ShownInParents
        {
            get
            {
                for (BaseLayoutItem item = this; item != null; item = item.Parent)
                {
                    if (!item.Visible)
                    {
                        return false;
                    }
                    TabbedControlGroup tabs = item.Parent as TabbedControlGroup;
                    if (tabs != null && tabs.SelectedTabPage != item)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        protected void Changed()
        {
            Owner?.UpdateItems();
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        public void Update() { Changed(); Owner?.Update(); }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        Control control;
        bool contentVisible = true;

        public LayoutControlItem() { }
        public LayoutControlItem(LayoutControl layoutControl, Control control) { Control = control; layoutControl?.Root.Items.Add(this); }

        public Control Control
        {
            get { return control; }
            set { control = value; Changed(); }
        }

        public bool ContentVisible
        {
            get { return contentVisible; }
            set { contentVisible = value; Changed(); }
        }

        public ContentAlignment ControlAlignment { get; set; }
        public int ImageIndex { get; set; } = -1;
        public Image Image { get; set; }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
    }

    public class SplitterItem : BaseLayoutItem
    {
    }

    /// <summary>An item that shows only its text.</summary>
    public class SimpleLabelItem : BaseLayoutItem
    {
        internal Label label;
    }

    public class LayoutGroupItemCollection : CollectionBase
    {
        readonly LayoutControlGroup owner;
        internal LayoutGroupItemCollection(LayoutControlGroup owner) { this.owner = owner; }
        public BaseLayoutItem this[int index] { get { return (BaseLayoutItem)List[index]; } }
        public int Add(BaseLayoutItem item) { return List.Add(item); }
        public void AddRange(BaseLayoutItem[] items) { foreach (BaseLayoutItem item in items) { Add(item); } }
        public bool Contains(BaseLayoutItem item) { return List.Contains(item); }
        public int IndexOf(BaseLayoutItem item) { return List.IndexOf(item); }
        public void Remove(BaseLayoutItem item) { List.Remove(item); }
        protected override void OnInsertComplete(int index, object value) { ((BaseLayoutItem)value).Parent = owner; owner.Owner?.UpdateItems(); }
        protected override void OnRemoveComplete(int index, object value) { ((BaseLayoutItem)value).Parent = null; owner.Owner?.UpdateItems(); }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        bool enabled = true;
        bool expanded = true;

        public LayoutControlGroup() { Items = new LayoutGroupItemCollection(this); }

        internal LayoutControl OwnerControl { get; set; }
        public LayoutGroupItemCollection Items { get; }
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public TextAlignModeGroup TextAlignMode { get; set; }
        public LayoutMode LayoutMode { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed(); }
        }

        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; Changed(); }
        }

        internal bool EnabledInParents
        {
            get
            {
                for (LayoutControlGroup g = this; g != null; g = g.Parent)
                {
                    if (!g.Enabled)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public LayoutControlItem AddItem(string text, Control control)
        {
            LayoutControlItem item = new LayoutControlItem();
            item.Text = text;
            item.Control = control;
            Items.Add(item);
            return item;
        }

        public BaseLayoutItem AddItem(BaseLayoutItem item) { Items.Add(item); return item; }

        public LayoutControlGroup AddGroup(string text)
        {
            LayoutControlGroup group = new LayoutControlGroup();
            group.Text = text;
            Items.Add(group);
            return group;
        }

        internal IEnumerable<BaseLayoutItem> AllItems()
        {
            foreach (BaseLayoutItem item in Items)
            {
                yield return item;
                LayoutControlGroup group = item as LayoutControlGroup;
                if (group != null)
                {
                    foreach (BaseLayoutItem child in group.AllItems())
                    {
                        yield return child;
                    }
                }
            }
        }
    }

    public class TabbedControlGroup : LayoutControlGroup
    {
        LayoutControlGroup selected;

        public TabbedControlGroup() { TabPages = new LayoutGroupItemCollection(this); }

        public LayoutGroupItemCollection TabPages { get; }
        public event LayoutTabPageChangedEventHandler SelectedPageChanged;

        public LayoutControlGroup SelectedTabPage
        {
            get { return selected ?? (TabPages.Count > 0 ? (LayoutControlGroup)TabPages[0] : null); }
            set
            {
                LayoutControlGroup old = SelectedTabPage;
                selected = value;
                Changed();
                if (old != value)
                {
                    SelectedPageChanged?.Invoke(this, new LayoutTabPageChangedEventArgs(old, value));
                }
            }
        }

        public int SelectedTabPageIndex
        {
            get { return SelectedTabPage == null ? -1 : TabPages.IndexOf(SelectedTabPage); }
            set { SelectedTabPage = value >= 0 && value < TabPages.Count ? (LayoutControlGroup)TabPages[value] : null; }
        }

        public LayoutControlGroup AddTabPage(string text)
        {
            LayoutControlGroup page = new LayoutControlGroup();
            page.Text = text;
            TabPages.Add(page);
            return page;
        }
    }

    public class LayoutTabPageChangedEventArgs : EventArgs
    {
        public LayoutTabPageChangedEventArgs(LayoutControlGroup prevPage, LayoutControlGroup page) { PrevPage = prevPage; Page = page; }
        public LayoutControlGroup PrevPage { get; }
        public LayoutControlGroup Page { get; }
    }

    public delegate void LayoutTabPageChangedEventHandler(object sender, LayoutTabPageChangedEventArgs e);

    public class OptionsView
    {
    }

    public class OptionsItemText
    {
        public int TextToControlDistance { get; set; }
        public TextAlignModeGroup TextAlignMode { get; set; }
    }

    /// <summary>Panel that holds the controls of its items; tab pages of tabbed groups get a tab strip.</summary>
    public class LayoutControl : Panel, ISupportInitialize
    {
        LayoutControlGroup root;
        int initCount;
        readonly Dictionary<TabbedControlGroup, TabControl> tabStrips = new Dictionary<TabbedControlGroup, TabControl>();

        public LayoutControl()
        {
            Root = new LayoutControlGroup();
        }

        public LayoutControlGroup Root
        {
            get { return root; }
            set
            {
                if (root != null)
                {
                    root.OwnerControl = null;
                }
                root = value;
                if (root != null)
                {
                    root.OwnerControl = this;
                }
                UpdateItems();
            }
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public OptionsView OptionsView { get; } = new OptionsView();
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();

        public LayoutControlItem AddItem(string text, Control control) { Controls.Add(control); return Root.AddItem(text, control); }
        public LayoutControlGroup AddGroup(string text) { return Root.AddGroup(text); }

        public IEnumerable<BaseLayoutItem> Items { get { return root == null ? new BaseLayoutItem[0] : root.AllItems(); } }

        public LayoutControlItem GetItemByControl(Control control)
        {
            foreach (BaseLayoutItem item in Items)
            {
                LayoutControlItem ci = item as LayoutControlItem;
                if (ci != null && ci.Control == control)
                {
                    return ci;
                }
            }
            return null;
        }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0)
            {
                initCount--;
            }
            UpdateItems();
        }

        public void BeginUpdate() { initCount++; }
        public void EndUpdate() { EndInit(); }
        public void BestFit() { }

        /// <summary>Shows, hides and enables the item controls, places label items and tab strips.</summary>
        internal void UpdateItems()
        {
            if (initCount > 0 || root == null)
            {
                return;
            }
            foreach (BaseLayoutItem item in Items)
            {
                bool shown = item.ShownInParents;
                LayoutControlItem ci = item as LayoutControlItem;
                if (ci != null && ci.Control != null)
                {
                    if (ci.Control.Parent == null)
                    {
                        Controls.Add(ci.Control);
                    }
                    if (ci.Control.Bounds.IsEmpty && !ci.Size.IsEmpty)
                    {
                        Point p = ci.AbsoluteLocation;
                        int textWidth = ci.TextVisible ? ci.TextSize.Width + ci.TextToControlDistance : 0;
                        ci.Control.Bounds = new Rectangle(p.X + textWidth, p.Y, Math.Max(10, ci.Size.Width - textWidth), ci.Size.Height);
                    }
                    ci.Control.Visible = shown && ci.ContentVisible;
                    if (ci.Parent != null)
                    {
                        ci.Control.Enabled = ci.Parent.EnabledInParents;
                    }
                }
                SimpleLabelItem si = item as SimpleLabelItem;
                if (si != null)
                {
                    if (si.label == null)
                    {
                        si.label = new Label();
                        si.label.AutoEllipsis = true;
                        Controls.Add(si.label);
                    }
                    si.label.Bounds = new Rectangle(si.AbsoluteLocation, si.Size.IsEmpty ? new Size(200, 17) : si.Size);
                    si.label.Text = si.Text;
                    si.label.Font = si.AppearanceItemCaption.Font;
                    si.label.Visible = shown;
                }
                TabbedControlGroup tabs = item as TabbedControlGroup;
                if (tabs != null)
                {
                    UpdateTabStrip(tabs, shown);
                }
            }
        }

        void UpdateTabStrip(TabbedControlGroup tabs, bool shown)
        {
            TabControl strip;
            if (!tabStrips.TryGetValue(tabs, out strip))
            {
                strip = new TabControl();
                strip.Height = 22;
                strip.SelectedIndexChanged += (s, e) => { if (strip.SelectedIndex >= 0 && strip.SelectedIndex != tabs.SelectedTabPageIndex) { tabs.SelectedTabPageIndex = strip.SelectedIndex; } };
                tabStrips[tabs] = strip;
                Controls.Add(strip);
            }
            Point p = tabs.AbsoluteLocation;
            strip.Bounds = new Rectangle(p.X, p.Y, Math.Max(50, tabs.Size.Width), 22);
            if (strip.TabPages.Count != tabs.TabPages.Count)
            {
                strip.TabPages.Clear();
                foreach (BaseLayoutItem page in tabs.TabPages)
                {
                    strip.TabPages.Add(page.Text);
                }
            }
            for (int i = 0; i < tabs.TabPages.Count; i++)
            {
                strip.TabPages[i].Text = tabs.TabPages[i].Text;
            }
            if (tabs.SelectedTabPageIndex >= 0 && strip.SelectedIndex != tabs.SelectedTabPageIndex)
            {
                strip.SelectedIndex = tabs.SelectedTabPageIndex;
            }
            strip.Visible = shown;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
        }
    }
}
