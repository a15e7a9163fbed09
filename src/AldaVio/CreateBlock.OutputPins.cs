/*
 * Adds one output pin to a block being built in a VectorDraw document: a connector line, name and
 * connector text, and in some modes a hidden label attribute, a terminal polyline and signal-type
 * layers. A probe line from the body's right edge is intersected with the figure `vdf` to find
 * where the pin starts. The resulting x is written back through `ref` to the caller. The layout is
 * driven by the `DisplayPropertyInfo` settings and the creation mode. The method reads the shared
 * `Document`, `isDeferred` and `workspace` members, and it resets the document's active layer when
 * it finishes.
 */
using System;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using App.Support;

namespace AldaVio
{
    public partial class CreateBlock : GlobalDAL.ICreateBlock
    {
        /// <summary>
        /// Builds the figures for output row j and tags its attributes with i. Each entity is added
        /// to `VDB.Entities`, and the connector x is returned through `x`.
        /// </summary>
        void BuildBlockFigures(ref double x,
                             int bottomY, 
                             float bodyHeight, 
                             GlobalDataAccess.Outputs output, 
                             vdBlock VDB, 
                             int i, int j, 
                             VectorDraw.Professional.vdPrimaries.vdFigure vdf, 
                             DisplayPropertyInfo VDP,
                             int pinCount)

        {
                string lblConn = "";
                string displayName = "";
                // Fails before any entity is created, because the layers, text styles and entity
                // registration below all need the document.
                if (Document == null)
                    throw new NullReferenceException(ResourceLookup.StringTable.GetString(181098));

                gPoints vertices = new gPoints();
                // Set only when the probe line meets the figure outside FunctionalBlock mode, so
                // it can remain null for the deferred label below.
                gPoint markerPoint = null;
                string[] fieldList;
                vdAttribDef attpinTyp;

                // Set y for connnectors
                double y;
                // Without centring, rows count down from the body top: bottomY=0, bodyHeight=10,
                // VerticalPadding=0.5, PinSpacing=1 and j=2 give y = 10 - 1 - 0.5 - 2 = 6.5.
                if (VDP.VerticallyCenterPins)
                {
                    // With centred pins, y sits at the midpoint of bottomY and bodyHeight, shifted by
                    // pinCount. For example, bottomY=0, bodyHeight=4, pinCount=1 and spacing 1
                    // give y = 2 - j, so row 2 lands at 0.
                    y = (bottomY + bodyHeight) / 2f + (pinCount - 1) * VDP.PinSpacing / 2d - j * VDP.PinSpacing;
                }
                else
                    y = bottomY + bodyHeight - 1f - VDP.VerticalPadding - j * VDP.PinSpacing;

                // Draw Connector Line
                vdLine DrawLine = new vdLine();
                // Probe line runs PinWidth to the right of the body edge at this row's height; it
                // is used for intersection and is only added to the block in FunctionalBlock mode
                // after being rebuilt.
                DrawLine.StartPoint = new gPoint(x + VDP.BodyWidth, y);
                DrawLine.EndPoint = new gPoint(x + VDP.BodyWidth + VDP.PinWidth, y);

                // The probe is extended to meet the figure's outline, and the first intersection's
                // x becomes the pin start. With no intersection, x falls back to BodyWidth alone,
                // without the incoming x offset.
                if (DrawLine.IntersectWith(vdf, VectorDraw.Professional.Constants.VdConstInters.VdIntExtendThis, vertices))
                {
                    if (VDP.CreationMode != CreationModes.FunctionalBlock)
                        markerPoint = AddCircleMarkers(vertices, VDB);
                    // Because x is passed by reference, the caller and every later position in
                    // this method use this intersection x.
                    x = vertices[0].x;
                }
                else
                    x = VDP.BodyWidth;

                if (VDP.CreationMode == CreationModes.FunctionalBlock)
                {
                    // Replaces the probe with the visible connector, which runs PinWidth from the
                    // resolved x. The layer and colour settings further down act on this line.
                    DrawLine = new vdLine(new gPoint(x, y), new gPoint(x + VDP.PinWidth, y));
                    DrawLine.SetUnRegisterDocument(Document);
                    DrawLine.setDocumentDefaults();
                    VDB.Entities.AddItem(DrawLine);
                    // The invisible label attribute is created only when `isDeferred` is set; it
                    // is anchored at the connector's outer end.
                    if (isDeferred)
                    {
                        fieldList = new string[] { output.Name,
                                                   ResourceLookup.StringTable.GetString(181136),
                                                   output.Conn,
                                                   ResourceLookup.StringTable.GetString(181142),
                                                   output.Type };
                        // Label text is name, separator, connector, separator, type, joined in
                        // that order.
                        lblConn = string.Concat(fieldList);
                        attpinTyp = CreateAttribute(true, string.Concat(ResourceLookup.StringTable.GetString(181148), i.ToString()), lblConn, DrawLine.EndPoint, VDP.TextHeight, ResourceLookup.StringTable.GetString(181166));
                        attpinTyp.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorRight;
                        VDB.Entities.AddItem(attpinTyp);
                    }
                }
                else if (isDeferred)
                {
                    fieldList = new string[] { output.Name,
                                               ResourceLookup.StringTable.GetString(181184),
                                               output.Conn,
                                               ResourceLookup.StringTable.GetString(181190),
                                               output.Type };
                    lblConn = string.Concat(fieldList);
                    // Outside FunctionalBlock mode the label is anchored at the circle marker
                    // point rather than at a line end.
                    attpinTyp = CreateAttribute(true, string.Concat(ResourceLookup.StringTable.GetString(181196), i.ToString()), lblConn, markerPoint, VDP.TextHeight, ResourceLookup.StringTable.GetString(181214));
                    attpinTyp.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorRight;
                    VDB.Entities.AddItem(attpinTyp);
                }

                // Connector Name attribute
                displayName = output.Name;
                // Low-detail concept blocks show the output's TagString in place of its Name.
                if (VDP.CreationMode == CreationModes.ConceptLowDetail)
                    displayName = output.TagString;

                vdAttribDef attConNam;
                vdText pinText;
                // Outside text starts just right of the pin start and sits above the line,
                // bottom-justified. Inside text ends 0.5 left of x, right-justified, so it reads
                // back into the body.
                if (VDP.TextOutSide)
                {
                    attConNam = CreateAttribute(false, string.Concat(ResourceLookup.StringTable.GetString(181232), i.ToString()), displayName, new gPoint(x + 0.1, y + 0.1 + VDP.NudgeVerticalPinTextPosition), VDP.TextHeight, ResourceLookup.StringTable.GetString(181244));
                    attConNam.Style = Document.TextStyles.FindName(ResourceLookup.StringTable.GetString(181262));
                    attConNam.VerJustify = VectorDraw.Professional.Constants.VdConstVerJust.VdTextVerBottom;
                    attConNam.Invalidate();
                    VDB.Entities.AddItem(attConNam);
                    if (VDP.CreationMode == CreationModes.FunctionalBlock)
                    {
                        // Connector text goes 0.25 below the line on its baseline, left-justified.
                        // Invalidate is called both before and after the style is set.
                        pinText = CreateTextLabel(output.Conn, new gPoint(x + 0.1, y - 0.25 + VDP.NudgeVerticalConnectorTextPosition), VDP.TextHeight, ResourceLookup.StringTable.GetString(181278));
                        pinText.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorLeft;
                        pinText.VerJustify = VectorDraw.Professional.Constants.VdConstVerJust.VdTextVerBaseLine;
                        pinText.Invalidate();
                        pinText.Style = Document.TextStyles.FindName(ResourceLookup.StringTable.GetString(181302));
                        pinText.Invalidate();
                        VDB.Entities.AddItem(pinText);
                    }
                }
                else
                {
                    // Right-justified at x - 0.5, so the name ends half a unit inside the body
                    // whatever its length.
                    attConNam = CreateAttribute(false, string.Concat(ResourceLookup.StringTable.GetString(181330), i.ToString()), displayName, new gPoint(x - 0.5, y + VDP.NudgeVerticalPinTextPosition), VDP.TextHeight, ResourceLookup.StringTable.GetString(181348));
                    attConNam.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorRight;
                    attConNam.VerJustify = VectorDraw.Professional.Constants.VdConstVerJust.VdTextVerBottom;
                    attConNam.Style = Document.TextStyles.FindName(ResourceLookup.StringTable.GetString(181366));
                    attConNam.Invalidate();
                    VDB.Entities.AddItem(attConNam);
                    if (VDP.CreationMode == CreationModes.FunctionalBlock)
                    {
                        // Inside mode puts the connector text 0.25 right of x on the same row as
                        // the name.
                        pinText = CreateTextLabel(output.Conn, new gPoint(x + 0.25, y + VDP.NudgeVerticalConnectorTextPosition), VDP.TextHeight, ResourceLookup.StringTable.GetString(181382));
                        pinText.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorLeft;
                        pinText.VerJustify = VectorDraw.Professional.Constants.VdConstVerJust.VdTextVerBottom;
                        pinText.Style = Document.TextStyles.FindName(ResourceLookup.StringTable.GetString(181406));
                        pinText.Invalidate();
                        VDB.Entities.AddItem(pinText);
                    }
                }

                // Put the connector line on the layers of its signal type
                string layerName = output.Type;
                // Layer and colour styling applies only to FunctionalBlock connectors and only
                // when signal-type display is enabled. Otherwise the line keeps its document
                // defaults.
                if (!VDP.NoSignalTypeDisplay && VDP.CreationMode == CreationModes.FunctionalBlock)
                {
                    GlobalDataAccess.SignalTypesCollection signalTypes = workspace.DataAccess.GlobalSignalTypesCollection;
                    signalTypes.QueryReset();
                    signalTypes.Query.Where(signalTypes.Query.Type == output.Type);
                    // Filters the global signal types on this output's type; only the first loaded
                    // row is used. If nothing loads, the layer and colour are left alone.
                    if (signalTypes.Query.Load())
                    {
                        // A non-empty OnLayer overrides the type name as the layer base name
                        // unless it equals one excluded table value.
                        if (!string.IsNullOrEmpty(signalTypes[0].OnLayer) &&
                            signalTypes[0].OnLayer != StubHelpers.Echo(ResourceLookup.StringTable.GetString(181434)))
                        {
                            layerName = signalTypes[0].OnLayer;
                        }

                        if (!string.IsNullOrEmpty(layerName))
                        {
                            // One specific base name is remapped to another before the layers are
                            // looked up.
                            if (layerName == ResourceLookup.StringTable.GetString(181476))
                                layerName = ResourceLookup.StringTable.GetString(181482);

                            // Ensures the base layer exists; Update is called after each Add.
                            vdLayer layer = Document.Layers.FindName(layerName);
                            if (layer == null)
                            {
                                layer = Document.Layers.Add(layerName);
                                layer.Update();
                            }
                            // Two suffixed companion layers are created the same way when missing,
                            // so the family exists before the connector is assigned.
                            layer = Document.Layers.FindName(string.Concat(layerName, ResourceLookup.StringTable.GetString(181488)));
                            if (layer == null)
                            {
                                layer = Document.Layers.Add(string.Concat(layerName, ResourceLookup.StringTable.GetString(181500)));
                                layer.Update();
                            }
                            layer = Document.Layers.FindName(string.Concat(layerName, ResourceLookup.StringTable.GetString(181512)));
                            if (layer == null)
                            {
                                layer = Document.Layers.Add(string.Concat(layerName, ResourceLookup.StringTable.GetString(181522)));
                                layer.Update();
                            }
                            // The connector goes on a layer found by the base name plus a suffix,
                            // not on the base layer itself.
                            DrawLine.Layer = Document.Layers.FindName(string.Concat(layerName, ResourceLookup.StringTable.GetString(181532)));
                        }
                        // The colour comes from the signal type even when no layer name was
                        // resolved.
                        DrawLine.PenColor = ColorText.ColorStringConverter.ParseColor(signalTypes[0].Color);
                    }

                    // Pin Type attribute
                    bool hasPinType = false;
                    // The pin type counts when it is non-empty and its lower-cased value differs
                    // from one table value.
                    if (!string.IsNullOrEmpty(output.PinType) &&
                        output.PinType.ToLower() != ResourceLookup.StringTable.GetString(181544))
                    {
                        hasPinType = true;
                    }

                    // Create a polyline indicating the terminal point for this connector
                    if (hasPinType)
                    {
                        // Terminal polyline is drawn only for typed pins, and only inside the
                        // FunctionalBlock styling branch.
                        vdPolyline __PolyLine = new vdPolyline();
                        __PolyLine.SetUnRegisterDocument(Document);
                        __PolyLine.setDocumentDefaults();
                        Vertexes vPoints = new Vertexes();
                        vPoints.Add(new gPoint(DrawLine.StartPoint));
                        // Dog-leg from the connector start: with PinWidth=2 it goes (x,y) →
                        // (x+0.5, y-0.5) → (x+2, y-0.5).
                        vPoints.Add(new gPoint(x + VDP.PinWidth * 0.25, y - 0.5));
                        vPoints.Add(new gPoint(x + VDP.PinWidth, y - 0.5));
                        __PolyLine.VertexList = vPoints;
                        VDB.Entities.AddItem(__PolyLine);
                        // The polyline copies the connector's layer (looked up again by name) and
                        // its pen colour, so both share the signal-type styling.
                        __PolyLine.Layer = Document.Layers.FindName(DrawLine.Layer.Name);
                        __PolyLine.PenColor = DrawLine.PenColor;

                        fieldList = new string[] { output.Name,
                                                   ResourceLookup.StringTable.GetString(181560),
                                                   output.Conn,
                                                   ResourceLookup.StringTable.GetString(181582),
                                                   output.Type };
                        lblConn = string.Concat(fieldList);
                        // The label is anchored at the polyline's end point. Its justification is
                        // set after it is added to the block, and the polyline is then
                        // invalidated.
                        attpinTyp = CreateAttribute(true, string.Concat(ResourceLookup.StringTable.GetString(181588), i.ToString()), lblConn, new gPoint(x + VDP.PinWidth, y - 0.5), VDP.TextHeight, ResourceLookup.StringTable.GetString(181614));
                        VDB.Entities.AddItem(attpinTyp);
                        attpinTyp.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorRight;
                        __PolyLine.Invalidate();
                    }
                }

                // Every path ends by setting the document's active layer to one fixed named layer.
                Document.ActiveLayer = Document.Layers.FindName(ResourceLookup.StringTable.GetString(181632));
            }
    }
}
