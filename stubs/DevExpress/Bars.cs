// Replaces DevExpress's DevExpress.XtraBars and DevExpress.XtraBars.Alerter: a small stand-in on WinForms.
// Bars are shown as a MenuStrip (main menu), ToolStrips and a StatusStrip; clicking an item raises ItemClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    [Flags]
    public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        string caption = string.Empty;
        bool enabled = true;
        BarItemVisibility visibility;
        internal readonly List<ToolStripItem> shown = new List<ToolStripItem>();

        internal BarManager Manager { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public int ImageIndex { get; set; } = -1;
        public Image Glyph { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public object Tag { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; Sync(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Sync(); }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; Sync(); }
        }

        internal bool IsShown { get { return visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime; } }

        public event ItemClickEventHandler ItemClick;

        /// <summary>Raises ItemClick as a click on the item does.</summary>
        public void PerformClick() { PerformClick(null); }

        internal void PerformClick(BarItemLink link)
        {
            if (enabled)
            {
                DevExpress.XtraGrid.GridControl.PostEditors(Manager?.Form);
                OnClick(link);
            }
        }

        protected virtual void OnClick(BarItemLink link)
        {
            ItemClickEventArgs e = new ItemClickEventArgs(this, link);
            ItemClick?.Invoke(this, e);
            if (Manager != null)
            {
                Manager.RaiseItemClick(e);
            }
        }

        internal virtual ToolStripItem CreateStripItem(bool inMenu)
        {
            ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Click += (s, e) => PerformClick(null);
            return item;
        }

        internal void Sync()
        {
            foreach (ToolStripItem item in shown)
            {
                Apply(item);
            }
        }

        internal virtual void Apply(ToolStripItem item)
        {
            item.Text = Caption;
            item.Enabled = enabled;
            item.Visible = IsShown;
            if (Glyph != null)
            {
                item.Image = Glyph;
            }
            else if (ImageIndex >= 0 && Manager != null && Manager.Images is ImageCollection && ImageIndex < ((ImageCollection)Manager.Images).Images.Count)
            {
                item.Image = ((ImageCollection)Manager.Images).Images[ImageIndex];
            }
        }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
    }

    public class BarStaticItem : BarItem
    {
        public bool AutoSize { get; set; } = true;
        /// <summary>
        /// Width is stored but never applied to the label here. DevExpress sizes a static item by
        /// it when auto-sizing is off.
        /// </summary>
        public int Width { get; set; }
        public BorderStyles Border { get; set; }

        internal override ToolStripItem CreateStripItem(bool inMenu)
        {
            ToolStripLabel label = new ToolStripLabel();
            label.Click += (s, e) => PerformClick(null);
            return label;
        }
    }

    public enum BorderStyles { Default, NoBorder, Simple, Flat }

    public class BarEditItem : BarItem
    {
        object editValue;
        public RepositoryItem Edit { get; set; }
        public int Width { get; set; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                {
                    return;
                }
                editValue = value;
                foreach (ToolStripItem item in shown)
                {
                    Show(item);
                }
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>A drop-down list for a combo box edit (its items read when it opens), a bar for a
        /// progress bar, a text box otherwise.</summary>
        internal override ToolStripItem CreateStripItem(bool inMenu)
        {
            RepositoryItemComboBox combo = Edit as RepositoryItemComboBox;
            ToolStripItem item;
            if (combo != null)
            {
                ToolStripComboBox box = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                box.DropDown += (s, e) => Show(box);
                box.MouseEnter += (s, e) => Show(box);
                box.GotFocus += (s, e) => Show(box);
                box.SelectedIndexChanged += (s, e) => { if (box.SelectedItem != null) { EditValue = box.SelectedItem; } };
                item = box;
            }
            else if (Edit is RepositoryItemProgressBar)
            {
                item = new ToolStripProgressBar();
            }
            else
            {
                ToolStripTextBox text = new ToolStripTextBox();
                text.TextChanged += (s, e) => EditValue = text.Text;
                item = text;
            }
            Show(item);
            return item;
        }

        void Show(ToolStripItem item)
        {
            ToolStripComboBox box = item as ToolStripComboBox;
            ToolStripProgressBar bar = item as ToolStripProgressBar;
            if (box != null)
            {
                // The list is refilled only when the combo's items changed: refilling an open list closes it.
                RepositoryItemComboBox combo = (RepositoryItemComboBox)Edit;
                bool same = box.Items.Count == combo.Items.Count;
                for (int i = 0; same && i < box.Items.Count; i++)
                {
                    same = Equals(box.Items[i], combo.Items[i]);
                }
                if (!same)
                {
                    box.Items.Clear();
                    foreach (object entry in combo.Items)
                    {
                        box.Items.Add(entry);
                    }
                }
                if (!Equals(box.SelectedItem, editValue))
                {
                    box.SelectedItem = editValue;
                }
            }
            else if (bar != null)
            {
                bar.Maximum = ((RepositoryItemProgressBar)Edit).Maximum;
                bar.Value = Math.Max(0, Math.Min(bar.Maximum, Convert.ToInt32(editValue ?? 0)));
            }
            else if (item.Text != Convert.ToString(editValue))
            {
                item.Text = Convert.ToString(editValue);
            }
        }

        internal override void Apply(ToolStripItem item)
        {
            item.Enabled = Enabled;
            item.Visible = IsShown;
            item.ToolTipText = Caption;
        }
    }

    public class BarSubItem : BarItem
    {
        public BarSubItem() { ItemLinks = new BarItemLinkCollection(this); }

        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get { return ItemLinks.PersistInfo; } }

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }

        internal override ToolStripItem CreateStripItem(bool inMenu)
        {
            ToolStripDropDownItem item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            BarManager.FillItems(item.DropDownItems, ItemLinks, true);
            return item;
        }

        internal override void Apply(ToolStripItem item)
        {
            base.Apply(item);
        }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
        public string Caption { get { return Item.Caption; } }
        public bool Visible { get; set; } = true;
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    /// <summary>The designer's list of links; adding to it adds the links.</summary>
    public class LinksInfo : List<LinkPersistInfo>
    {
        readonly BarItemLinkCollection owner;
        internal LinksInfo(BarItemLinkCollection owner) { this.owner = owner; }
        public new void Add(LinkPersistInfo info) { base.Add(info); owner.Add(info.Item, info.BeginGroup); }
        public new void AddRange(IEnumerable<LinkPersistInfo> infos) { foreach (LinkPersistInfo info in infos) { Add(info); } }
    }

    public class BarItemLinkCollection : ReadOnlyCollectionBase
    {
        internal BarItemLinkCollection(object owner) { Owner = owner; PersistInfo = new LinksInfo(this); }
        internal object Owner { get; }
        internal LinksInfo PersistInfo { get; }
        internal BarManager Manager { get; set; }

        public BarItemLink this[int index] { get { return (BarItemLink)InnerList[index]; } }

        public BarItemLink Add(BarItem item) { return Add(item, false); }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = new BarItemLink(item, beginGroup);
            InnerList.Add(link);
            Changed();
            return link;
        }

        public void Clear() { InnerList.Clear(); Changed(); }

        void Changed()
        {
            BarManager manager = Manager ?? (Owner as BarItem)?.Manager ?? (Owner as Bar)?.Manager;
            manager?.Rebuild();
        }
    }

    public class OptionsBar
    {
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
    }

    public class Bar : Component
    {
        BarManager manager;

        public Bar() { ItemLinks = new BarItemLinkCollection(this); }

        public BarManager Manager
        {
            get { return manager; }
            internal set { manager = value; ItemLinks.Manager = value; }
        }

        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public bool Visible { get; set; } = true;
        public OptionsBar OptionsBar { get; } = new OptionsBar();
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get { return ItemLinks.PersistInfo; } }
        internal ToolStrip Strip { get; set; }

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
    }

    public class Bars : CollectionBase
    {
        readonly BarManager manager;
        internal Bars(BarManager manager) { this.manager = manager; }
        public Bar this[int index] { get { return (Bar)List[index]; } }
        public Bar this[string name] { get { foreach (Bar bar in List) { if (bar.BarName == name) { return bar; } } return null; } }
        public int Add(Bar bar) { return List.Add(bar); }
        public void AddRange(Bar[] bars) { foreach (Bar bar in bars) { Add(bar); } }
        protected override void OnInsertComplete(int index, object value) { ((Bar)value).Manager = manager; }
    }

    public class BarItems : CollectionBase
    {
        readonly BarManager manager;
        internal BarItems(BarManager manager) { this.manager = manager; }
        public BarItem this[int index] { get { return (BarItem)List[index]; } }
        public BarItem this[string name] { get { foreach (BarItem item in List) { if (item.Name == name) { return item; } } return null; } }
        public int Add(BarItem item) { return List.Contains(item) ? List.IndexOf(item) : List.Add(item); }
        public void AddRange(BarItem[] items) { foreach (BarItem item in items) { Add(item); } }
        protected override void OnInsertComplete(int index, object value) { ((BarItem)value).Manager = manager; }
    }

    public class BarDockControl : Control
    {
        /// <summary>
        /// This stub's dock controls hold nothing: the strips go straight onto the form. In
        /// DevExpress each docked bar is drawn inside the BarDockControl of its side.
        /// </summary>
        public BarDockControl() { Size = Size.Empty; }
        public new DockStyle Dock { get { return base.Dock; } set { base.Dock = value; } }
    }

    /// <summary>Owns the bars and items of a form and shows them as strips on the form.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        int initCount;
        bool built;
        Control form;
        readonly List<ToolStrip> strips = new List<ToolStrip>();

        public BarManager() { Bars = new Bars(this); Items = new BarItems(this); }
        public BarManager(IContainer container) : this() { container.Add(this); }

        public Bars Bars { get; }
        public BarItems Items { get; }
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public object Images { get; set; }
        public int MaxItemId { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public Control Form
        {
            get { return form; }
            set { form = value; if (built) { Rebuild(); } }
        }

        public event ItemClickEventHandler ItemClick;

        internal void RaiseItemClick(ItemClickEventArgs e) { ItemClick?.Invoke(this, e); }

        public int GetNewItemId()
        {
            int id = MaxItemId;
            foreach (BarItem item in Items)
            {
                id = Math.Max(id, item.Id + 1);
            }
            MaxItemId = id + 1;
            return id;
        }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0)
            {
                initCount--;
            }
            if (initCount == 0)
            {
                ForceInitialize();
            }
        }

        public void BeginUpdate() { initCount++; }
        public void EndUpdate() { EndInit(); }

        public void ForceInitialize()
        {
            built = true;
            Rebuild();
        }

        internal void Rebuild()
        {
            if (!built || initCount > 0 || form == null)
            {
                return;
            }
            foreach (BarItem item in Items)
            {
                item.shown.Clear();
            }
            form.SuspendLayout();
            foreach (ToolStrip strip in strips)
            {
                form.Controls.Remove(strip);
                strip.Dispose();
            }
            strips.Clear();
            List<Bar> ordered = new List<Bar>();
            foreach (Bar bar in Bars)
            {
                ordered.Add(bar);
            }
            // Outer rows are added last, so that they dock outside the inner ones.
            ordered.Sort((a, b) => b.DockRow != a.DockRow ? b.DockRow.CompareTo(a.DockRow) : a.DockCol.CompareTo(b.DockCol));
            foreach (Bar bar in ordered)
            {
                // This stub never shows floating (None) or Standalone bars. DevExpress shows a
                // floating bar in its own window and a standalone bar in a
                // StandaloneBarDockControl.
                if (!bar.Visible || bar.DockStyle == BarDockStyle.None || bar.DockStyle == BarDockStyle.Standalone)
                {
                    continue;
                }
                ToolStrip strip = bar == MainMenu ? new MenuStrip() : bar == StatusBar ? new StatusStrip() : new ToolStrip();
                strip.Text = bar.Text;
                // Each bar gets its own strip docked across the whole side. Bars sharing a DockRow
                // therefore sit one per row here, not side by side by DockCol as in DevExpress.
                strip.Dock = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
                FillItems(strip.Items, bar.ItemLinks, bar == MainMenu);
                bar.Strip = strip;
                strips.Add(strip);
                form.Controls.Add(strip);
                if (bar == MainMenu && form is Form && strip is MenuStrip)
                {
                    ((Form)form).MainMenuStrip = (MenuStrip)strip;
                }
            }
            form.ResumeLayout(true);
        }

        internal static void FillItems(ToolStripItemCollection target, BarItemLinkCollection links, bool inMenu)
        {
            foreach (BarItemLink link in links)
            {
                if (link.BeginGroup && target.Count > 0)
                {
                    target.Add(new ToolStripSeparator());
                }
                ToolStripItem item = link.Item.CreateStripItem(inMenu);
                link.Item.shown.Add(item);
                link.Item.Apply(item);
                target.Add(item);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ToolStrip strip in strips)
                {
                    strip.Dispose();
                }
                strips.Clear();
            }
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraBars.Alerter
{
    public enum AlertFormLocation { TopLeft, TopRight, BottomLeft, BottomRight }

    public class AlertInfo
    {
        public AlertInfo(string caption, string text) { Caption = caption; Text = text; }
        public AlertInfo(string caption, string text, Image image) : this(caption, text) { Image = image; }
        public string Caption { get; set; }
        public string Text { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
    }

    public class AlertClickEventArgs : EventArgs
    {
        public AlertClickEventArgs(AlertInfo info, Form alertForm) { Info = info; AlertForm = alertForm; }
        public AlertInfo Info { get; }
        public Form AlertForm { get; }
    }

    public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);

    /// <summary>Shows a small window in a screen corner; a click on it raises AlertClick.</summary>
    public class AlertControl : Component
    {
        public AlertControl() { }
        public AlertControl(IContainer container) { container.Add(this); }

        public bool ShowToolTips { get; set; } = true;
        public AlertFormLocation FormLocation { get; set; } = AlertFormLocation.BottomRight;
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public event AlertClickEventHandler AlertClick;

        public void Show(Form owner, AlertInfo info)
        {
            Form alert = new Form();
            alert.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            alert.ShowInTaskbar = false;
            alert.StartPosition = FormStartPosition.Manual;
            alert.Text = info.Caption;
            alert.Size = new Size(260, 110);
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Text = info.Text;
            label.Image = info.Image;
            label.ImageAlign = ContentAlignment.MiddleLeft;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Cursor = Cursors.Hand;
            label.Click += (s, e) => { AlertClick?.Invoke(this, new AlertClickEventArgs(info, alert)); alert.Close(); };
            alert.Controls.Add(label);
            // Every alert goes to the same corner of the primary screen, so alerts shown together
            // overlap in this stub. DevExpress stacks them.
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            int x = FormLocation == AlertFormLocation.TopLeft || FormLocation == AlertFormLocation.BottomLeft ? area.Left : area.Right - alert.Width;
            int y = FormLocation == AlertFormLocation.TopLeft || FormLocation == AlertFormLocation.TopRight ? area.Top : area.Bottom - alert.Height;
            alert.Location = new Point(x, y);
            Timer timer = new Timer();
            timer.Interval = 7000;
            timer.Tick += (s, e) => { timer.Dispose(); if (!alert.IsDisposed) { alert.Close(); } };
            timer.Start();
            if (owner != null)
            {
                alert.Show(owner);
            }
            else
            {
                alert.Show();
            }
        }

    }
}
