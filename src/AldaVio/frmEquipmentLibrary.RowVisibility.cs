/*
 * Shows or hides child rows of the form's property grid according to the selected tab page and a
 * shape mode, and handles two user actions. UpdateRowVisibility first checks a switch looked up by
 * number in the shared string table and stops at once when it is off. Otherwise it applies one
 * fixed layout when a particular tab page is selected, or a layout chosen by the ShapeModes
 * argument. Every category row and child row is found by a name fetched from that string table, so
 * the grid's row names must match those strings exactly. OnSaveEquipmentAsClick hands the
 * equipment currently selected in a binding source to an EquipmentSaver built with the form's
 * workspace, and ShowInfoMessage shows a text from the same table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraGrid.Columns;

using VectorDraw.Geometry;
using VectorDraw.Render;
using VectorDraw.Serialize;
using AldaVio.Controls;

using System.Xml.Serialization;
using System.Timers;


using EntitySpaces.Core;
using EntitySpaces.DynamicQuery;
using EntitySpaces.Interfaces;
using EntitySpaces.Loader;

using DevExpress.XtraGrid;
using System.Management;

using AldaVio.GlobalDataAccess;

namespace AldaVio
{
    public partial class frmEquipmentLibrary : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Sets absolute Visible values, plus a few captions, on property grid child rows rather
        /// than toggling them, so calling it twice with the same tab and mode gives the same grid
        /// state. The selected tab page is checked before the mode, so on that tab the type
        /// argument has no effect. For example, with another tab selected and type equal to
        /// ShapeModes.StockShape, control reaches the StockShape case. A mode with no case leaves
        /// every row as the previous call left it.
        /// </summary>
        private void UpdateRowVisibility(ShapeModes type)
        {
            // When the string table reports entry 456 as not enabled, the method returns before
            // touching the grid, and all rows keep whatever visibility and captions they already
            // had.
            if (!ResourceLookup.StringTable.IsEnabled(456))
            {
                return;
            }

            DisplayPropertyInfo displayPropertyInfo = new DisplayPropertyInfo(PresetModes.DefaultValues);
            // The check compares the selected page's Name property, which is the control name
            // rather than the displayed tab text. If the page is renamed, this test no longer
            // matches and control falls through to the switch on type.
            if (mainTabControl.SelectedTabPage.Name == ResourceLookup.StringTable.GetString(42932))
            {
                // Each line reads a category row from propertyGrid.Rows by name, then a child row
                // from that category's ChildRows by name. Both strings come from the string table,
                // so an entry that does not match an existing row name breaks only that one
                // assignment. In this tab layout, five of the 28 child rows are shown and the rest
                // are hidden.
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(42962)].ChildRows[ResourceLookup.StringTable.GetString(42992)].Visible = true;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(43036)].ChildRows[ResourceLookup.StringTable.GetString(43066)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(43094)].ChildRows[ResourceLookup.StringTable.GetString(43124)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(43152)].ChildRows[ResourceLookup.StringTable.GetString(43182)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(43216)].ChildRows[ResourceLookup.StringTable.GetString(43246)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(43294)].ChildRows[ResourceLookup.StringTable.GetString(43324)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(43366)].ChildRows[ResourceLookup.StringTable.GetString(43396)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(43432)].ChildRows[ResourceLookup.StringTable.GetString(43462)].Visible = false;
                // This is the second of the five child rows this layout shows. The lines between
                // here and the first shown row are all hidden.
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(43504)].ChildRows[ResourceLookup.StringTable.GetString(43534)].Visible = true;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(43580)].ChildRows[ResourceLookup.StringTable.GetString(43610)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(43636)].ChildRows[ResourceLookup.StringTable.GetString(43666)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(43694)].ChildRows[ResourceLookup.StringTable.GetString(43724)].Visible = true;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(43752)].ChildRows[ResourceLookup.StringTable.GetString(43782)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(43824)].ChildRows[ResourceLookup.StringTable.GetString(43854)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(43904)].ChildRows[ResourceLookup.StringTable.GetString(43934)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(43974)].ChildRows[ResourceLookup.StringTable.GetString(44004)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(44038)].ChildRows[ResourceLookup.StringTable.GetString(44066)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(44110)].ChildRows[ResourceLookup.StringTable.GetString(44138)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(44178)].ChildRows[ResourceLookup.StringTable.GetString(44206)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(44244)].ChildRows[ResourceLookup.StringTable.GetString(44272)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(44314)].ChildRows[ResourceLookup.StringTable.GetString(44342)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(44372)].ChildRows[ResourceLookup.StringTable.GetString(44400)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(44434)].ChildRows[ResourceLookup.StringTable.GetString(44462)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(44498)].ChildRows[ResourceLookup.StringTable.GetString(44526)].Visible = false;
                // This is one of the last two rows this layout shows. Every row from the third
                // shown row up to here is hidden.
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(44550)].ChildRows[ResourceLookup.StringTable.GetString(44578)].Visible = true;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(44622)].ChildRows[ResourceLookup.StringTable.GetString(44650)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(44728)].ChildRows[ResourceLookup.StringTable.GetString(44756)].Visible = false;
                propertyGrid.Rows[ResourceLookup.StringTable.GetString(44822)].ChildRows[ResourceLookup.StringTable.GetString(44852)].Visible = true;
                // Returning here skips the switch below, so the mode-specific layouts never
                // override this tab's layout.
                return;
            }

            // Each case writes its own complete set of row states. Switching from one mode to
            // another therefore overwrites the flags the earlier mode set, as long as both cases
            // address the same rows.
            switch (type)
            {
                // Hides nearly everything. Of the 28 child rows this case addresses, only two are
                // shown and the remaining 26 are hidden.
                case ShapeModes.MappableTerminal:
                    {
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(46906)].ChildRows[ResourceLookup.StringTable.GetString(46936)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(46980)].ChildRows[ResourceLookup.StringTable.GetString(47010)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(47038)].ChildRows[ResourceLookup.StringTable.GetString(47068)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(47096)].ChildRows[ResourceLookup.StringTable.GetString(47126)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(47160)].ChildRows[ResourceLookup.StringTable.GetString(47190)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(47238)].ChildRows[ResourceLookup.StringTable.GetString(47268)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(47310)].ChildRows[ResourceLookup.StringTable.GetString(47340)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(47376)].ChildRows[ResourceLookup.StringTable.GetString(47406)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(47448)].ChildRows[ResourceLookup.StringTable.GetString(47478)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(47524)].ChildRows[ResourceLookup.StringTable.GetString(47554)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(47580)].ChildRows[ResourceLookup.StringTable.GetString(47610)].Visible = false;
                        // This is the first of the two rows the MappableTerminal layout shows.
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(47638)].ChildRows[ResourceLookup.StringTable.GetString(47668)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(47696)].ChildRows[ResourceLookup.StringTable.GetString(47726)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(47768)].ChildRows[ResourceLookup.StringTable.GetString(47798)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(47848)].ChildRows[ResourceLookup.StringTable.GetString(47878)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(47918)].ChildRows[ResourceLookup.StringTable.GetString(47948)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(47982)].ChildRows[ResourceLookup.StringTable.GetString(48010)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(48054)].ChildRows[ResourceLookup.StringTable.GetString(48082)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(48122)].ChildRows[ResourceLookup.StringTable.GetString(48150)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(48188)].ChildRows[ResourceLookup.StringTable.GetString(48216)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(48258)].ChildRows[ResourceLookup.StringTable.GetString(48286)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(48316)].ChildRows[ResourceLookup.StringTable.GetString(48344)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(48378)].ChildRows[ResourceLookup.StringTable.GetString(48406)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(48442)].ChildRows[ResourceLookup.StringTable.GetString(48470)].Visible = false;
                        // This is the second and last row the MappableTerminal layout shows. The
                        // three rows after it are hidden.
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(48494)].ChildRows[ResourceLookup.StringTable.GetString(48522)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(48566)].ChildRows[ResourceLookup.StringTable.GetString(48594)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(48672)].ChildRows[ResourceLookup.StringTable.GetString(48700)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(48766)].ChildRows[ResourceLookup.StringTable.GetString(48796)].Visible = false;
                        break;
                    }
                // Shows nearly everything. Of the 28 visibility assignments here, 25 set true and
                // three set false. This case also relabels one row's caption instead of changing
                // its visibility.
                case ShapeModes.StockShape:
                    {
                        // This is the first of the three rows the StockShape layout hides. The
                        // other two are set further down in this case.
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(44882)].ChildRows[ResourceLookup.StringTable.GetString(44912)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(44956)].ChildRows[ResourceLookup.StringTable.GetString(44986)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(45014)].ChildRows[ResourceLookup.StringTable.GetString(45044)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(45072)].ChildRows[ResourceLookup.StringTable.GetString(45102)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(45136)].ChildRows[ResourceLookup.StringTable.GetString(45166)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(45214)].ChildRows[ResourceLookup.StringTable.GetString(45244)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(45286)].ChildRows[ResourceLookup.StringTable.GetString(45316)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(45352)].ChildRows[ResourceLookup.StringTable.GetString(45382)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(45424)].ChildRows[ResourceLookup.StringTable.GetString(45454)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(45500)].ChildRows[ResourceLookup.StringTable.GetString(45530)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(45556)].ChildRows[ResourceLookup.StringTable.GetString(45586)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(45614)].ChildRows[ResourceLookup.StringTable.GetString(45644)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(45672)].ChildRows[ResourceLookup.StringTable.GetString(45702)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(45744)].ChildRows[ResourceLookup.StringTable.GetString(45774)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(45824)].ChildRows[ResourceLookup.StringTable.GetString(45854)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(45888)].ChildRows[ResourceLookup.StringTable.GetString(45918)].Visible = true;
                        // Only this row's caption is changed here, to a string from the table; its
                        // visibility is left as set by earlier calls. Neither the tab layout nor
                        // the MappableTerminal case sets any caption, so this text stays in place
                        // after switching to those layouts.
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(45958)].ChildRows[ResourceLookup.StringTable.GetString(45988)].Properties.Caption = ResourceLookup.StringTable.GetString(46018);
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(46062)].ChildRows[ResourceLookup.StringTable.GetString(46090)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(46134)].ChildRows[ResourceLookup.StringTable.GetString(46162)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(46202)].ChildRows[ResourceLookup.StringTable.GetString(46230)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(46268)].ChildRows[ResourceLookup.StringTable.GetString(46296)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(46338)].ChildRows[ResourceLookup.StringTable.GetString(46366)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(46396)].ChildRows[ResourceLookup.StringTable.GetString(46424)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(46458)].ChildRows[ResourceLookup.StringTable.GetString(46486)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(46522)].ChildRows[ResourceLookup.StringTable.GetString(46550)].Visible = true;
                        // This is the third and last row hidden in the StockShape layout. The
                        // three rows after it are shown.
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(46574)].ChildRows[ResourceLookup.StringTable.GetString(46602)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(46646)].ChildRows[ResourceLookup.StringTable.GetString(46674)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(46752)].ChildRows[ResourceLookup.StringTable.GetString(46780)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(46846)].ChildRows[ResourceLookup.StringTable.GetString(46876)].Visible = true;
                        break;
                    }
                // Shows a mid-sized set. Of the 28 visibility assignments here, eight set true and
                // twenty set false. Two further lines replace row captions with strings from the
                // table.
                case ShapeModes.CustomShape:
                    {
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(48826)].ChildRows[ResourceLookup.StringTable.GetString(48856)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(48900)].ChildRows[ResourceLookup.StringTable.GetString(48930)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(48958)].ChildRows[ResourceLookup.StringTable.GetString(48988)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(49016)].ChildRows[ResourceLookup.StringTable.GetString(49046)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(49080)].ChildRows[ResourceLookup.StringTable.GetString(49110)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(49158)].ChildRows[ResourceLookup.StringTable.GetString(49188)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(49230)].ChildRows[ResourceLookup.StringTable.GetString(49260)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(49296)].ChildRows[ResourceLookup.StringTable.GetString(49326)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(49368)].ChildRows[ResourceLookup.StringTable.GetString(49398)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(49444)].ChildRows[ResourceLookup.StringTable.GetString(49474)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(49500)].ChildRows[ResourceLookup.StringTable.GetString(49530)].Visible = false;
                        // This is one of the eight rows the CustomShape layout shows. The rows on
                        // either side of it alternate between shown and hidden.
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(49558)].ChildRows[ResourceLookup.StringTable.GetString(49588)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(49616)].ChildRows[ResourceLookup.StringTable.GetString(49646)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(49688)].ChildRows[ResourceLookup.StringTable.GetString(49718)].Visible = true;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(49768)].ChildRows[ResourceLookup.StringTable.GetString(49798)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(49832)].ChildRows[ResourceLookup.StringTable.GetString(49862)].Visible = true;
                        // Relabels this child row with a table string and leaves its visibility
                        // untouched. Like the StockShape caption, it persists until another
                        // caption assignment targets the same row.
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(49902)].ChildRows[ResourceLookup.StringTable.GetString(49932)].Properties.Caption = ResourceLookup.StringTable.GetString(49962);
                        // This starts a run of nine consecutive hidden rows. The run is broken
                        // only by the second caption assignment below.
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(50016)].ChildRows[ResourceLookup.StringTable.GetString(50044)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(50088)].ChildRows[ResourceLookup.StringTable.GetString(50116)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(50156)].ChildRows[ResourceLookup.StringTable.GetString(50184)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(50222)].ChildRows[ResourceLookup.StringTable.GetString(50250)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(50292)].ChildRows[ResourceLookup.StringTable.GetString(50320)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(50350)].ChildRows[ResourceLookup.StringTable.GetString(50378)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(50412)].ChildRows[ResourceLookup.StringTable.GetString(50440)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(50476)].ChildRows[ResourceLookup.StringTable.GetString(50504)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(50528)].ChildRows[ResourceLookup.StringTable.GetString(50556)].Visible = false;
                        // This is the second caption change in the CustomShape case. It again
                        // leaves that row's Visible flag as it was before the call.
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(50600)].ChildRows[ResourceLookup.StringTable.GetString(50630)].Properties.Caption = ResourceLookup.StringTable.GetString(50660);
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(50704)].ChildRows[ResourceLookup.StringTable.GetString(50732)].Visible = false;
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(50810)].ChildRows[ResourceLookup.StringTable.GetString(50838)].Visible = false;
                        // This is the last of the eight rows this layout shows. The two rows set
                        // just before it are hidden.
                        propertyGrid.Rows[ResourceLookup.StringTable.GetString(50904)].ChildRows[ResourceLookup.StringTable.GetString(50934)].Visible = true;
                        break;
                    }
            }
        }
        /// <summary>
        /// Handles a bar item click by taking the binding source's current item and passing it to
        /// EquipmentSaver.Save. The sender and event arguments are not read.
        /// </summary>
        private void OnSaveEquipmentAsClick(object sender, ItemClickEventArgs e)
        {
            // Current is null when the binding source has no items or no position. A null passes
            // through this cast, while an object of another type would make the cast throw
            // InvalidCastException.
            Equipment Equipment = (Equipment)equipmentBindingSource2.Current;
            // When nothing is selected, the click does nothing: no saver is created and no save
            // happens.
            if (Equipment != null)
            {
                // A new EquipmentSaver is constructed on every click, given the form's workspace
                // field. No saver state carries over from one click to the next.
                var frmsaveAs = new AldaVio.Equipment_Library.EquipmentSaver(workspace);
                frmsaveAs.Save(Equipment);
            }
        }
        /// <summary>
        /// Has the standard EventArgs handler signature, so any event with that shape can be wired
        /// to it. It ignores both sender and e.
        /// </summary>
        private void ShowInfoMessage(object sender, EventArgs e)
        {
            // XtraMessageBox.Show with only a text argument opens a modal box. The handler does
            // not return until the user dismisses it.
            DevExpress.XtraEditors.XtraMessageBox.Show(ResourceLookup.StringTable.GetString(50964));
        }

    }
}
