/*
 * Builds the drawing entities for one input pin of a block symbol and adds them to the block.
 * BuildBlockGraphics works out the pin's height and probes the block border for the pin's x
 * position. It then adds the pin line, name text, connector label and connector arc that the
 * creation mode calls for, plus hidden connector attributes when isDeferred is set.
 * CreateAttribute and CreateTextLabel build single entities tied to Document, and the caller adds
 * them to the block. Layers and text styles are looked up in Document and created on first use, so
 * later pins reuse them.
 */
using System;
using System.Linq;
using System.Text;
using SyroTia.Modules;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using AldaVio.GlobalDataAccess;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;

using EntitySpaces.Interfaces;
using App.Support;
using GlobalDAL;

namespace AldaVio
{
    public partial class CreateBlock : ICreateBlock
    {
        /// <summary>
        /// PinCounter is the pin's index and pinCount is the total number of pins; together they
        /// place this pin vertically. CompCounter is appended to each attribute tag so that every
        /// pin's tags differ. CorrectXPos starts as the block side and is replaced by the border
        /// intersection when one is found, so every later entity lines up on the actual border.
        /// </summary>
        private void BuildBlockGraphics(double CorrectXPos, int bottomY, float bodyHeight, Inputs input, vdBlock NewBlock, int CompCounter, 
                                int PinCounter, vdPolyline ConnectionBorderLine, DisplayPropertyInfo DisplayPropertiesInfo, int pinCount)
        {
            double YPos;
            vdLine PinLine = null;
            gPoints IntersectionPoints;
            vdAttribDef PinNameAttrib;
            vdLayer ConnLayer, PinConnLayer, OnLayerConn;
            vdText ConnectorText;
            vdArc BlockConnectorArc;
            vdAttribDef BlockConnector;
            gPoint Origin = null;
            string BlockName, PinName;
            vdLayer BlockLayer;
            vdTextstyle BlockTextStyle;
            string LayerName;
            vdLayer ConnectorLayer;
            vdTextstyle BlockTextStyleConn;
            gPoints GripPointsForConnection;
            string[] BlockNameArray;

            // The check happens before any entity is created, so a missing document leaves
            // NewBlock unchanged.
            if (Document == null)
            {
                throw new NullReferenceException(ResourceLookup.StringTable.GetString(180534));
            }

            // The arc is allocated here but is only configured and added to the block when the pin
            // type check further down passes.
            IntersectionPoints = new gPoints();
            BlockConnectorArc = new vdArc();

            // Justify Block and Text to PIN
            if (!DisplayPropertiesInfo.VerticallyCenterPins)
            {
                // Pins run downward from the top. For example, with bottomY 0,
                // bodyHeight 4, padding 0.5, spacing 1 and PinCounter 2, YPos is 0 + 4 - 1 -
                // 0.5 - 2 = 0.5.
                YPos = bottomY + bodyHeight - 1f - DisplayPropertiesInfo.VerticalPadding - PinCounter * DisplayPropertiesInfo.PinSpacing;
            }
            else
            {
                // Centres the pins around half the height. For example, with bottomY
                // 0, bodyHeight 4, pinCount 3, spacing 1 and PinCounter 0, YPos is 2 + 1 - 0 =
                // 3.
                YPos = (bottomY + bodyHeight) / 2f + (pinCount - 1) * DisplayPropertiesInfo.PinSpacing / 2d - PinCounter * DisplayPropertiesInfo.PinSpacing;
            }

            // Create a temporary line at the side of block
            PinLine = new vdLine();
            // This first line only probes for the border crossing and is never added to the block.
            PinLine.SetUnRegisterDocument(Document);
            PinLine.StartPoint = new gPoint(CorrectXPos - DisplayPropertiesInfo.PinWidth, YPos);
            PinLine.EndPoint = new gPoint(CorrectXPos, YPos);

            // Find Border Connecttion Points
            if (PinLine.IntersectWith(ConnectionBorderLine, VdConstInters.VdIntExtendThis, IntersectionPoints))
            {
                // Only the two concept modes mark the crossing points, and the returned point
                // becomes Origin. Origin is the insertion point of the deferred connector
                // attribute in those modes; otherwise it stays null.
                if (DisplayPropertiesInfo.CreationMode == CreationModes.ConceptLowDetail || DisplayPropertiesInfo.CreationMode == CreationModes.ConceptHighDetail)
                {
                    Origin = AddCircleMarkers(IntersectionPoints, NewBlock);
                }
                // VdIntExtendThis lets the probe count crossings beyond its own ends. The x of the
                // second returned point becomes the pin's anchor for the pin line, name text,
                // label and arc.
                CorrectXPos = IntersectionPoints[1].x;
            }

            // A fresh line replaces the probe. It is drawn only in FunctionalBlock mode, but in
            // every mode its layer and colour are later copied onto the connector arc.
            PinLine = new vdLine();
            PinLine.SetUnRegisterDocument(Document);
            PinLine.setDocumentDefaults();

            // Concept low-detail shows the pin's tag string in place of its name; the other modes
            // keep the name.
            PinName = input.Name;
            if (DisplayPropertiesInfo.CreationMode == CreationModes.FunctionalBlock)
            {
                // The visible pin sticks out PinWidth to the left of the anchor. For example, with
                // anchor 10 and PinWidth 2, it runs from x 8 to x 10.
                PinLine.StartPoint = new gPoint(CorrectXPos - DisplayPropertiesInfo.PinWidth, YPos);
                PinLine.EndPoint = new gPoint(CorrectXPos, YPos);
                NewBlock.Entities.AddItem(PinLine);
            }
            else if (DisplayPropertiesInfo.CreationMode == CreationModes.ConceptLowDetail)
            {
                PinName = input.TagString;
            }

            // Create Text
            PinNameAttrib = new vdAttribDef();
            PinNameAttrib.SetUnRegisterDocument(Document);
            PinNameAttrib.setDocumentDefaults();
            // Suffixing CompCounter gives each pin's name attribute its own tag within the block.
            PinNameAttrib.TagString = string.Concat(ResourceLookup.StringTable.GetString(180572), CompCounter.ToString());
            PinNameAttrib.ValueString = PinName;
            // The name sits 0.5 to the right of the anchor, inside the body, raised or lowered by
            // the configured nudge.
            PinNameAttrib.InsertionPoint = new gPoint(CorrectXPos + 0.5, YPos + DisplayPropertiesInfo.NudgeVerticalPinTextPosition);
            PinNameAttrib.InVisibleMode = false;
            PinNameAttrib.Height = DisplayPropertiesInfo.TextHeight;

            BlockLayer = Document.Layers.FindName(ResourceLookup.StringTable.GetString(180588));
            // When the layer is missing it is added and then looked up again, because the Add
            // result is not used.
            if (BlockLayer == null)
            {
                Document.Layers.Add(ResourceLookup.StringTable.GetString(180606));
                BlockLayer = Document.Layers.FindName(ResourceLookup.StringTable.GetString(180624));
            }
            PinNameAttrib.Layer = BlockLayer;
            PinNameAttrib.Invalidate();

            // Attach Pin Name Style
            BlockTextStyle = Document.TextStyles.FindName(ResourceLookup.StringTable.GetString(180642));
            // The style is created once with the current TextHeight. Pins built later reuse it, so
            // a later TextHeight does not change an existing style's height.
            if (BlockTextStyle == null)
            {
                BlockTextStyle = Document.TextStyles.Add(ResourceLookup.StringTable.GetString(180658));
                BlockTextStyle.Height = DisplayPropertiesInfo.TextHeight;
            }

            PinNameAttrib.Style = BlockTextStyle;
            PinNameAttrib.VerJustify = VdConstVerJust.VdTextVerBottom;
            NewBlock.Entities.AddItem(PinNameAttrib);

            // The connector value joins the pin's name, connector and type, with a string-table
            // separator between each pair.
            BlockNameArray = new string[5];
            BlockNameArray[0] = input.Name;
            BlockNameArray[1] = ResourceLookup.StringTable.GetString(180674);
            BlockNameArray[2] = input.Conn;
            BlockNameArray[3] = ResourceLookup.StringTable.GetString(180680);
            BlockNameArray[4] = input.Type;
            BlockName = string.Concat(BlockNameArray);

            if (DisplayPropertiesInfo.CreationMode == CreationModes.FunctionalBlock)
            {
                // Connector attributes are built only when isDeferred is set and are invisible. In
                // FunctionalBlock mode one is anchored at the outer end of the pin line; in the
                // other modes it is anchored at Origin.
                if (isDeferred)
                {
                    BlockConnector = CreateAttribute(true, string.Concat(ResourceLookup.StringTable.GetString(180686), CompCounter.ToString()), BlockName, PinLine.StartPoint, DisplayPropertiesInfo.TextHeight, ResourceLookup.StringTable.GetString(180702));
                    NewBlock.Entities.AddItem(BlockConnector);
                }
            }
            else if (isDeferred)
            {
                BlockConnector = CreateAttribute(true, string.Concat(ResourceLookup.StringTable.GetString(180720), CompCounter.ToString()), BlockName, Origin, DisplayPropertiesInfo.TextHeight, ResourceLookup.StringTable.GetString(180736));
                NewBlock.Entities.AddItem(BlockConnector);
            }

            if (!DisplayPropertiesInfo.NoSignalTypeDisplay)
            {
                // Resetting first clears any filter left over from an earlier pin before filtering
                // on this pin's signal type.
                workspace.DataAccess.GlobalSignalTypesCollection.QueryReset();
                workspace.DataAccess.GlobalSignalTypesCollection.Query.Where(workspace.DataAccess.GlobalSignalTypesCollection.Query.Type == input.Type);

                // Load reports whether any rows matched. Signal-type styling applies only to
                // FunctionalBlock mode and uses the first matching row.
                if (workspace.DataAccess.GlobalSignalTypesCollection.Query.Load() && DisplayPropertiesInfo.CreationMode == CreationModes.FunctionalBlock)
                {
                    LayerName = input.Type;
                    // The row's OnLayer overrides the type name as the layer name unless it is
                    // empty or equals a particular string-table value.
                    if (!string.IsNullOrEmpty(workspace.DataAccess.GlobalSignalTypesCollection[0].OnLayer)
                        && workspace.DataAccess.GlobalSignalTypesCollection[0].OnLayer != StubHelpers.Echo(ResourceLookup.StringTable.GetString(180754)))
                    {
                        LayerName = workspace.DataAccess.GlobalSignalTypesCollection[0].OnLayer;
                    }

                    if (!string.IsNullOrEmpty(LayerName))
                    {
                        if (LayerName == ResourceLookup.StringTable.GetString(180786))
                        {
                            LayerName = ResourceLookup.StringTable.GetString(180792);
                        }

                        // The base layer and two suffixed variants are created if missing. The pin
                        // line goes on one of the suffixed layers.
                        ConnLayer = Document.Layers.FindName(LayerName);
                        if (ConnLayer == null)
                        {
                            Document.Layers.Add(LayerName);
                        }

                        OnLayerConn = Document.Layers.FindName(string.Concat(LayerName, ResourceLookup.StringTable.GetString(180798)));
                        if (OnLayerConn == null)
                        {
                            Document.Layers.Add(string.Concat(LayerName, ResourceLookup.StringTable.GetString(180810)));
                        }

                        PinConnLayer = Document.Layers.FindName(string.Concat(LayerName, ResourceLookup.StringTable.GetString(180822)));
                        if (PinConnLayer == null)
                        {
                            Document.Layers.Add(string.Concat(LayerName, ResourceLookup.StringTable.GetString(180832)));
                        }

                        PinLine.Layer = Document.Layers.FindName(string.Concat(LayerName, ResourceLookup.StringTable.GetString(180842)));
                    }

                    // The colour string of the matched signal type is parsed into the pin line's
                    // pen colour.
                    PinLine.PenColor = ColorText.ColorStringConverter.ParseColor(workspace.DataAccess.GlobalSignalTypesCollection[0].Color);
                }

                if (PinLine != null)
                {
                    PinLine.Invalidate();
                }
            }

            ConnectorLayer = Document.Layers.FindName(ResourceLookup.StringTable.GetString(180854));
            // The connector layer stays active while the label and arc are built, and the default
            // layer is restored at the end.
            Document.ActiveLayer = ConnectorLayer;

            if (DisplayPropertiesInfo.CreationMode == CreationModes.FunctionalBlock)
            {
                // The connector label sits 0.25 left of the anchor and is right-justified, so its
                // text ends just outside the border above the pin line.
                ConnectorText = CreateTextLabel(input.Conn, new gPoint(CorrectXPos - 0.25, YPos + DisplayPropertiesInfo.NudgeVerticalConnectorTextPosition), DisplayPropertiesInfo.TextHeight, ResourceLookup.StringTable.GetString(180860));
                ConnectorText.HorJustify = VdConstHorJust.VdTextHorRight;

                BlockTextStyleConn = Document.TextStyles.FindName(ResourceLookup.StringTable.GetString(180884));
                if (BlockTextStyleConn == null)
                {
                    BlockTextStyleConn = Document.TextStyles.Add(ResourceLookup.StringTable.GetString(180912));
                    BlockTextStyleConn.Height = DisplayPropertiesInfo.TextHeight;
                }

                ConnectorText.Style = BlockTextStyleConn;
                ConnectorText.VerJustify = VdConstVerJust.VdTextVerBottom;
                ConnectorText.Invalidate();
                NewBlock.Entities.AddItem(ConnectorText);
            }

            // Create Attributes for Symbol Connector
            if (input.PinType != ResourceLookup.StringTable.GetString(180940))
            {
                BlockConnectorArc.SetUnRegisterDocument(Document);
                BlockConnectorArc.setDocumentDefaults();
                // The centre is 0.25 below the pin and the radius is 0.25. The angles are about
                // 3π/2 and π/2 radians, so the arc's ends lie at (CorrectXPos, YPos - 0.5) and
                // (CorrectXPos, YPos).
                BlockConnectorArc.Center = new gPoint(CorrectXPos, YPos - 0.25);
                BlockConnectorArc.Radius = 0.25;
                BlockConnectorArc.StartAngle = 4.71;
                BlockConnectorArc.EndAngle = 1.57;
                NewBlock.Entities.AddItem(BlockConnectorArc);

                if (PinLine != null)
                {
                    // The arc takes the pin line's colour index and layer so that it matches the
                    // signal-type styling.
                    BlockConnectorArc.PenColor.ColorIndex = PinLine.PenColor.ColorIndex;
                    BlockConnectorArc.Layer = Document.Layers.FindName(PinLine.Layer.Name);
                }

                // The first grip point anchors the deferred connector attribute built below.
                GripPointsForConnection = BlockConnectorArc.GetGripPoints();

                if (DisplayPropertiesInfo.CreationMode == CreationModes.FunctionalBlock && isDeferred)
                {
                    BlockNameArray = new string[5];
                    BlockNameArray[0] = input.Name;
                    BlockNameArray[1] = ResourceLookup.StringTable.GetString(180956);
                    BlockNameArray[2] = input.Conn;
                    BlockNameArray[3] = ResourceLookup.StringTable.GetString(180972);
                    BlockNameArray[4] = input.Type;
                    BlockName = string.Concat(BlockNameArray);

                    // This second deferred connector attribute uses its own tag prefix and layer,
                    // so it does not replace the one added earlier for this pin.
                    BlockConnector = CreateAttribute(true, string.Concat(ResourceLookup.StringTable.GetString(180978), CompCounter.ToString()), BlockName, GripPointsForConnection[0], DisplayPropertiesInfo.TextHeight, ResourceLookup.StringTable.GetString(180998));
                    NewBlock.Entities.AddItem(BlockConnector);
                }

                BlockConnectorArc.Invalidate();
            }

            // The default layer is made active again, as BuildBlockFigures does.
            Document.ActiveLayer = Document.Layers.FindName(ResourceLookup.StringTable.GetString(181016));
        }

        /// <summary>
        /// Returns an unattached attribute; the caller must add it to a block. A null or empty tag
        /// or value becomes string.Empty. The layer is found by name, so an unknown name leaves
        /// Layer null.
        /// </summary>
        private vdAttribDef CreateAttribute(bool invisible, string tag, string value, gPoint insertionPoint, double height, string layerName)
        {
            vdAttribDef attribute = null;

            if (Document == null)
            {
                throw new NullReferenceException(ResourceLookup.StringTable.GetString(181022));
            }

            attribute = new vdAttribDef();
            attribute.SetUnRegisterDocument(Document);
            attribute.setDocumentDefaults();
            attribute.Height = height;
            attribute.TagString = string.IsNullOrEmpty(tag) ? string.Empty : tag;
            attribute.ValueString = string.IsNullOrEmpty(value) ? string.Empty : value;
            attribute.Layer = Document.Layers.FindName(layerName);
            attribute.InVisibleMode = invisible;
            attribute.InsertionPoint = insertionPoint;
            return attribute;
        }

        /// <summary>
        /// Builds a text entity on the named layer but does not add it anywhere. Unlike
        /// CreateAttribute, it stores text as given, without replacing null.
        /// </summary>
        private vdText CreateTextLabel(string text, gPoint insertionPoint, double height, string layerName)
        {
            vdText label = null;

            if (Document == null)
            {
                throw new NullReferenceException(ResourceLookup.StringTable.GetString(181060));
            }

            label = new vdText();
            label.SetUnRegisterDocument(Document);
            label.setDocumentDefaults();
            label.Height = height;
            label.TextString = text;
            label.Layer = Document.Layers.FindName(layerName);
            label.InsertionPoint = insertionPoint;
            return label;
        }
    }
}
