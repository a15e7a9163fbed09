// Replaces DevExpress's DevExpress.Utils, .Utils.Drawing, .LookAndFeel, .Skins, .UserSkins and .Data:
// a small stand-in on WinForms (appearance, tooltips, skins and image lists are plain properties).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

    public class TextOptions
    {
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class AppearanceObject
    {
        public Font Font { get; set; } = Control.DefaultFont;
        public Color ForeColor { get; set; } = Color.Empty;
        public Color BackColor { get; set; } = Color.Empty;
        public Image Image { get; set; }
        public TextOptions TextOptions { get; } = new TextOptions();
        public AppearanceOptions Options { get; } = new AppearanceOptions();

        public Brush GetForeBrush(Drawing.GraphicsCache cache) { return cache.GetSolidBrush(ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor); }
        public Pen GetForePen(Drawing.GraphicsCache cache) { return cache.GetPen(ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor); }

        public StringFormat GetStringFormat()
        {
            StringFormat format = new StringFormat();
            format.Trimming = TextOptions.Trimming == Trimming.EllipsisPath ? StringTrimming.EllipsisPath : StringTrimming.EllipsisCharacter;
            if (TextOptions.WordWrap == WordWrap.NoWrap)
            {
                format.FormatFlags |= StringFormatFlags.NoWrap;
            }
            format.Alignment = TextOptions.HAlignment == HorzAlignment.Center ? StringAlignment.Center : TextOptions.HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
            format.LineAlignment = TextOptions.VAlignment == VertAlignment.Top ? StringAlignment.Near : TextOptions.VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            return format;
        }

        public void DrawString(Drawing.GraphicsCache cache, string text, Rectangle bounds)
        {
            cache.Graphics.DrawString(text, Font, GetForeBrush(cache), bounds, GetStringFormat());
        }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    public class KeyShortcut
    {
        public KeyShortcut(System.Windows.Forms.Keys key) { Key = key; }
        public System.Windows.Forms.Keys Key { get; }
    }

    public class BaseToolTipItem
    {
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public string Text { get; set; }
        public Image Image { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public int LeftIndent { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem
    {
    }

    public class ToolTipSeparatorItem : BaseToolTipItem
    {
    }

    public class SuperToolTip
    {
        public List<BaseToolTipItem> Items { get; } = new List<BaseToolTipItem>();
    }

    /// <summary>Opaque image data as the designer stores it.</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        readonly ImageList list = new ImageList();

        public ImageCollection() { }
        public ImageCollection(IContainer container) { container.Add(this); }

        public ImageList.ImageCollection Images { get { return list.Images; } }
        /// <summary>
        /// Setting this only stores the value in this stub and loads no images into Images, unlike
        /// DevExpress, where assigning ImageStream fills the collection.
        /// </summary>
        public ImageCollectionStreamer ImageStream { get; set; }
        public Color TransparentColor { get { return list.TransparentColor; } set { list.TransparentColor = value; } }
        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                list.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>Graphics with cached brushes and pens.</summary>
    public class GraphicsCache : IDisposable
    {
        readonly Dictionary<Color, SolidBrush> brushes = new Dictionary<Color, SolidBrush>();
        readonly Dictionary<Color, Pen> pens = new Dictionary<Color, Pen>();

        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public GraphicsCache(PaintEventArgs e) : this(e.Graphics) { }

        public Graphics Graphics { get; }

        public Brush GetSolidBrush(Color color)
        {
            SolidBrush b;
            if (!brushes.TryGetValue(color, out b))
            {
                b = new SolidBrush(color);
                brushes[color] = b;
            }
            return b;
        }

        public Pen GetPen(Color color)
        {
            Pen p;
            if (!pens.TryGetValue(color, out p))
            {
                p = new Pen(color);
                pens[color] = p;
            }
            return p;
        }

        public SizeF CalcTextSize(string text, Font font) { return Graphics.MeasureString(text, font); }
        public SizeF CalcTextSize(string text, Font font, StringFormat format, int maxWidth) { return Graphics.MeasureString(text, font, maxWidth, format); }
        public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format) { Graphics.DrawString(text, font, brush, bounds, format); }
        public void FillRectangle(Brush brush, Rectangle bounds) { Graphics.FillRectangle(brush, bounds); }

        public void Dispose()
        {
            foreach (SolidBrush b in brushes.Values)
            {
                b.Dispose();
            }
            foreach (Pen p in pens.Values)
            {
                p.Dispose();
            }
            brushes.Clear();
            pens.Clear();
        }
    }

    public class ObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }
        public GraphicsCache Cache { get; set; }
        public Graphics Graphics { get { return Cache == null ? null : Cache.Graphics; } }
    }

    /// <summary>Draws an element's default look (a filled box with its caption).</summary>
    public class ObjectPainter
    {
        public virtual void DrawObject(ObjectInfoArgs e)
        {
            if (e.Cache == null)
            {
                return;
            }
            e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);
            ControlPaint.DrawBorder(e.Graphics, e.Bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get; set; } = "DevExpress Style";
        public UserLookAndFeel ParentLookAndFeel { get; set; }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) { container.Add(this); }
        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }
}

namespace DevExpress.Skins
{
    public class SkinContainer
    {
        public SkinContainer(string skinName) { SkinName = skinName; }
        public string SkinName { get; }
    }

    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();
        /// <summary>
        /// This does nothing in this stub, unlike DevExpress, where it turns on skinned title bars
        /// for XtraForm windows.
        /// </summary>
        public static void EnableFormSkins() { }

        public List<SkinContainer> Skins { get; } = new List<SkinContainer>();

        internal void Register(params string[] names)
        {
            foreach (string name in names)
            {
                if (!Skins.Exists(s => s.SkinName == name))
                {
                    Skins.Add(new SkinContainer(name));
                }
            }
        }

        SkinManager()
        {
            Register("DevExpress Style", "Office 2007 Blue", "Office 2007 Black", "Office 2007 Silver");
        }
    }
}

namespace DevExpress.UserSkins
{
    public static class OfficeSkins
    {
        public static void Register() { Skins.SkinManager.Default.Register("Office 2010 Blue", "Office 2010 Black", "Office 2010 Silver"); }
    }

    public static class BonusSkins
    {
        public static void Register() { Skins.SkinManager.Default.Register("Caramel", "Money Twins", "Lilian", "iMaginary", "Black", "Blue", "Coffee", "Liquid Sky", "Stardust"); }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() : this(CollectionChangeAction.Refresh, -1) { }
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
        public CollectionChangeAction Action { get; }
        public int ControllerRow { get; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

