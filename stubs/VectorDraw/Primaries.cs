// Stand-in for the VectorDraw CAD engine (document model only, no rendering): figures, layers, styles, blocks, layouts.
using System;
using System.Collections.Generic;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Serialize;

namespace VectorDraw.Professional.vdPrimaries
{
    public abstract class vdPrimary
    {
        protected vdPrimary()
        {
            XProperties = new vdXProperties();
        }

        public vdDocument Document { get; private set; }

        public vdXProperties XProperties { get; private set; }

        public bool Deleted { get; set; }

        /// <summary>Links the object to a document without adding it to any table or layout.</summary>
        public void SetUnRegisterDocument(vdDocument document)
        {
            Document = document;
        }

        /// <summary>
        /// Empty in this stub, so nothing is recalculated, unlike VectorDraw, where Update
        /// refreshes the object's internal data after its properties change.
        /// </summary>
        public virtual void Update()
        {
        }

        /// <summary>
        /// Empty in this stub, so nothing is redrawn, unlike VectorDraw, where Invalidate makes the
        /// object's area on the render surface repaint.
        /// </summary>
        public virtual void Invalidate()
        {
        }

        protected void CopyXPropertiesTo(vdPrimary target)
        {
            foreach (vdXProperty property in XProperties)
            {
                vdXProperty copy = target.XProperties.Add(property.Name);
                copy.PropValue = property.PropValue;
            }
        }
    }

    /// <summary>A drawable entity.</summary>
    public abstract class vdFigure : vdPrimary
    {
        protected vdFigure()
        {
            PenColor = new vdColor();
            PenColor.ByLayer = true;
            PenWidth = -1;
            Visible = true;
        }

        private vdLayer layer;

        /// <summary>The figure's layer; unset (or set to null) it reads as the document's layer "0".</summary>
        public vdLayer Layer
        {
            get { return layer ?? (Document == null ? null : Document.Layers.FindName("0")); }
            set { layer = value; }
        }

        public vdColor PenColor { get; set; }

        public double PenWidth { get; set; }

        public double Thickness { get; set; }

        public string ToolTip { get; set; }

        public string Label { get; set; }

        public bool Visible { get; set; }

        /// <summary>The kind name written to drawing files.</summary>
        internal abstract string Kind { get; }

        /// <summary>Gives the figure the active layer, ByLayer colour and default pen of its document.</summary>
        public virtual void setDocumentDefaults()
        {
            if (Document == null)
            {
                return;
            }
            Layer = Document.ActiveLayer;
            PenColor = new vdColor();
            PenColor.ByLayer = true;
            PenColor.Palette = Document.Palette;
            PenWidth = -1;
        }

        public Box BoundingBox
        {
            get { return GetBoundingBox(); }
        }

        internal abstract Box GetBoundingBox();

        public abstract void Transformby(Matrix m);

        public virtual gPoints GetGripPoints()
        {
            return new gPoints();
        }

        /// <summary>The line and arc pieces of the outline, in drawing order.</summary>
        internal virtual List<Segment> GetSegments()
        {
            return new List<Segment>();
        }

        /// <summary>
        /// Adds to points the intersections of this figure's outline with the other's, in the
        /// other figure's segment order. VdIntExtendThis treats this figure's lines as unbounded.
        /// </summary>
        public bool IntersectWith(vdFigure other, VdConstInters mode, gPoints points)
        {
            if (other == null || points == null)
            {
                return false;
            }
            bool extendThis = mode == VdConstInters.VdIntExtendThis || mode == VdConstInters.VdIntExtendBoth;
            bool extendOther = mode == VdConstInters.VdIntExtendOther || mode == VdConstInters.VdIntExtendBoth;
            int before = points.Count;
            List<Segment> mine = GetSegments();
            foreach (Segment theirs in other.GetSegments())
            {
                foreach (Segment segment in mine)
                {
                    foreach (gPoint hit in Segment.Intersect(segment, extendThis, theirs, extendOther))
                    {
                        bool seen = false;
                        for (int i = before; i < points.Count; i++)
                        {
                            if (points[i].AreEqual(hit, 1e-9))
                            {
                                seen = true;
                                break;
                            }
                        }
                        if (!seen)
                        {
                            points.Add(hit);
                        }
                    }
                }
            }
            return points.Count > before;
        }

        /// <summary>A copy of the figure tied to the given document; layer and style go by name.</summary>
        public object Clone(vdDocument document)
        {
            vdFigure copy = CreateCopy();
            copy.SetUnRegisterDocument(document ?? Document);
            copy.PenColor = PenColor == null ? null : PenColor.Clone();
            copy.PenWidth = PenWidth;
            copy.Thickness = Thickness;
            copy.ToolTip = ToolTip;
            copy.Label = Label;
            copy.Visible = Visible;
            copy.Deleted = Deleted;
            copy.Layer = layer;
            if (document != null && layer != null && document != Document)
            {
                copy.Layer = document.Layers.FindName(layer.Name) ?? document.Layers.Add(layer.Name);
            }
            CopyXPropertiesTo(copy);
            if (document != null && Document != null && document != Document)
            {
                copy.BindTo(document);
            }
            return copy;
        }

        /// <summary>Points the copy's block and style references at the same names in another document.</summary>
        internal virtual void BindTo(vdDocument document)
        {
        }

        /// <summary>A new figure of the same kind with this figure's own geometry and values.</summary>
        internal abstract vdFigure CreateCopy();

        internal abstract void WriteTo(DrawingRecord record);

        internal abstract void ReadFrom(DrawingRecord record);

        internal void WriteCommon(DrawingRecord record)
        {
            record.Set("layer", Layer == null ? null : Layer.Name);
            record.Set("pencolor", PenColor == null ? null : PenColor.ToString());
            record.Set("penwidth", PenWidth);
            record.Set("thickness", Thickness);
            record.Set("tooltip", ToolTip);
            record.Set("label", Label);
            record.Set("visible", Visible);
            foreach (vdXProperty property in XProperties)
            {
                DrawingRecord child = new DrawingRecord("xproperty");
                child.Set("name", property.Name);
                child.Set("value", property.PropValue == null ? null : property.PropValue.ToString());
                record.Children.Add(child);
            }
        }

        internal void ReadCommon(DrawingRecord record)
        {
            string layer = record.Get("layer");
            if (layer != null && Document != null)
            {
                Layer = Document.Layers.FindName(layer) ?? Document.Layers.Add(layer);
            }
            string color = record.Get("pencolor");
            if (color != null)
            {
                PenColor = new vdColor();
                PenColor.FromString(color);
            }
            PenWidth = record.GetDouble("penwidth");
            Thickness = record.GetDouble("thickness");
            ToolTip = record.Get("tooltip");
            Label = record.Get("label");
            Visible = record.GetBool("visible");
            foreach (DrawingRecord child in record.Children)
            {
                if (child.Kind == "xproperty")
                {
                    XProperties.Add(child.Get("name")).PropValue = child.Get("value");
                }
            }
        }
    }

    public class vdLayer : vdPrimary
    {
        public vdLayer()
        {
            PenColor = new vdColor();
        }

        public string Name { get; set; }

        public vdColor PenColor { get; set; }

    }

    public class vdTextstyle : vdPrimary
    {
        public vdTextstyle()
        {
            FontFile = "Arial";
            WidthFactor = 1.0;
        }

        public string Name { get; set; }

        public string FontFile { get; set; }

        public double Height { get; set; }

        public double WidthFactor { get; set; }
    }

    /// <summary>A named group of figures that inserts refer to.</summary>
    public class vdBlock : vdPrimary
    {
        public vdBlock()
        {
            Entities = new vdEntities();
            Origin = new gPoint();
        }

        public string Name { get; set; }

        public gPoint Origin { get; set; }

        public vdEntities Entities { get; private set; }

        public Box BoundingBox()
        {
            Box box = new Box();
            foreach (vdFigure figure in Entities)
            {
                if (!figure.Deleted)
                {
                    box.AddBox(figure.BoundingBox);
                }
            }
            return box;
        }
    }

    /// <summary>Model space or a paper layout: a list of figures.</summary>
    public class vdLayout : vdPrimary
    {
        public vdLayout()
        {
            Entities = new vdEntities();
        }

        public string Name { get; set; }

        public vdEntities Entities { get; private set; }

        /// <summary>A copy of the layout (name and settings, no figures) for the given document.</summary>
        public object Clone(vdDocument document)
        {
            vdLayout copy = new vdLayout();
            copy.SetUnRegisterDocument(document);
            copy.Name = Name;
            CopyXPropertiesTo(copy);
            return copy;
        }
    }

    public class vdImageDef : vdPrimary
    {
        private string fileName;

        public string Name { get; set; }

        /// <summary>Setting the file reads its size in inches (pixels over resolution); a file that is no image gives 1 x 1.</summary>
        public string FileName
        {
            get { return fileName; }
            set
            {
                fileName = value;
                Width = 1.0;
                Height = 1.0;
                try
                {
                    using (System.Drawing.Image image = System.Drawing.Image.FromFile(value))
                    {
                        Width = image.Width / (image.HorizontalResolution > 0 ? image.HorizontalResolution : 96.0);
                        Height = image.Height / (image.VerticalResolution > 0 ? image.VerticalResolution : 96.0);
                    }
                }
                catch (Exception)
                {
                }
                if (Name == null && value != null)
                {
                    Name = System.IO.Path.GetFileNameWithoutExtension(value);
                }
            }
        }

        public double Width { get; private set; }

        public double Height { get; private set; }
    }
}
