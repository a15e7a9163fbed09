// Replaces DevExpress's DevExpress.XtraLayout (with .Utils): a small stand-in on WinForms.
// A LayoutControl is a panel: controls keep the bounds the designer gives them (an item's control
// without bounds is placed at the item's position); items show their text left of their control,
// hide or show it (ContentVisible, the selected page of a tabbed group) and label items show their text.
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
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    using DevExpress.XtraLayout.Utils;

    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize, UseParentOptionsWithCustomSize }
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

    public class OptionsToolTip
    {
        public string ToolTip { get; set; }
    }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        string text = string.Empty;
        bool textVisible = true;
        internal Label label;

        public string Name { get; set; }
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size TextSize { get; set; }
        public int TextToControlDistance { get; set; }
        /// <summary>
        /// Stored only: this stub always puts the text left of its control, whereas DevExpress
        /// places it on the side this property names.
        /// </summary>
        public Locations TextLocation { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        /// <summary>
        /// MinSize, MaxSize and the size constraints are kept but never read here, so they limit
        /// nothing; in DevExpress they bound the item's size.
        /// </summary>
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public Padding Padding { get; set; }
        public Padding Spacing { get; set; }
        public bool AllowHide { get; set; } = true;
        public object Tag { get; set; }
        /// <summary>
        /// The tooltip text is stored but never shown in this stub, unlike DevExpress, which shows
        /// it over the item.
        /// </summary>
        public OptionsToolTip OptionsToolTip { get; } = new OptionsToolTip();
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        internal LayoutControlGroup Parent { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; Changed(); }
        }

        public bool TextVisible
        {
            get { return textVisible; }
            set { textVisible = value; Changed(); }
        }

        internal LayoutControl Owner
        {
            get
            {
                BaseLayoutItem item = this;
                while (item.Parent != null)
                {
                    item = item.Parent;
                }
                return item is LayoutControlGroup ? ((LayoutControlGroup)item).OwnerControl : null;
            }
        }

        /// <summary>Position of the item inside the LayoutControl (bordered groups add their frame).</summary>
        internal Point AbsoluteLocation
        {
            get
            {
                Point p = Location;
                for (LayoutControlGroup g = Parent; g != null; g = g.Parent)
                {
                    p.Offset(g.Location);
                    if (g.GroupBordersVisible && g.Parent != null && !(g.Parent is TabbedControlGroup))
                    {
                        p.Offset(g.Padding.Left + 2, g.Padding.Top + (g.TextVisible ? 20 : 2));
                    }
                    else if (g.Parent is TabbedControlGroup)
                    {
                        p.Offset(2, 24);
                    }
                }
                return p;
            }
        }

        /// <summary>False when the item sits on a page of a tabbed group that is not selected.</summary>
        internal bool Shown
        {
            get
            {
                for (BaseLayoutItem item = this; item.Parent != null; item = item.Parent)
                {
                    TabbedControlGroup tabs = item.Parent as TabbedControlGroup;
                    if (tabs != null && tabs.SelectedTabPage != item)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        protected void Changed() { Owner?.UpdateItems(); }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Repaints the whole layout at once, as one window would (the loading windows call it
        /// without a message loop).</summary>
        public void Update()
        {
            Changed();
            LayoutControl owner = Owner;
            if (owner != null)
            {
                foreach (BaseLayoutItem item in owner.Root.AllItems())
                {
                    item.label?.Refresh();
                }
            }
        }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        Control control;
        bool contentVisible = true;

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
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
    }

    /// <summary>An item that shows only its text.</summary>
    public class SimpleLabelItem : BaseLayoutItem
    {
    }

    public class LayoutGroupItemCollection : CollectionBase
    {
        readonly LayoutControlGroup owner;
        internal LayoutGroupItemCollection(LayoutControlGroup owner) { this.owner = owner; }
        public BaseLayoutItem this[int index] { get { return (BaseLayoutItem)List[index]; } }
        public int Add(BaseLayoutItem item) { return List.Add(item); }
        public void AddRange(BaseLayoutItem[] items) { foreach (BaseLayoutItem item in items) { Add(item); } }
        public int IndexOf(BaseLayoutItem item) { return List.IndexOf(item); }
        protected override void OnInsertComplete(int index, object value) { ((BaseLayoutItem)value).Parent = owner; owner.Owner?.UpdateItems(); }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        bool enabled = true;

        public LayoutControlGroup() { Items = new LayoutGroupItemCollection(this); }

        internal LayoutControl OwnerControl { get; set; }
        public LayoutGroupItemCollection Items { get; }
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed(); }
        }

        internal bool EnabledInParents { get { return enabled && (Parent == null || Parent.EnabledInParents); } }

        public LayoutControlItem AddItem(string text, Control control)
        {
            LayoutControlItem item = new LayoutControlItem();
            item.Text = text;
            item.Control = control;
            Items.Add(item);
            return item;
        }

        /// <summary>This group's items and pages, and all below them.</summary>
        internal IEnumerable<BaseLayoutItem> AllItems()
        {
            ArrayList children = new ArrayList(Items);
            if (this is TabbedControlGroup)
            {
                children.AddRange(((TabbedControlGroup)this).TabPages);
            }
            foreach (BaseLayoutItem item in children)
            {
                yield return item;
                if (item is LayoutControlGroup)
                {
                    foreach (BaseLayoutItem child in ((LayoutControlGroup)item).AllItems())
                    {
                        yield return child;
                    }
                }
            }
        }
    }

    /// <summary>A group whose child groups are pages; only the selected page's items are shown.</summary>
    public class TabbedControlGroup : LayoutControlGroup
    {
        LayoutControlGroup selected;

        public TabbedControlGroup() { TabPages = new LayoutGroupItemCollection(this); }

        public LayoutGroupItemCollection TabPages { get; }

        public LayoutControlGroup SelectedTabPage
        {
            get { return selected ?? (TabPages.Count > 0 ? (LayoutControlGroup)TabPages[0] : null); }
            set { selected = value; Changed(); }
        }

        public int SelectedTabPageIndex
        {
            get { return TabPages.IndexOf(SelectedTabPage); }
            set { SelectedTabPage = value >= 0 && value < TabPages.Count ? (LayoutControlGroup)TabPages[value] : null; }
        }
    }

    /// <summary>Panel that holds the controls of its items; tabbed groups get a tab strip.</summary>
    public class LayoutControl : Panel, ISupportInitialize
    {
        LayoutControlGroup root;
        int initCount;
        readonly Dictionary<TabbedControlGroup, TabControl> tabStrips = new Dictionary<TabbedControlGroup, TabControl>();
        readonly Dictionary<Control, int> rightMargins = new Dictionary<Control, int>();

        public LayoutControl()
        {
            AutoScroll = true;
            Root = new LayoutControlGroup();
        }

        public LayoutControlGroup Root
        {
            get { return root; }
            set
            {
                root = value;
                root.OwnerControl = this;
                UpdateItems();
            }
        }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            initCount = Math.Max(0, initCount - 1);
            UpdateItems();
            StretchEditors();
        }

        /// <summary>Editors with nothing to their right follow the layout's width (keeping their right
        /// margin), as the real layout sizes its items to the control.</summary>
        void StretchEditors()
        {
            foreach (Control c in Controls)
            {
                if (!(c is XtraEditors.BaseEdit || c is Label) || c is XtraEditors.CheckEdit || c.Right > Width)
                {
                    continue;
                }
                bool last = true;
                foreach (Control other in Controls)
                {
                    last &= other == c || other.Left < c.Right || other.Top >= c.Bottom || other.Bottom <= c.Top;
                }
                if (last)
                {
                    rightMargins[c] = Width - c.Right;
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            foreach (KeyValuePair<Control, int> entry in rightMargins)
            {
                entry.Key.Width = Math.Max(20, Width - entry.Value - entry.Key.Left);
            }
        }

        /// <summary>Shows, hides and enables the item controls; places text labels and tab strips.</summary>
        internal void UpdateItems()
        {
            if (initCount > 0)
            {
                return;
            }
            foreach (BaseLayoutItem item in root.AllItems())
            {
                bool shown = item.Shown;
                LayoutControlItem ci = item as LayoutControlItem;
                Control control = ci == null ? null : ci.Control;
                Rectangle textBounds = Rectangle.Empty;
                if (control != null)
                {
                    if (control.Parent == null)
                    {
                        Controls.Add(control);
                    }
                    int textWidth = !ci.TextVisible || ci.Text.Length == 0 ? 0 : ci.TextSize.Width > 0 ? ci.TextSize.Width : TextRenderer.MeasureText(ci.Text, Font).Width;
                    Point p = ci.AbsoluteLocation;
                    // A control gets bounds from its item only when its own bounds are empty, or
                    // when it sits at the origin and the item does not. DevExpress instead always
                    // places each control from its layout item.
                    if (!ci.Size.IsEmpty && (control.Bounds.IsEmpty || (control.Location.IsEmpty && !p.IsEmpty)))
                    {
                        control.Bounds = new Rectangle(p.X + textWidth + ci.TextToControlDistance, p.Y, Math.Max(10, ci.Size.Width - textWidth - ci.TextToControlDistance), ci.Size.Height);
                    }
                    control.Visible = shown && ci.ContentVisible;
                    control.Enabled = ci.Parent == null || ci.Parent.EnabledInParents;
                    if (textWidth > 0)
                    {
                        textBounds = new Rectangle(control.Left - textWidth - Math.Max(2, ci.TextToControlDistance), control.Top, textWidth, Math.Min(control.Height, 24));
                    }
                }
                else if (item is SimpleLabelItem)
                {
                    textBounds = new Rectangle(item.AbsoluteLocation, item.Size.IsEmpty ? new Size(200, 17) : item.Size);
                }
                if (!textBounds.IsEmpty && item.label == null)
                {
                    item.label = new Label { AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft };
                    Controls.Add(item.label);
                }
                if (item.label != null)
                {
                    item.label.Bounds = textBounds;
                    item.label.Text = item.Text;
                    item.label.Font = item.AppearanceItemCaption.Font;
                    item.label.Visible = shown && !textBounds.IsEmpty && (ci == null || ci.ContentVisible);
                }
                if (item is TabbedControlGroup)
                {
                    UpdateTabStrip((TabbedControlGroup)item, shown);
                }
            }
        }

        void UpdateTabStrip(TabbedControlGroup tabs, bool shown)
        {
            TabControl strip;
            if (!tabStrips.TryGetValue(tabs, out strip))
            {
                strip = new TabControl();
                strip.SelectedIndexChanged += (s, e) => { if (strip.SelectedIndex >= 0 && strip.SelectedIndex != tabs.SelectedTabPageIndex) { tabs.SelectedTabPageIndex = strip.SelectedIndex; } };
                tabStrips[tabs] = strip;
                Controls.Add(strip);
            }
            strip.Bounds = new Rectangle(tabs.AbsoluteLocation, new Size(Math.Max(50, tabs.Size.Width), 22));
            while (strip.TabPages.Count < tabs.TabPages.Count)
            {
                strip.TabPages.Add(string.Empty);
            }
            for (int i = 0; i < tabs.TabPages.Count; i++)
            {
                strip.TabPages[i].Text = tabs.TabPages[i].Text;
            }
            if (strip.SelectedIndex != tabs.SelectedTabPageIndex && tabs.SelectedTabPageIndex >= 0)
            {
                strip.SelectedIndex = tabs.SelectedTabPageIndex;
            }
            strip.Visible = shown;
        }
    }
}
