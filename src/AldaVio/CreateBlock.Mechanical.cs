/*
 * Builds equipment symbols as blocks in a VectorDraw document and places them in the drawing. The
 * first BuildEquipmentBlock overload draws a stock outline from the equipment's height, width and
 * depth, using SymbolBuilder and the notes text of the selected symbol to choose it. The second
 * overload copies the figures of a shape file into a block. CreateMechBlockInDWG loads or reloads
 * a block from a file and inserts it. It then takes the new insert as the last selected entity and
 * writes system and equipment values into its attributes and XData. AddCircleMarkers drops red
 * filled dots into a block, and all members depend on Document and workspace being set elsewhere
 * in the class.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.MultiThread;
using VectorDraw.Professional.ActionUtility;
using VectorDraw.Professional.ComponentGUI;
using AldaVio.GlobalDataAccess;
using DevExpress.XtraEditors;
using VectorDraw.Professional.vdCollections;
using System.IO;
using VectorDraw.Professional.vdUtilities;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using SyroTia;
using ShapeLibrary;
using AldaVio.Symbols;
using App.Support;
using GlobalDAL;

namespace AldaVio
{
    public partial class CreateBlock : ICreateBlock
    {
        /// <summary>
        /// Returns a new block named blockname that holds copies of the generated figures, or null
        /// with lastMessage set when a dimension is missing; the blk argument is replaced, not
        /// filled.
        /// </summary>
        private vdBlock BuildEquipmentBlock(DisplayPropertyInfo pi, Equipment equip, double scale, vdDocument doc, vdBlock blk, string blockname)
        {
            // The builder is bound to the class's Document, so the figures it returns belong to
            // that document and are copied into the target block further down.
            SymbolBuilder builder = new SymbolBuilder();
            vdSelection figures;
            string symboltype;

            builder.SetDocument(Document);
            figures = null;

            //all three dimensions are needed to draw the equipment
            if (!equip.EquipmentHeight.HasValue || !equip.EquipmentWidth.HasValue || !equip.EquipmentDepth.HasValue)
            {
                lastMessage = StubHelpers.Echo(ResourceLookup.StringTable.GetString(179256));
                return null;
            }

            // When nothing is selected, a default Symbol is stored back on pi, so later calls with
            // the same pi reuse it instead of creating another one.
            if (pi.SelectedSymbol == null)
            {
                pi.SelectedSymbol = new Symbol();
                ((Symbol)pi.SelectedSymbol).SetNotes(ResourceLookup.StringTable.GetString(179436));
            }

            // The symbol's notes text, not its type, chooses which outline is built in the chain
            // below.
            symboltype = ((Symbol)pi.SelectedSymbol).GetNotes();

            // An empty or null notes string is treated the same as the first resource string.
            // Height is always passed as an integer and width and depth as doubles, but the
            // argument order varies by builder: contact, box and coil take (height, depth, scale,
            // width), while frame and switch take (height, width, depth, scale).
            if (symboltype == ResourceLookup.StringTable.GetString(179480) || string.IsNullOrEmpty(symboltype))
                figures = builder.BuildContactSymbol(Convert.ToInt32(equip.EquipmentHeight), Convert.ToDouble(equip.EquipmentDepth), scale, Convert.ToDouble(equip.EquipmentWidth));
            else if (symboltype == ResourceLookup.StringTable.GetString(179524))
                figures = builder.BuildFrame(Convert.ToInt32(equip.EquipmentHeight), Convert.ToDouble(equip.EquipmentWidth), Convert.ToDouble(equip.EquipmentDepth), scale);
            else if (symboltype == ResourceLookup.StringTable.GetString(179550))
                figures = builder.BuildBox(Convert.ToInt32(equip.EquipmentHeight), Convert.ToDouble(equip.EquipmentDepth), scale, Convert.ToDouble(equip.EquipmentWidth));
            else if (symboltype == ResourceLookup.StringTable.GetString(179610))
                figures = builder.BuildCoil(Convert.ToInt32(equip.EquipmentHeight), Convert.ToDouble(equip.EquipmentDepth), scale, Convert.ToDouble(equip.EquipmentWidth));
            else if (symboltype == ResourceLookup.StringTable.GetString(179672))
                figures = builder.BuildSwitch(Convert.ToInt32(equip.EquipmentHeight), Convert.ToDouble(equip.EquipmentWidth), Convert.ToDouble(equip.EquipmentDepth), scale);

            //Create block 
            blk = doc.Blocks.Add(blockname);

            // Each generated figure is cloned for targetDocument before it is added, so the block
            // owns its own copies rather than the builder's objects.
            foreach (vdFigure figure in figures)
            {
                vdFigure clone = (vdFigure)figure.Clone(targetDocument);
                blk.Entities.AddItem(clone);
            }

            return blk;
        }

        /// <summary>
        /// Builds the body of a custom-shape symbol: the shape file named by pi.ShapePath is loaded
        /// as a block of its own (named after the file, as CreateMechBlockInDWG does) and its
        /// figures are cloned into blk. False when the file is missing or cannot be read, so the
        /// caller draws a stock shape instead.
        /// </summary>
        private bool BuildEquipmentBlock(vdBlock blk, DisplayPropertyInfo pi, Equipment equip, Systems sysInfo)
        {
            if (!File.Exists(pi.ShapePath))
                return false;

            // A block already loaded under the file's base name is reused, so repeated calls for
            // the same shape read the file only once.
            vdBlock shape = Document.Blocks.FindName(Path.GetFileNameWithoutExtension(pi.ShapePath));
            if (shape == null)
                shape = Document.Blocks.AddFromFile(pi.ShapePath, false);
            if (shape == null)
                return false;

            foreach (vdFigure figure in shape.Entities)
            {
                // Clones keep the loaded shape block unchanged in Document.Blocks, so it can be
                // copied again for the next symbol.
                blk.Entities.AddItem((vdFigure)figure.Clone(Document));
            }
            return true;
        }

        /// <summary>
        /// Returns true only when the inserted entity turns out to be a vdInsert whose attributes
        /// were written. It returns false for an empty path, a missing file, a failed insert in the
        /// second branch, or a last-selected entity of another kind.
        /// </summary>
        public bool CreateMechBlockInDWG(string BlockPath, gPoint AtPoint, bool NoReDefine, DisplayPropertyInfo pi, Systems sysInfo, Equipment equip)
        {
            bool result = false;
            Utilities util;
            vdSelection selection;
            vdSelection insertselection;
            vdDocument doc;
            vdInsert ins;
            string blockname;

            if (string.IsNullOrEmpty(BlockPath))
                return false;

            // Every later step works on Document, so a missing document is raised as an exception
            // instead of returning false.
            if (Document == null)
                throw (new System.NullReferenceException(ResourceLookup.StringTable.GetString(179706)));

            //create the utilities object
            util = new Utilities(workspace);

            // A named selection set is found or created here; it is used in the second branch
            // below to pick up the newly inserted entity.
            selection = Document.Selections.FindName(ResourceLookup.StringTable.GetString(179744));

            if (selection == null)
            {
                selection = Document.Selections.Add(ResourceLookup.StringTable.GetString(179758));
            }

            //Create blocks in for the current active document  
            doc = Document;

            //Get block name for the path
            blockname = Path.GetFileNameWithoutExtension(BlockPath);
            // Whether the block already exists decides the flag passed to AddFromFile: true for a
            // first load, false when a block of that name is already in the document.
            vdBlock blk = doc.Blocks.FindName(blockname);

            //if block is not found then insert
            if (blk == null)
            {
                // The file must exist even though the block is not yet loaded; the user is shown a
                // message and nothing is inserted.
                if (!File.Exists(BlockPath))
                {
                    XtraMessageBox.Show(workspace.MainForm, ResourceLookup.StringTable.GetString(179814));
                    return false;
                }
                doc.Blocks.AddFromFile(BlockPath, true);
            }
            else
            {
                // An existing block is also reloaded from the file, so the file must still be
                // present even though a definition is already in memory.
                if (!File.Exists(BlockPath))
                {
                    XtraMessageBox.Show(workspace.MainForm, ResourceLookup.StringTable.GetString(179864));
                    return false;
                }
                doc.Blocks.AddFromFile(BlockPath, false);
            }

            // The branch depends on the name of the active action control, compared in lower case
            // against a resource string.
            if (doc.ActionControl.Name.ToLower() == ResourceLookup.StringTable.GetString(179930))
            {
                insertselection = doc.Selections.FindName(ResourceLookup.StringTable.GetString(180214));
                insertselection.RemoveAll();

                // Outside rack building no point is passed, so CmdInsert runs without a fixed
                // location; the rack builder places the block at AtPoint.
                if (!IsRackBuilder)
                    Document.CommandAction.CmdInsert(blockname, null, 1.0, 1.0, 0.0);
                else
                    Document.CommandAction.CmdInsert(blockname, AtPoint, 1.0, 1.0, 0.0);

                // SelectingMode.Last picks the most recently added entity, which is expected to be
                // the insert just created by CmdInsert.
                insertselection.Select(VectorDraw.Render.RenderSelect.SelectingMode.Last, (gPoints)null);

                if (insertselection[0] is vdInsert)
                {
                    //change attributes
                    ins = insertselection[0] as vdInsert;

                    // Equipment name, description and manufacturer are each written under two
                    // different tags, so both tag sets on the block receive the values.
                    util.SafeSetAttributeValue(ins, ResourceLookup.StringTable.GetString(180228), sysInfo.Sysname);
                    util.SafeSetAttributeValue(ins, ResourceLookup.StringTable.GetString(180246), equip.EquipmentName);
                    util.SafeSetAttributeValue(ins, ResourceLookup.StringTable.GetString(180260), sysInfo.Alias);
                    util.SafeSetAttributeValue(ins, ResourceLookup.StringTable.GetString(180274), equip.UpToManufacturersByFKManufacturer.ManufacturerName);
                    util.SafeSetAttributeValue(ins, ResourceLookup.StringTable.GetString(180284), equip.EquipmentDescription);
                    util.SafeSetAttributeValue(ins, ResourceLookup.StringTable.GetString(180296), equip.EquipmentName);
                    util.SafeSetAttributeValue(ins, ResourceLookup.StringTable.GetString(180326), equip.EquipmentDescription);
                    util.SafeSetAttributeValue(ins, ResourceLookup.StringTable.GetString(180370), equip.UpToManufacturersByFKManufacturer.ManufacturerName);
                    util.SafeSetAttributeValue(ins, ResourceLookup.StringTable.GetString(180406), sysInfo.Location);
                    util.SafeSetAttributeValue(ins, ResourceLookup.StringTable.GetString(180426), equip.EquipmentGUID.ToString());

                    // This branch records sysInfo.EquipID in the XData and then regenerates all
                    // views, both of which the other branch does not do.
                    XDataFunctions.SetWireXData(ins, ResourceLookup.StringTable.GetString(180464), sysInfo.EquipID.ToString(), "", "", "", "", "", "", workspace.AppVersion);

                    Document.CommandAction.RegenAll();
                    result = true;
                }
            }
            else
            {
                // Unlike the branch above, the result of CmdInsert is checked here, and a failed
                // insert ends the method before any selection is made.
                if (!doc.CommandAction.CmdInsert(blockname, AtPoint, 1.0, 1.0, 0.0))
                    return false;

                // Select Block
                selection.RemoveAll();

                // Select.
                selection.Select(VectorDraw.Render.RenderSelect.SelectingMode.Last, (gPoints)null);

                if (selection[0] is vdInsert)
                {
                    //change attributes
                    ins = selection[0] as vdInsert;

                    util.SafeSetAttributeValue(ins, ResourceLookup.StringTable.GetString(179946), sysInfo.Sysname);
                    util.SafeSetAttributeValue(ins, ResourceLookup.StringTable.GetString(179964), equip.EquipmentName);
                    util.SafeSetAttributeValue(ins, ResourceLookup.StringTable.GetString(179978), sysInfo.Alias);
                    util.SafeSetAttributeValue(ins, ResourceLookup.StringTable.GetString(179992), equip.UpToManufacturersByFKManufacturer.ManufacturerName);
                    util.SafeSetAttributeValue(ins, ResourceLookup.StringTable.GetString(180002), equip.EquipmentDescription);
                    util.SafeSetAttributeValue(ins, ResourceLookup.StringTable.GetString(180014), equip.EquipmentName);
                    util.SafeSetAttributeValue(ins, ResourceLookup.StringTable.GetString(180044), equip.EquipmentDescription);
                    util.SafeSetAttributeValue(ins, ResourceLookup.StringTable.GetString(180088), equip.UpToManufacturersByFKManufacturer.ManufacturerName);
                    util.SafeSetAttributeValue(ins, ResourceLookup.StringTable.GetString(180124), sysInfo.Location);
                    util.SafeSetAttributeValue(ins, ResourceLookup.StringTable.GetString(180144), equip.EquipmentGUID.ToString());

                    // Here the XData gets an empty value where the first branch writes the
                    // equipment id.
                    XDataFunctions.SetWireXData(ins, ResourceLookup.StringTable.GetString(180182), "", "", "", "", "", "", "", workspace.AppVersion);

                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the center of the last circle added, or null when ptslist is empty. For points
        /// (0,0) and (5,0), two dots are added and (5,0) is returned.
        /// </summary>
        gPoint AddCircleMarkers(gPoints ptslist, vdBlock listedpartlayer)
        {
            gPoint cenpt = null;

            if (Document == null)
                throw (new System.NullReferenceException(ResourceLookup.StringTable.GetString(180496)));

            foreach (gPoint pt in ptslist)
            {
                vdCircle cir1 = new vdCircle();
                // The circle is attached to Document without being registered, and then takes its
                // layer, color and other defaults from that document.
                cir1.SetUnRegisterDocument(Document);
                cir1.setDocumentDefaults();
                cir1.Center = pt;
                // A solid red hatch turns each circle into a filled dot rather than an outline.
                cir1.HatchProperties = new vdHatchProperties(VdConstFill.VdFillModeSolid);
                cir1.HatchProperties.FillColor.SystemColor = System.Drawing.Color.Red;
                cir1.Invalidate();
                cenpt = cir1.Center;
                // The radius is set after Invalidate and after the center has been read, so it
                // does not affect the returned point.
                cir1.Radius = 0.12;
                listedpartlayer.Entities.AddItem(cir1);
            }

            return cenpt;
        }
    }

}
