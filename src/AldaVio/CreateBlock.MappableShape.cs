/*
 * Places one instance of a symbol's block for each selected input and each selected output of an
 * equipment record, and fills each instance's attributes from the equipment, its manufacturer, the
 * chosen system and the terminal. InsertEquipmentBlock first makes sure the block definition is in
 * the document. It then runs an input pass that can merge an output onto the same instance, by row
 * position or by name, and records merged outputs in their TagString. An output pass then inserts
 * the outputs still left. Both passes place instances at x 0, starting at y 0 and stepping down by
 * PinSpacing, and each new insert is picked up by clearing a private named selection and selecting
 * the last entity. The tags found on the last instance decide whether the output pass runs and
 * which PreviewMessage is set, while DistinctInputsByType and DistinctOutputsByType collapse
 * terminal lists to one item per known signal type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using AldaVio.GlobalDataAccess;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.PrdShapes;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Geometry;
using VectorDraw.Render;
using DevExpress.XtraEditors;
using System.Diagnostics;
using AldaVio;
using App.Support;
using System.IO;
using GlobalDAL;
namespace AldaVio
{
    /// <summary>
    /// This class handles mechanics of block insertion such as creating insert objects, inserting them at the correct location, and assigning connectivity and attributes
    /// </summary>
    public partial class CreateBlock : ICreateBlock
    {
        /// <summary>
        /// This function handles most of the insert creation and manipulation in the event that the user is creating a BLOCK
        /// </summary>
        /// <param name="vS">Current document's selection, targets newly created objects for automatic selection</param>
        /// <param name="myEquip">Current symbol's EquipmentLibrary implementation</param>
        /// <param name="blkinfo">Current symbol's DisplayPropertyInfo object </param>
        /// <param name="sys">Chosen systems to be used by insert being substituted for all signal type tags.</param>
        private bool InsertEquipmentBlock(vdSelection vS, Equipment myEquip, DisplayPropertyInfo blkinfo, Systems sys)
        {
            //local vars
            bool returner = false;
            // Set only when the block definition is found in the document or loaded from the shape
            // file; otherwise nothing is inserted and returner stays false.
            bool blockAvailable = false;
            // Every insert uses this x coordinate and it never changes, so all instances share one
            // column.
            int x = 0;
            // Row counter for the input pass, decremented before each insert so the first input
            // lands on row 0, the next on -1, and so on; it stays 1 when no input is inserted,
            // which the output pass checks.
            int inputRow = 1;
            int outputRow;
            // Index into collOutput used for ByRow merging; it advances once for each selected
            // input that gets past the insert and tag checks.
            int outputIndex;
            vdSelection vsymSel;
            // Holds the most recent insert; it keeps its previous value when the last selected
            // entity is not an insert.
            vdInsert vdInserted = new vdInsert();
            // vda and vdaIO keep the tags found on the last instance processed and are read after
            // both passes to choose PreviewMessage.
            vdAttrib vda = null;
            vdAttrib vdaIO = null;
            vdDocument doc;
            vdBlock vdBlockObj;
            string blockName;
            string conn = "";
            // Five-part buffer joined into the conn string: name, separator, connector, separator,
            // type.
            string[] inName;

            // Without a document nothing can be inserted, so the method throws before reading any
            // equipment data.
            if (Document == null)
            {
                throw new NullReferenceException(ResourceLookup.StringTable.GetString(181638));
            }

            Utilities _Util = new Utilities(workspace);
            // Both terminal lists come from the equipment record and either may be null, so the
            // loops below test them before iterating.
            InputsCollection collInput = myEquip.InputsCollectionByFKEquip;
            OutputsCollection collOutput = myEquip.OutputsCollectionByFkEquipment;

            // Working selection used only to pick up the entity created by each CmdInsert; it is
            // looked up by name and added when missing.
            vsymSel = Document.Selections.FindName(ResourceLookup.StringTable.GetString(181676));
            if (vsymSel == null)
            {
                vsymSel = Document.Selections.Add(ResourceLookup.StringTable.GetString(181690));
            }

            doc = Document;
            // The block is named after the shape file, so a ShapePath ending in Amp.vds gives the
            // block name Amp.
            blockName = Path.GetFileNameWithoutExtension(blkinfo.ShapePath);

            //make sure the block is in the document, loading it from the shape file if needed
            if (string.IsNullOrEmpty(blockName))
            {
                // With an empty block name the echoed message is stored and both passes are
                // skipped.
                lastMessage = StubHelpers.Echo(ResourceLookup.StringTable.GetString(181704));
            }
            else
            {
                // A block already defined in the document is reused instead of being loaded from
                // the file again.
                vdBlockObj = doc.Blocks.FindName(blockName);
                if (vdBlockObj != null)
                {
                    blockAvailable = true;
                }
                else if (File.Exists(blkinfo.ShapePath))
                {
                    // Loads the block definition from the shape file into the document's block
                    // table so CmdInsert can reference it by name.
                    doc.Blocks.AddFromFile(blkinfo.ShapePath, false);
                    blockAvailable = true;
                }
                else
                {
                    // When the file is missing, its path is shown to the user and no insert
                    // happens.
                    XtraMessageBox.Show(string.Format(ResourceLookup.StringTable.GetString(181778), blkinfo.ShapePath));
                }
            }

            if (blockAvailable)
            {
                Debug.WriteLine(ResourceLookup.StringTable.GetString(181836));

                if (!string.IsNullOrEmpty(blkinfo.ShapePath))
                {
                    outputIndex = 0;

                    //insert one block for each selected input
                    if (collInput != null)
                    {
                        foreach (AldaVio.GlobalDataAccess.Inputs input in collInput)
                        {
                            // Unselected inputs get no instance and do not advance outputIndex, so
                            // ByRow pairs outputs with selected inputs only.
                            if (!input.IsSelected)
                            {
                                continue;
                            }

                            inName = new string[5];
                            inName[0] = input.Name;
                            inName[1] = ResourceLookup.StringTable.GetString(181874);
                            inName[2] = input.Conn;
                            inName[3] = ResourceLookup.StringTable.GetString(181880);
                            inName[4] = input.Type;
                            // For example, name IN1, connector C1 and type T1 join as IN1,
                            // separator, C1, separator, T1.
                            conn = string.Concat(inName);

                            // With PinSpacing 0.5, the first three selected inputs are placed at y
                            // 0, -0.5 and -1.
                            inputRow--;
                            // CmdInsert places the block at scale 1 and rotation 0; if it fails,
                            // the method returns false even when earlier instances were already
                            // placed.
                            if (!Document.CommandAction.CmdInsert(blockName, new gPoint(x, blkinfo.PinSpacing * inputRow), 1d, 1d, 0d))
                            {
                                return false;
                            }

                            // Clearing and then selecting the last entity makes vsymSel[0] the
                            // instance that CmdInsert has just created.
                            vsymSel.RemoveAll();
                            vsymSel.Select(RenderSelect.SelectingMode.Last, (gPoints)null);
                            if (vsymSel[0] is vdInsert)
                            {
                                vdInserted = (vdInsert)vsymSel[0];
                            }
                            if (vdInserted == null)
                            {
                                break;
                            }

                            // Two tags are looked up on the new instance: vda decides whether it
                            // receives attributes, and vdaIO decides whether an output may be
                            // merged onto it.
                            vda = vdInserted.Attributes.FindTagName(ResourceLookup.StringTable.GetString(181886));
                            vdaIO = vdInserted.Attributes.FindTagName(ResourceLookup.StringTable.GetString(181900));

                            if (vda != null)
                            {
                                // Attributes are written by tag name through the Utilities helper,
                                // carrying system, manufacturer, equipment and input terminal
                                // values.
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(181916), sys.Sysname);
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(181934), myEquip.UpToManufacturersByFKManufacturer.ManufacturerName);
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(181970), myEquip.EquipmentName);
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182000), sys.Alias);
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182014), sys.Location);
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182034), myEquip.EquipmentGUID.ToString());
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182060), myEquip.EquipmentDescription);
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182086), ResourceLookup.StringTable.GetString(182116));
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182138), conn);
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182152), input.Name);
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182176), input.Conn);
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182200), input.Type);
                                // The instance joins the caller's selection so that newly created
                                // objects end up selected.
                                vS.AddItem(vdInserted, false, vdSelection.AddItemCheck.Nochecking);
                                returner = true;
                            }
                            else
                            {
                                // An instance lacking the vda tag is marked deleted and redrawn,
                                // and the input pass stops; vda stays null, which later sets
                                // PreviewMessage.
                                vdInserted.Deleted = true;
                                vdInserted.Invalidate();
                                break;
                            }

                            // Merging happens only when the equipment has outputs, the instance
                            // carries the vdaIO tag and the symbol's merge mode is not None.
                            if (collOutput.Count != 0)
                            {
                                if (vdaIO != null && blkinfo.TerminalMergeMode != TerminalMergeModes.None)
                                {
                                    //Apply matching if we are doing it by row
                                    if (blkinfo.TerminalMergeMode == TerminalMergeModes.ByRow)
                                    {
                                        // outputIndex starts at 0, so in ByRow mode the first
                                        // selected input pairs with collOutput[0], the second with
                                        // collOutput[1], and so on.
                                        if (outputIndex <= collOutput.Count - 1)
                                        {
                                            // Output values are written onto the same instance as
                                            // the input, so one block carries both terminals.
                                            inName = new string[5];
                                            inName[0] = collOutput[outputIndex].Name;
                                            inName[1] = ResourceLookup.StringTable.GetString(182224);
                                            inName[2] = collOutput[outputIndex].Conn;
                                            inName[3] = ResourceLookup.StringTable.GetString(182230);
                                            inName[4] = collOutput[outputIndex].Type;
                                            conn = string.Concat(inName);

                                            _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182236), conn);
                                            _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182252), collOutput[outputIndex].Name);
                                            _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182278), collOutput[outputIndex].Conn);
                                            _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182304), collOutput[outputIndex].Type);
                                            // Records the merge in the output's TagString, which
                                            // the output pass compares before inserting that
                                            // output.
                                            collOutput[outputIndex].TagString = ResourceLookup.StringTable.GetString(182330);
                                        }
                                    }
                                    //check through the outputs collection for terminals that match this input by name
                                    else if (blkinfo.TerminalMergeMode == TerminalMergeModes.ByName)
                                    {
                                        // ByName merges each selected output whose Name equals the
                                        // input's Name; if several match, the last one's values
                                        // remain in the attributes.
                                        foreach (AldaVio.GlobalDataAccess.Outputs output in collOutput)
                                        {
                                            if (output.IsSelected)
                                            {
                                                if (output.Name == input.Name)
                                                {
                                                    inName = new string[5];
                                                    inName[0] = output.Name;
                                                    inName[1] = ResourceLookup.StringTable.GetString(182342);
                                                    inName[2] = output.Conn;
                                                    inName[3] = ResourceLookup.StringTable.GetString(182348);
                                                    inName[4] = output.Type;
                                                    conn = string.Concat(inName);
                                                    _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182354), conn);
                                                    _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182370), output.Name);
                                                    _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182396), output.Conn);
                                                    _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182422), output.Type);
                                                    output.TagString = ResourceLookup.StringTable.GetString(182448);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Advanced after each processed selected input, whether or not a merge
                            // took place.
                            outputIndex++;
                        }
                    }

                    //insert one block for each selected output that was not matched yet
                    outputRow = 1;
                    // The output pass depends on vdaIO from the last input insert; when no selected
                    // input was inserted (inputRow still 1) the outputs are placed all the same.
                    if (vdaIO != null || inputRow == 1)
                    {
                        Debug.WriteLine(ResourceLookup.StringTable.GetString(182460));

                        if (collOutput != null)
                        {
                            foreach (AldaVio.GlobalDataAccess.Outputs output in collOutput)
                            {
                                // Unselected outputs get no instance.
                                if (!output.IsSelected)
                                {
                                    continue;
                                }
                                // Outputs whose TagString equals this resource string are skipped;
                                // TagString is set by the merges above and after each insert
                                // below.
                                if (output.TagString == ResourceLookup.StringTable.GetString(182500))
                                {
                                    continue;
                                }

                                inName = new string[5];
                                inName[0] = output.Name;
                                inName[1] = ResourceLookup.StringTable.GetString(182512);
                                inName[2] = output.Conn;
                                inName[3] = ResourceLookup.StringTable.GetString(182518);
                                inName[4] = output.Type;
                                conn = string.Concat(inName);

                                // Output rows restart at y 0, so outputs take the same positions
                                // as inputs at x 0; the second output, for example, lands at
                                // -PinSpacing.
                                outputRow--;
                                // A failed insert ends the method, as in the input pass.
                                if (!Document.CommandAction.CmdInsert(blockName, new gPoint(x, blkinfo.PinSpacing * outputRow), 1d, 1d, 0d))
                                {
                                    return false;
                                }
                                vsymSel.RemoveAll();
                                vsymSel.Select(RenderSelect.SelectingMode.Last, (gPoints)null);
                                if (vsymSel[0] is vdInsert)
                                {
                                    vdInserted = (vdInsert)vsymSel[0];
                                }
                                if (vdInserted == null)
                                {
                                    break;
                                }
                                // The tags are read again for each output instance, so after the
                                // loop vda and vdaIO reflect the last output placed.
                                vda = vdInserted.Attributes.FindTagName(ResourceLookup.StringTable.GetString(181886));
                                vdaIO = vdInserted.Attributes.FindTagName(ResourceLookup.StringTable.GetString(181900));

                                // Unlike the input pass, an output instance is kept and selected
                                // even when it has no vda tag.
                                vS.AddItem(vdInserted, false, vdSelection.AddItemCheck.Nochecking);
                                returner = true;
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182524), sys.Sysname);
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182542), myEquip.UpToManufacturersByFKManufacturer.ManufacturerName);
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182578), myEquip.EquipmentName);
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182608), sys.Alias);
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182622), sys.Location);
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182642), myEquip.EquipmentGUID.ToString());
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182668), myEquip.EquipmentDescription);
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182694), ResourceLookup.StringTable.GetString(182724));
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182746), conn);
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182762), output.Name);
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182788), output.Conn);
                                _Util.SafeSetAttributeValue(vdInserted, ResourceLookup.StringTable.GetString(182814), output.Type);
                                // Marks the output once it has been placed.
                                output.TagString = ResourceLookup.StringTable.GetString(182840);
                            }
                        }
                    }
                }
            }

            // Later checks overwrite earlier ones: when both vda and vdaIO are null and outputs
            // exist, the second message is the one kept.
            PreviewMessage = "";
            if (vdaIO == null && collOutput != null && collOutput.Count != 0)
            {
                PreviewMessage = ResourceLookup.StringTable.GetString(182852);
            }
            if (vda == null && collOutput != null && collOutput.Count != 0)
            {
                PreviewMessage = ResourceLookup.StringTable.GetString(182956);
            }
            // The third message applies only when neither tag was found and the equipment has
            // neither an input list nor an output list.
            if (vdaIO == null && collOutput == null && vda == null && collInput == null)
            {
                PreviewMessage = ResourceLookup.StringTable.GetString(183058);
            }
            // returner is true once a block was inserted; a failed insert returns false.
            return returner;
        }

        public void ResetDefaults()
        {
        }

        /// <summary>
        /// Reduces the inputs to one per known signal type and tags each remaining input with its type.
        /// </summary>
        private List<AldaVio.GlobalDataAccess.Inputs> DistinctInputsByType(List<AldaVio.GlobalDataAccess.Inputs> blkIOs)
        {
            // The global signal type list is reset and reloaded on each call before the
            // comparison.
            workspace.DataAccess.GlobalSignalTypesCollection.QueryReset();
            workspace.DataAccess.GlobalSignalTypesCollection.LoadAll();
            List<AldaVio.GlobalDataAccess.Inputs> distinct = new List<AldaVio.GlobalDataAccess.Inputs>();
            bool found;
            // An input is dropped only when its type is a known signal type and an input of that
            // type is already kept, while inputs of unknown type are always kept; with A and B
            // known, the types A, A, B, Z, Z give A, B, Z, Z.
            foreach (AldaVio.GlobalDataAccess.Inputs blkIO in blkIOs)
            {
                found = false;
                foreach (SignalTypes signalType in (IEnumerable<SignalTypes>)workspace.DataAccess.GlobalSignalTypesCollection)
                {
                    if (signalType.Type == blkIO.Type)
                    {
                        found = false;
                        foreach (AldaVio.GlobalDataAccess.Inputs existing in distinct)
                        {
                            if (existing.Type == signalType.Type)
                            {
                                found = true;
                                break;
                            }
                        }
                        if (found)
                        {
                            // Stops scanning signal types once a duplicate is found, leaving found
                            // true so that the input is skipped.
                            break;
                        }
                    }
                }
                if (!found)
                {
                    distinct.Add(blkIO);
                }
            }
            // Each kept input's TagString is overwritten with its type.
            foreach (AldaVio.GlobalDataAccess.Inputs item in distinct)
            {
                item.TagString = item.Type;
            }
            return distinct;
        }

        /// <summary>
        /// Reduces the outputs to one per known signal type and tags each remaining output with its type.
        /// </summary>
        private List<AldaVio.GlobalDataAccess.Outputs> DistinctOutputsByType(List<AldaVio.GlobalDataAccess.Outputs> blkIOs)
        {
            // Same procedure as for inputs: each known signal type keeps only its first output,
            // and outputs of unknown type are all kept.
            workspace.DataAccess.GlobalSignalTypesCollection.QueryReset();
            workspace.DataAccess.GlobalSignalTypesCollection.LoadAll();
            List<AldaVio.GlobalDataAccess.Outputs> distinct = new List<AldaVio.GlobalDataAccess.Outputs>();
            bool found;
            foreach (AldaVio.GlobalDataAccess.Outputs blkIO in blkIOs)
            {
                found = false;
                foreach (SignalTypes signalType in (IEnumerable<SignalTypes>)workspace.DataAccess.GlobalSignalTypesCollection)
                {
                    if (signalType.Type == blkIO.Type)
                    {
                        found = false;
                        foreach (AldaVio.GlobalDataAccess.Outputs existing in distinct)
                        {
                            if (existing.Type == signalType.Type)
                            {
                                found = true;
                                break;
                            }
                        }
                        if (found)
                        {
                            break;
                        }
                    }
                }
                if (!found)
                {
                    distinct.Add(blkIO);
                }
            }
            // Each kept output's TagString is overwritten with its type.
            foreach (AldaVio.GlobalDataAccess.Outputs item in distinct)
            {
                item.TagString = item.Type;
            }
            return distinct;
        }

    }

}
