/*
 * Builds the 2D/3D figure sets for rectangular symbols (contact, box, coil, switch and frame)
 * inside one VectorDraw document that must first be supplied through SetDocument. Each public
 * Build method computes a height (poles times 1.75 unless given) and draws closed polyline
 * outlines. It merges in terminal inserts from BuildTerminals and text attributes from
 * BuildLabels, then returns a document-level named selection holding them. Every builder,
 * including the two helpers, reuses its own named selection and empties it on entry, so a
 * selection returned by an earlier call is cleared by the next call to the same builder.
 */
using AldaVio;

namespace AldaVio.Symbols
{
    /// <summary>
    /// Holds no state but the target document; every figure it creates is tied to that document,
    /// and any reused blocks, layers and selections come from it.
    /// </summary>
    class SymbolBuilder
    {
        /// <summary>
        /// Set through SetDocument and read only through GetDocument. It is null until SetDocument
        /// is called, and every Build method then fails on its first member access.
        /// </summary>
        private VectorDraw.Professional.vdObjects.vdDocument document;

        public VectorDraw.Professional.vdObjects.vdDocument GetDocument()
        {
            return document;
        }

        /// <summary>
        /// Must run before any Build call. Replacing the document later does not move figures
        /// already built, which stay tied to the old document.
        /// </summary>
        public void SetDocument(VectorDraw.Professional.vdObjects.vdDocument value)
        {
            document = value;
        }

        /// <summary>
        /// Draws an outer rectangle width by poles*1.75 and a second rectangle inset 0.75 on both
        /// the left and right. It adds terminal inserts on both sides and the label attributes, and
        /// returns them all in one reused selection. None of these figures are added to the model
        /// here; the caller decides where they go.
        /// </summary>
        public VectorDraw.Professional.vdCollections.vdSelection BuildContactSymbol(int poles, double depth, double textHeight, double width)
        {
            double height;
            VectorDraw.Professional.vdCollections.vdSelection selection;
            VectorDraw.Professional.vdFigures.vdPolyline outline;
            VectorDraw.Professional.vdCollections.vdSelection parts;

            // Each pole gets 1.75 units of height, the same value passed as pitch to
            // BuildTerminals below, e.g. 3 poles give a height of 5.25.
            height = poles * 1.75;
            // Looks up the named selection and adds it only when absent, so repeated calls return
            // the same selection object rather than piling up new ones.
            selection = this.GetDocument().Selections.FindName(ResourceLookup.StringTable.GetString(184724));
            if (selection == null)
            {
                selection = this.GetDocument().Selections.Add(ResourceLookup.StringTable.GetString(184738));
            }
            // Emptying the reused selection keeps figures from a previous build out of this
            // result.
            selection.RemoveAll();

            // SetUnRegisterDocument and setDocumentDefaults tie the figure to the document and
            // give it that document's default properties without adding it to the model. Update
            // must run after the vertices and flag are set so the figure's geometry reflects them.
            outline = new VectorDraw.Professional.vdFigures.vdPolyline();
            outline.SetUnRegisterDocument(GetDocument());
            outline.setDocumentDefaults();
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(0, 0));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(width, 0));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(width, height));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(0, height));
            // The close flag joins the last vertex back to the first, so four vertices give a full
            // rectangle.
            outline.Flag = VectorDraw.Professional.Constants.VdConstPlineFlag.PlFlagCLOSE;
            outline.Thickness = 0.125;
            outline.Update();
            outline.Invalidate();
            selection.AddItem(outline, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

            // The inner outline is inset 0.75 on the left and right and 0.125 at top and bottom.
            // The side margins leave room for the terminal slots, which span x 0.125 to 0.625 from
            // each edge. With width 6 and height 5.25 its corners are (0.75, 0.125) and (5.25,
            // 5.125).
            outline = new VectorDraw.Professional.vdFigures.vdPolyline();
            outline.SetUnRegisterDocument(GetDocument());
            outline.setDocumentDefaults();
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(0.75, 0.125));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(width - 0.75, 0.125));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(width - 0.75, height - 0.125));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(0.75, height - 0.125));
            outline.Flag = VectorDraw.Professional.Constants.VdConstPlineFlag.PlFlagCLOSE;
            // Thickness is set to -depth here, opposite in sign to the 0.125 given the outer
            // rectangle.
            outline.Thickness = -depth;
            outline.Update();
            outline.Invalidate();
            selection.AddItem(outline, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

            // Sides.Both asks for terminals on both the left and right edges. The returned
            // selection belongs to BuildTerminals and is emptied on its next call, so its figures
            // are copied in here at once.
            parts = this.BuildTerminals(width, poles, 1.75, height, AldaVio.Sides.Both);
            foreach (VectorDraw.Professional.vdPrimaries.vdFigure figure in parts)
            {
                selection.AddItem(figure, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);
            }

            // Same pattern for the labels: BuildLabels clears its own selection on every call, so
            // copying its figures now keeps them in this result.
            parts = this.BuildLabels(width, height, textHeight);
            foreach (VectorDraw.Professional.vdPrimaries.vdFigure figure in parts)
            {
                selection.AddItem(figure, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);
            }
            return selection;
        }

        /// <summary>
        /// Creates eleven attribute definitions, each on a layer named after its tag, and returns
        /// them in a reused named selection that is emptied first. Five are visible and centred at
        /// fixed fractions of the rectangle. Six are invisible and placed at the origin. For width
        /// 6 and height 5.25 the visible points are (3, 2.625), (1.5, 3.5), (4.5, 3.5), (4.5, 1.75)
        /// and (1.5, 1.75).
        /// </summary>
        public VectorDraw.Professional.vdCollections.vdSelection BuildLabels(double width, double height, double textHeight)
        {
            VectorDraw.Professional.vdCollections.vdSelection labels;
            VectorDraw.Professional.vdFigures.vdAttribDef attribute;

            labels = this.GetDocument().Selections.FindName(ResourceLookup.StringTable.GetString(184752));
            if (labels == null)
            {
                labels = this.GetDocument().Selections.Add(ResourceLookup.StringTable.GetString(184782));
            }
            // Without this the labels selection would keep attributes from the previous call, and
            // callers copying its contents would get duplicates.
            labels.RemoveAll();

            // First visible attribute, at the centre of the rectangle (width/2, height/2).
            attribute = this.CreateAttribute(false, ResourceLookup.StringTable.GetString(184812), ResourceLookup.StringTable.GetString(184830), new VectorDraw.Geometry.gPoint(width / 2, height / 2), textHeight, null);
            // Justification is set before Update so the recomputed text position uses the centred
            // alignment; the invisible attributes below keep the document default.
            attribute.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorCenter;
            attribute.Update();
            labels.AddItem(attribute, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

            // Upper-left quarter point: x at width/4 and y at two thirds of the height, computed
            // as height - height/3.
            attribute = this.CreateAttribute(false, ResourceLookup.StringTable.GetString(184848), ResourceLookup.StringTable.GetString(184876), new VectorDraw.Geometry.gPoint(width / 4, height - height / 3), textHeight, null);
            attribute.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorCenter;
            attribute.Update();
            labels.AddItem(attribute, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

            // Upper-right mirror of the previous one: x at three quarters of the width, same y.
            attribute = this.CreateAttribute(false, ResourceLookup.StringTable.GetString(184904), ResourceLookup.StringTable.GetString(184934), new VectorDraw.Geometry.gPoint(3 * (width / 4), height - height / 3), textHeight, null);
            attribute.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorCenter;
            attribute.Update();
            labels.AddItem(attribute, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

            // Invisible attributes sit at the origin with default justification, so only their tag
            // and value matter, not their placement.
            attribute = this.CreateAttribute(true, ResourceLookup.StringTable.GetString(184964), ResourceLookup.StringTable.GetString(184984), new VectorDraw.Geometry.gPoint(0, 0), textHeight, null);
            attribute.Update();
            labels.AddItem(attribute, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

            // Lower-right point at three quarters of the width and one third of the height.
            attribute = this.CreateAttribute(false, ResourceLookup.StringTable.GetString(185004), ResourceLookup.StringTable.GetString(185018), new VectorDraw.Geometry.gPoint(3 * (width / 4), height / 3), textHeight, null);
            attribute.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorCenter;
            attribute.Update();
            labels.AddItem(attribute, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

            // Lower-left point at width/4 and height/3, completing the four quarter positions
            // around the centre label.
            attribute = this.CreateAttribute(false, ResourceLookup.StringTable.GetString(185032), ResourceLookup.StringTable.GetString(185076), new VectorDraw.Geometry.gPoint(width / 4, height / 3), textHeight, null);
            attribute.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorCenter;
            attribute.Update();
            labels.AddItem(attribute, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

            // The remaining five attributes are all invisible, at the origin, created in the same
            // way as the one above.
            attribute = this.CreateAttribute(true, ResourceLookup.StringTable.GetString(185102), ResourceLookup.StringTable.GetString(185122), new VectorDraw.Geometry.gPoint(0, 0), textHeight, null);
            attribute.Update();
            labels.AddItem(attribute, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

            attribute = this.CreateAttribute(true, ResourceLookup.StringTable.GetString(185142), ResourceLookup.StringTable.GetString(185172), new VectorDraw.Geometry.gPoint(0, 0), textHeight, null);
            attribute.Update();
            labels.AddItem(attribute, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

            attribute = this.CreateAttribute(true, ResourceLookup.StringTable.GetString(185194), ResourceLookup.StringTable.GetString(185220), new VectorDraw.Geometry.gPoint(0, 0), textHeight, null);
            attribute.Update();
            labels.AddItem(attribute, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

            attribute = this.CreateAttribute(true, ResourceLookup.StringTable.GetString(185246), ResourceLookup.StringTable.GetString(185264), new VectorDraw.Geometry.gPoint(0, 0), textHeight, null);
            attribute.Update();
            labels.AddItem(attribute, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

            attribute = this.CreateAttribute(true, ResourceLookup.StringTable.GetString(185292), ResourceLookup.StringTable.GetString(185330), new VectorDraw.Geometry.gPoint(0, 0), textHeight, null);
            attribute.Update();
            labels.AddItem(attribute, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

            return labels;
        }

        /// <summary>
        /// Returns a new attribute definition tied to the document but not added to it. With a null
        /// layerName the attribute goes on a layer named after the tag, and that layer is added to
        /// the document if it is missing. With a non-null name the layer is only looked up, never
        /// created. Every call in this class passes null, so each tag gets its own layer.
        /// </summary>
        private VectorDraw.Professional.vdFigures.vdAttribDef CreateAttribute(bool invisible, string tag, string value, VectorDraw.Geometry.gPoint point, double height, string layerName)
        {
            VectorDraw.Professional.vdFigures.vdAttribDef attribute;
            VectorDraw.Professional.vdPrimaries.vdLayer layer;

            attribute = new VectorDraw.Professional.vdFigures.vdAttribDef();
            attribute.SetUnRegisterDocument(GetDocument());
            attribute.setDocumentDefaults();
            attribute.Height = height;
            attribute.TagString = tag;
            attribute.ValueString = value;
            if (layerName != null)
            {
                attribute.Layer = GetDocument().Layers.FindName(layerName);
            }
            else
            {
                // FindName before Add keeps one layer per tag name, so repeated builds reuse it
                // instead of adding another layer with the same name.
                layer = GetDocument().Layers.FindName(tag);
                if (layer == null)
                {
                    layer = GetDocument().Layers.Add(tag);
                }
                attribute.Layer = layer;
            }
            // The invisible flag maps straight onto InVisibleMode; callers still run Update after
            // any further property changes.
            attribute.InVisibleMode = invisible;
            attribute.InsertionPoint = point;
            return attribute;
        }

        /// <summary>
        /// Returns a reused, emptied named selection of block inserts marking terminals. It places
        /// two per requested side, at heights chosen from the pole count. The slot block is built
        /// once per document; when a block with that name already exists, its current contents are
        /// used unchanged. Sides.Left gives the inserts at x 0.375, Sides.Right those at width -
        /// 0.375, and Sides.Both gives all four.
        /// </summary>
        private VectorDraw.Professional.vdCollections.vdSelection BuildTerminals(double width, int poles, double pitch, double height, AldaVio.Sides sides)
        {
            VectorDraw.Professional.vdCollections.vdSelection selection;
            VectorDraw.Professional.vdPrimaries.vdBlock block;
            VectorDraw.Professional.vdFigures.vdArc arc;
            VectorDraw.Professional.vdFigures.vdLine line;
            VectorDraw.Professional.vdFigures.vdInsert insert;

            selection = GetDocument().Selections.FindName(ResourceLookup.StringTable.GetString(185356));
            if (selection == null)
            {
                selection = GetDocument().Selections.Add(ResourceLookup.StringTable.GetString(185376));
            }
            selection.RemoveAll();

            // Only when the block is missing are its four figures created. Changing the geometry
            // below therefore affects only documents that do not yet contain the block.
            block = GetDocument().Blocks.FindName(ResourceLookup.StringTable.GetString(185396));
            if (block == null)
            {
                block = GetDocument().Blocks.Add(ResourceLookup.StringTable.GetString(185430));

                // Left half-circle: centre (-0.125, 0), radius 0.125, from pi/2 to 3pi/2. It
                // bulges out to x = -0.25.
                arc = new VectorDraw.Professional.vdFigures.vdArc();
                arc.SetUnRegisterDocument(GetDocument());
                arc.setDocumentDefaults();
                arc.Center = new VectorDraw.Geometry.gPoint(-0.125, 0);
                arc.Radius = 0.125;
                arc.StartAngle = 1.5707963267948966;
                arc.EndAngle = 4.71238898038469;
                arc.Thickness = 0.125;
                arc.Update();
                block.Entities.AddItem(arc);

                // Right half-circle: centre (0.125, 0), from 3pi/2 round through 0 to pi/2. It
                // bulges out to x = 0.25.
                arc = new VectorDraw.Professional.vdFigures.vdArc();
                arc.SetUnRegisterDocument(GetDocument());
                arc.setDocumentDefaults();
                arc.Center = new VectorDraw.Geometry.gPoint(0.125, 0);
                arc.Radius = 0.125;
                arc.StartAngle = 4.71238898038469;
                arc.EndAngle = 1.5707963267948966;
                arc.Thickness = 0.125;
                arc.Update();
                block.Entities.AddItem(arc);

                // Top and bottom straight edges at y = +0.125 and y = -0.125 join the arc ends.
                // Together with the arcs they form a slot 0.5 wide and 0.25 high centred on the
                // block origin.
                line = new VectorDraw.Professional.vdFigures.vdLine();
                line.SetUnRegisterDocument(GetDocument());
                line.setDocumentDefaults();
                line.StartPoint = new VectorDraw.Geometry.gPoint(-0.125, 0.125);
                line.EndPoint = new VectorDraw.Geometry.gPoint(0.125, 0.125);
                line.Thickness = 0.125;
                line.Update();
                block.Entities.AddItem(line);

                line = new VectorDraw.Professional.vdFigures.vdLine();
                line.SetUnRegisterDocument(GetDocument());
                line.setDocumentDefaults();
                line.StartPoint = new VectorDraw.Geometry.gPoint(-0.125, -0.125);
                line.EndPoint = new VectorDraw.Geometry.gPoint(0.125, -0.125);
                line.Thickness = 0.125;
                line.Update();
                block.Entities.AddItem(line);

                // Updating the block after its entities are added lets inserts that reference it
                // pick up the finished geometry.
                block.Update();
            }

            // The two inserts per side are placed by pole count. One or two poles use points 0.25
            // in from the bottom and top. Three poles use 1 in from each end. Any other count,
            // including zero or negative, uses pitch + 0.25 and height - pitch + 0.25.
            switch (poles)
            {
                case 1:
                case 2:
                    if (sides == AldaVio.Sides.Left || sides == AldaVio.Sides.Both)
                    {
                        insert = new VectorDraw.Professional.vdFigures.vdInsert();
                        insert.SetUnRegisterDocument(GetDocument());
                        insert.setDocumentDefaults();
                        // For 2 poles (height 3.5) this left insert sits at (0.375, 3.25) and the
                        // next one at (0.375, 0.25). With the slot half-width of 0.25, it spans x
                        // 0.125 to 0.625, inside the 0.75 margin of the inner outlines.
                        insert.InsertionPoint = new VectorDraw.Geometry.gPoint(0.375, height - 0.25);
                        insert.Block = block;
                        insert.Xscale = 1;
                        insert.Yscale = 1;
                        insert.Zscale = 1;
                        insert.Update();
                        selection.AddItem(insert, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

                        insert = new VectorDraw.Professional.vdFigures.vdInsert();
                        insert.SetUnRegisterDocument(GetDocument());
                        insert.setDocumentDefaults();
                        insert.InsertionPoint = new VectorDraw.Geometry.gPoint(0.375, 0.25);
                        insert.Block = block;
                        insert.Xscale = 1;
                        insert.Yscale = 1;
                        insert.Zscale = 1;
                        insert.Update();
                        selection.AddItem(insert, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);
                    }
                    // Right-side inserts mirror the left ones at width - 0.375; they are added
                    // bottom first here, the reverse order of the left side.
                    if (sides == AldaVio.Sides.Right || sides == AldaVio.Sides.Both)
                    {
                        insert = new VectorDraw.Professional.vdFigures.vdInsert();
                        insert.SetUnRegisterDocument(GetDocument());
                        insert.setDocumentDefaults();
                        insert.InsertionPoint = new VectorDraw.Geometry.gPoint(width - 0.375, 0.25);
                        insert.Block = block;
                        insert.Xscale = 1;
                        insert.Yscale = 1;
                        insert.Zscale = 1;
                        insert.Update();
                        selection.AddItem(insert, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

                        insert = new VectorDraw.Professional.vdFigures.vdInsert();
                        insert.SetUnRegisterDocument(GetDocument());
                        insert.setDocumentDefaults();
                        insert.InsertionPoint = new VectorDraw.Geometry.gPoint(width - 0.375, height - 0.25);
                        insert.Block = block;
                        insert.Xscale = 1;
                        insert.Yscale = 1;
                        insert.Zscale = 1;
                        insert.Update();
                        selection.AddItem(insert, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);
                    }
                    break;
                // Three poles give height 5.25, so the inserts sit at y = 1 and y = 4.25 on each
                // requested side.
                case 3:
                    if (sides == AldaVio.Sides.Left || sides == AldaVio.Sides.Both)
                    {
                        insert = new VectorDraw.Professional.vdFigures.vdInsert();
                        insert.SetUnRegisterDocument(GetDocument());
                        insert.setDocumentDefaults();
                        insert.InsertionPoint = new VectorDraw.Geometry.gPoint(0.375, 1);
                        insert.Block = block;
                        insert.Xscale = 1;
                        insert.Yscale = 1;
                        insert.Zscale = 1;
                        insert.Update();
                        selection.AddItem(insert, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

                        insert = new VectorDraw.Professional.vdFigures.vdInsert();
                        insert.SetUnRegisterDocument(GetDocument());
                        insert.setDocumentDefaults();
                        insert.InsertionPoint = new VectorDraw.Geometry.gPoint(0.375, height - 1);
                        insert.Block = block;
                        insert.Xscale = 1;
                        insert.Yscale = 1;
                        insert.Zscale = 1;
                        insert.Update();
                        selection.AddItem(insert, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);
                    }
                    if (sides == AldaVio.Sides.Right || sides == AldaVio.Sides.Both)
                    {
                        insert = new VectorDraw.Professional.vdFigures.vdInsert();
                        insert.SetUnRegisterDocument(GetDocument());
                        insert.setDocumentDefaults();
                        insert.InsertionPoint = new VectorDraw.Geometry.gPoint(width - 0.375, height - 1);
                        insert.Block = block;
                        insert.Xscale = 1;
                        insert.Yscale = 1;
                        insert.Zscale = 1;
                        insert.Update();
                        selection.AddItem(insert, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

                        insert = new VectorDraw.Professional.vdFigures.vdInsert();
                        insert.SetUnRegisterDocument(GetDocument());
                        insert.setDocumentDefaults();
                        insert.InsertionPoint = new VectorDraw.Geometry.gPoint(width - 0.375, 1);
                        insert.Block = block;
                        insert.Xscale = 1;
                        insert.Yscale = 1;
                        insert.Zscale = 1;
                        insert.Update();
                        selection.AddItem(insert, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);
                    }
                    break;
                // Four poles give height 7 and pitch 1.75, so the inserts sit at y = 2.0 and y =
                // 5.5. A pole count of 0 gives height 0 and y values 2.0 and -1.5.
                default:
                    if (sides == AldaVio.Sides.Left || sides == AldaVio.Sides.Both)
                    {
                        insert = new VectorDraw.Professional.vdFigures.vdInsert();
                        insert.SetUnRegisterDocument(GetDocument());
                        insert.setDocumentDefaults();
                        insert.InsertionPoint = new VectorDraw.Geometry.gPoint(0.375, pitch + 0.25);
                        insert.Block = block;
                        insert.Xscale = 1;
                        insert.Yscale = 1;
                        insert.Zscale = 1;
                        insert.Update();
                        selection.AddItem(insert, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

                        insert = new VectorDraw.Professional.vdFigures.vdInsert();
                        insert.SetUnRegisterDocument(GetDocument());
                        insert.setDocumentDefaults();
                        // height - pitch + 0.25 is a fixed offset from the top, independent of how
                        // many poles lie between the two inserts.
                        insert.InsertionPoint = new VectorDraw.Geometry.gPoint(0.375, height - pitch + 0.25);
                        insert.Block = block;
                        insert.Xscale = 1;
                        insert.Yscale = 1;
                        insert.Zscale = 1;
                        insert.Update();
                        selection.AddItem(insert, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);
                    }
                    if (sides == AldaVio.Sides.Right || sides == AldaVio.Sides.Both)
                    {
                        insert = new VectorDraw.Professional.vdFigures.vdInsert();
                        insert.SetUnRegisterDocument(GetDocument());
                        insert.setDocumentDefaults();
                        insert.InsertionPoint = new VectorDraw.Geometry.gPoint(width - 0.375, height - pitch + 0.25);
                        insert.Block = block;
                        insert.Xscale = 1;
                        insert.Yscale = 1;
                        insert.Zscale = 1;
                        insert.Update();
                        selection.AddItem(insert, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

                        insert = new VectorDraw.Professional.vdFigures.vdInsert();
                        insert.SetUnRegisterDocument(GetDocument());
                        insert.setDocumentDefaults();
                        insert.InsertionPoint = new VectorDraw.Geometry.gPoint(width - 0.375, pitch + 0.25);
                        insert.Block = block;
                        insert.Xscale = 1;
                        insert.Yscale = 1;
                        insert.Zscale = 1;
                        insert.Update();
                        selection.AddItem(insert, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);
                    }
                    break;
            }
            return selection;
        }

        /// <summary>
        /// Unlike the pole-based builders, this one takes the height directly and adds no
        /// terminals. Its single rectangle goes straight into the document model instead of the
        /// returned selection, which holds only the label attributes.
        /// </summary>
        public VectorDraw.Professional.vdCollections.vdSelection BuildFrame(double height, double width, double depth, double textHeight)
        {
            VectorDraw.Professional.vdCollections.vdSelection selection;
            VectorDraw.Professional.vdFigures.vdPolyline outline;
            VectorDraw.Professional.vdCollections.vdSelection labels;

            selection = GetDocument().Selections.FindName(ResourceLookup.StringTable.GetString(185464));
            if (selection == null)
            {
                selection = GetDocument().Selections.Add(ResourceLookup.StringTable.GetString(185478));
            }
            selection.RemoveAll();

            // Full-size closed rectangle width by height, with a final Thickness of -depth.
            outline = new VectorDraw.Professional.vdFigures.vdPolyline();
            outline.SetUnRegisterDocument(GetDocument());
            outline.setDocumentDefaults();
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(0, 0));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(width, 0));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(width, height));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(0, height));
            outline.Flag = VectorDraw.Professional.Constants.VdConstPlineFlag.PlFlagCLOSE;
            outline.Thickness = 0.125;
            outline.Thickness = -depth;
            // The outline is added to the model before Update and Invalidate, the same order
            // AddToModel uses.
            GetDocument().Model.Entities.AddItem(outline);
            outline.Update();
            outline.Invalidate();

            // Labels use the same width and height as the rectangle, so their centre and quarter
            // points fall inside it.
            labels = this.BuildLabels(width, height, textHeight);
            foreach (VectorDraw.Professional.vdPrimaries.vdFigure figure in labels)
            {
                selection.AddItem(figure, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);
            }
            return selection;
        }

        /// <summary>
        /// Same layout as BuildContactSymbol, except that the inner outline is inset 0.75 only on
        /// the left and terminals are placed on the left side only.
        /// </summary>
        public VectorDraw.Professional.vdCollections.vdSelection BuildBox(int poles, double depth, double textHeight, double width)
        {
            double height;
            VectorDraw.Professional.vdCollections.vdSelection selection;
            VectorDraw.Professional.vdFigures.vdPolyline outline;
            VectorDraw.Professional.vdCollections.vdSelection parts;

            height = poles * 1.75;
            selection = GetDocument().Selections.FindName(ResourceLookup.StringTable.GetString(185492));
            if (selection == null)
            {
                selection = GetDocument().Selections.Add(ResourceLookup.StringTable.GetString(185506));
            }
            selection.RemoveAll();

            outline = new VectorDraw.Professional.vdFigures.vdPolyline();
            outline.SetUnRegisterDocument(GetDocument());
            outline.setDocumentDefaults();
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(0, 0));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(width, 0));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(width, height));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(0, height));
            outline.Flag = VectorDraw.Professional.Constants.VdConstPlineFlag.PlFlagCLOSE;
            outline.Thickness = 0.125;
            outline.Update();
            outline.Invalidate();
            selection.AddItem(outline, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

            // The inner outline runs from x 0.75 to width - 0.125. The wide margin is on the left,
            // matching the Sides.Left terminals added below.
            outline = new VectorDraw.Professional.vdFigures.vdPolyline();
            outline.SetUnRegisterDocument(GetDocument());
            outline.setDocumentDefaults();
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(0.75, 0.125));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(width - 0.125, 0.125));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(width - 0.125, height - 0.125));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(0.75, height - 0.125));
            outline.Flag = VectorDraw.Professional.Constants.VdConstPlineFlag.PlFlagCLOSE;
            outline.Thickness = -depth;
            outline.Update();
            outline.Invalidate();
            selection.AddItem(outline, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

            // Only the two left-edge inserts are created, at x 0.375.
            parts = this.BuildTerminals(width, poles, 1.75, height, AldaVio.Sides.Left);
            foreach (VectorDraw.Professional.vdPrimaries.vdFigure figure in parts)
            {
                selection.AddItem(figure, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);
            }

            parts = this.BuildLabels(width, height, textHeight);
            foreach (VectorDraw.Professional.vdPrimaries.vdFigure figure in parts)
            {
                selection.AddItem(figure, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);
            }
            return selection;
        }

        /// <summary>
        /// Mirror of BuildBox: the inner outline keeps the 0.75 margin on the right and the
        /// terminals go on the right edge only.
        /// </summary>
        public VectorDraw.Professional.vdCollections.vdSelection BuildCoil(int poles, double depth, double textHeight, double width)
        {
            double height;
            VectorDraw.Professional.vdCollections.vdSelection selection;
            VectorDraw.Professional.vdFigures.vdPolyline outline;
            VectorDraw.Professional.vdCollections.vdSelection parts;

            height = poles * 1.75;
            selection = GetDocument().Selections.FindName(ResourceLookup.StringTable.GetString(185520));
            if (selection == null)
            {
                selection = GetDocument().Selections.Add(ResourceLookup.StringTable.GetString(185534));
            }
            selection.RemoveAll();

            outline = new VectorDraw.Professional.vdFigures.vdPolyline();
            outline.SetUnRegisterDocument(GetDocument());
            outline.setDocumentDefaults();
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(0, 0));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(width, 0));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(width, height));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(0, height));
            outline.Flag = VectorDraw.Professional.Constants.VdConstPlineFlag.PlFlagCLOSE;
            outline.Thickness = 0.125;
            outline.Update();
            outline.Invalidate();
            selection.AddItem(outline, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

            // Inset 0.125 on the left and 0.75 on the right, e.g. width 6 gives x from 0.125 to
            // 5.25.
            outline = new VectorDraw.Professional.vdFigures.vdPolyline();
            outline.SetUnRegisterDocument(GetDocument());
            outline.setDocumentDefaults();
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(0.125, 0.125));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(width - 0.75, 0.125));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(width - 0.75, height - 0.125));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(0.125, height - 0.125));
            outline.Flag = VectorDraw.Professional.Constants.VdConstPlineFlag.PlFlagCLOSE;
            outline.Thickness = -depth;
            outline.Update();
            outline.Invalidate();
            selection.AddItem(outline, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);

            // Sides.Right yields the two inserts at width - 0.375, inside the 0.75 right margin.
            parts = this.BuildTerminals(width, poles, 1.75, height, AldaVio.Sides.Right);
            foreach (VectorDraw.Professional.vdPrimaries.vdFigure figure in parts)
            {
                selection.AddItem(figure, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);
            }

            parts = this.BuildLabels(width, height, textHeight);
            foreach (VectorDraw.Professional.vdPrimaries.vdFigure figure in parts)
            {
                selection.AddItem(figure, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);
            }
            return selection;
        }

        /// <summary>
        /// Draws a U-shaped outline and its inner edge and adds both directly to the document
        /// model. The returned selection receives only the terminals on both sides and the labels.
        /// Unlike the other pole-based builders, its parameter order is poles, width, depth,
        /// textHeight.
        /// </summary>
        public VectorDraw.Professional.vdCollections.vdSelection BuildSwitch(int poles, double width, double depth, double textHeight)
        {
            VectorDraw.Professional.vdCollections.vdSelection selection;
            double height;
            VectorDraw.Professional.vdFigures.vdPolyline outline;
            VectorDraw.Professional.vdCollections.vdSelection parts;

            selection = this.GetDocument().Selections.FindName(ResourceLookup.StringTable.GetString(185548));
            if (selection == null)
            {
                selection = this.GetDocument().Selections.Add(ResourceLookup.StringTable.GetString(185562));
            }
            selection.RemoveAll();

            // Height is computed after the selection is cleared here, but still as poles * 1.75 to
            // match the pitch passed to BuildTerminals.
            height = poles * 1.75;
            // Eight vertices trace the outer U: the full bottom edge and both outer sides, then
            // down the inner right side to y 0.125, across, and up the inner left side. The open
            // top lies between x 0.75 and width - 0.75.
            outline = new VectorDraw.Professional.vdFigures.vdPolyline();
            outline.SetUnRegisterDocument(GetDocument());
            outline.setDocumentDefaults();
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(0, 0));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(width, 0));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(width, height));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(width - 0.75, height));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(width - 0.75, 0.125));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(0.75, 0.125));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(0.75, height));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(0, height));
            outline.Flag = VectorDraw.Professional.Constants.VdConstPlineFlag.PlFlagCLOSE;
            outline.Thickness = 0.125;
            // Goes into the model through AddToModel rather than into the selection.
            AddToModel(outline);

            // Open polyline (no close flag) following the inner edge of the U from the top left
            // down, across at y 0.125 and back up. It gets Thickness -depth, as the inner outlines
            // of the other builders do.
            outline = new VectorDraw.Professional.vdFigures.vdPolyline();
            outline.SetUnRegisterDocument(GetDocument());
            outline.setDocumentDefaults();
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(0.75, height));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(0.75, 0.125));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(width - 0.75, 0.125));
            outline.VertexList.Add(new VectorDraw.Geometry.gPoint(width - 0.75, height));
            outline.Thickness = -depth;
            AddToModel(outline);

            // Terminals on both sides fall in the 0.75-wide side walls of the U, at x 0.375 and
            // width - 0.375.
            parts = this.BuildTerminals(width, poles, 1.75, height, AldaVio.Sides.Both);
            foreach (VectorDraw.Professional.vdPrimaries.vdFigure figure in parts)
            {
                selection.AddItem(figure, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);
            }

            parts = this.BuildLabels(width, height, textHeight);
            foreach (VectorDraw.Professional.vdPrimaries.vdFigure figure in parts)
            {
                selection.AddItem(figure, false, VectorDraw.Professional.vdCollections.vdSelection.AddItemCheck.Nochecking);
            }
            return selection;
        }

        /// <summary>
        /// Adds the polyline to the model's entities and then runs Update and Invalidate, so the
        /// geometry is recomputed and redrawn after it joins the model.
        /// </summary>
        private void AddToModel(VectorDraw.Professional.vdFigures.vdPolyline outline)
        {
            GetDocument().Model.Entities.AddItem(outline);
            outline.Update();
            outline.Invalidate();
        }
    }
}
