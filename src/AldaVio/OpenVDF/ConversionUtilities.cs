using System;
using System.Drawing;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace OpenVDF
{
    /// <summary>
    /// Thumbnails of drawing files for the shape lists.
    /// </summary>
    public static class ConversionUtilities
    {
        private const int ThumbnailSize = 64;

        /// <summary>
        /// A thumbnail of the figures of the drawing file: lines and polylines as drawn, circles,
        /// arcs and inserts by their extents. A file that cannot be read, or holds nothing to
        /// draw, gives the blank no-preview image.
        /// </summary>
        public static Image OpenVdf_FilePreview(string vdfPath)
        {
            // The image is always 64 by 64 on white, and it comes back blank when there is nothing
            // to draw.
            Bitmap image = new Bitmap(ThumbnailSize, ThumbnailSize);
            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.Clear(Color.White);
                vdDocument document = new vdDocument();
                // AddFromFile is tried only for a path that exists; a null block gives the blank
                // image.
                vdBlock block = System.IO.File.Exists(vdfPath) ? document.Blocks.AddFromFile(vdfPath, false) : null;
                if (block == null)
                {
                    return image;
                }
                Box extents = block.BoundingBox();
                // Extents with zero width and height would make the scale below a division by
                // zero.
                if (extents.IsEmpty || (extents.Width == 0 && extents.Height == 0))
                {
                    return image;
                }
                // A 2-pixel margin on each side keeps the aspect ratio. For example, extents 120
                // wide and 60 high give 60 / 120 = 0.5, so the figure fills 60 by 30 pixels.
                double scale = (ThumbnailSize - 4) / Math.Max(extents.Width, extents.Height);
                // Drawing y grows upward and image y downward, so y is flipped. The left-bottom
                // corner of the extents maps to (2, 62).
                Func<gPoint, PointF> toImage = p => new PointF((float)(2 + (p.x - extents.Left) * scale), (float)(ThumbnailSize - 2 - (p.y - extents.Bottom) * scale));
                foreach (vdFigure figure in block.Entities)
                {
                    vdLine line = figure as vdLine;
                    vdPolyline polyline = figure as vdPolyline;
                    if (line != null)
                    {
                        graphics.DrawLine(Pens.Black, toImage(line.StartPoint), toImage(line.EndPoint));
                    }
                    else if (polyline != null && polyline.VertexList.Count > 1)
                    {
                        // DrawLines needs at least two points, so polylines with fewer vertices
                        // are skipped.
                        PointF[] points = polyline.VertexList.ConvertAll(v => toImage(v)).ToArray();
                        graphics.DrawLines(Pens.Black, points);
                    }
                    else if (figure is vdCircle || figure is vdArc || figure is vdInsert)
                    {
                        Box box = figure.BoundingBox;
                        if (box.IsEmpty)
                        {
                            continue;
                        }
                        // The box's top edge maps to the smallest image y, which makes this the
                        // rectangle's upper-left corner. Width and height are only scaled.
                        PointF upperLeft = toImage(new gPoint(box.Left, box.Top));
                        RectangleF bounds = new RectangleF(upperLeft.X, upperLeft.Y, (float)(box.Width * scale), (float)(box.Height * scale));
                        if (figure is vdInsert)
                        {
                            graphics.DrawRectangle(Pens.Black, bounds.X, bounds.Y, bounds.Width, bounds.Height);
                        }
                        else
                        {
                            graphics.DrawEllipse(Pens.Black, bounds);
                        }
                    }
                }
            }
            return image;
        }
    }
}
