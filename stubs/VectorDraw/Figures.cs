// Stand-in for the VectorDraw CAD engine (document model only, no rendering): the figure kinds.
using System;
using System.Collections.Generic;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Serialize;

namespace VectorDraw.Professional.vdFigures
{
    public class vdLine : vdFigure
    {
        public vdLine()
        {
            StartPoint = new gPoint();
            EndPoint = new gPoint();
        }

        public vdLine(gPoint startPoint, gPoint endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public gPoint StartPoint { get; set; }

        public gPoint EndPoint { get; set; }

        internal override string Kind
        {
            get { return "line"; }
        }

        internal override List<Segment> GetSegments()
        {
            return new List<Segment> { Segment.Line(StartPoint, EndPoint) };
        }

        internal override Box GetBoundingBox()
        {
            return new Box(StartPoint, EndPoint);
        }

        public override gPoints GetGripPoints()
        {
            return new gPoints { new gPoint(StartPoint), new gPoint(EndPoint), new gPoint((StartPoint.x + EndPoint.x) / 2, (StartPoint.y + EndPoint.y) / 2, (StartPoint.z + EndPoint.z) / 2) };
        }

        public override void Transformby(Matrix m)
        {
            StartPoint = m.Transform(StartPoint);
            EndPoint = m.Transform(EndPoint);
        }

        internal override vdFigure CreateCopy()
        {
            return new vdLine(new gPoint(StartPoint), new gPoint(EndPoint));
        }

        internal override void WriteTo(DrawingRecord record)
        {
            record.Set("start", StartPoint);
            record.Set("end", EndPoint);
        }

        internal override void ReadFrom(DrawingRecord record)
        {
            StartPoint = record.GetPoint("start");
            EndPoint = record.GetPoint("end");
        }
    }

    /// <summary>A polyline; each vertex's Bulge bends the segment that starts at it.</summary>
    public class vdPolyline : vdFigure
    {
        public vdPolyline()
        {
            VertexList = new Vertexes();
        }

        public Vertexes VertexList { get; set; }

        public VdConstPlineFlag Flag { get; set; }

        internal override string Kind
        {
            get { return "polyline"; }
        }

        internal override List<Segment> GetSegments()
        {
            List<Segment> segments = new List<Segment>();
            int count = VertexList.Count;
            int last = Flag == VdConstPlineFlag.PlFlagCLOSE ? count : count - 1;
            for (int i = 0; i < last; i++)
            {
                Vertex from = VertexList[i];
                Vertex to = VertexList[(i + 1) % count];
                if (from.Distance3D(to) > 0)
                {
                    segments.Add(Segment.FromBulge(from, to, from.Bulge));
                }
            }
            return segments;
        }

        internal override Box GetBoundingBox()
        {
            Box box = new Box();
            foreach (Vertex v in VertexList)
            {
                box.AddPoint(v);
            }
            foreach (Segment segment in GetSegments())
            {
                foreach (gPoint p in segment.ExtentPoints())
                {
                    box.AddPoint(p);
                }
            }
            return box;
        }

        public override gPoints GetGripPoints()
        {
            return VertexList.GetPoints();
        }

        public override void Transformby(Matrix m)
        {
            Vertexes moved = new Vertexes();
            foreach (Vertex v in VertexList)
            {
                moved.Add(m.Transform(v), v.Bulge);
            }
            VertexList = moved;
        }

        internal override vdFigure CreateCopy()
        {
            vdPolyline copy = new vdPolyline();
            foreach (Vertex v in VertexList)
            {
                copy.VertexList.Add(v, v.Bulge);
            }
            copy.Flag = Flag;
            return copy;
        }

        internal override void WriteTo(DrawingRecord record)
        {
            record.Set("flag", (double)(int)Flag);
            foreach (Vertex v in VertexList)
            {
                DrawingRecord child = new DrawingRecord("vertex");
                child.Set("point", v);
                child.Set("bulge", v.Bulge);
                record.Children.Add(child);
            }
        }

        internal override void ReadFrom(DrawingRecord record)
        {
            Flag = (VdConstPlineFlag)(int)record.GetDouble("flag");
            VertexList = new Vertexes();
            foreach (DrawingRecord child in record.Children)
            {
                if (child.Kind == "vertex")
                {
                    VertexList.Add(child.GetPoint("point"), child.GetDouble("bulge"));
                }
            }
        }
    }

    public class vdCircle : vdFigure
    {
        public vdCircle()
        {
            Center = new gPoint();
        }

        public gPoint Center { get; set; }

        public double Radius { get; set; }

        public vdHatchProperties HatchProperties { get; set; }

        internal override string Kind
        {
            get { return "circle"; }
        }

        internal override List<Segment> GetSegments()
        {
            return new List<Segment> { Segment.Arc(Center, Radius, 0, 2 * Math.PI) };
        }

        internal override Box GetBoundingBox()
        {
            return new Box(new gPoint(Center.x - Radius, Center.y - Radius, Center.z), new gPoint(Center.x + Radius, Center.y + Radius, Center.z));
        }

        public override gPoints GetGripPoints()
        {
            return new gPoints { new gPoint(Center), Center.Polar(0, Radius), Center.Polar(Math.PI / 2, Radius), Center.Polar(Math.PI, Radius), Center.Polar(3 * Math.PI / 2, Radius) };
        }

        public override void Transformby(Matrix m)
        {
            Center = m.Transform(Center);
            Radius *= m.ScaleX;
        }

        internal override vdFigure CreateCopy()
        {
            vdCircle copy = new vdCircle();
            copy.Center = new gPoint(Center);
            copy.Radius = Radius;
            if (HatchProperties != null)
            {
                copy.HatchProperties = new vdHatchProperties(HatchProperties.FillMode);
                copy.HatchProperties.FillColor = HatchProperties.FillColor == null ? null : HatchProperties.FillColor.Clone();
            }
            return copy;
        }

        internal override void WriteTo(DrawingRecord record)
        {
            record.Set("center", Center);
            record.Set("radius", Radius);
            if (HatchProperties != null)
            {
                record.Set("fillmode", (double)(int)HatchProperties.FillMode);
                record.Set("fillcolor", HatchProperties.FillColor == null ? null : HatchProperties.FillColor.ToString());
            }
        }

        internal override void ReadFrom(DrawingRecord record)
        {
            Center = record.GetPoint("center");
            Radius = record.GetDouble("radius");
            if (record.Get("fillmode") != null)
            {
                HatchProperties = new vdHatchProperties((VdConstFill)(int)record.GetDouble("fillmode"));
                string fill = record.Get("fillcolor");
                if (fill != null)
                {
                    HatchProperties.FillColor.FromString(fill);
                }
            }
        }
    }

    /// <summary>An arc from StartAngle counter-clockwise to EndAngle (radians).</summary>
    public class vdArc : vdFigure
    {
        public vdArc()
        {
            Center = new gPoint();
        }

        public gPoint Center { get; set; }

        public double Radius { get; set; }

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }

        private double SweepAngle
        {
            get
            {
                double sweep = (EndAngle - StartAngle) % (2 * Math.PI);
                return sweep <= 0 ? sweep + 2 * Math.PI : sweep;
            }
        }

        public gPoint StartPoint
        {
            get { return Center.Polar(StartAngle, Radius); }
        }

        public gPoint EndPoint
        {
            get { return Center.Polar(EndAngle, Radius); }
        }

        internal override string Kind
        {
            get { return "arc"; }
        }

        internal override List<Segment> GetSegments()
        {
            return new List<Segment> { Segment.Arc(Center, Radius, StartAngle, SweepAngle) };
        }

        internal override Box GetBoundingBox()
        {
            Box box = new Box();
            foreach (gPoint p in GetSegments()[0].ExtentPoints())
            {
                box.AddPoint(p);
            }
            return box;
        }

        /// <summary>The centre, the start point, the end point and the middle of the arc.</summary>
        public override gPoints GetGripPoints()
        {
            return new gPoints { new gPoint(Center), StartPoint, EndPoint, Center.Polar(StartAngle + SweepAngle / 2, Radius) };
        }

        public override void Transformby(Matrix m)
        {
            Center = m.Transform(Center);
            Radius *= m.ScaleX;
            StartAngle += m.RotationZ;
            EndAngle += m.RotationZ;
        }

        internal override vdFigure CreateCopy()
        {
            vdArc copy = new vdArc();
            copy.Center = new gPoint(Center);
            copy.Radius = Radius;
            copy.StartAngle = StartAngle;
            copy.EndAngle = EndAngle;
            return copy;
        }

        internal override void WriteTo(DrawingRecord record)
        {
            record.Set("center", Center);
            record.Set("radius", Radius);
            record.Set("startangle", StartAngle);
            record.Set("endangle", EndAngle);
        }

        internal override void ReadFrom(DrawingRecord record)
        {
            Center = record.GetPoint("center");
            Radius = record.GetDouble("radius");
            StartAngle = record.GetDouble("startangle");
            EndAngle = record.GetDouble("endangle");
        }
    }

    /// <summary>A single-line text; its extent takes each character as 0.6 of the height wide.</summary>
    public class vdText : vdFigure
    {
        public vdText()
        {
            InsertionPoint = new gPoint();
            Height = 1.0;
            WidthFactor = 1.0;
            TextString = string.Empty;
        }

        public string TextString { get; set; }

        public gPoint InsertionPoint { get; set; }

        public double Height { get; set; }

        public double WidthFactor { get; set; }

        public double Rotation { get; set; }

        public vdTextstyle Style { get; set; }

        public VdConstHorJust HorJustify { get; set; }

        public VdConstVerJust VerJustify { get; set; }

        internal override string Kind
        {
            get { return "text"; }
        }

        /// <summary>The text that shows (an attribute definition shows its tag).</summary>
        internal virtual string DisplayText
        {
            get { return TextString ?? string.Empty; }
        }

        public override void setDocumentDefaults()
        {
            base.setDocumentDefaults();
            if (Document != null)
            {
                Style = Document.ActiveTextStyle;
            }
        }

        internal override Box GetBoundingBox()
        {
            double width = DisplayText.Length * Height * 0.6 * WidthFactor;
            double left = HorJustify == VdConstHorJust.VdTextHorCenter ? -width / 2 : HorJustify == VdConstHorJust.VdTextHorRight ? -width : 0;
            double bottom = VerJustify == VdConstVerJust.VdTextVerCen ? -Height / 2 : VerJustify == VdConstVerJust.VdTextVerTop ? -Height : 0;
            Matrix m = new Matrix();
            m.RotateZMatrix(Rotation);
            m.TranslateMatrix(InsertionPoint);
            Box box = new Box(new gPoint(left, bottom), new gPoint(left + width, bottom + Height));
            box.TransformBy(m);
            return box;
        }

        public override gPoints GetGripPoints()
        {
            return new gPoints { new gPoint(InsertionPoint) };
        }

        public override void Transformby(Matrix m)
        {
            InsertionPoint = m.Transform(InsertionPoint);
            Height *= m.ScaleY;
            if (m.ScaleY != 0)
            {
                WidthFactor *= m.ScaleX / m.ScaleY;
            }
            Rotation += m.RotationZ;
        }

        internal override void BindTo(vdDocument document)
        {
            if (Style != null)
            {
                vdTextstyle style = document.TextStyles.FindName(Style.Name);
                if (style == null)
                {
                    style = document.TextStyles.Add(Style.Name);
                    style.FontFile = Style.FontFile;
                    style.Height = Style.Height;
                    style.WidthFactor = Style.WidthFactor;
                }
                Style = style;
            }
        }

        internal void CopyTextTo(vdText copy)
        {
            copy.TextString = TextString;
            copy.InsertionPoint = new gPoint(InsertionPoint);
            copy.Height = Height;
            copy.WidthFactor = WidthFactor;
            copy.Rotation = Rotation;
            copy.Style = Style;
            copy.HorJustify = HorJustify;
            copy.VerJustify = VerJustify;
        }

        internal override vdFigure CreateCopy()
        {
            vdText copy = new vdText();
            CopyTextTo(copy);
            return copy;
        }

        internal override void WriteTo(DrawingRecord record)
        {
            record.Set("text", TextString);
            record.Set("insertion", InsertionPoint);
            record.Set("height", Height);
            record.Set("widthfactor", WidthFactor);
            record.Set("rotation", Rotation);
            record.Set("style", Style == null ? null : Style.Name);
            record.Set("stylefont", Style == null ? null : Style.FontFile);
            record.Set("styleheight", Style == null ? 0 : Style.Height);
            record.Set("horjustify", (double)(int)HorJustify);
            record.Set("verjustify", (double)(int)VerJustify);
        }

        internal override void ReadFrom(DrawingRecord record)
        {
            TextString = record.Get("text");
            InsertionPoint = record.GetPoint("insertion");
            Height = record.GetDouble("height");
            WidthFactor = record.GetDouble("widthfactor");
            Rotation = record.GetDouble("rotation");
            string style = record.Get("style");
            if (style != null && Document != null)
            {
                Style = Document.TextStyles.FindName(style);
                if (Style == null)
                {
                    Style = Document.TextStyles.Add(style);
                    Style.FontFile = record.Get("stylefont") ?? Style.FontFile;
                    Style.Height = record.GetDouble("styleheight");
                }
            }
            HorJustify = (VdConstHorJust)(int)record.GetDouble("horjustify");
            VerJustify = (VdConstVerJust)(int)record.GetDouble("verjustify");
        }
    }

    /// <summary>An attribute definition of a block: tag, default value and visibility.</summary>
    public class vdAttribDef : vdText
    {
        public string TagString { get; set; }

        public string ValueString { get; set; }

        public string PromptString { get; set; }

        public bool InVisibleMode { get; set; }

        internal override string Kind
        {
            get { return "attribdef"; }
        }

        internal override string DisplayText
        {
            get { return TagString ?? string.Empty; }
        }

        internal override Box GetBoundingBox()
        {
            return InVisibleMode ? new Box() : base.GetBoundingBox();
        }

        internal override vdFigure CreateCopy()
        {
            vdAttribDef copy = new vdAttribDef();
            CopyTextTo(copy);
            copy.TagString = TagString;
            copy.ValueString = ValueString;
            copy.PromptString = PromptString;
            copy.InVisibleMode = InVisibleMode;
            return copy;
        }

        internal override void WriteTo(DrawingRecord record)
        {
            base.WriteTo(record);
            record.Set("tag", TagString);
            record.Set("value", ValueString);
            record.Set("prompt", PromptString);
            record.Set("invisible", InVisibleMode);
        }

        internal override void ReadFrom(DrawingRecord record)
        {
            base.ReadFrom(record);
            TagString = record.Get("tag");
            ValueString = record.Get("value");
            PromptString = record.Get("prompt");
            InVisibleMode = record.GetBool("invisible");
        }
    }

    /// <summary>An attribute of an insert, made from the block's attribute definition.</summary>
    public class vdAttrib : vdText
    {
        public string TagString { get; set; }

        public string ValueString { get; set; }

        public bool InVisibleMode { get; set; }

        internal override string Kind
        {
            get { return "attrib"; }
        }

        internal override string DisplayText
        {
            get { return ValueString ?? string.Empty; }
        }

        internal override Box GetBoundingBox()
        {
            return InVisibleMode ? new Box() : base.GetBoundingBox();
        }

        internal override vdFigure CreateCopy()
        {
            vdAttrib copy = new vdAttrib();
            CopyTextTo(copy);
            copy.TagString = TagString;
            copy.ValueString = ValueString;
            copy.InVisibleMode = InVisibleMode;
            return copy;
        }

        internal override void WriteTo(DrawingRecord record)
        {
            base.WriteTo(record);
            record.Set("tag", TagString);
            record.Set("value", ValueString);
            record.Set("invisible", InVisibleMode);
        }

        internal override void ReadFrom(DrawingRecord record)
        {
            base.ReadFrom(record);
            TagString = record.Get("tag");
            ValueString = record.Get("value");
            InVisibleMode = record.GetBool("invisible");
        }
    }

    /// <summary>A placed block: InsertionPoint + rotation * scale * (block point - block origin).</summary>
    public class vdInsert : vdFigure
    {
        public vdInsert()
        {
            InsertionPoint = new gPoint();
            Xscale = 1.0;
            Yscale = 1.0;
            Zscale = 1.0;
            Attributes = new vdAttributes();
        }

        public vdBlock Block { get; set; }

        public gPoint InsertionPoint { get; set; }

        public double Xscale { get; set; }

        public double Yscale { get; set; }

        public double Zscale { get; set; }

        public double Rotation { get; set; }

        public vdAttributes Attributes { get; private set; }

        internal override string Kind
        {
            get { return "insert"; }
        }

        /// <summary>The transform from block coordinates to drawing coordinates.</summary>
        public Matrix GetBlockMatrix()
        {
            Matrix m = new Matrix();
            if (Block != null)
            {
                m.TranslateMatrix(-Block.Origin.x, -Block.Origin.y, -Block.Origin.z);
            }
            m.ScaleMatrix(Xscale, Yscale, Zscale);
            m.RotateZMatrix(Rotation);
            m.TranslateMatrix(InsertionPoint);
            return m;
        }

        /// <summary>Turns the block's attribute definitions into attributes placed with the insert.</summary>
        public void CreateDefaultAttributes()
        {
            Attributes.RemoveAll();
            if (Block == null)
            {
                return;
            }
            Matrix m = GetBlockMatrix();
            foreach (vdFigure figure in Block.Entities)
            {
                vdAttribDef definition = figure as vdAttribDef;
                if (definition == null || definition.Deleted)
                {
                    continue;
                }
                vdAttrib attribute = new vdAttrib();
                attribute.SetUnRegisterDocument(Document);
                attribute.Layer = definition.Layer;
                attribute.PenColor = definition.PenColor == null ? null : definition.PenColor.Clone();
                attribute.PenWidth = definition.PenWidth;
                attribute.Visible = definition.Visible;
                definition.CopyTextTo(attribute);
                attribute.TagString = definition.TagString;
                attribute.ValueString = definition.ValueString;
                attribute.InVisibleMode = definition.InVisibleMode;
                attribute.Transformby(m);
                Attributes.AddItem(attribute);
            }
        }

        /// <summary>Sets the value of the attribute with the tag; false when there is none.</summary>
        public bool SetAttribValue(string tag, string value)
        {
            vdAttrib attribute = Attributes.FindTagName(tag);
            if (attribute == null)
            {
                return false;
            }
            attribute.ValueString = value;
            return true;
        }

        internal override Box GetBoundingBox()
        {
            Box box = new Box();
            if (Block != null)
            {
                // The block's attribute definitions show through the insert's own attributes.
                Box blockBox = new Box();
                foreach (vdFigure figure in Block.Entities)
                {
                    if (!figure.Deleted && !(figure is vdAttribDef))
                    {
                        blockBox.AddBox(figure.BoundingBox);
                    }
                }
                blockBox.TransformBy(GetBlockMatrix());
                box.AddBox(blockBox);
            }
            foreach (vdAttrib attribute in Attributes)
            {
                box.AddBox(attribute.BoundingBox);
            }
            return box;
        }

        public override gPoints GetGripPoints()
        {
            return new gPoints { new gPoint(InsertionPoint) };
        }

        public override void Transformby(Matrix m)
        {
            InsertionPoint = m.Transform(InsertionPoint);
            Xscale *= m.ScaleX;
            Yscale *= m.ScaleY;
            Rotation += m.RotationZ;
            foreach (vdAttrib attribute in Attributes)
            {
                attribute.Transformby(m);
            }
        }

        /// <summary>Uses the other document's block of the same name, copying the definition there when it has none.</summary>
        internal override void BindTo(vdDocument document)
        {
            if (Block != null)
            {
                vdBlock block = document.Blocks.FindName(Block.Name);
                if (block == null)
                {
                    block = document.Blocks.Add(Block.Name);
                    block.Origin = new gPoint(Block.Origin);
                    foreach (vdFigure figure in Block.Entities)
                    {
                        block.Entities.AddItem((vdFigure)figure.Clone(document));
                    }
                }
                Block = block;
            }
            List<vdAttrib> attributes = new List<vdAttrib>(Attributes);
            Attributes.RemoveAll();
            foreach (vdAttrib attribute in attributes)
            {
                Attributes.AddItem((vdAttrib)attribute.Clone(document));
            }
        }

        internal override vdFigure CreateCopy()
        {
            vdInsert copy = new vdInsert();
            copy.Block = Block;
            copy.InsertionPoint = new gPoint(InsertionPoint);
            copy.Xscale = Xscale;
            copy.Yscale = Yscale;
            copy.Zscale = Zscale;
            copy.Rotation = Rotation;
            foreach (vdAttrib attribute in Attributes)
            {
                copy.Attributes.AddItem((vdAttrib)attribute.Clone(attribute.Document));
            }
            return copy;
        }

        internal override void WriteTo(DrawingRecord record)
        {
            record.Set("block", Block == null ? null : Block.Name);
            record.Set("insertion", InsertionPoint);
            record.Set("xscale", Xscale);
            record.Set("yscale", Yscale);
            record.Set("zscale", Zscale);
            record.Set("rotation", Rotation);
            foreach (vdAttrib attribute in Attributes)
            {
                record.Children.Add(DrawingFile.ToRecord(attribute));
            }
        }

        internal override void ReadFrom(DrawingRecord record)
        {
            string block = record.Get("block");
            Block = block == null || Document == null ? null : Document.Blocks.FindName(block);
            InsertionPoint = record.GetPoint("insertion");
            Xscale = record.GetDouble("xscale");
            Yscale = record.GetDouble("yscale");
            Zscale = record.GetDouble("zscale");
            Rotation = record.GetDouble("rotation");
            foreach (DrawingRecord child in record.Children)
            {
                vdAttrib attribute = DrawingFile.FromRecord(Document, child) as vdAttrib;
                if (attribute != null)
                {
                    Attributes.AddItem(attribute);
                }
            }
        }
    }

    /// <summary>A raster image placed by its lower-left corner; its size comes from the image definition.</summary>
    public class vdImage : vdFigure
    {
        private double? width;
        private double? height;

        public vdImage()
        {
            InsertionPoint = new gPoint();
        }

        public vdImageDef ImageDefinition { get; set; }

        public gPoint InsertionPoint { get; set; }

        public VdConstImg Display { get; set; }

        public double Rotation { get; set; }

        public double Width
        {
            get { return width ?? (ImageDefinition == null ? 1.0 : ImageDefinition.Width); }
            set { width = value; }
        }

        public double Height
        {
            get { return height ?? (ImageDefinition == null ? 1.0 : ImageDefinition.Height); }
            set { height = value; }
        }

        internal override string Kind
        {
            get { return "image"; }
        }

        internal override Box GetBoundingBox()
        {
            Matrix m = new Matrix();
            m.RotateZMatrix(Rotation);
            m.TranslateMatrix(InsertionPoint);
            Box box = new Box(new gPoint(), new gPoint(Width, Height));
            box.TransformBy(m);
            return box;
        }

        public override gPoints GetGripPoints()
        {
            return new gPoints { new gPoint(InsertionPoint) };
        }

        public override void Transformby(Matrix m)
        {
            InsertionPoint = m.Transform(InsertionPoint);
            Width = Width * m.ScaleX;
            Height = Height * m.ScaleY;
            Rotation += m.RotationZ;
        }

        internal override vdFigure CreateCopy()
        {
            vdImage copy = new vdImage();
            copy.ImageDefinition = ImageDefinition;
            copy.InsertionPoint = new gPoint(InsertionPoint);
            copy.Display = Display;
            copy.Rotation = Rotation;
            copy.width = width;
            copy.height = height;
            return copy;
        }

        internal override void WriteTo(DrawingRecord record)
        {
            record.Set("file", ImageDefinition == null ? null : ImageDefinition.FileName);
            record.Set("insertion", InsertionPoint);
            record.Set("display", (double)(int)Display);
            record.Set("rotation", Rotation);
            record.Set("width", Width);
            record.Set("height", Height);
        }

        internal override void ReadFrom(DrawingRecord record)
        {
            string file = record.Get("file");
            if (file != null)
            {
                ImageDefinition = new vdImageDef();
                ImageDefinition.FileName = file;
            }
            InsertionPoint = record.GetPoint("insertion");
            Display = (VdConstImg)(int)record.GetDouble("display");
            Rotation = record.GetDouble("rotation");
            Width = record.GetDouble("width");
            Height = record.GetDouble("height");
        }
    }
}
