using System;
using System.Drawing;
using System.IO;
using AldaVio.Equipment_Library;
using ColorText;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using Xunit;

namespace AldaVio.Tests
{
    /// <summary>
    /// Wire XData and drawing defaults (J14), colour text and attribute helpers (J19), support
    /// paths.
    /// </summary>
    public class DrawingUtilitiesTests
    {
        private static string Id(int id)
        {
            return ResourceLookup.StringTable.GetString(id);
        }

        [Fact]
        public void J14_WireXDataIsWrittenOnlyWithItsFlagAndSettersUpdateIt()
        {
            vdLine wire = new vdLine(new gPoint(0, 0), new gPoint(1, 0));
            XDataFunctions.SetWireXData(wire, "WC_EquipGUID", "guid-1", null, "", "", "", "", "", "1.0");
            // With flags 676 and 740 off, no property is written at all.
            Assert.Equal(0, wire.XProperties.Count);

            // The flags belong to the shared string table, so they are reset in finally and other
            // tests see them off.
            ResourceLookup.StringTable.SetFlag(676, true);
            ResourceLookup.StringTable.SetFlag(740, true);
            try
            {
                XDataFunctions.SetWireXData(wire, "WC_EquipGUID", "guid-1", null, "", "", "", "src", "dst", "1.0");
                // One property per value passed. For example, index 2 is the null argument, which
                // reads back as "". Index 7 is "dst" and index 8 is "1.0".
                Assert.Equal(9, wire.XProperties.Count);
                Assert.Equal("WC_EquipGUID", wire.XProperties.FindName(Id(133296)).PropValue);
                Assert.Equal("guid-1", wire.XProperties.FindName(Id(133322)).PropValue);
                Assert.Equal("", wire.XProperties[2].PropValue);
                Assert.Equal("dst", wire.XProperties[7].PropValue);
                Assert.Equal("1.0", wire.XProperties[8].PropValue);

                Assert.True(XDataFunctions.SetWCDST(wire, "panel 2"));
                // SetWCDST adds a tenth property when none is there yet.
                Assert.Equal(10, wire.XProperties.Count);
                Assert.Equal("panel 2", wire.XProperties.FindName(Id(134164)).PropValue);
            }
            finally
            {
                ResourceLookup.StringTable.SetFlag(676, false);
                ResourceLookup.StringTable.SetFlag(740, false);
            }
        }

        [Fact]
        public void J14_CloseSetIsReadWithItsFlagOnOrOff()
        {
            vdLine wire = new vdLine(new gPoint(0, 0), new gPoint(1, 0));
            wire.XProperties.Add(Id(133790)).PropValue = "yes";
            wire.XProperties.Add("CloseSet").PropValue = "marker";

            // The stored "yes" reads back as "YES", and it reads the same with flag 712 on, so the
            // "CloseSet" value "marker" never replaces it.
            Assert.Equal("YES", XDataFunctions.GetWCCloseSet(wire));
            ResourceLookup.StringTable.SetFlag(712, true);
            try
            {
                Assert.Equal("YES", XDataFunctions.GetWCCloseSet(wire));
            }
            finally
            {
                ResourceLookup.StringTable.SetFlag(712, false);
            }
        }

        [Fact]
        public void J14_DbRef4StoredAsNullReadsBackEmpty()
        {
            vdLine wire = new vdLine(new gPoint(0, 0), new gPoint(1, 0));
            wire.XProperties.Add(Id(133642)).PropValue = "marker";
            wire.XProperties.Add(Id(133674)).PropValue = null;

            // A null value reads back as "", not as null.
            Assert.Equal("", XDataFunctions.GetWCDB_REF_4(wire));
        }

        [Fact]
        public void J14_DrawingDefaultsAreAddedOnlyWhenAvailable()
        {
            // Ends with a separator because the file name is added by concatenation, not
            // Path.Combine.
            string folder = Path.Combine(Path.GetTempPath(), "blk-common-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            vdDocument library = new vdDocument();
            library.Blocks.Add("marker").Entities.AddItem(new vdLine(new gPoint(0, 0), new gPoint(1, 1)));
            Assert.True(library.CommandAction.CmdWriteBlock("marker", new gPoint(0, 0), folder + Id(192552)));
            vdDocument doc = new vdDocument();

            // With flag 1000 off, the block file alone adds nothing. The same document gets the
            // defaults once the flag is on.
            ValidateDwg.EnsureAldaVioDefaults(doc, folder);
            Assert.Null(doc.Layers.FindName(Id(194542)));

            ResourceLookup.StringTable.SetFlag(1000, true);
            try
            {
                ValidateDwg.EnsureAldaVioDefaults(doc, folder);
            }
            finally
            {
                ResourceLookup.StringTable.SetFlag(1000, false);
            }
            Assert.NotNull(doc.Blocks.FindName(Id(192552)));
            Assert.NotNull(doc.TextStyles.FindName(Id(193876)));
            Assert.NotNull(doc.Layers.FindName(Id(194542)));
            Assert.NotNull(doc.Layers.FindName(Id(195032)));
            Assert.NotNull(doc.Selections.FindName(Id(195110)));
        }

        [Fact]
        public void J19_ColourTextReadsAndWritesEachForm()
        {
            vdColor rgb = ColorStringConverter.ParseColor("#10,20,30#");
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), rgb.SystemColor.ToArgb());
            Assert.True(ColorStringConverter.ParseColor("ByLayer").ByLayer);
            Assert.True(ColorStringConverter.ParseColor("byblock").ByBlock);
            Assert.Equal(7, ColorStringConverter.ParseColor("7").ColorIndex);
            // An index of 300 and an unknown name both give null instead of a colour.
            Assert.Null(ColorStringConverter.ParseColor("300"));
            Assert.Null(ColorStringConverter.ParseColor("teal"));

            // RGB text is written between two string-table entries, and ByLayer survives a format
            // and parse round trip.
            Assert.Equal(Id(171468) + "10,20,30" + Id(171486), ColorStringConverter.FormatColor(rgb).ToString());
            vdColor byLayer = new vdColor();
            byLayer.ByLayer = true;
            Assert.True(ColorStringConverter.ParseColor(ColorStringConverter.FormatColor(byLayer).ToString()).ByLayer);
        }

        [Fact]
        public void J19_AttributeHelpersSetAndReadByTag()
        {
            vdDocument doc = new vdDocument();
            vdBlock block = doc.Blocks.Add("plate");
            vdAttribDef definition = new vdAttribDef();
            definition.TagString = "NAME";
            definition.ValueString = "-";
            block.Entities.AddItem(definition);
            Assert.True(doc.CommandAction.CmdInsert("plate", new gPoint(0, 0), 1, 1, 0));
            vdInsert insert = (vdInsert)doc.ActiveLayOut.Entities.Last;
            Utilities utilities = new Utilities(null);

            Assert.True(utilities.SafeSetAttributeValue(insert, "NAME", "Projector"));
            Assert.Equal("Projector", utilities.SafeGetAttributeValueFromTagString(insert, "NAME"));
            // A null value and a missing tag both return false. Reading a missing tag returns the
            // tag name itself.
            Assert.False(utilities.SafeSetAttributeValue(insert, "NAME", null));
            Assert.False(utilities.SafeSetAttributeValue(insert, "MISSING", "x"));
            Assert.Equal("MISSING", utilities.SafeGetAttributeValueFromTagString(insert, "MISSING"));
        }

        [Fact]
        public void SupportPathsTurnIntoFullPathsAndBack()
        {
            string folder = Path.Combine(Path.GetTempPath(), "blk-support-" + Guid.NewGuid().ToString("N"));
            Paths.SetSupportPath("PathBlkUtil", folder);
            EquipmentLibraryHelpers helpers = new EquipmentLibraryHelpers(null);
            // The stored form is the %PathBlkUtil% token followed by a relative path. A path
            // without a token gives null.
            string stored = "%PathBlkUtil%" + Path.DirectorySeparatorChar + "blocks" + Path.DirectorySeparatorChar + "rack.vdml";

            string full = helpers.FullPathFromSupportPath(stored);

            Assert.Equal(Path.Combine(folder, "blocks", "rack.vdml"), full);
            Assert.Equal(stored, helpers.ConvertFullPathToSupportPath(full, "%PathBlkUtil%"));
            Assert.Null(helpers.FullPathFromSupportPath("blocks/rack.vdml"));
        }
    }
}
