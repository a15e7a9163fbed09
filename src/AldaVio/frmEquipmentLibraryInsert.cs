/*
 * Runs the equipment library form. It fills equipmentList with five templates and builds a
 * navigation tree whose node tags become filter strings for equipmentView. It copies the current
 * stock shape and the chosen creation mode onto the DisplayPropertyInfo that propertyGrid shows,
 * and switches tab pages to match that mode. It also copies the main drawing into drawingControl2
 * for a preview popup. The property and mode handlers share propertyGrid.SelectedObject and redraw
 * the preview from drawingControl.ActiveDocument only while isInputGridBusy is false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using ShapeLibrary;

namespace AldaVio
{
    public partial class frmEquipmentLibrary : DevExpress.XtraEditors.XtraForm
    {
        #region List Item

        /// <summary>
        /// Adds five fixed templates to equipmentList on every call, so calling it twice duplicates
        /// them.
        /// </summary>
        private void PopulateLibrary()
        {
            // One variable is reused, but each block assigns a fresh Symbol, so the list gets five
            // separate objects. Title, category and notes are looked up by id in the string table,
            // and thumbnails come from embedded resources.
            Symbol newline = null;

            newline = new Symbol();
            newline.SetTitle(ResourceLookup.StringTable.GetString(40928));
            newline.SetCategory(ResourceLookup.StringTable.GetString(40960));
            newline.SetThumbnail(global::SyroTia.Properties.Resources._3dRack_Enclosure128);
            newline.SetNotes(ResourceLookup.StringTable.GetString(41002));
            equipmentList.Add(newline);

            newline = new Symbol();
            newline.SetTitle(ResourceLookup.StringTable.GetString(41046));
            newline.SetCategory(ResourceLookup.StringTable.GetString(41068));
            newline.SetThumbnail(global::SyroTia.Properties.Resources._3d_rackTray128);
            newline.SetNotes(ResourceLookup.StringTable.GetString(41100));
            equipmentList.Add(newline);

            newline = new Symbol();
            newline.SetTitle(ResourceLookup.StringTable.GetString(41134));
            newline.SetCategory(ResourceLookup.StringTable.GetString(41146));
            newline.SetThumbnail(global::SyroTia.Properties.Resources._3d_cube128);
            newline.SetNotes(ResourceLookup.StringTable.GetString(41228));
            equipmentList.Add(newline);

            newline = new Symbol();
            newline.SetTitle(ResourceLookup.StringTable.GetString(41254));
            newline.SetCategory(ResourceLookup.StringTable.GetString(41286));
            newline.SetThumbnail(global::SyroTia.Properties.Resources._35_half_left128);
            newline.SetNotes(ResourceLookup.StringTable.GetString(41328));
            equipmentList.Add(newline);

            newline = new Symbol();
            newline.SetTitle(ResourceLookup.StringTable.GetString(41388));
            newline.SetCategory(ResourceLookup.StringTable.GetString(41422));
            newline.SetThumbnail(global::SyroTia.Properties.Resources._3d_half_right128);
            newline.SetNotes(ResourceLookup.StringTable.GetString(41464));
            equipmentList.Add(newline);
        }

        /// <summary>
        /// Needs propertyGrid to hold a DisplayPropertyInfo and shapesBindingSource to have a
        /// StockShapesInfo as its current row, because both are cast without checks. It copies the
        /// shape number, all four bulge factors, all four tear flags, pin centring and text
        /// placement.
        /// </summary>
        private void ApplyDisplayProperties(object sender, EventArgs e)
        {
            DisplayPropertyInfo CurrentObject = (DisplayPropertyInfo)propertyGrid.SelectedObject;
            StockShapesInfo stockShape = (StockShapesInfo)shapesBindingSource.Current;

            CurrentObject.StockShapeNumber = stockShape.ShapeNumber;
            CurrentObject.BottomBulgeFactor = stockShape.BulgeBottom;
            CurrentObject.LeftBulgeFactor = stockShape.BulgeLeft;
            CurrentObject.TopBulgeFactor = stockShape.BulgeTop;
            CurrentObject.RightBulgeFactor = stockShape.BulgeRight;
            CurrentObject.TearBottom = stockShape.TearBottom;
            CurrentObject.TearLeftSide = stockShape.TearLeft;
            CurrentObject.TearRightSide = stockShape.TearRight;
            CurrentObject.TearTop = stockShape.TearTop;
            CurrentObject.VerticallyCenterPins = stockShape.ForceCenter;
            CurrentObject.TextOutSide = stockShape.TextOutside;

            // The values were written straight to the object rather than through the grid, so the
            // grid must be refreshed before it shows them.
            propertyGrid.Refresh();

            // While isInputGridBusy is set the properties still change, but the preview is not
            // rebuilt until a later call.
            if (!isInputGridBusy)
                UpdatePreview(drawingControl.ActiveDocument);
        }

        private void OnButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Only the editor button at index 1 redraws the preview; every other button is
            // ignored.
            switch (e.Button.Index)
            {
                case 1:
                    UpdatePreview(drawingControl.ActiveDocument);
                    break;
                default:
                    break;
            }
        }

        private void UpdateViewOptions(object sender, EventArgs e)
        {
            DisplayPropertyInfo CurrentObject = (DisplayPropertyInfo)propertyGrid.SelectedObject;
            // With nothing selected in the grid, neither the mode nor the tabs change.
            if (CurrentObject == null) return;

            // Indices 0 to 2 set a block or concept mode. Indices 3 and 4 both choose front
            // elevation and differ only in MechanicalViewRule. Any other index leaves CreationMode
            // as it is, but the tabs and preview are still refreshed.
            switch (creationModeGroup.SelectedIndex)
            {
                case 0:
                    CurrentObject.CreationMode = CreationModes.FunctionalBlock;
                    break;
                case 1:
                    CurrentObject.CreationMode = CreationModes.ConceptLowDetail;
                    break;
                case 2:
                    CurrentObject.CreationMode = CreationModes.ConceptHighDetail;
                    break;
                case 3:
                    CurrentObject.CreationMode = CreationModes.MechanicalFrontElevation;
                    CurrentObject.MechanicalViewRule = MechanicalViewRules.ShowDwginPath;
                    break;
                case 4:
                    CurrentObject.CreationMode = CreationModes.MechanicalFrontElevation;
                    CurrentObject.MechanicalViewRule = MechanicalViewRules.CreateFromDimensions;
                    break;
                default:
                    break;
            }

            // Property-changed events from the object are frozen while the tabs change and thawed
            // again before the grid refresh, so the pair must stay balanced around the call.
            CurrentObject.FreezePropertyChangedEvent(true);
            UpdateTabAvailability(CurrentObject.CreationMode);
            CurrentObject.FreezePropertyChangedEvent(false);
            propertyGrid.Refresh();

            if (!isInputGridBusy)
                UpdatePreview(drawingControl.ActiveDocument);
        }

        /// <summary>
        /// Enables tab pages to fit the mode. In block and concept modes all pages except preview
        /// are enabled, or only basicTab when the app mode is XL. Front elevation and plan view
        /// allow only the preview page, and side elevation leaves the tabs unchanged.
        /// </summary>
        private void UpdateTabAvailability(CreationModes mode)
        {
            switch (mode)
            {
                case CreationModes.FunctionalBlock:
                    if (workspace.AppMode != AppModes.XL)
                    {
                        mainTabControl.SelectedTabPage = basicTab;
                        basicTab.PageEnabled = true;
                        detailsTab.PageEnabled = true;
                        graphicsTab.PageEnabled = true;
                        previewTab.PageEnabled = false;
                    }
                    else
                    {
                        mainTabControl.SelectedTabPage = basicTab;
                        basicTab.PageEnabled = true;
                        detailsTab.PageEnabled = false;
                        graphicsTab.PageEnabled = false;
                        previewTab.PageEnabled = false;
                    }
                    break;
                case CreationModes.ConceptHighDetail:
                case CreationModes.ConceptLowDetail:
                    if (workspace.AppMode != AppModes.XL)
                    {
                        mainTabControl.SelectedTabPage = basicTab;
                        basicTab.PageEnabled = true;
                        detailsTab.PageEnabled = true;
                        graphicsTab.PageEnabled = true;
                        previewTab.PageEnabled = false;
                    }
                    else
                    {
                        mainTabControl.SelectedTabPage = basicTab;
                        basicTab.PageEnabled = true;
                        detailsTab.PageEnabled = false;
                        graphicsTab.PageEnabled = false;
                        previewTab.PageEnabled = false;
                    }
                    break;
                case CreationModes.MechanicalFrontElevation:
                    // The preview page is selected before the other pages are disabled, so the
                    // selection moves to a page that stays enabled.
                    mainTabControl.SelectedTabPage = previewTab;
                    basicTab.PageEnabled = false;
                    detailsTab.PageEnabled = false;
                    graphicsTab.PageEnabled = false;
                    previewTab.PageEnabled = true;
                    break;
                case CreationModes.MechanicalSideElevation:
                    break;
                case CreationModes.MechanicalPlanView:
                    // As in the front-elevation case, the preview tab is selected before basicTab
                    // is disabled.
                    mainTabControl.SelectedTabPage = previewTab;
                    basicTab.PageEnabled = false;
                    detailsTab.PageEnabled = false;
                    graphicsTab.PageEnabled = false;
                    previewTab.PageEnabled = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Appends an untitled root and then two children under it, each using image 7 and selected
        /// image 12. The tag of each child holds a command name that FilterByNodeClick later puts
        /// into the grid filter.
        /// </summary>
        private void BuildNavigationTree()
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode Singleblocknode = null;
            DevExpress.XtraTreeList.Nodes.TreeListNode multiblocknode = null;

            Singleblocknode = navigationTree.AppendNode(null, null);
            multiblocknode = RegisterChildNode(ResourceLookup.StringTable.GetString(41532), ResourceLookup.StringTable.GetString(41546), Singleblocknode, 7, 12, navigationTree);
            multiblocknode = RegisterChildNode(ResourceLookup.StringTable.GetString(41560), ResourceLookup.StringTable.GetString(41582), Singleblocknode, 7, 12, navigationTree);
        }

        /// <summary>
        /// Links the node to its parent through ParentNode.Id, so ParentNode must not be null. The
        /// final -1 means no state image. The tag holds the command name, and the display text is
        /// the only cell value.
        /// </summary>
        public DevExpress.XtraTreeList.Nodes.TreeListNode RegisterChildNode(string NodeDisplayText, string CommandName, DevExpress.XtraTreeList.Nodes.TreeListNode ParentNode, int ImagelistIndex, int SelectedImageIndex, DevExpress.XtraTreeList.TreeList tl)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode node = null;

            //
            // create a new node and keep the command name in its tag
            //
            node = tl.AppendNode(new object[] { NodeDisplayText }, ParentNode.Id, ImagelistIndex, SelectedImageIndex, -1);
            node.Tag = CommandName;
            return node;
        }

        private void AddRootNode()
        {
            // Appends a root with no data and no tag, so clicking it leaves the current filter
            // unchanged.
            navigationTree.AppendNode(null, null);
        }

        private void FilterByNodeClick(object sender, MouseEventArgs e)
        {
            // Hit-tests the click point. A click on empty space clears the filter, while a click
            // on a node without a tag, such as the root, keeps the current filter.
            TreeListHitInfo hi = navigationTree.CalcHitInfo(new Point(e.X, e.Y));
            DevExpress.XtraTreeList.Nodes.TreeListNode metricNode = hi.Node;
            if (metricNode == null)
            {
                equipmentView.ActiveFilterString = "";
                return;
            }

            if (metricNode.Tag == null) return;

            string SelectedCommandName = metricNode.Tag.ToString();

            // The command name is placed verbatim between two string-table fragments. Any
            // characters in it that the filter syntax treats specially pass through unescaped.
            equipmentView.ActiveFilterString = ResourceLookup.StringTable.GetString(41604) + SelectedCommandName + ResourceLookup.StringTable.GetString(41632);
        }

        /// <summary>
        /// Empty handler: no preview action is taken.
        /// </summary>
        private void OnPreviewEventNoOp(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty handler: equipment mouse events do nothing here.
        /// </summary>
        private void OnEquipmentMouseNoOp(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Handles the popup's opening event without setting Cancel, so the popup always opens.
        /// Layout is suspended while the drawing is rebuilt and resumed at the end.
        /// </summary>
        private void PrepareDrawingPreview(object sender, CancelEventArgs e)
        {
            //
            // paint the temp drawing for the preview
            //
            editorPopup.SuspendLayout();

            // EnsureDocument gives drawingControl2 an active document before its layout is
            // replaced.
            drawingControl2.EnsureDocument();
            drawingControl2.ActiveDocument.ActiveLayOut = (VectorDraw.Professional.vdPrimaries.vdLayout)(object)
                   drawingControl.ActiveDocument.ActiveLayOut.Clone(drawingControl2.ActiveDocument);
            // Any entities that came with the cloned layout are cleared. Each source entity is
            // then cloned on its own against drawingControl2's document, and every item is cast to
            // vdFigure, so the source layout must hold only figures.
            drawingControl2.ActiveDocument.ActiveLayOut.Entities.RemoveAll();
            foreach (var entity in drawingControl.ActiveDocument.ActiveLayOut.Entities)
            {
                VectorDraw.Professional.vdPrimaries.vdFigure ent = (VectorDraw.Professional.vdPrimaries.vdFigure)entity;
                drawingControl2.ActiveDocument.ActiveLayOut.Entities.AddItem((object)ent.Clone(drawingControl2.ActiveDocument));
            }

            // The UCS axis and tooltips are hidden in the preview, and a zoom command with a
            // string-table argument runs before a full redraw.
            drawingControl2.ActiveDocument.ShowUCSAxis = false;
            drawingControl2.ActiveDocument.EnableToolTips = false;
            drawingControl2.ActiveDocument.CommandAction.Zoom(ResourceLookup.StringTable.GetString(41526), null, null);
            drawingControl2.ActiveDocument.Redraw(true);

            editorPopup.ResumeLayout();
        }

        #endregion
    }
}
