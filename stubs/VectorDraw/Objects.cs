// Stand-in for the VectorDraw CAD engine (document model only, no rendering): the document and its value objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Serialize;

namespace VectorDraw.Professional.vdObjects
{
    /// <summary>A drawing: its tables, layouts, selections and settings.</summary>
    public class vdDocument
    {
        public delegate void GenericErrorEventHandler(object sender, string memberName, string errorMessage);

        public event GenericErrorEventHandler GenericError;

        private vdLayer activeLayer;

        public vdDocument()
        {
            Layers = new vdLayers(this);
            TextStyles = new vdTextstyles(this);
            Blocks = new vdBlocks(this);
            Selections = new vdSelections(this);
            Palette = new vdPalette();
            UndoHistory = new vdUndoHistory();
            CommandAction = new vdCommandAction(this);
            activeLayer = Layers.Add("0");
            ActiveTextStyle = TextStyles.Add("Standard");
            Model = new vdLayout();
            Model.SetUnRegisterDocument(this);
            Model.Name = "Model";
            ActiveLayOut = Model;
            PointStyleSize = 1.0;
            ShowUCSAxis = true;
            EnableToolTips = true;
        }

        public vdBlocks Blocks { get; private set; }

        public vdLayers Layers { get; private set; }

        public vdTextstyles TextStyles { get; private set; }

        public vdSelections Selections { get; private set; }

        public vdLayout Model { get; private set; }

        public vdLayout ActiveLayOut { get; set; }

        /// <summary>The layer new figures get from setDocumentDefaults; a null value is ignored.</summary>
        public vdLayer ActiveLayer
        {
            get { return activeLayer; }
            set
            {
                if (value != null)
                {
                    activeLayer = value;
                }
            }
        }

        public vdTextstyle ActiveTextStyle { get; set; }

        public vdPalette Palette { get; set; }

        public vdUndoHistory UndoHistory { get; private set; }

        private vdActionControl actionControl;

        /// <summary>Made on first use (a control needs a display under Mono).</summary>
        public vdActionControl ActionControl
        {
            get
            {
                if (actionControl == null)
                {
                    actionControl = new vdActionControl();
                }
                return actionControl;
            }
        }

        public vdCommandAction CommandAction { get; private set; }

        public int PointStyleMode { get; set; }

        public double PointStyleSize { get; set; }

        public bool SnapMode { get; set; }

        public bool ShowUCSAxis { get; set; }

        public bool EnableToolTips { get; set; }

        public string FileName { get; set; }

        /// <summary>The last text handed to Prompt.</summary>
        public string PromptText { get; private set; }

        /// <summary>The view set by the 3D view commands ("Top", "NW", "Rotate").</summary>
        public string ViewDirection { get; internal set; }

        public int RedrawCount { get; private set; }

        public void Prompt(string text)
        {
            PromptText = text;
        }

        public void Redraw(bool force)
        {
            RedrawCount++;
        }

        /// <summary>Drops the figures marked Deleted from the layouts and blocks.</summary>
        public void ClearEraseItems()
        {
            Model.Entities.RemoveDeleted();
            if (ActiveLayOut != null)
            {
                ActiveLayOut.Entities.RemoveDeleted();
            }
            foreach (vdBlock block in Blocks)
            {
                block.Entities.RemoveDeleted();
            }
        }

        /// <summary>Writes the model space of the drawing, with the blocks it uses, to a text file.</summary>
        public bool SaveAs(string fileName)
        {
            try
            {
                DrawingFile.Write(fileName, "Model", new gPoint(), ActiveLayOut.Entities);
                FileName = fileName;
                return true;
            }
            catch (Exception ex)
            {
                RaiseGenericError("SaveAs", ex.Message);
                return false;
            }
        }

        internal void RaiseGenericError(string memberName, string message)
        {
            GenericErrorEventHandler handler = GenericError;
            if (handler != null)
            {
                handler(this, memberName, message);
            }
        }
    }

    /// <summary>Holds the running action (a control, as callers read it as one); its Name is the action's class name, none running is "VdNullActionCommand".</summary>
    public class vdActionControl : System.Windows.Forms.Control
    {
        public const string NullActionName = "VdNullActionCommand";

        private readonly Stack<string> running = new Stack<string>();

        public vdActionControl()
        {
            Name = NullActionName;
        }

        /// <summary>Starts an action named by its class name.</summary>
        public void Begin(string actionClassName)
        {
            running.Push(actionClassName);
            Name = actionClassName;
        }

        public void End()
        {
            if (running.Count != 0)
            {
                running.Pop();
            }
            Name = running.Count == 0 ? NullActionName : running.Peek();
        }
    }

    /// <summary>Undo groups: a begin call opens a group, an end call closes the innermost one.</summary>
    public class vdUndoHistory
    {
        private readonly Stack<string> open = new Stack<string>();
        private readonly List<string> closed = new List<string>();

        public int OpenGroupCount
        {
            get { return open.Count; }
        }

        public IList<string> ClosedGroups
        {
            get { return closed.AsReadOnly(); }
        }

        public void StoreUndoGroup(bool begin, string name)
        {
            if (begin)
            {
                open.Push(name);
            }
            else if (open.Count != 0)
            {
                closed.Add(open.Pop());
            }
        }
    }

    /// <summary>The commands of a document, run at once on the model (no user input).</summary>
    public class vdCommandAction
    {
        private readonly vdDocument document;

        public vdCommandAction(vdDocument document)
        {
            this.document = document;
        }

        public int RegenCount { get; private set; }

        public string LastZoom { get; private set; }

        public int CancelCount { get; private set; }

        /// <summary>
        /// Adds an insert of the named block to the active layout with the block's attribute
        /// definitions turned into attributes. A null point inserts at the origin.
        /// </summary>
        public bool CmdInsert(string blockName, gPoint insertionPoint, double xScale, double yScale, double rotation)
        {
            vdBlock block = document.Blocks.FindName(blockName);
            if (block == null)
            {
                document.RaiseGenericError("CmdInsert", "Block not found: " + blockName);
                return false;
            }
            vdInsert insert = new vdInsert();
            insert.SetUnRegisterDocument(document);
            insert.setDocumentDefaults();
            insert.Block = block;
            insert.InsertionPoint = insertionPoint == null ? new gPoint() : new gPoint(insertionPoint);
            insert.Xscale = xScale;
            insert.Yscale = yScale;
            insert.Rotation = rotation;
            insert.CreateDefaultAttributes();
            document.ActiveLayOut.Entities.AddItem(insert);
            return true;
        }

        /// <summary>Moves the figures by to - from; without a target point nothing moves.</summary>
        public bool CmdMove(object items, gPoint from, gPoint to)
        {
            IEnumerable figures = items as IEnumerable;
            if (figures == null || from == null || to == null)
            {
                return false;
            }
            Matrix m = new Matrix();
            m.TranslateMatrix(to.x - from.x, to.y - from.y, to.z - from.z);
            foreach (object item in figures)
            {
                vdFigure figure = item as vdFigure;
                if (figure != null)
                {
                    figure.Transformby(m);
                }
            }
            return true;
        }

        /// <summary>Writes the named block (with the blocks it uses) to a text file, relative to origin.</summary>
        public bool CmdWriteBlock(string blockName, gPoint origin, string fileName)
        {
            vdBlock block = document.Blocks.FindName(blockName);
            if (block == null)
            {
                document.RaiseGenericError("CmdWriteBlock", "Block not found: " + blockName);
                return false;
            }
            try
            {
                DrawingFile.Write(fileName, block.Name, origin ?? new gPoint(), block.Entities);
                return true;
            }
            catch (Exception ex)
            {
                document.RaiseGenericError("CmdWriteBlock", ex.Message);
                return false;
            }
        }

        public void RegenAll()
        {
            RegenCount++;
        }

        public void Zoom(string mode, object point1, object point2)
        {
            LastZoom = mode;
        }

        public void Cancel()
        {
            CancelCount++;
            document.ActionControl.End();
        }

        public static void View3D_VTop(vdDocument document)
        {
            document.ViewDirection = "Top";
        }

        public static void View3D_VINW(vdDocument document)
        {
            document.ViewDirection = "NW";
        }

        public static void View3D_Vrot(vdDocument document)
        {
            document.ViewDirection = "Rotate";
        }
    }

    /// <summary>A named extra value on a figure.</summary>
    public class vdXProperty
    {
        public string Name { get; set; }

        public object PropValue { get; set; }
    }

    public class vdXProperties : IEnumerable<vdXProperty>
    {
        private readonly List<vdXProperty> items = new List<vdXProperty>();

        public int Count
        {
            get { return items.Count; }
        }

        public vdXProperty this[int index]
        {
            get { return items[index]; }
        }

        public vdXProperty Add(string name)
        {
            vdXProperty property = new vdXProperty();
            property.Name = name;
            items.Add(property);
            return property;
        }

        public vdXProperty FindName(string name)
        {
            foreach (vdXProperty property in items)
            {
                if (string.Equals(property.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return property;
                }
            }
            return null;
        }

        public IEnumerator<vdXProperty> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>A polyline vertex; Bulge is tan(sweep/4) of the segment that starts here (positive = counter-clockwise).</summary>
    public class Vertex : gPoint
    {
        public double Bulge;

        public Vertex()
        {
        }

        public Vertex(gPoint point)
            : base(point)
        {
        }

        public Vertex(gPoint point, double bulge)
            : base(point)
        {
            Bulge = bulge;
        }

        public Vertex(double x, double y, double z, double bulge)
            : base(x, y, z)
        {
            Bulge = bulge;
        }
    }

    public class Vertexes : List<Vertex>
    {
        public Vertexes()
        {
        }

        public void Add(gPoint point)
        {
            Vertex vertex = point as Vertex;
            base.Add(vertex != null ? new Vertex(vertex, vertex.Bulge) : new Vertex(point));
        }

        public void Add(gPoint point, double bulge)
        {
            base.Add(new Vertex(point, bulge));
        }

        public gPoints GetPoints()
        {
            gPoints points = new gPoints();
            foreach (Vertex v in this)
            {
                points.Add(new gPoint(v));
            }
            return points;
        }
    }

    public class vdHatchProperties
    {
        public vdHatchProperties()
        {
            FillColor = new vdColor();
        }

        public vdHatchProperties(VdConstFill fillMode)
            : this()
        {
            FillMode = fillMode;
        }

        public VdConstFill FillMode { get; set; }

        public vdColor FillColor { get; set; }
    }

    /// <summary>The 256 AutoCAD colour indices and the background colour.</summary>
    public class vdPalette : IEnumerable<Color>
    {
        private readonly Color[] colors = new Color[256];

        public vdPalette()
        {
            Color[] basic = { Color.Black, Color.FromArgb(255, 0, 0), Color.FromArgb(255, 255, 0), Color.FromArgb(0, 255, 0), Color.FromArgb(0, 255, 255), Color.FromArgb(0, 0, 255), Color.FromArgb(255, 0, 255), Color.FromArgb(255, 255, 255), Color.FromArgb(128, 128, 128), Color.FromArgb(192, 192, 192) };
            Array.Copy(basic, colors, basic.Length);
            double[] value = { 1.0, 1.0, 0.8, 0.8, 0.6, 0.6, 0.5, 0.5, 0.3, 0.3 };
            for (int i = 10; i < 250; i++)
            {
                double hue = (i - 10) / 10 * 15.0;
                int k = i % 10;
                double saturation = (k % 2 == 0) ? 1.0 : 0.5;
                colors[i] = FromHsv(hue, saturation, value[k]);
            }
            int[] grays = { 51, 91, 132, 173, 214, 255 };
            for (int i = 0; i < grays.Length; i++)
            {
                colors[250 + i] = Color.FromArgb(grays[i], grays[i], grays[i]);
            }
            Background = Color.Black;
        }

        public Color Background { get; set; }

        public Color this[int index]
        {
            get { return colors[index]; }
            set { colors[index] = value; }
        }

        private static Color FromHsv(double hue, double saturation, double value)
        {
            double c = value * saturation;
            double x = c * (1 - Math.Abs(hue / 60.0 % 2 - 1));
            double m = value - c;
            double r = 0, g = 0, b = 0;
            if (hue < 60) { r = c; g = x; }
            else if (hue < 120) { r = x; g = c; }
            else if (hue < 180) { g = c; b = x; }
            else if (hue < 240) { g = x; b = c; }
            else if (hue < 300) { r = x; b = c; }
            else { r = c; b = x; }
            return Color.FromArgb((int)Math.Round((r + m) * 255), (int)Math.Round((g + m) * 255), (int)Math.Round((b + m) * 255));
        }

        public IEnumerator<Color> GetEnumerator()
        {
            return ((IEnumerable<Color>)colors).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return colors.GetEnumerator();
        }
    }

    /// <summary>
    /// A figure or layer colour: ByLayer, ByBlock, a palette index (1-255) or a true colour.
    /// Text forms: "ByLayer", "ByBlock", the index number, "r,g,b", "#RRGGBB" or a colour name.
    /// </summary>
    public class vdColor
    {
        private static readonly vdPalette DefaultPalette = new vdPalette();

        private short colorIndex = 7;
        private Color trueColor;
        private bool byLayer;
        private bool byBlock;

        public vdColor()
        {
        }

        public vdColor(Color color)
        {
            SystemColor = color;
        }

        public vdColor(vdColor other)
        {
            CopyFrom(other);
        }

        public vdPalette Palette { get; set; }

        public bool ByLayer
        {
            get { return byLayer; }
            set
            {
                byLayer = value;
                if (value)
                {
                    byBlock = false;
                    colorIndex = 256;
                }
            }
        }

        public bool ByBlock
        {
            get { return byBlock; }
            set
            {
                byBlock = value;
                if (value)
                {
                    byLayer = false;
                    colorIndex = 0;
                }
            }
        }

        /// <summary>The palette index, or -1 for a true colour.</summary>
        public short ColorIndex
        {
            get { return colorIndex; }
            set
            {
                byLayer = value == 256;
                byBlock = value == 0;
                colorIndex = value;
            }
        }

        public Color SystemColor
        {
            get
            {
                if (colorIndex >= 0 && colorIndex < 256 && !byBlock)
                {
                    return (Palette ?? DefaultPalette)[colorIndex];
                }
                if (byLayer || byBlock)
                {
                    return (Palette ?? DefaultPalette)[7];
                }
                return trueColor;
            }
            set
            {
                trueColor = Color.FromArgb(value.R, value.G, value.B);
                colorIndex = -1;
                byLayer = false;
                byBlock = false;
            }
        }

        public byte Red
        {
            get { return SystemColor.R; }
            set { SystemColor = Color.FromArgb(value, SystemColor.G, SystemColor.B); }
        }

        public byte Green
        {
            get { return SystemColor.G; }
            set { SystemColor = Color.FromArgb(SystemColor.R, value, SystemColor.B); }
        }

        public byte Blue
        {
            get { return SystemColor.B; }
            set { SystemColor = Color.FromArgb(SystemColor.R, SystemColor.G, value); }
        }

        public void CopyFrom(vdColor other)
        {
            colorIndex = other.colorIndex;
            trueColor = other.trueColor;
            byLayer = other.byLayer;
            byBlock = other.byBlock;
            Palette = other.Palette;
        }

        public vdColor Clone()
        {
            return new vdColor(this);
        }

        /// <summary>Reads the text forms that ToString writes; false when the text is none of them.</summary>
        public bool FromString(string text)
        {
            if (text == null)
            {
                return false;
            }
            string value = text.Trim();
            if (string.Equals(value, "ByLayer", StringComparison.OrdinalIgnoreCase))
            {
                ByLayer = true;
                return true;
            }
            if (string.Equals(value, "ByBlock", StringComparison.OrdinalIgnoreCase))
            {
                ByBlock = true;
                return true;
            }
            short index;
            if (short.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out index) && index >= 0 && index <= 256)
            {
                ColorIndex = index;
                return true;
            }
            string[] parts = value.Split(',');
            if (parts.Length == 3)
            {
                byte r, g, b;
                if (byte.TryParse(parts[0].Trim(), out r) && byte.TryParse(parts[1].Trim(), out g) && byte.TryParse(parts[2].Trim(), out b))
                {
                    SystemColor = Color.FromArgb(r, g, b);
                    return true;
                }
                return false;
            }
            if (value.StartsWith("#") && value.Length == 7)
            {
                int rgb;
                if (int.TryParse(value.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb))
                {
                    SystemColor = Color.FromArgb((rgb >> 16) & 255, (rgb >> 8) & 255, rgb & 255);
                    return true;
                }
                return false;
            }
            Color named = Color.FromName(value);
            if (named.IsKnownColor)
            {
                SystemColor = named;
                return true;
            }
            return false;
        }

        public override string ToString()
        {
            if (byLayer)
            {
                return "ByLayer";
            }
            if (byBlock)
            {
                return "ByBlock";
            }
            if (colorIndex >= 0)
            {
                return colorIndex.ToString(CultureInfo.InvariantCulture);
            }
            return trueColor.R + "," + trueColor.G + "," + trueColor.B;
        }
    }
}
