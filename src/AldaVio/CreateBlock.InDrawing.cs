/*
 * Builds a new block definition in the current VectorDraw document for one piece of equipment and
 * inserts it. It checks its inputs, reads the GUID setting into the isDeferred member, finds a
 * free block name, and then branches on the creation mode and shape mode. The body and pin figures
 * are drawn by helpers such as BuildEquipmentBlock, BuildBlockGraphics, BuildBlockFigures,
 * CreateMechBlockInDWG and InsertEquipmentBlock. Descriptor attributes are then filled in or
 * added, the block is inserted with CmdInsert, and the resulting insert gets the equipment GUID as
 * XData. Everything between the two StoreUndoGroup calls forms one undo step, and
 * ParseDescriptorFields runs before any descriptor tag is placed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Text.RegularExpressions;

using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Render;

using AldaVio.GlobalDataAccess;
using GlobalDAL;

namespace AldaVio
{
#region Block Creation

	public partial class CreateBlock : ICreateBlock
	{
		#region Methods

        /// <summary>
        /// Returns the vdInsert found by selecting the last-created object after insertion. It
        /// returns null when no single vdInsert comes back, when the attribute and insertion stage
        /// is skipped (mappable terminal, failed dimension build), or on the early mechanical
        /// return. Document, pi and SysInfo are checked up front. man and equip are dereferenced
        /// directly, starting with their name lengths, so they must not be null. The shared members
        /// blockHeight, isDeferred and lastMessage are written here, so a second call overwrites
        /// values left by the first.
        /// </summary>
        public VectorDraw.Professional.vdFigures.vdInsert CreateBlockInDrawing(bool UseDefaultBlockNames, gPoint AtPt,
                                                                               string sBlockName, bool Silent,
                                                                               DisplayPropertyInfo pi, Systems SysInfo,
                                                                               Equipment equip, List<Inputs> InputsCol,
                                                                               List<Outputs> OutputsCol,
                                                                               Manufacturers man)
        {
            #region Handle Passed dependencies

            // These checks run before the undo group is opened, so throwing here never leaves an
            // undo group open in the document.
            if (Document == null)
                throw new NullReferenceException($"{nameof(Document)} was not assigned");

            if (pi == null)
                throw new NullReferenceException($"{nameof(pi)} was not assigned");

            if (SysInfo == null)
                throw new NullReferenceException($"{nameof(SysInfo)} was not assigned");

            //When blocks are created with WC, a universally unique ID gets written to an attribute 
            //  Use a value of false, causes GUID tag to NOT be created.
            var wcEnableEquipGUIDCreation = SettingsUtilities.GetProjectSetting<string>(SettingsPaths.Application,
                                                                         "EquipGUIDCreation", "True");

            // The preset is overwritten by TryParse, which sets its out value to false when
            // parsing fails; the else branch therefore restores true. Example: "False" parses to
            // false, so no WCGUID attribute is added later; "yes" fails to parse, so isDeferred
            // ends up true.
            isDeferred = true;
            if (bool.TryParse(wcEnableEquipGUIDCreation, out isDeferred))
            {
                //success - do nothing - isDeferred will have desired value
            }
            else
            {
                //if db setting is null or wrong use default, set to true
                isDeferred = true;
            }

            // Called before any descriptor tag is placed. The ComputeDescriptorPoint calls in the
            // attribute stage pass the li… descriptor members, so this must stay ahead of them.
            ParseDescriptorFields(pi);

            #endregion Handle Passed dependencies

	        int bottomY;
	        int iDecCheck = 0;
            string strLeft = "";
            int iDashLoc;
	        double dAddDist;
	        double dBoxWidth;
	        int lPinNumber, lCircuitN;
            vdInsert oInsert = null;
	        int lBlockVersion = -1;
            // blnAddAttributes gates the whole attribute and insertion stage, and with it the
            // CmdInsert call; blnSetXData gates the final XData stage. Both start true and are
            // only ever cleared.
            bool blnAddAttributes = true;
            bool blnSetXData = true;
            // The new selection is replaced at once by the "NewObjects" selection the document
            // returns. That selection works as a scratch set: shape branches clear it,
            // InsertEquipmentBlock fills it for mappable terminals, and after insertion it is
            // refilled with the last-created object for the XData step.
            vdSelection oTemp = new vdSelection();
            oTemp = Document.Selections.Add("NewObjects");


            #region Temporarily to adjust for concept block

            // In low-detail concept mode both lists are replaced by the results of
            // DistinctInputsByType and DistinctOutputsByType before anything counts them. Pin
            // counts, block height and every pin loop below therefore work on the reduced lists.
            if (pi.CreationMode == CreationModes.ConceptLowDetail)
            {
                InputsCol = DistinctInputsByType(InputsCol);
                OutputsCol = DistinctOutputsByType(OutputsCol);
            }

            #endregion Temporarily to adjust for concept block

            // Opens an undo group that is closed near the end of the method, so the whole
            // insertion undoes as one step. The early return after a mechanical build closes it
            // too.
            Document.UndoHistory.StoreUndoGroup(true, "Insert New Symbol");


            #region Create Block

            // dTextHeight is only used for the Alias tag and the mechanical builders; the other
            // tags read pi.TextHeight directly, which holds the same value.
            double dTextHeight = pi.TextHeight;

            vdDocument oDoc = Document;
            vdBlock oBlock = new vdBlock();
            vdBlocks oBlocks = null;
            string strName = "";

            string strMfg = "";
	        string strEquip = "";
            string strDwgNumber = "";
            int calcSheet;
            object valueobject;
	        int circuitCNT = 0;
            int componentCounter = 0;
            vdLayer oLayer = new vdLayer();
	        vdLayer oInLayer = new vdLayer();
	        vdLayer oOutLayer = new vdLayer();
            gPoint ptBase = new gPoint();

            dTextHeight = pi.TextHeight;
            oBlocks = Document.Blocks;

            oDoc = Document;
            lBlockVersion = 0;

            // Each name is cut to at most its first 8 characters. Example: a manufacturer named
            // "Northwind Audio" becomes "Northwin". A null ManufacturerName or EquipmentName
            // throws here.
            strMfg = man.ManufacturerName.Substring(0, (man.ManufacturerName.Length > 8)? 8 : man.ManufacturerName.Length);
            strEquip = equip.EquipmentName.Substring(0, (equip.EquipmentName.Length > 8) ? 8 : equip.EquipmentName.Length );

            // The search starts from version 0, giving names of the form Mfg_Equip_0.
            strName = strMfg + "_" + strEquip + "_" + lBlockVersion;
            System.Diagnostics.Debug.WriteLine(strName);
            // Looks for the first free name. If FindName returns null, the name is unused and the
            // loop ends with oBlock null. Otherwise the trailing "_digits" suffix of one to four
            // digits is parsed and bumped by one. Example: "Acme_Amp_0" is taken, so the last two
            // characters "_0" match, strLeft becomes "0" and the next name tried is "Acme_Amp_1".
            // The loop also stops once the counter reaches 9999.
            do
            {
                oBlock = oDoc.Blocks.FindName(strName);

                if ((oBlock == null)) break;

                // Each test takes exactly as many characters as its pattern matches, so the
                // unanchored IsMatch is effectively a whole-suffix match. The four- and
                // three-digit forms are tried first so a long suffix is not read as a shorter one.
                if (Regex.IsMatch(strName.Substring(strName.Length - 5), @"_[\d]{4,4}"))
                {
                    strLeft = strName.Substring(strName.Length-4).ToString();
                }
                else if (Regex.IsMatch(strName.Substring(strName.Length - 4), @"_[\d]{3,3}"))
                {
                    strLeft = strName.Substring(strName.Length - 3).ToString();
                }
                else if (Regex.IsMatch(strName.Substring(strName.Length - 3), @"_[\d]{2,2}"))
                {
                    strLeft = strName.Substring(strName.Length - 2).ToString();
                }
                else if (Regex.IsMatch(strName.Substring(strName.Length - 2), @"_[\d]{1,1}"))
                {

                    strLeft = strName.Substring(strName.Length - 1).ToString();
                }

                // Int16.Parse is wide enough because suffixes never exceed four digits. When no
                // pattern matches, strLeft keeps the value from the previous pass.
                lBlockVersion = Int16.Parse(strLeft) + 1;
                
                //labels dont go above 4 digits - 9999
                strName = strMfg + "_" + strEquip + "_" + lBlockVersion;
                // This second increment only advances the loop bound; the next pass reads the
                // version back from the name's suffix.
                lBlockVersion++;

            } while (lBlockVersion < 9999);

            #endregion Create Block

            #region Begin Creating Block Figures

            // In the mechanical front-elevation mode the block comes from a drawing file or from
            // database dimensions instead of pin figures. Because the name search leaves oBlock
            // null once it finds a free name, any path that does not assign oBlock ends in the
            // early return below.
            if (pi.CreationMode == CreationModes.MechanicalFrontElevation)
            {

                //get mech mode
                switch (pi.MechanicalViewRule)
                {
                    //if path specified in the equipment record then use that path
                    case MechanicalViewRules.ShowDwginPath:

                        // With an empty BlockRef nothing is built, and oBlock stays null.
                        if (!String.IsNullOrEmpty(equip.BlockRef))
                        {
                            // EquipmentLibraryHelpers turns the support-relative BlockRef into a
                            // full path, which is stored on pi. Whether the mechanical file is
                            // used depends on that path being non-empty.
                            pi.BlockReferecePath = new AldaVio.Equipment_Library.EquipmentLibraryHelpers(workspace).FullPathFromSupportPath(equip.BlockRef);

                            if (!String.IsNullOrEmpty(pi.BlockReferecePath))
                                CreateMechBlockInDWG(pi.BlockReferecePath, AtPt, true, pi, SysInfo, equip);
                            else
                            {
                                // Only sets the lastMessage member; the method still reaches the
                                // early return, because oBlock is null.
                                lastMessage = App.Support.StubHelpers.Echo("Mechanical source file not found in drawing designated in equipment block reference or there was an error in its creation");
                            }
                        }
                        break;

                    // createe the devise based on the mechanical dimensions in the database
                    case MechanicalViewRules.CreateFromDimensions:

                        //Generic View
                        oBlock = BuildEquipmentBlock(pi, equip, dTextHeight, oDoc, oBlock, strName);

                        // A failed dimension build clears blnAddAttributes instead of returning.
                        // The check after the switch then lets the method run on to the XData and
                        // undo-closing steps, and it returns null because oInsert is never set.
                        if (oBlock == null)
                            blnAddAttributes = false;

                        break;

                    // createe the devise based on the mechanical dimensions in the database if the ref block is not found on folder path
                    case MechanicalViewRules.CreateFromDimensionIfNotFound:

                        // When BlockRef is empty, pi.BlockReferecePath is left as it came in. A
                        // path already on pi therefore still sends this case to the file-based
                        // builder.
                        if (!String.IsNullOrEmpty(equip.BlockRef))
                            pi.BlockReferecePath = new AldaVio.Equipment_Library.EquipmentLibraryHelpers(workspace).FullPathFromSupportPath(equip.BlockRef);

                        if (!String.IsNullOrEmpty(pi.BlockReferecePath))
                        {
                            // After a file-based build oBlock is still null, so this case also
                            // ends in the early return once CreateMechBlockInDWG has run.
                            CreateMechBlockInDWG(pi.BlockReferecePath, AtPt, true, pi, SysInfo, equip);
                        }
                        else
                        {
                            oBlock = BuildEquipmentBlock(pi, equip, dTextHeight, oDoc, oBlock, strName);        
                        }
                        break;


                }

                //if couold not be crreated then exit
                if (blnAddAttributes && oBlock == null)
                {
                    // Closes the undo group opened earlier, so the partial work still forms one
                    // undo step.
                    Document.UndoHistory.StoreUndoGroup(false, "Insert New Symbol");
                    return null;
                }
            }
	        else
	        {

	            // Every non-mechanical mode starts from an empty block registered under the free
	            // name found above. The figures and tags below are added to its Entities.
	            oBlock = oDoc.Blocks.Add(strName);

	            dAddDist = 0.0F;
	            bottomY = 0;

                // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                // neighbour, before the value is stored as a double. Example: a BodyWidth of 2.5
                // gives a box width of 2, and 3.5 gives 4.
                dBoxWidth = Convert.ToInt32(pi.BodyWidth);
                int lCselect = 0;
                // Only selected pins count. lCselect becomes the number of drawn inputs and
                // circuitCNT the number of drawn outputs; the stock-shape branches later reuse
                // circuitCNT as an output pin counter.
                foreach (Inputs oInp in InputsCol)
                {
                    if (oInp.IsSelected)
                        lCselect++;
                }

                foreach (Outputs o in OutputsCol)
                {
                    if (o.IsSelected)
                       circuitCNT++;

                }

                int inputcount = lCselect;
                int outputCount = circuitCNT;

                int blkHeight;
                int blkHeight2;
                // Only a PinSpacing of exactly 1 adds one spare row. Example: 3 selected inputs
                // give blkHeight 4 at spacing 1, but 3 at spacing 0.5.
                if (pi.PinSpacing == 1d)
                {
                    blkHeight = inputcount + Convert.ToInt32(pi.PinSpacing);
                    blkHeight2 = outputCount + Convert.ToInt32(pi.PinSpacing);
                }
                else
                {
                    blkHeight = inputcount;
                    blkHeight2 = outputCount;
                }


                vdArc oArc = new vdArc();
                vdText vdText = new vdText();
                vdText vdText2 = new vdText();

                float flWidth = Convert.ToSingle(pi.PinWidth);
                #region Square Shape Mode

	            // The custom-shape builder is only called when a shape path is set, thanks to
	            // short-circuit evaluation. If it returns true, all stock-shape branches are
	            // skipped; if it returns false, the stock shapes below are tried.
	            if ((pi.ShapeMode == ShapeModes.CustomShape && pi.ShapePath != "") &&
                    BuildEquipmentBlock(oBlock, pi, equip, SysInfo) == true)
                {
                }
	            else
	            {
	                // Stock shape 0 is a box with a vertex at each corner and each side midpoint,
	                // so any side can be drawn torn.
	                if (pi.ShapeMode == ShapeModes.SquareBodyTerminal && pi.StockShapeNumber == 0)
	                {

	                    System.Diagnostics.Debug.WriteLine("Square Body Terminal ");
                        #region Intiate Holders

                        oTemp.RemoveAll();

	                    vdPolyline oPoly = new vdPolyline();

	                    // The three branches together take the larger row count, multiply it by
	                    // PinSpacing and add the padding at top and bottom. Example: 3 inputs, 5
	                    // outputs, spacing 0.5 and padding 0.25 give 5 × 0.5 + 0.5 = 3.0.
	                    // blockHeight is a member rather than a local.
	                    if (blkHeight > blkHeight2)
	                    {
	                        blockHeight = Convert.ToSingle((blkHeight*pi.PinSpacing) + pi.VerticalPadding * 2);
	                    }
	                    else
	                    {
	                        if ((blkHeight < blkHeight2))
	                        {
	                            blockHeight = Convert.ToSingle((blkHeight2*pi.PinSpacing) + pi.VerticalPadding * 2);
	                        }
	                        else
	                        {
	                            if ((blkHeight == blkHeight2))
	                            {
	                                blockHeight = Convert.ToSingle((blkHeight2*pi.PinSpacing) + pi.VerticalPadding * 2);
	                            }
	                        }
	                    }
                        #endregion

	                    // A new polyline replaces the one created above. Before it is added to the
	                    // block it is tied to the document without being registered and given the
	                    // document defaults.
	                    oPoly = new vdPolyline();
	                    oPoly.SetUnRegisterDocument(Document);
	                    oPoly.setDocumentDefaults();
	                    var vertices = new Vertexes();
	                    // Vertex order: 0 bottom-left, 1 bottom-middle, 2 bottom-right, 3
	                    // right-middle, 4 top-right, 5 top-middle, 6 top-left, 7 left-middle, and
	                    // 8 back at bottom-left to close the outline. The tear indices below
	                    // depend on this order.
	                    vertices.Add(new gPoint(dAddDist, bottomY));
	                    // The midpoints divide the whole coordinate by 2, so they sit at the side
	                    // centres only while dAddDist and bottomY are zero, as they are here.
	                    vertices.Add(new gPoint((dAddDist + dBoxWidth)/2, bottomY));
	                    vertices.Add(new gPoint(dAddDist + dBoxWidth,bottomY));
	                    vertices.Add(new gPoint(dAddDist + dBoxWidth, (bottomY + blockHeight)/2));
	                    vertices.Add(new gPoint(dAddDist + dBoxWidth, (bottomY + blockHeight)));
	                    vertices.Add(new gPoint((dAddDist + dBoxWidth)/2, (bottomY + blockHeight)));
	                    vertices.Add(new gPoint(dAddDist, (bottomY + blockHeight)));
	                    vertices.Add(new gPoint(dAddDist, (bottomY + blockHeight)/2));
	                    vertices.Add(new gPoint(dAddDist, bottomY));
	                    oPoly.VertexList = vertices;
	                    // Pen width and colour are set after the polyline is already in the
	                    // block's entity list.
	                    oBlock.Entities.AddItem(oPoly);
	                    oPoly.PenWidth = pi.BodyPenWidth;
	                    oPoly.PenColor = pi.BodyColor;
	                    if (pi.TearTop)
	                    {
	                        // A bulge on a vertex curves the segment that starts at that vertex.
	                        // Giving the two halves of an edge opposite bulges makes that edge a
	                        // wave. Here vertices 4 and 5 cover the top edge, 6 and 7 the left, 2
	                        // and 3 the right, and 0 and 1 the bottom.
	                        oPoly.VertexList[4].Bulge = -pi.TopBulgeFactor;
	                        oPoly.VertexList[5].Bulge = (pi.TopBulgeFactor);
	                    }
	                    if (pi.TearLeftSide)
	                    {
	                        oPoly.VertexList[6].Bulge = (-pi.LeftBulgeFactor);
	                        oPoly.VertexList[7].Bulge = (pi.LeftBulgeFactor);
	                    }
	                    if (pi.TearRightSide)
	                    {
	                        oPoly.VertexList[2].Bulge = (-pi.RightBulgeFactor);
	                        oPoly.VertexList[3].Bulge = (pi.RightBulgeFactor);
	                    }
	                    if (pi.TearBottom)
	                    {
	                        oPoly.VertexList[0].Bulge = (-pi.BottomBulgeFactor);
	                        oPoly.VertexList[1].Bulge = (pi.BottomBulgeFactor);
	                    }

	                    oPoly.PenColor = pi.BodyColor;
	                    // Update recalculates the figure after its vertices and bulges change;
	                    // Invalidate asks for a redraw.
	                    oPoly.Update();
	                    oPoly.Invalidate();





	                    vdAttribDef oTag = new vdAttribDef();
	                    vdAttribDef oTag2 = new vdAttribDef();
	                    vdLine oLine = new vdLine();

	                    lPinNumber = lCselect;
	                    componentCounter = 1;
	                    // The index starts at -1 and is incremented before each call, so the first
	                    // drawn pin gets index 0 while componentCounter starts at 1. Example:
	                    // inputs A (selected), B (not), C (selected) give A the pair (1, 0) and C
	                    // the pair (2, 1).
	                    iDecCheck = -1;

                        if (InputsCol == null) { }
                        else
                        {
                            foreach (Inputs input in InputsCol)
                            {
                                if (!input.IsSelected)
                                    continue;

                                iDecCheck++;
                                // Each selected input is drawn against the body polyline; the last
                                // argument is the count of selected inputs.
                                this.BuildBlockGraphics(dAddDist, bottomY, blockHeight, input, oBlock, componentCounter, iDecCheck, oPoly, pi, lCselect);
                                componentCounter = componentCounter + 1;
                            }


                            #region Get Connector


                            vdAttribDef oTag30 = new vdAttribDef();
                            vdAttribDef oTag3 = new vdAttribDef();
                            vdLine oLine3 = new vdLine();
                            vdAttribDef oTag00 = new vdAttribDef();


                            #endregion Get Connector

                            // InputsCol was already enumerated when counting, so a null list would
                            // have thrown there and this reset always runs. It restarts the pin
                            // numbers at 1 and the index at -1 for the outputs, and lCselect now
                            // carries the selected output count.
                            circuitCNT = 1;
                            lCselect = outputCount;
                            iDecCheck = -1;



                        }

                        System.Diagnostics.Debug.WriteLine("Square Body Terminal 22");
                        if (OutputsCol != null)
                        {
                            foreach (Outputs output in OutputsCol)
                            {
                                if (!output.IsSelected)
                                    continue;
                                iDecCheck++;
                                // dAddDist is passed by reference, so the helper may move it;
                                // every later output and every later tag that reads dAddDist sees
                                // the changed value.
                                BuildBlockFigures(ref dAddDist, bottomY, blockHeight, output, oBlock, circuitCNT, iDecCheck, oPoly, pi, lCselect);
                                circuitCNT = circuitCNT + 1;
                            }

                        }
                    }
	                else if (pi.ShapeMode == ShapeModes.SquareBodyTerminal && pi.StockShapeNumber == 1)
	                {
	                    // Stock shape 1 is a triangle whose apex sits at the middle of the right
	                    // side. Its outputs share one vertical line through that apex.
	                    circuitCNT = 1;
	                    oTemp.RemoveAll();
	                    vdPolyline oPoly = new vdPolyline();
	                    oPoly.SetUnRegisterDocument(Document);
	                    oPoly.setDocumentDefaults();

	                    // These counts include unselected pins, and Convert.ToInt32 rounds halves
	                    // to even. Only the input-based value sets the height. Example: 4 inputs
	                    // at spacing 0.5 give ToInt32(4.5) = 4, so blockHeight is 4 × 0.5 + 0.5 =
	                    // 2.5.
	                    blkHeight = Convert.ToInt32(InputsCol.Count + (pi.PinSpacing));
	                    blkHeight2 = Convert.ToInt32(OutputsCol.Count + (pi.PinSpacing));




	                    blockHeight = Convert.ToSingle((blkHeight*pi.PinSpacing) + (pi.PinSpacing));
	                    var vertices = new Vertexes();
	                    vertices.Add(new gPoint(dAddDist, bottomY));
	                    vertices.Add(new gPoint(dAddDist + dBoxWidth, (bottomY + blockHeight/2)));
	                    vertices.Add(new gPoint(dAddDist, (bottomY + blockHeight)));
	                    vertices.Add(new gPoint(dAddDist, bottomY));
	                    oPoly.VertexList = vertices;
	                    oBlock.Entities.AddItem(oPoly);

	                    oPoly.PenColor = pi.BodyColor;
	                    oPoly.PenWidth = pi.BodyPenWidth;
	                    oPoly.Update();
	                    oPoly.Invalidate();

	                    vdLine oOLine = new vdLine();
	                    oOLine.SetUnRegisterDocument(Document);
	                    oOLine.setDocumentDefaults();
	                    // The output line is centred on half the block height and spans (Count −
	                    // 1) × PinSpacing. Example: 3 outputs, spacing 0.5 and height 2.5 give a
	                    // line from y = 1.75 down to y = 0.75 at x = box width.
	                    oOLine.StartPoint = new gPoint(dAddDist + dBoxWidth, (bottomY + blockHeight)*0.5F + (OutputsCol.Count - 1)*pi.PinSpacing*0.5F);
	                    oOLine.EndPoint = new gPoint(dAddDist + dBoxWidth, ((bottomY + blockHeight)*0.5F - (OutputsCol.Count - 1)*pi.PinSpacing*0.5F));
	                    oBlock.Entities.AddItem(oOLine);
	                    oOLine.Invalidate();

	                    // Here the outputs are drawn first, numbered from 1 and indexed from 0
	                    // through lCircuitN. They are drawn against the output line rather than
	                    // the body, and the last argument is the selected output count.
	                    lPinNumber = circuitCNT;
	                    lCircuitN = -1;
	                    iDecCheck = -1;


	                    if (OutputsCol == null){}
	                    else
                        {
                            foreach (Outputs output in OutputsCol)
                            {
                                if (!output.IsSelected)
                                    continue;
                                lCircuitN = lCircuitN + 1;
                                BuildBlockFigures(ref dAddDist, bottomY, blockHeight, output, oBlock, lPinNumber, lCircuitN, oOLine, pi, outputCount);
                                lPinNumber = lPinNumber + 1;
                            }
	                    }

	                    componentCounter = 1;



	                    // Reset because BuildBlockFigures may have moved dAddDist by reference;
	                    // the inputs must start from the left edge again.
	                    dAddDist = 0;

                        if (InputsCol == null) { }
                        else
                        {
                            foreach (Inputs input in InputsCol)
                            {
                                if (!input.IsSelected)
                                    continue;
                                // iDecCheck was left at -1 by the output loop, which used
                                // lCircuitN instead, so the input indices also start at 0.
                                iDecCheck = iDecCheck + 1;
                                this.BuildBlockGraphics(dAddDist, bottomY, blockHeight, input, oBlock, componentCounter, iDecCheck, oPoly, pi, lCselect);
                                componentCounter = componentCounter + 1;
                            }
                        }



                    }
	                else if (pi.ShapeMode == ShapeModes.SquareBodyTerminal && pi.StockShapeNumber == 2)
	                {

	                    // Stock shape 2 is a plain rectangle with five vertices, the last closing
	                    // the outline.
	                    System.Diagnostics.Debug.WriteLine("Rectangle Body terminal");
                        #region Intiate Holders

                        oTemp.RemoveAll();

	                    vdPolyline oPoly = new vdPolyline();


	                    if (blkHeight > blkHeight2)
	                    {
	                        blockHeight = Convert.ToSingle((blkHeight * pi.PinSpacing)+pi.VerticalPadding*2);
	                    }
	                    else
	                    {
	                        if ((blkHeight < blkHeight2))
	                        {
	                            blockHeight = Convert.ToSingle((blkHeight2 * pi.PinSpacing) + pi.VerticalPadding * 2);
	                        }
	                        else
	                        {
	                            if ((blkHeight == blkHeight2))
	                            {
	                                blockHeight = Convert.ToSingle((blkHeight2 * pi.PinSpacing) + pi.VerticalPadding * 2);
	                            }
	                        }
	                    }
                        #endregion

	                    oPoly = new vdPolyline();
	                    oPoly.SetUnRegisterDocument(Document);
	                    oPoly.setDocumentDefaults();

	                    var vertices = new Vertexes();
	                    vertices.Add(new gPoint(dAddDist, bottomY));
	                    vertices.Add(new gPoint(dAddDist + dBoxWidth, bottomY));
	                    vertices.Add(new gPoint(dAddDist + dBoxWidth, (bottomY + blockHeight)));
	                    vertices.Add(new gPoint(dAddDist, (bottomY + blockHeight)));
	                    vertices.Add(new gPoint(dAddDist, bottomY));
	                    oPoly.VertexList = vertices;
	                    oBlock.Entities.AddItem(oPoly);
	                    oPoly.PenWidth = pi.BodyPenWidth;
	                    // These bulges are always applied. Vertex 3 starts the left edge (top-left
	                    // to bottom-left) and vertex 1 the right edge (bottom-right to top-right);
	                    // a factor of 0 leaves an edge straight.
	                    oPoly.VertexList[3].Bulge = (pi.LeftBulgeFactor);
	                    oPoly.VertexList[1].Bulge = (pi.RightBulgeFactor);
	                    oPoly.PenColor = pi.BodyColor;
	                    oPoly.Update();
	                    oPoly.Invalidate();

	                    lPinNumber = lCselect;
	                    componentCounter = 1;
	                    iDecCheck = -1;

                        if (InputsCol == null) { }
                        else
                        {
                            foreach (Inputs input in InputsCol)
                            {
                                if (!input.IsSelected)
                                    continue;
                                iDecCheck = iDecCheck + 1;
                                this.BuildBlockGraphics(dAddDist, bottomY, blockHeight, input, oBlock, componentCounter, iDecCheck, oPoly, pi, lCselect);
                                componentCounter = componentCounter + 1;
                            }

                            circuitCNT = 1;
                            lCselect = outputCount;
                            iDecCheck = -1;
                        }
	                    System.Diagnostics.Debug.WriteLine("Rectangle Body Terminal 22");
                        if (OutputsCol != null)
                        {
                            foreach (Outputs output in OutputsCol)
                            {
                                if (!output.IsSelected)
                                    continue;
                                iDecCheck = iDecCheck + 1;
                                BuildBlockFigures(ref dAddDist, bottomY, blockHeight, output, oBlock, circuitCNT, iDecCheck, oPoly, pi, lCselect);
                                circuitCNT = circuitCNT + 1;
                            }
                        }
	                }
	                else if (pi.ShapeMode == ShapeModes.SquareBodyTerminal && pi.StockShapeNumber == 3)
	                {

	                    // Stock shape 3 has a point sticking out on the right and a notch cut into
	                    // the left, each a quarter of the box width deep. Unlike shapes 0 and 2,
	                    // its height has no padding.
	                    System.Diagnostics.Debug.WriteLine("Modified Rectrangle Body Terminal");

                        #region Intiate Holders

                        oTemp.RemoveAll();

	                    vdPolyline oPoly = new vdPolyline();

	                    if (blkHeight > blkHeight2)
	                    {
	                        blockHeight = Convert.ToSingle((blkHeight * pi.PinSpacing));
	                    }
	                    else
	                    {
	                        if ((blkHeight < blkHeight2))
	                        {
	                            blockHeight = Convert.ToSingle((blkHeight2 * pi.PinSpacing));
	                        }
	                        else
	                        {
	                            if ((blkHeight == blkHeight2))
	                            {
	                                blockHeight = Convert.ToSingle((blkHeight2 * pi.PinSpacing));
	                            }
	                        }
	                    }
                        #endregion

	                    oPoly = new vdPolyline();
	                    oPoly.SetUnRegisterDocument(Document);
	                    oPoly.setDocumentDefaults();

	                    var vertices = new Vertexes();
	                    vertices.Add(new gPoint(dAddDist, bottomY));
	                    vertices.Add(new gPoint(dAddDist + dBoxWidth, bottomY));
	                    // Vertices 1→2→3 form the pointed right side and 4→5→6 the notched left
	                    // side. All four bulges below are negative, so each of those segments
	                    // curves the same way.
	                    vertices.Add(new gPoint(dAddDist + dBoxWidth + dBoxWidth*0.25F, (bottomY + blockHeight)*0.5F));
	                    vertices.Add(new gPoint(dAddDist + dBoxWidth, (bottomY + blockHeight)));
	                    vertices.Add(new gPoint(dAddDist, (bottomY + blockHeight)));
	                    vertices.Add(new gPoint(dAddDist + dBoxWidth*0.25F, (bottomY + blockHeight)*0.5F));
	                    vertices.Add(new gPoint(dAddDist, bottomY));
	                    oPoly.VertexList = vertices;
	                    oBlock.Entities.AddItem(oPoly);
	                    oPoly.PenWidth = pi.BodyPenWidth;
	                    oPoly.VertexList[5].Bulge = (-pi.LeftBulgeFactor);
	                    oPoly.VertexList[4].Bulge = (-pi.LeftBulgeFactor);
	                    oPoly.VertexList[1].Bulge = (-pi.RightBulgeFactor);
	                    oPoly.VertexList[2].Bulge = (-pi.RightBulgeFactor);
	                    oPoly.PenColor = pi.BodyColor;
	                    oPoly.Update();
	                    oPoly.Invalidate();

	                    lPinNumber = lCselect;
	                    componentCounter = 1;
	                    iDecCheck = -1;

                        if (InputsCol == null) { }
                        else
                        {
                            foreach (Inputs input in InputsCol)
                            {
                                if (!input.IsSelected)
                                    continue;
                                iDecCheck = iDecCheck + 1;
                                // This shape passes the full list counts, including unselected
                                // pins, to the helpers, while the other shapes pass only selected
                                // counts.
                                this.BuildBlockGraphics(dAddDist, bottomY, blockHeight, input, oBlock, componentCounter, iDecCheck, oPoly, pi, InputsCol.Count);
                                componentCounter = componentCounter + 1;
                            }

                            circuitCNT = 1;
                            lCselect = outputCount;
                            iDecCheck = -1;
                        }
	                    System.Diagnostics.Debug.WriteLine("Rectangle Body Terminal 23");
                        if (OutputsCol != null)
                        {
                            foreach (Outputs output in OutputsCol)
                            {
                                if (!output.IsSelected)
                                    continue;
                                iDecCheck = iDecCheck + 1;
                                BuildBlockFigures(ref dAddDist, bottomY, blockHeight, output, oBlock, circuitCNT, iDecCheck, oPoly, pi, OutputsCol.Count);
                                circuitCNT = circuitCNT + 1;
                            }
                        }
	                }
	                else if (pi.ShapeMode == ShapeModes.MappableTerminal)
	                {
	                    // A mappable terminal is placed by InsertEquipmentBlock into the scratch
	                    // selection instead of being drawn into the new block. Attributes and
	                    // CmdInsert are then skipped, and oTemp's contents reach the XData stage.
	                    oTemp.RemoveAll();

	                    this.InsertEquipmentBlock(oTemp, equip, pi, SysInfo );
	                    System.Diagnostics.Debug.WriteLine("Bout to prop it");
	                    Document.SnapMode = true;

	                    // Both names are lowered, so the comparison ignores case. A move is
	                    // started only when an action other than the null action is active, and it
	                    // takes the placed figures from the origin.
	                    if (Document.ActionControl.Name.ToLower() != "VdNullActionCommand".ToLower())
	                    {
	                        Document.CommandAction.CmdMove(oTemp, new gPoint(0, 0), null);
	                    }
	                    blnAddAttributes = false;
	                }
	                else if (pi.CreationMode == CreationModes.MechanicalFrontElevation)
	                {
	                    CreateMechBlockInDWG(pi.BlockReferecePath, AtPt, true, pi, SysInfo, equip);
	                    blnAddAttributes = false;
	                }

	                if (blnAddAttributes)
	                    System.Diagnostics.Debug.WriteLine("before squre shape if then");
	            }
	            #endregion
            }

            #endregion Begin Creating Block Figures

            // This stage fills or adds the descriptor tags on the block, then inserts it. The
            // block is scanned first so tags already put there, for example by a custom shape or
            // AddEquipmentSymbol, keep their position and only get new values; only missing tags
            // are created afterwards.
            if (blnAddAttributes)
            {
                #region Handle Block Attributes

                vdAttribDef oTag3000 = new vdAttribDef();
                vdAttribDef oTag3001 = new vdAttribDef();
                vdAttribDef oTag3002 = new vdAttribDef();
                vdAttribDef oTag3003 = new vdAttribDef();
                vdAttribDef oTag3004 = new vdAttribDef();
                vdAttribDef oTag3005 = new vdAttribDef();
                vdAttribDef oTag3006 = new vdAttribDef();
                vdAttribDef oTag3007 = new vdAttribDef();

                VdConstHorJust hJust;
                VdConstVerJust vdtextVercenter;
                bool blnLeftJustify;
                hJust = VdConstHorJust.VdTextHorLeft;

                vdtextVercenter = VdConstVerJust.VdTextVerTop;
                vdtextVercenter = VdConstVerJust.VdTextVerCen;
                AddEquipmentSymbol(oBlock, pi, equip);
                bool blnSysname;
                bool blnAlias;
                bool blnManufacturer;
                bool blnEquipName;
                bool blnLocation;
                bool blnDesc;
                bool blnUser1;
                bool blnUser2;
                bool blnUser3;
                bool blnUser4;
                vdAttribDef oAttrib = null;

                blnSysname = false;
                blnAlias = false;
                blnManufacturer = false;
                blnEquipName = false;
                blnLocation = false;

                blnDesc = false;
                blnUser1 = false;
                blnUser2 = false;
                blnUser3 = false;
                blnUser4 = false;

                foreach (vdFigure fig in oBlock.Entities)
                {
                    if (fig is vdAttribDef)
                    {
                        oAttrib = (vdAttribDef)fig;

                        // Tags are compared in upper case, so the match ignores case. Manufacturer
                        // and EquipmentName fall back to "" when null, and the other values are
                        // assigned as they are. Existing WC_Manu and WC_Equip tags take their
                        // values from SysInfo, while newly created ones use man and equip.
                        if (oAttrib.TagString.ToUpper() == "WC_Sysname".ToUpper())
                        {
                            blnSysname = true;
                            oAttrib.ValueString = SysInfo.Sysname;
                        }
                        else if (oAttrib.TagString.ToUpper() == "WC_Manu".ToUpper())
                        {
                            blnManufacturer = true;
                            oAttrib.ValueString = SysInfo.Manufacturer == null? "" :
                                                  SysInfo.Manufacturer;
                        }
                        else if (oAttrib.TagString.ToUpper() == "WC_Equip".ToUpper())
                        {
                            blnEquipName = true;
                            oAttrib.ValueString = SysInfo.EquipmentName == null ? "" :
                                                  SysInfo.EquipmentName;
                        }
                        else if (oAttrib.TagString.ToUpper() == "WC_Loc".ToUpper())
                        {
                            blnLocation = true;
                            oAttrib.ValueString = SysInfo.Location;
                        }
                        else if (oAttrib.TagString.ToUpper() == "WC_Alias".ToUpper())
                        {
                            blnAlias = true;
                            oAttrib.ValueString = SysInfo.Alias;
                        }
                        else if (oAttrib.TagString.ToUpper() == "WC_Desc".ToUpper())
                        {
                            blnDesc = true;
                            oAttrib.ValueString = equip.EquipmentDescription;
                        }
                        else if (oAttrib.TagString.ToUpper() == "WC_User1".ToUpper())
                        {
                            blnUser1 = true;
                            oAttrib.ValueString = SysInfo.User1;
                        }
                        else if (oAttrib.TagString.ToUpper() == "WC_User2".ToUpper())
                        {
                            blnUser2 = true;
                            oAttrib.ValueString = SysInfo.User2;
                        }
                        else if (oAttrib.TagString.ToUpper() == "WC_User3".ToUpper())
                        {
                            blnUser3 = true;
                            oAttrib.ValueString = SysInfo.User3;
                        }
                        else if (oAttrib.TagString.ToUpper() == "WC_User4".ToUpper())
                        {
                            blnUser4 = true;
                            oAttrib.ValueString = SysInfo.User4;
                        }
                    }
                }

                // The standard text styles and layers are made before the tags below look them up.
                vdTextstyle textstylenew = new vdTextstyle();

                textstylenew = Document.TextStyles.FindName("WC-Light-Txt");
                if (textstylenew == null)
                {
                    Document.TextStyles.Add("WC-Light-Txt");
                }

                textstylenew = Document.TextStyles.FindName("WC-Regular-Txt");
                if (textstylenew == null)
                {
                    Document.TextStyles.Add("WC-Regular-Txt");
                }

                textstylenew = Document.TextStyles.FindName("WC-ForceMain-Txt");
                if (textstylenew == null)
                {
                    Document.TextStyles.Add("WC-ForceMain-Txt");
                }

                textstylenew = Document.TextStyles.FindName("WC-Heavy-Txt");
                if (textstylenew == null)
                {
                    Document.TextStyles.Add("WC-Heavy-Txt");
                }

                textstylenew = Document.TextStyles.FindName("WC-ExtraHeavy-Txt");
                if (textstylenew == null)
                {
                    Document.TextStyles.Add("WC-ExtraHeavy-Txt");
                }

                // Only five layers are ensured here. The location, description and User tags look
                // up WC_PID_LOC, WC_PID_Desc and WC_PID_User1 to WC_PID_User4, which this method
                // does not create.
                oLayer = Document.Layers.FindName("WC_PN");
                if (oLayer == null)
                {
                    Document.Layers.Add("WC_PN");
                }

                oLayer = Document.Layers.FindName("WC_PID_SYSNAME");
                if (oLayer == null)
                {
                    Document.Layers.Add("WC_PID_SYSNAME");
                }

                oLayer = Document.Layers.FindName("WC_PID_ALIAS");
                if (oLayer == null)
                {
                    Document.Layers.Add("WC_PID_ALIAS");
                }

                oLayer = Document.Layers.FindName("WC_PID_EQUIP");
                if (oLayer == null)
                {
                    Document.Layers.Add("WC_PID_EQUIP");
                }

                oLayer = Document.Layers.FindName("WC_PID_Manu");
                if (oLayer == null)
                {
                    Document.Layers.Add("WC_PID_Manu");
                }

                if ((blnSysname == false))
                {
                    // The tag position comes from the block's bounding box, which is read fresh
                    // for each tag after the earlier tags were added. Reordering these blocks can
                    // therefore change where tags land. hJust and blnLeftJustify come back from
                    // the same call.
                    ptBase = ComputeDescriptorPoint(liSysname, oBlock.BoundingBox(), out hJust,
                                                             out blnLeftJustify, pi);
                    dAddDist = 0;
                    // Sysname is the only created tag whose vertical justification comes from the
                    // local vdtextVercenter, which ends up centred; the others set it directly.
                    oTag3000 = CreateAttribute(blnLeftJustify, "WC_Sysname", SysInfo.Sysname, ptBase, pi.TextHeight,
                                              "Sysname");
                    oTag3000.HorJustify = hJust;
                    oTag3000.VerJustify = vdtextVercenter;
                    oTag3000.Layer = Document.Layers.FindName("WC_PID_SYSNAME");
                    oTag3000.Style = Document.TextStyles.FindName("WC-Light-Txt");
                    oTag3000.Invalidate();
                    oBlock.Entities.AddItem(oTag3000);
                    oTag3000 = null;
                }

                blnLeftJustify = false;
                if ((blnLocation == false))
                {
                    ptBase = ComputeDescriptorPoint(liLocation, oBlock.BoundingBox(), out hJust,
                                                             out blnLeftJustify, pi);
                    oTag3001 = CreateAttribute(blnLeftJustify, "WC_Loc", SysInfo.Location, ptBase, pi.TextHeight,
                                              "Location");
                    oTag3001.HorJustify = hJust;
                    oTag3001.VerJustify = VdConstVerJust.VdTextVerCen;
                    oTag3001.Layer = Document.Layers.FindName("WC_PID_LOC");
                    oTag3001.Style = Document.TextStyles.FindName("WC-Light-Txt");
                    oTag3001.Invalidate();
                    oBlock.Entities.AddItem(oTag3001);

                }
                blnLeftJustify = false;
                if ((blnManufacturer == false))
                {
                    ptBase = ComputeDescriptorPoint(liManufacturer, oBlock.BoundingBox(), out hJust,
                                                             out blnLeftJustify, pi);
                    oTag3002 = CreateAttribute(blnLeftJustify, "WC_Manu", man.ManufacturerName, ptBase, pi.TextHeight,
                                              "Manufacturer");
                    oTag3002.HorJustify = hJust;
                    oTag3002.VerJustify = VdConstVerJust.VdTextVerCen;
                    oTag3002.Layer = Document.Layers.FindName("WC_PID_Manu");
                    oTag3002.Style = Document.TextStyles.FindName("WC-Regular-Txt");
                    oTag3002.Invalidate();
                    oBlock.Entities.AddItem(oTag3002);

                }

                blnLeftJustify = false;
                if ((blnEquipName == false))
                {
                    ptBase = ComputeDescriptorPoint(liEquipmentName, oBlock.BoundingBox(), out hJust,
                                                             out blnLeftJustify, pi);
                    oTag3003 = CreateAttribute(blnLeftJustify, "WC_Equip", equip.EquipmentName, ptBase,
                                              pi.TextHeight, "Equipment Name");
                    oTag3003.HorJustify = hJust;
                    oTag3003.VerJustify = VdConstVerJust.VdTextVerCen;
                    oTag3003.Layer = Document.Layers.FindName("WC_PID_EQUIP");
                    oTag3003.Style = Document.TextStyles.FindName("WC-Regular-Txt");
                    oTag3003.Invalidate();
                    oBlock.Entities.AddItem(oTag3003);

                }

                blnLeftJustify = false;
                if ((blnAlias == false))
                {
                    ptBase = ComputeDescriptorPoint(liAlias, oBlock.BoundingBox(), out hJust,
                                                             out blnLeftJustify, pi);
                    oTag3005 = CreateAttribute(blnLeftJustify, "WC_Alias", SysInfo.Alias, ptBase, dTextHeight,
                                              "Alias");
                    oTag3005.HorJustify = hJust;
                    oTag3005.VerJustify = VdConstVerJust.VdTextVerCen;
                    oTag3005.Layer = Document.Layers.FindName("WC_PID_ALIAS");
                    oTag3005.Style = Document.TextStyles.FindName("WC-Regular-Txt");
                    oTag3005.Invalidate();
                    oBlock.Entities.AddItem(oTag3005);
                }
                // These are document-wide point display settings, not block properties, so they
                // stay in effect for the whole drawing after this call.
                Document.PointStyleMode = 7;
                Document.PointStyleSize = 0.25;
                blnLeftJustify = false;




                // The description point is computed even when a WC_Desc tag already exists. The
                // placeholder is written back into equip, so the caller's object keeps "Missing
                // Description" afterwards.
                ptBase = ComputeDescriptorPoint(liDescription, oBlock.BoundingBox(), out hJust,
                                                             out blnLeftJustify, pi);
                if (String.IsNullOrEmpty(equip.EquipmentDescription))
                    equip.EquipmentDescription = "Missing Description";
                if ((blnDesc == false))
                {
                    oTag3000 = null;
                    oTag3000 = CreateAttribute(blnLeftJustify, "WC_Desc", equip.EquipmentDescription, ptBase,
                                              pi.TextHeight, "Description");
                    oTag3000.HorJustify = hJust;
                    oTag3000.VerJustify = VdConstVerJust.VdTextVerCen;
                    oTag3000.Layer = Document.Layers.FindName("WC_PID_Desc");
                    oTag3000.Style = Document.TextStyles.FindName("WC-Regular-Txt");
                    oTag3000.Invalidate();
                    oBlock.Entities.AddItem(oTag3000);

                }
                blnLeftJustify = false;
                // Empty User values are replaced on equip itself with "User1" to "User4". New User
                // tags read equip, while existing ones were filled from SysInfo.
                ptBase = ComputeDescriptorPoint(liUser1, oBlock.BoundingBox(), out hJust, out blnLeftJustify,
                                                         pi);
                if (String.IsNullOrEmpty(equip.User1))
                    equip.User1 = "User1";
                if ((blnUser1 == false))
                {
                    oTag3000 = null;
                    oTag3000 = CreateAttribute(blnLeftJustify, "WC_User1", equip.User1, ptBase, pi.TextHeight,
                                              "User1");
                    oTag3000.HorJustify = hJust;
                    oTag3000.VerJustify = VdConstVerJust.VdTextVerCen;
                    oTag3000.Layer = Document.Layers.FindName("WC_PID_User1");
                    oTag3000.Style = Document.TextStyles.FindName("WC-Regular-Txt");
                    oTag3000.Invalidate();
                    oBlock.Entities.AddItem(oTag3000);

                }

                blnLeftJustify = false;
                ptBase = ComputeDescriptorPoint(liUser2, oBlock.BoundingBox(), out hJust, out blnLeftJustify,
                                                         pi);
                if (String.IsNullOrEmpty(equip.User2))
                    equip.User2 = "User2";
                if ((blnUser2 == false))
                {
                    oTag3000 = null;
                    oTag3000 = CreateAttribute(blnLeftJustify, "WC_User2", equip.User2, ptBase, pi.TextHeight,
                                              "User2");
                    oTag3000.HorJustify = hJust;
                    oTag3000.VerJustify = VdConstVerJust.VdTextVerCen;
                    oTag3000.Layer = Document.Layers.FindName("WC_PID_User2");
                    oTag3000.Style = Document.TextStyles.FindName("WC-Regular-Txt");
                    oTag3000.Invalidate();
                    oBlock.Entities.AddItem(oTag3000);

                }

                blnLeftJustify = false;
                ptBase = ComputeDescriptorPoint(liUser3, oBlock.BoundingBox(), out hJust,
                                                         out blnLeftJustify, pi);
                if (String.IsNullOrEmpty(equip.User3))
                    equip.User3 = "User3";
                if ((blnUser3 == false))
                {
                    oTag3000 = null;
                    oTag3000 = CreateAttribute(blnLeftJustify, "WC_User3", equip.User3, ptBase, pi.TextHeight,
                                              "User3");
                    oTag3000.HorJustify = hJust;
                    oTag3000.VerJustify = VdConstVerJust.VdTextVerCen;
                    oTag3000.Layer = Document.Layers.FindName("WC_PID_User3");
                    oTag3000.Style = Document.TextStyles.FindName("WC-Regular-Txt");
                    oTag3000.Invalidate();
                    oBlock.Entities.AddItem(oTag3000);

                }

                blnLeftJustify = false;
                ptBase = ComputeDescriptorPoint(liUser4, oBlock.BoundingBox(), out hJust, out blnLeftJustify,
                                                         pi);
                if (String.IsNullOrEmpty(equip.User4))
                    equip.User4 = "User4";
                if ((blnUser4 == false))
                {
                    oTag3000 = null;
                    oTag3000 = CreateAttribute(blnLeftJustify, "WC_User4", equip.User4, ptBase, pi.TextHeight,
                                              "User4");
                    oTag3000.HorJustify = hJust;
                    oTag3000.VerJustify = VdConstVerJust.VdTextVerCen;
                    oTag3000.Layer = Document.Layers.FindName("WC_PID_User4");
                    oTag3000.Style = Document.TextStyles.FindName("WC-Regular-Txt");
                    oTag3000.Invalidate();
                    oBlock.Entities.AddItem(oTag3000);
                    oTag3000 = null;
                    blnLeftJustify = false;
                }

                // The version tag is added every time, even if the block already holds one. It
                // reuses the last computed point and justification, which are those of User4, and
                // gets no layer or text style here.
                oTag3000 = CreateAttribute(true, "WC_Version", "3", ptBase, pi.TextHeight, "Version");
                oTag3000.HorJustify = hJust;
                oTag3000.VerJustify = VdConstVerJust.VdTextVerCen;
                oTag3000.Invalidate();
                oBlock.Entities.AddItem(oTag3000);

                oTag3000 = null;
                blnLeftJustify = false;


                // Controlled by the EquipGUIDCreation project setting read at the start. When that
                // setting is "False", no WCGUID tag is written.
                if (isDeferred)
                {
                    oTag3000 = CreateAttribute(true, "WCGUID", equip.EquipmentGUID.ToString(),
                                            ptBase, pi.TextHeight, "GUID");
                    oTag3000.HorJustify = hJust;
                    oTag3000.VerJustify = VdConstVerJust.VdTextVerCen;
                    oTag3000.Invalidate();
                    oBlock.Entities.AddItem(oTag3000);
                    oTag3000 = null;

                    blnLeftJustify = false;
                }
                #endregion Handle Block Attributes

                #region Handle Insertion
                System.Diagnostics.Debug.WriteLine("Bout to insert");
                Document.SnapMode = true;
                // With an action running, and outside library edit mode and the rack builder, AtPt
                // is cleared and the user is prompted. The insertion point then comes from the
                // user's pick instead of the caller. Inserts always use scale 1 and rotation 0.
                if (Document.ActionControl.Name.ToLower() != "VdNullActionCommand".ToLower())
                {
                    if (!(LibEditMode == true || this.IsRackBuilder))
                    {
                        AtPt = null;
                        Document.Prompt(App.Support.StubHelpers.Echo("Pick a point or press the <End> key to release..."));
                    }
                    Document.CommandAction.CmdInsert(strName, AtPt, 1d, 1d, 0d);
                }
                else
                {
                    Document.CommandAction.CmdInsert(strName.ToString(), AtPt, 1d, 1d, 0d);
                }

                oTemp.RemoveAll();
                // The scratch selection is refilled with the last-created object. It becomes the
                // return value only when exactly one object comes back and it is a vdInsert. If
                // the count is not 1, XData is skipped; a single object of another type keeps
                // XData on but returns null.
                oTemp.Select(RenderSelect.SelectingMode.Last, null);
                if ((oTemp != null) && (oTemp.Count == 1))
                {
                    if ((oTemp[0] is vdInsert))
                    {
                        oInsert = (vdInsert)oTemp[0];
                    }
                }
                else
                {
                    blnSetXData = false;
                }
                #endregion Handle Insertion
            }

            #region Set EquipGUID XData

            // When attributes were skipped, oTemp still holds what earlier steps left in it, such
            // as the figures from a mappable insert, and those receive the XData. Both arms of the
            // creation-mode test make the same SetWireXData call, so the mode does not change what
            // is written.
            if (blnSetXData && oTemp.Count != 0)
            {
                if (equip.EquipmentGUID != Guid.Empty)
                {
                    for (int i = 0; i <= oTemp.Count - 1; i++)
                    {

                        if ((pi.CreationMode == CreationModes.Representation || pi.CreationMode == CreationModes.MechanicalFrontElevation
                            || pi.CreationMode == CreationModes.MechanicalPlanView || pi.CreationMode == CreationModes.MechanicalSideElevation))
                            XDataFunctions.SetWireXData(oTemp[i], "WC_EquipGUID", equip.EquipmentGUID.ToString(), "", "", "", "", "", "", workspace.AppVersion);
                        else
                            XDataFunctions.SetWireXData(oTemp[i], "WC_EquipGUID", equip.EquipmentGUID.ToString(), "", "", "", "", "", "", workspace.AppVersion);

                        // The comparison ignores case. Generic equipment gets a fixed text;
                        // otherwise the tooltip joins the equipment name and system name.
                        if (SysInfo.Sysname.ToLower() == "unassigned")
                        {
                            oTemp[i].ToolTip = App.Support.StubHelpers.Echo("This block represents a generic device (general purpose or spare equipment).\r\n\r\nThe equipment type is ");
                        }
                        else
                        {
                            oTemp[i].ToolTip = SysInfo.EquipmentName + "\r by \r" + SysInfo.Sysname;
                        }

                    }
                }
                else
                {
                    // With an empty GUID no XData is written, and only the first selected object
                    // gets this tooltip.
                    oTemp[0].ToolTip = "This block represents an existing library master symbol and cannot be edited";
                }
            }
            #endregion Set EquipGUID XData

            oBlock = null;
            // Closes the undo group opened near the start, making the whole insertion one undo
            // step.
            Document.UndoHistory.StoreUndoGroup(false, "Insert New Symbol");
            // Only when the smart rename-sort action is active is the drawing regenerated and Zoom
            // called with "V".
            if (Document.ActionControl.Name.ToLower() == "VdSmartRenSortActionCommand".ToLower())
            {
                Document.CommandAction.RegenAll();
                Document.CommandAction.Zoom("V", null, null);
            }
            // Clearing these locals does not touch the returned insert or the figures already
            // added to the document.
            oDoc = null;
            oBlocks = null;
            oTemp = null;
            oLayer = null;
            ptBase = null;
            oTemp = null;
            return oInsert;
		}

		#endregion
	}

}
#endregion
