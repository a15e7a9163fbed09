using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using AldaVio.GlobalDataAccess;
using ShapeLibrary;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using Xunit;

namespace AldaVio.Tests
{
    /// <summary>
    /// The equipment symbol block (J6), its export (J7), the display settings and the rules of
    /// CreateBlock that these jobs rest on.
    /// </summary>
    public class BlockTests
    {
        /// <summary>
        /// One Workspace is shared by every test in the class and is built on first use.
        /// </summary>
        private static Workspace workspace;

        private static Workspace GetWorkspace()
        {
            if (workspace == null)
                workspace = new Workspace(new string[0]);
            return workspace;
        }

        private sealed class BlockJob
        {
            public vdDocument Document = new vdDocument();
            public DisplayPropertyInfo Display = new DisplayPropertyInfo(PresetModes.DefaultValues);
            public Systems System = new Systems { Sysname = "Rack A", Alias = "SW1", Location = "Room 1", EquipmentName = "Switcher" };
            public Manufacturers Manufacturer = new Manufacturers();
            public AldaVio.GlobalDataAccess.Equipment Equipment = new AldaVio.GlobalDataAccess.Equipment();
            public List<Inputs> Inputs = new List<Inputs>();
            public List<Outputs> Outputs = new List<Outputs>();
            public CreateBlock Creator;

            public BlockJob(string inputType, string outputType)
            {
                Manufacturer.ManuGUID = Guid.NewGuid();
                Manufacturer.ManufacturerName = "Acme Systems";
                Equipment.EquipmentGUID = Guid.NewGuid();
                Equipment.FKManufacturer = Manufacturer.ManuGUID;
                Equipment.UpToManufacturersByFKManufacturer = Manufacturer;
                Equipment.EquipmentName = "Switcher";
                Equipment.EquipmentDescription = "Matrix switcher";
                Inputs.Add(new Inputs { Name = "In1", Conn = "BNC", Type = inputType, PinType = "F", IsSelected = true });
                Inputs.Add(new Inputs { Name = "In2", Conn = "BNC", Type = inputType, PinType = "F", IsSelected = true });
                Outputs.Add(new Outputs { Name = "Out1", Conn = "XLR", Type = outputType, PinType = "M", IsSelected = true });
                Outputs.Add(new Outputs { Name = "Out2", Conn = "XLR", Type = outputType, PinType = "M", IsSelected = true });
                Creator = new CreateBlock(GetWorkspace());
                Creator.Document = Document;
            }

            public vdInsert Run()
            {
                return Creator.CreateBlockInDrawing(true, new gPoint(0, 0), "", false, Display, System, Equipment, Inputs, Outputs, Manufacturer);
            }
        }

        /// <summary>
        /// A fresh signal type per job, so pins are not matched against rows saved by other tests
        /// or earlier runs.
        /// </summary>
        private static string UniqueType()
        {
            return "blk-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// Single throws when the tag is missing or repeated, so each lookup also asserts exactly
        /// one attribute with that tag.
        /// </summary>
        private static vdAttribDef Tag(vdBlock block, string tag)
        {
            return block.Entities.OfType<vdAttribDef>().Single(a => a.TagString == tag);
        }

        [Fact]
        public void J6_FunctionalBlockHasBodyPinLinesAndAttributes()
        {
            BlockJob job = new BlockJob(UniqueType(), UniqueType());

            vdInsert insert = job.Run();

            Assert.NotNull(insert);
            Assert.Same(insert, job.Document.ActiveLayOut.Entities.Last);
            vdBlock block = insert.Block;
            // "Acme Sys" is the first eight characters of "Acme Systems", followed by the
            // equipment name and the first free number, 0.
            Assert.Equal("Acme Sys_Switcher_0", block.Name);
            vdPolyline body = block.Entities.OfType<vdPolyline>().First();
            Assert.Equal(9, body.VertexList.Count);
            Assert.Equal(4.0, body.BoundingBox.Height, 6);
            List<vdLine> pins = block.Entities.OfType<vdLine>().ToList();
            Assert.Equal(4, pins.Count);
            // Inputs are expected on the left, from x -1 to 0, and outputs on the right, from x 3
            // to 4.
            Assert.Contains(pins, l => l.StartPoint.x == -1 && l.EndPoint.x == 0 && l.StartPoint.y == 2.5);
            Assert.Contains(pins, l => l.StartPoint.x == 3 && l.EndPoint.x == 4 && l.StartPoint.y == 1.5);
            Assert.Equal("Rack A", Tag(block, "WC_Sysname").ValueString);
            Assert.Equal("WC_PID_SYSNAME", Tag(block, "WC_Sysname").Layer.Name);
            Assert.NotNull(job.Document.Layers.FindName("0"));
            Assert.Equal("Acme Systems", Tag(block, "WC_Manu").ValueString);
            Assert.Equal(job.Equipment.EquipmentGUID.ToString(), Tag(block, "WCGUID").ValueString);
            Assert.Equal("Switcher", insert.Attributes.FindTagName("WC_Equip").ValueString);
            Assert.Equal("Switcher\r by \rRack A", insert.ToolTip);
            // The undo group that the build opens must be closed again when it returns.
            Assert.Equal(0, job.Document.UndoHistory.OpenGroupCount);
        }

        [Fact]
        public void J14_InsertedBlockCarriesItsEquipmentXData()
        {
            BlockJob job = new BlockJob(UniqueType(), UniqueType());
            // The string table is static, so the flag is reset in finally and the other tests
            // still see it off.
            ResourceLookup.StringTable.SetFlag(676, true);
            vdInsert insert;
            try
            {
                insert = job.Run();
            }
            finally
            {
                ResourceLookup.StringTable.SetFlag(676, false);
            }

            // Nine extended properties are expected: the tag name at index 0, the equipment GUID
            // at 1, and the application version last, at 8.
            Assert.Equal(9, insert.XProperties.Count);
            Assert.Equal("WC_EquipGUID", insert.XProperties[0].PropValue);
            Assert.Equal(job.Equipment.EquipmentGUID.ToString(), insert.XProperties[1].PropValue);
            Assert.Equal(GetWorkspace().AppVersion, insert.XProperties[8].PropValue);
        }

        [Fact]
        public void J6_StockShapeChosenOnTheShapesTabIsDrawn()
        {
            BlockJob job = new BlockJob(UniqueType(), UniqueType());
            job.Display.ShapeMode = ShapeModes.StockShape;
            job.Display.StockShapeNumber = 1;

            vdBlock block = job.Run().Block;

            vdPolyline triangle = block.Entities.OfType<vdPolyline>().First();
            Assert.Equal(4, triangle.VertexList.Count);
            Assert.Equal(3.0, triangle.VertexList[1].x);
            Assert.Equal(2.0, triangle.VertexList[1].y);
            List<vdLine> lines = block.Entities.OfType<vdLine>().ToList();
            // Both output pins still run from x 3 to 4 when a stock shape replaces the body.
            Assert.Equal(2, lines.Count(l => l.StartPoint.x == 3 && l.EndPoint.x == 4));
            Assert.Equal("Switcher", Tag(block, "WC_Equip").ValueString);
        }

        [Fact]
        public void J6_MechanicalFromDimensionsBuildsTheContactSymbol()
        {
            BlockJob job = new BlockJob(UniqueType(), UniqueType());
            job.Display.CreationMode = CreationModes.MechanicalFrontElevation;
            job.Display.MechanicalViewRule = MechanicalViewRules.CreateFromDimensions;
            job.Display.SelectedSymbol = new Symbol();
            job.Equipment.EquipmentHeight = 2;
            job.Equipment.EquipmentWidth = 19;
            job.Equipment.EquipmentDepth = 10;

            vdInsert insert = job.Run();

            Assert.NotNull(insert);
            List<vdPolyline> outlines = insert.Block.Entities.OfType<vdPolyline>().ToList();
            Assert.Equal(2, outlines.Count);
            Assert.Equal(19.0, outlines[0].BoundingBox.Width, 6);
            // For a height of 2 and a width of 19, the expected outline is 19 wide and 3.5 high.
            Assert.Equal(3.5, outlines[0].BoundingBox.Height, 6);
            Assert.Equal(4, insert.Block.Entities.OfType<vdInsert>().Count());
            Assert.Equal("Switcher", insert.Attributes.FindTagName("WC_Equip").ValueString);
        }

        [Theory]
        [InlineData(179550, 0.375)]
        [InlineData(179610, 18.625)]
        public void MechanicalBoxAndCoilPutTheirTwoPoleMarkersOnTheirSide(int symbolNote, double markerX)
        {
            BlockJob job = new BlockJob(UniqueType(), UniqueType());
            job.Display.CreationMode = CreationModes.MechanicalFrontElevation;
            job.Display.MechanicalViewRule = MechanicalViewRules.CreateFromDimensions;
            Symbol symbol = new Symbol();
            symbol.SetNotes(ResourceLookup.StringTable.GetString(symbolNote));
            job.Display.SelectedSymbol = symbol;
            job.Equipment.EquipmentHeight = 2;
            job.Equipment.EquipmentWidth = 19;
            job.Equipment.EquipmentDepth = 10;

            List<vdInsert> markers = job.Run().Block.Entities.OfType<vdInsert>().ToList();

            Assert.Equal(2, markers.Count);
            Assert.All(markers, m => Assert.Equal(markerX, m.InsertionPoint.x));
        }

        [Fact]
        public void J6_MechanicalDrawingFileIsInsertedAndTheUndoGroupClosed()
        {
            // A unique folder keeps parallel or repeated runs from reading each other's drawing
            // file.
            string folder = Path.Combine(Path.GetTempPath(), "blk-support-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            vdDocument source = new vdDocument();
            vdBlock rack = source.Blocks.Add("rack12");
            rack.Entities.AddItem(new vdLine(new gPoint(0, 0), new gPoint(19, 0)));
            Assert.True(source.CommandAction.CmdWriteBlock("rack12", new gPoint(0, 0), Path.Combine(folder, "rack12.vdml")));
            // The BlockRef below names this folder through %PathBlkTest%, and the assertion on
            // BlockReferecePath expects it expanded to the full file path.
            Paths.SetSupportPath("PathBlkTest", folder);
            BlockJob job = new BlockJob(UniqueType(), UniqueType());
            job.Display.CreationMode = CreationModes.MechanicalFrontElevation;
            job.Display.MechanicalViewRule = MechanicalViewRules.ShowDwginPath;
            job.Equipment.BlockRef = "%PathBlkTest%" + Path.DirectorySeparatorChar + "rack12.vdml";

            // In this mode nothing is returned; the placed drawing is the last entity of the
            // active layout.
            Assert.Null(job.Run());

            vdInsert placed = (vdInsert)job.Document.ActiveLayOut.Entities.Last;
            Assert.Equal("rack12", placed.Block.Name);
            Assert.Single(placed.Block.Entities.OfType<vdLine>());
            Assert.Equal(Path.Combine(folder, "rack12.vdml"), job.Display.BlockReferecePath);
            // The undo group must be closed even though the build returns null.
            Assert.Equal(0, job.Document.UndoHistory.OpenGroupCount);
        }

        [Fact]
        public void J7_ExportedBlockReadsBackWithTheSameEntities()
        {
            BlockJob job = new BlockJob(UniqueType(), UniqueType());
            vdInsert insert = job.Run();
            string file = Path.Combine(Path.GetTempPath(), "blk-export-" + Guid.NewGuid().ToString("N") + ".vdml");

            Assert.True(job.Document.CommandAction.CmdWriteBlock(insert.Block.Name, new gPoint(0, 0), file));

            // The block is read into a new document, so nothing can come from the document that
            // wrote it.
            vdBlock read = new vdDocument().Blocks.AddFromFile(file, false);
            Assert.NotNull(read);
            Assert.Equal(insert.Block.Entities.Select(f => f.GetType().Name), read.Entities.Select(f => f.GetType().Name));
            Assert.Equal(insert.Block.Entities.OfType<vdAttribDef>().Select(a => a.TagString + "=" + a.ValueString),
                         read.Entities.OfType<vdAttribDef>().Select(a => a.TagString + "=" + a.ValueString));
            Assert.Equal(insert.Block.BoundingBox().Width, read.BoundingBox().Width, 6);
        }

        [Fact]
        public void DisplayPropertiesRoundTripThroughTheirTextAndTheUserSettings()
        {
            DisplayPropertyInfo display = new DisplayPropertyInfo(PresetModes.DefaultValues);
            display.CreationMode = CreationModes.ConceptHighDetail;
            display.ShapeMode = ShapeModes.MappableTerminal;
            // ';', '=' and '%' appear in the path so the round trip proves they survive the
            // key=value text form.
            display.ShapePath = "/shapes/a;b=c%d.vdml";
            display.BodyWidth = 4.5;
            display.BodyColor = new vdColor(Color.FromArgb(10, 20, 30));
            display.TearTop = true;
            display.TerminalMergeMode = TerminalMergeModes.ByName;
            display.ImagePosition = ImagePositions.TopRight;
            display.DescriptorLocations = "Sysname:20|Manufacturer:0|EquipmentName:1|Alias:2|Location:3|Description:4|User1:5|User2:6|User3:7|User4:8|HOffset:0.5|VSpacing:0.25";
            string text = display.ToString();

            DisplayPropertyInfo copy = new DisplayPropertyInfo(text);

            Assert.Equal(text, copy.ToString());
            Assert.Equal(ShapeModes.MappableTerminal, copy.ShapeMode);
            Assert.Equal("/shapes/a;b=c%d.vdml", copy.ShapePath);
            Assert.Equal(30, copy.BodyColor.Blue);
            Assert.Equal(display.DescriptorLocations, copy.DescriptorLocations);
            // The test expects a body width that is not a number to give 3.0, and an unknown key
            // to be passed over without an error.
            Assert.Equal(3.0, new DisplayPropertyInfo("BodyWidth=wide;Unknown=1").BodyWidth);

            // The user's stored value is read first and put back in finally, so the test leaves
            // the settings as it found them.
            string key = ResourceLookup.StringTable.GetString(39860);
            string saved = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, key, string.Empty);
            try
            {
                SettingsUtilities.SetProjectSetting(SettingsPaths.Application, key, text);
                Assert.Equal(text, new DisplayPropertyInfo(PresetModes.UserValues).ToString());
            }
            finally
            {
                SettingsUtilities.SetProjectSetting(SettingsPaths.Application, key, saved);
            }
        }

        [Fact]
        public void BlockNameTakesTheNextFreeNumber()
        {
            BlockJob job = new BlockJob(UniqueType(), UniqueType());
            // With _0 to _10 all taken, the next free number is 11.
            for (int n = 0; n <= 10; n++)
                job.Document.Blocks.Add("Acme Sys_Switcher_" + n);

            Assert.Equal("Acme Sys_Switcher_11", job.Run().Block.Name);
        }

        [Fact]
        public void NextBlockVersionNumberTakesShortNamesAndSkipsVersionZero()
        {
            BlockJob job = new BlockJob(UniqueType(), UniqueType());
            job.Equipment.ManufacturerID = "ACME";
            job.Equipment.EquipmentName = "Amp";
            // The dotted name is not expected to count as a taken version (otherwise the next
            // number would be 11); ACME_Amp_0 is taken, so the result is 1.
            job.Document.Blocks.Add("ACME.Amp_010");
            job.Document.Blocks.Add("ACME_Amp_0");

            Assert.Equal("ACME_Amp_1", job.Creator.GetNextBlockVersionNumber(job.Equipment));
        }

        [Fact]
        public void ScaledHeightUsesTheFractionalBlockHeight()
        {
            BlockJob job = new BlockJob(UniqueType(), UniqueType());
            job.Equipment.InputsCollectionByFKEquip.AddNew().IsSelected = true;
            job.Display.PinSpacing = 0.5;
            job.Display.VerticalPadding = 0.5;
            vdPolyline outline = new vdPolyline();
            outline.VertexList.Add(new gPoint(0, 0));
            outline.VertexList.Add(new gPoint(0, 2));
            // The method is not public, so it is reached by reflection; after a rename GetMethod
            // gives null and the Invoke call throws.
            MethodInfo scaled = typeof(CreateBlock).GetMethod("GetScaledHeight", BindingFlags.NonPublic | BindingFlags.Instance);

            // The outline is 2 high, with one selected input, 0.5 pin spacing and 0.5 padding; the
            // expected result is 0.75.
            Assert.Equal(0.75, (double)scaled.Invoke(job.Creator, new object[] { outline, job.Equipment, job.Display }), 6);
        }

        private static BlockJob MappableJob(TerminalMergeModes merge, int inputs)
        {
            BlockJob job = new BlockJob(UniqueType(), UniqueType());
            string shape = "term-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The terminal shape is a block in the job's own document, carrying the five attribute
            // tags that terminal mapping fills in.
            vdBlock block = job.Document.Blocks.Add(shape);
            foreach (int id in new[] { 181886, 181900, 182152, 182252, 182762 })
                block.Entities.AddItem(new vdAttribDef { TagString = ResourceLookup.StringTable.GetString(id), ValueString = "" });
            job.Display.ShapeMode = ShapeModes.MappableTerminal;
            // The file name ends in the name of the block added above.
            job.Display.ShapePath = Path.Combine(Path.GetTempPath(), shape + ".vdml");
            job.Display.TerminalMergeMode = merge;
            for (int n = 1; n <= inputs; n++)
            {
                // These pins go into the equipment's own collections, not the job's Inputs and
                // Outputs lists.
                Inputs input = job.Equipment.InputsCollectionByFKEquip.AddNew();
                input.Name = "In" + n;
                input.IsSelected = true;
            }
            for (int n = 1; n <= 2; n++)
            {
                Outputs output = job.Equipment.OutputsCollectionByFkEquipment.AddNew();
                output.Name = "Out" + n;
                output.IsSelected = true;
            }
            job.Run();
            return job;
        }

        private static List<string> Placed(BlockJob job, int tag)
        {
            // Reads one tag's value from every insert on the active layout, in drawing order.
            return job.Document.ActiveLayOut.Entities.OfType<vdInsert>().Select(i => i.Attributes.FindTagName(ResourceLookup.StringTable.GetString(tag)).ValueString).ToList();
        }

        [Fact]
        public void MappableTerminalsPairByRowAndPlaceOutputsWithoutInputs()
        {
            BlockJob byRow = MappableJob(TerminalMergeModes.ByRow, 2);
            // By row, In1 is expected to pair with Out1 and In2 with Out2.
            Assert.Equal(new[] { "In1", "In2" }, Placed(byRow, 182152).Take(2));
            Assert.Equal(new[] { "Out1", "Out2" }, Placed(byRow, 182252).Take(2));

            // With no inputs at all, both outputs must still be placed.
            BlockJob outputsOnly = MappableJob(TerminalMergeModes.None, 0);
            Assert.Equal(new[] { "Out1", "Out2" }, Placed(outputsOnly, 182762));
        }

        [Fact]
        public void ConceptLowDetailKeepsOnePinPerKnownSignalType()
        {
            SignalTypesCollection signalTypes = GetWorkspace().DataAccess.GlobalSignalTypesCollection;
            // The type is saved to the shared signal type table so the low detail mode recognises
            // it as known.
            signalTypes.LoadAll();
            SignalTypes video = signalTypes.AddNew();
            video.Type = UniqueType();
            signalTypes.Save();
            try
            {
                string unlisted = UniqueType();
                BlockJob job = new BlockJob(video.Type, UniqueType());
                job.Inputs.Add(new Inputs { Name = "In3", Conn = "BNC", Type = unlisted, IsSelected = true });
                job.Inputs.Add(new Inputs { Name = "In4", Conn = "BNC", Type = unlisted, IsSelected = true });
                job.Display.CreationMode = CreationModes.ConceptLowDetail;

                vdBlock block = job.Run().Block;

                string pinTag = ResourceLookup.StringTable.GetString(180572);
                List<string> pinNames = block.Entities.OfType<vdAttribDef>().Where(a => a.TagString.StartsWith(pinTag, StringComparison.Ordinal)).Select(a => a.ValueString).ToList();
                // In1 and In2 share the known type and are expected to collapse to one pin; the
                // two pins of an unlisted type keep one pin each.
                Assert.Equal(new[] { video.Type, unlisted, unlisted }, pinNames);
                Assert.Empty(block.Entities.OfType<vdLine>());
                Assert.Equal(2, block.Entities.OfType<vdAttribDef>().Count(a => a.InVisibleMode && a.TagString.StartsWith(ResourceLookup.StringTable.GetString(181196), StringComparison.Ordinal)));
                Assert.NotEmpty(block.Entities.OfType<vdCircle>());
            }
            finally
            {
                // The table is reloaded and the added type deleted, so the shared database keeps
                // no test rows.
                signalTypes.QueryReset();
                signalTypes.LoadAll();
                foreach (SignalTypes row in signalTypes.Where(s => s.Type == video.Type).ToList())
                    row.MarkAsDeleted();
                signalTypes.Save();
            }
        }

        [Fact]
        public void DescriptorsArePlacedByTheirLocationsOnlyWhenTheFlagIsOn()
        {
            vdBlock stacked = new BlockJob(UniqueType(), UniqueType()).Run().Block;
            // With the flag off, descriptors are expected to stack and WC_Desc stays visible at y
            // 4.0.
            Assert.False(Tag(stacked, "WC_Desc").InVisibleMode);
            Assert.Equal(4.0, Tag(stacked, "WC_Desc").InsertionPoint.y, 6);

            ResourceLookup.StringTable.SetFlag(928, true);
            try
            {
                vdBlock placed = new BlockJob(UniqueType(), UniqueType()).Run().Block;
                Assert.Equal(1.5, Tag(placed, "WC_Sysname").InsertionPoint.x, 6);
                Assert.Equal(3.7, Tag(placed, "WC_Sysname").InsertionPoint.y, 6);
                Assert.Equal(4.6, Tag(placed, "WC_Manu").InsertionPoint.y, 6);
                Assert.True(Tag(placed, "WC_Desc").InVisibleMode);

                BlockJob custom = new BlockJob(UniqueType(), UniqueType());
                // Same list as the default except for HOffset 0.5 and VSpacing 0.25; the test
                // expects WC_Sysname to move to x 2.5, y 4.75 and to be right-justified.
                custom.Display.DescriptorLocations = "Sysname:20|Manufacturer:0|EquipmentName:1|Alias:2|Location:3|Description:4|User1:5|User2:6|User3:7|User4:8|HOffset:0.5|VSpacing:0.25";
                vdAttribDef sysname = Tag(custom.Run().Block, "WC_Sysname");
                Assert.Equal(2.5, sysname.InsertionPoint.x, 6);
                Assert.Equal(4.75, sysname.InsertionPoint.y, 6);
                Assert.Equal(VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorRight, sysname.HorJustify);
            }
            finally
            {
                // The flag is static and is reset even when an assertion fails.
                ResourceLookup.StringTable.SetFlag(928, false);
            }
        }
    }
}
