/*
 * Builds the equipment library's preview block and maintains the stock shape list and the
 * shape-mode tabs. Both UpdatePreview overloads read the current Equipment from the binding source
 * and the DisplayPropertyInfo selected in the property grid. They then empty the preview drawing
 * control, may store the display parameters back on the equipment, and pass everything to a
 * CreateBlock instance that places the block at the origin of the given document. Switching tabs
 * sets the shape mode on that same DisplayPropertyInfo, so later previews receive the changed
 * mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;

using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaryTypes;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.Control;
using VectorDraw.Geometry;

using AldaVio.GlobalDataAccess;

using DevExpress.XtraGrid.Views.Base;



namespace AldaVio
{
    public partial class frmEquipmentLibrary : DevExpress.XtraEditors.XtraForm
    {
        #region Methods

        #region Library Preview

        /// <summary>
        /// Returns the inserted preview block, or null without touching the drawing in four cases:
        /// the form is still initializing, it is not locked, there is no current equipment, or no
        /// display properties are selected in the property grid.
        /// </summary>
        public vdInsert UpdatePreview(vdDocument doc)
        {
            Equipment _Equipment;
            List<Inputs> _InputsProperties;
            List<Outputs> _OutputsProperties;
            int x;
            Inputs _InputsProperty;
            Outputs _OutputsProperty;
            CreateBlock myBlockCreator;
            DisplayPropertyInfo _DisplayPropertyInfo;
            Systems _SysInfo;
            string _SettingText;
            bool _SaveDisplayParameters;

            if (isInitialized)
            {
                return null;
            }

            if (!IsLocked)
            {
                return null;
            }

            _Equipment = equipmentBindingSource2.Current as Equipment;
            if (_Equipment == null)
            {
                return null;
            }

            _InputsProperties = new List<Inputs>();
            _OutputsProperties = new List<Outputs>();

            x = 0;
            // Walks rows 0 to RowCount-1 and skips any row for which GetRow yields null. For
            // example, with RowCount 3 and a null at row 1, the list gets two items in grid order.
            while (x <= inputsGridView.RowCount - 1)
            {
                _InputsProperty = (Inputs)inputsGridView.GetRow(x);
                if (_InputsProperty != null)
                {
                    _InputsProperties.Add(_InputsProperty);
                }
                x++;
            }

            // Outputs are gathered the same way from the outputs grid.
            x = 0;
            while (x <= outputsGridView.RowCount - 1)
            {
                _OutputsProperty = (Outputs)outputsGridView.GetRow(x);
                if (_OutputsProperty != null)
                {
                    _OutputsProperties.Add(_OutputsProperty);
                }
                x++;
            }

            myBlockCreator = new CreateBlock(workspace);
            myBlockCreator.Document = doc;

            // A null selection ends the call here, before the drawing is cleared, so the previous
            // preview stays on screen.
            _DisplayPropertyInfo = (DisplayPropertyInfo)propertyGrid.SelectedObject;
            if (_DisplayPropertyInfo == null)
            {
                return null;
            }

            // System info for this preview is built from string-table text, unlike the
            // two-argument overload, which takes it from the caller.
            _SysInfo = new Systems();
            _SysInfo.Sysname = ResourceLookup.StringTable.GetString(39658);
            _SysInfo.Alias = ResourceLookup.StringTable.GetString(39676);
            _SysInfo.Location = ResourceLookup.StringTable.GetString(39690);

            // Entities are removed and erase items cleared before the new block is created.
            // DoEvents lets pending window messages run so that Redraw shows the emptied canvas.
            drawingControl.ActiveDocument.ActiveLayOut.Entities.RemoveAll();
            drawingControl.ActiveDocument.ClearEraseItems();
            Application.DoEvents();
            drawingControl.Redraw();

            // Display parameters are saved only when the document's action control name,
            // lowercased, differs from a fixed string-table entry. Otherwise the equipment and the
            // settings are left as they are.
            if (myBlockCreator.Document.ActionControl.Name.ToLower() != ResourceLookup.StringTable.GetString(39710))
            {
                // Writes the display properties' string form onto the equipment and saves the
                // owning collection at once.
                _Equipment.DisplayParams = _DisplayPropertyInfo.ToString();
                _Equipment.Collection.Save();

                // lastDisplayParams is a form field kept across calls. It is loaded from the
                // project settings only while it is empty.
                if (string.IsNullOrEmpty(lastDisplayParams))
                {
                    lastDisplayParams = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(39726), string.Empty);
                }

                // The save flag defaults to True when the setting is absent. A value TryParse
                // cannot read leaves _SaveDisplayParameters false, so an empty or misspelled
                // setting turns saving off.
                _SettingText = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(39774), bool.TrueString);
                bool.TryParse(_SettingText, out _SaveDisplayParameters);

                if (_SaveDisplayParameters)
                {
                    // On a first call with nothing stored, lastDisplayParams takes the current
                    // text, so the comparison below is equal and no setting is written that time.
                    if (string.IsNullOrEmpty(lastDisplayParams))
                    {
                        lastDisplayParams = _DisplayPropertyInfo.ToString();
                    }

                    // The project setting is written whenever the current text differs from
                    // lastDisplayParams. The field itself is not updated here.
                    if (lastDisplayParams != _DisplayPropertyInfo.ToString())
                    {
                        SettingsUtilities.SetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(39860), _DisplayPropertyInfo.ToString());
                    }
                }
            }

            // Creates the block at the origin of the supplied document with the collected input
            // and output lists, and returns the resulting insert.
            return myBlockCreator.CreateBlockInDrawing(true, new gPoint(0, 0), "", false, _DisplayPropertyInfo, _SysInfo, _Equipment, _InputsProperties, _OutputsProperties);
        }

        /// <summary>
        /// Takes the system info from the caller. It has no isInitialized check, passes no input or
        /// output lists and leaves the project settings alone, but in Standard mode it renumbers
        /// the grid rows first.
        /// </summary>
        public vdInsert UpdatePreview(vdDocument doc, Systems SysInfo)
        {
            if (!IsLocked)
            {
                return null;
            }

            Equipment _Equipment = equipmentBindingSource2.Current as Equipment;
            if (_Equipment == null)
            {
                return null;
            }

            // In Standard mode, each row's cell in a string-table-named column receives its row
            // index as a short, and then both equipment collections get a string-table sort key.
            // With three output rows, the values become 0, 1 and 2 in the current grid order.
            if (EditMode == EquipmentLibraryEditModes.Standard)
            {
                int y = 0;
                while (y <= outputsGridView.RowCount - 1)
                {
                    outputsGridView.SetRowCellValue(y, ResourceLookup.StringTable.GetString(39908), (short)y);
                    y++;
                }

                int z = 0;
                while (z <= inputsGridView.RowCount - 1)
                {
                    inputsGridView.SetRowCellValue(z, ResourceLookup.StringTable.GetString(39936), (short)z);
                    z++;
                }

                _Equipment.OutputsCollectionByFkEquipment.Sort = ResourceLookup.StringTable.GetString(39964);
                _Equipment.InputsCollectionByFKEquip.Sort = ResourceLookup.StringTable.GetString(40000);
            }

            // As in the other overload, a missing selection returns null before the drawing is
            // cleared.
            DisplayPropertyInfo _DisplayPropertyInfo = (DisplayPropertyInfo)propertyGrid.SelectedObject;
            if (_DisplayPropertyInfo == null)
            {
                return null;
            }

            CreateBlock myBlockCreator = new CreateBlock(workspace);
            myBlockCreator.Document = doc;

            // When editing a block in place, the block creator works in library edit mode.
            if (EditMode == EquipmentLibraryEditModes.EditBlockInPlace)
            {
                myBlockCreator.LibEditMode = true;
            }

            // Clears the preview canvas the same way as the first overload before the block is
            // created.
            drawingControl.ActiveDocument.ActiveLayOut.Entities.RemoveAll();
            drawingControl.ActiveDocument.ClearEraseItems();
            Application.DoEvents();
            drawingControl.Redraw();

            // Only the equipment's DisplayParams are saved here. lastDisplayParams and the project
            // setting are untouched.
            if (myBlockCreator.Document.ActionControl.Name.ToLower() != ResourceLookup.StringTable.GetString(40036))
            {
                _Equipment.DisplayParams = _DisplayPropertyInfo.ToString();
                _Equipment.Collection.Save();
            }

            // Uses the CreateBlockInDrawing form without input and output lists, with the caller's
            // system info.
            return myBlockCreator.CreateBlockInDrawing(true, new gPoint(0, 0), "", false, _DisplayPropertyInfo, SysInfo, _Equipment);
        }
        #endregion

        #region Tab, Shapes Page

        /// <summary>
        /// Does nothing, so any event wired to it is accepted and ignored.
        /// </summary>
        private void HandleEmptyEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Maps the newly selected tab page, by name, to a shape mode on the property grid's
        /// DisplayPropertyInfo. A page name matching none of the three string-table entries leaves
        /// the mode as it was.
        /// </summary>
        private void OnTabPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // A null page ends the handler, leaving the shape mode and row visibility unchanged.
            if (e.Page == null)
            {
                return;
            }

            DisplayPropertyInfo _DisplayPropertyInfo = (DisplayPropertyInfo)propertyGrid.SelectedObject;
            string _PageName = e.Page.Name;

            if (_PageName != null)
            {
                if (_PageName == ResourceLookup.StringTable.GetString(40052))
                {
                    _DisplayPropertyInfo.ShapeMode = ShapeModes.StockShape;
                }
                else if (_PageName == ResourceLookup.StringTable.GetString(40084))
                {
                    _DisplayPropertyInfo.ShapeMode = ShapeModes.MappableTerminal;
                }
                else if (_PageName == ResourceLookup.StringTable.GetString(40130))
                {
                    _DisplayPropertyInfo.ShapeMode = ShapeModes.CustomShape;
                }
            }

            // The refresh makes the grid show the new mode. The row-visibility update runs for
            // every non-null page, including unmatched names, using whatever mode is now set.
            propertyGrid.Refresh();
            UpdateRowVisibility(_DisplayPropertyInfo.ShapeMode);
        }

        #endregion

        #region Tab, Shapes Page -> Shape Type -> Stock Shapes

        /// <summary>
        /// Appends sixteen StockShapesInfo entries to stockShapes in a fixed order without clearing
        /// the list first. List positions follow the order below, and a second call would leave
        /// thirty-two entries.
        /// </summary>
        private void LoadStockShapes()
        {
            StockShapesInfo _StockShape;

            // The first entry sets only an image and a description, so its shape number, tear
            // flags and bulges keep their defaults.
            _StockShape = new StockShapesInfo();
            SetShapeImage(_StockShape, GetLibraryImage0());
            SetDescription(_StockShape, ResourceLookup.StringTable.GetString(40162));
            stockShapes.Add(_StockShape);

            // This shape-number-1 entry is the only one that places text outside and forces
            // centering.
            _StockShape = new StockShapesInfo();
            SetShapeImage(_StockShape, SyroTia.Properties.Resources.frmLib_3_il128x1281);
            SetShapeNumber(_StockShape, 1);
            _StockShape.TextOutside = true;
            SetForceCenter(_StockShape, true);
            SetDescription(_StockShape, ResourceLookup.StringTable.GetString(40242));
            stockShapes.Add(_StockShape);

            // The next four shape-number-0 entries each set exactly one tear flag: bottom, left,
            // right and then top.
            _StockShape = new StockShapesInfo();
            SetShapeImage(_StockShape, GetLibraryImage2());
            SetShapeNumber(_StockShape, 0);
            SetTearBottom(_StockShape, true);
            SetDescription(_StockShape, ResourceLookup.StringTable.GetString(40294));
            stockShapes.Add(_StockShape);

            _StockShape = new StockShapesInfo();
            SetShapeImage(_StockShape, GetLibraryImage3());
            SetShapeNumber(_StockShape, 0);
            SetTearLeft(_StockShape, true);
            SetDescription(_StockShape, ResourceLookup.StringTable.GetString(40378));
            stockShapes.Add(_StockShape);

            _StockShape = new StockShapesInfo();
            SetShapeImage(_StockShape, GetLibraryImage4());
            SetShapeNumber(_StockShape, 0);
            SetTearRight(_StockShape, true);
            SetDescription(_StockShape, ResourceLookup.StringTable.GetString(40458));
            stockShapes.Add(_StockShape);

            _StockShape = new StockShapesInfo();
            SetShapeImage(_StockShape, GetLibraryImage5());
            _StockShape.ShapeNumber = 0;
            SetTearTop(_StockShape, true);
            SetDescription(_StockShape, ResourceLookup.StringTable.GetString(40540));
            stockShapes.Add(_StockShape);

            // Shape-number-2 entries combine left and/or right tears with bulges of magnitude 0.3
            // or 0.15. This one bulges right by 0.3 and left by -0.3.
            _StockShape = new StockShapesInfo();
            _StockShape.ShapeImage = SyroTia.Properties.Resources.frmLib_3_il128x1286;
            SetShapeNumber(_StockShape, 2);
            SetTearLeft(_StockShape, true);
            SetTearRight(_StockShape, true);
            SetBulgeRight(_StockShape, 0.3);
            SetBulgeLeft(_StockShape, -0.3);
            SetDescription(_StockShape, ResourceLookup.StringTable.GetString(40618));
            stockShapes.Add(_StockShape);

            _StockShape = new StockShapesInfo();
            SetShapeImage(_StockShape, GetLibraryImage7());
            SetShapeNumber(_StockShape, 2);
            SetTearLeft(_StockShape, true);
            SetBulgeLeft(_StockShape, 0.3);
            SetDescription(_StockShape, ResourceLookup.StringTable.GetString(40658));
            stockShapes.Add(_StockShape);

            // This entry differs from the one two above only in its left bulge, which is 0.3
            // instead of -0.3.
            _StockShape = new StockShapesInfo();
            _StockShape.ShapeImage = (System.Drawing.Image)GetLibraryImage8();
            SetShapeNumber(_StockShape, 2);
            SetTearLeft(_StockShape, true);
            SetTearRight(_StockShape, true);
            SetBulgeRight(_StockShape, 0.3);
            SetBulgeLeft(_StockShape, 0.3);
            SetDescription(_StockShape, ResourceLookup.StringTable.GetString(40702));
            stockShapes.Add(_StockShape);

            _StockShape = new StockShapesInfo();
            SetShapeImage(_StockShape, GetLibraryImage9());
            SetShapeNumber(_StockShape, 2);
            SetTearRight(_StockShape, true);
            SetBulgeLeft(_StockShape, 0d);
            SetBulgeRight(_StockShape, 0.3);
            SetDescription(_StockShape, ResourceLookup.StringTable.GetString(40732));
            stockShapes.Add(_StockShape);

            _StockShape = new StockShapesInfo();
            SetShapeImage(_StockShape, GetLibraryImage10());
            SetShapeNumber(_StockShape, 2);
            SetTearLeft(_StockShape, true);
            _StockShape.TearRight = true;
            SetBulgeRight(_StockShape, -0.15);
            SetBulgeLeft(_StockShape, -0.15);
            SetDescription(_StockShape, ResourceLookup.StringTable.GetString(40774));
            stockShapes.Add(_StockShape);

            // Shape-number-3 entries set both tear flags explicitly and use bulges of 0, 0.15 or
            // -0.15. This one has 0.15 on the left only, the next has none, and the last enables
            // both tears with 0.15 on each side.
            _StockShape = new StockShapesInfo();
            SetShapeImage(_StockShape, GetLibraryImage11());
            _StockShape.ShapeNumber = 3;
            SetTearLeft(_StockShape, false);
            SetTearRight(_StockShape, false);
            SetBulgeRight(_StockShape, 0d);
            SetBulgeLeft(_StockShape, 0.15);
            SetDescription(_StockShape, ResourceLookup.StringTable.GetString(40818));
            stockShapes.Add(_StockShape);

            _StockShape = new StockShapesInfo();
            SetShapeImage(_StockShape, GetLibraryImage12());
            SetShapeNumber(_StockShape, 3);
            SetTearLeft(_StockShape, false);
            SetTearRight(_StockShape, false);
            SetBulgeRight(_StockShape, 0d);
            SetBulgeLeft(_StockShape, 0d);
            SetDescription(_StockShape, ResourceLookup.StringTable.GetString(40840));
            stockShapes.Add(_StockShape);

            _StockShape = new StockShapesInfo();
            SetShapeImage(_StockShape, GetLibraryImage13());
            SetShapeNumber(_StockShape, 3);
            SetTearLeft(_StockShape, false);
            SetTearRight(_StockShape, false);
            SetBulgeRight(_StockShape, 0d);
            _StockShape.BulgeLeft = -0.15;
            _StockShape.Description = ResourceLookup.StringTable.GetString(40862);
            stockShapes.Add(_StockShape);

            _StockShape = new StockShapesInfo();
            SetShapeImage(_StockShape, GetLibraryImage14());
            SetShapeNumber(_StockShape, 3);
            SetTearLeft(_StockShape, false);
            SetTearRight(_StockShape, false);
            SetBulgeRight(_StockShape, -0.15);
            SetBulgeLeft(_StockShape, 0d);
            SetDescription(_StockShape, ResourceLookup.StringTable.GetString(40884));
            stockShapes.Add(_StockShape);

            _StockShape = new StockShapesInfo();
            SetShapeImage(_StockShape, GetLibraryImage15());
            _StockShape.ShapeNumber = 3;
            SetTearLeft(_StockShape, true);
            SetTearRight(_StockShape, true);
            _StockShape.BulgeRight = 0.15;
            SetBulgeLeft(_StockShape, 0.15);
            SetDescription(_StockShape, ResourceLookup.StringTable.GetString(40906));
            stockShapes.Add(_StockShape);
        }

        #endregion
        #endregion
    }
}
