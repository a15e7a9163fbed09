/*
 * Builds the shape lists and the shape tree of the equipment library editor from folders on disk,
 * and handles editing of equipment input and output rows. LoadShapeFiles walks a directory tree
 * and fills inputShapes, while LoadShapeTree walks it again, adds folder nodes under rootNode,
 * fills outputShapes and binds both lists to shapeGridA and shapeGridB. The property grid handlers
 * push the selected display properties to the current shape and may redraw the preview. The copy,
 * reorder and numbering handlers work on the inputs and outputs grids, clearing selectAllCheck
 * during bulk changes, while the busy flags stop renumbering and redraws.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Nodes;
using VectorDraw.Geometry;
using OpenVDF;
using AldaVio.GlobalDataAccess;

namespace AldaVio {
    /// <summary>编辑器</summary>
    public partial class frmEquipmentLibrary : DevExpress.XtraEditors.XtraForm {

        #region Load

        /// <summary>获取文件列表</summary>
        private void LoadShapeFiles(string path) {
            DirectoryInfo myDir, FolDir;
            FileInfo fInfo;
            ShapeFileInfo fileInfoNode;
            Image img;
            string folderName;

            //未指定目录时使用工作区目录
            if (path == null)
                path = workspace.GetShapesFolder();
            FolDir = new DirectoryInfo(path);

            //递归调用，查找目录所有子目录        
            DirectoryInfo[] subDir;
            subDir = FolDir.GetDirectories(); //子目录
            // Subfolders are searched before the name check below, so folders under a skipped
            // folder are still scanned.
            for (int i = 0, imax = subDir.Length; i < imax; i++) {
                myDir = subDir[i];
                LoadShapeFiles(myDir.FullName);
            }

            //只读取指定名称的文件夹
            folderName = FolDir.Name.ToLower();
            // A folder whose lowercased name matches neither table entry adds no files, though its
            // subfolders have already been visited.
            if (folderName != ResourceLookup.StringTable.GetString(41638)
                && folderName != ResourceLookup.StringTable.GetString(41652))
                return;

            // Each file that matches the table pattern becomes one ShapeFileInfo. They are
            // appended to inputShapes and nothing here clears that list, so repeated calls
            // accumulate entries.
            foreach (FileInfo nextFile in FolDir.GetFiles(ResourceLookup.StringTable.GetString(41674))) {
                fInfo = nextFile;
                fileInfoNode = new ShapeFileInfo();

                img = null;
                // Any exception from reading the preview is swallowed and handled like a missing
                // preview, so one unreadable file does not stop the scan.
                try {
                    img = OpenVDF.ConversionUtilities.OpenVdf_FilePreview(fInfo.FullName);
                }
                catch { img = null; }
                if (img != null)
                    SetShapeFileImage(fileInfoNode, img);
                else
                    SetShapeFileImage(fileInfoNode, GetNoPreviewImage());
                fileInfoNode.Path = fInfo.FullName;
                // Folder keeps only the directory's own name, not its full path.
                fileInfoNode.Folder = fInfo.Directory.Name;

                inputShapes.Add(fileInfoNode);
            }
        }

        /// <summary>加载图元目录树</summary>
        private void LoadShapeTree(string path) {
            DirectoryInfo myDir, FolDir;
            FileInfo fInfo;
            ShapeFileInfo fileInfoNode;
            Image img;

            // The input list is bound at the start of every call, including each recursive one.
            inputShapeSource.DataSource = inputShapes;
            this.shapeGridA.DataSource = this.inputShapeSource;

            #region 文件、文件夹显示在TreeList
            //未指定目录时使用工作区目录，并添加根节点
            if (path == null) {
                // Only the top-level call, made with a null path, appends a new root node and adds
                // the table suffix to the shapes folder. Recursive calls pass a path and reuse the
                // same rootNode.
                path = string.Concat(workspace.GetShapesFolder(), ResourceLookup.StringTable.GetString(41688));
                rootNode = shapeTree.AppendNode(null, null); //节点1
            }
            FolDir = new DirectoryInfo(path);

            //递归调用，查找目录所有子目录        
            DirectoryInfo[] subDir;
            subDir = FolDir.GetDirectories(); //子目录
            for (int i = 0, iMax = subDir.Length; i < iMax; i++) {
                myDir = subDir[i];
                // Each subdirectory at any depth is registered with rootNode as its parent. Its
                // node is added before the recursion descends into it.
                RegisterChildNode(myDir.Name, myDir.Name, rootNode, 7, 12, shapeTree); //添加节点
                LoadShapeTree(myDir.FullName);
            }

            // Unlike LoadShapeFiles, this has no folder-name filter: matching files from every
            // visited folder go into outputShapes.
            foreach (FileInfo nextFile in FolDir.GetFiles(ResourceLookup.StringTable.GetString(41716))) {
                fInfo = nextFile; //文件
                fileInfoNode = new ShapeFileInfo();

                img = null;
                try {
                    img = OpenVDF.ConversionUtilities.OpenVdf_FilePreview(fInfo.FullName);
                }
                catch { img = null; }
                if (img != null)
                    SetShapeFileImage(fileInfoNode, img);
                else
                    SetShapeFileImage(fileInfoNode, GetNoPreviewImage());
                fileInfoNode.Path = fInfo.FullName;
                fileInfoNode.Folder = fInfo.Directory.Name;

                outputShapes.Add(fileInfoNode);
            }
            #endregion //文件、文件夹显示在TreeList

            outputShapeSource.DataSource = outputShapes;
            this.shapeGridB.DataSource = this.outputShapeSource;
        }

        #endregion //Load

        #region Event事件

        /// <summary>属性值修改</summary>
        private void OnPropertyGridValueChanged(object sender, EventArgs e) {

            DisplayPropertyInfo prop;
            ShapeFileInfo fi;

            prop = (DisplayPropertyInfo)propertyGrid.SelectedObject;
            fi = (ShapeFileInfo)inputShapeSource.Current;//切换图元
            // The current input shape's properties are taken from the selected display object and
            // written back. If no row is current, fi is null.
            ApplyShapeProperty(prop, GetShapeProperty(fi));//显示图元的属性
            propertyGrid.Refresh();

            // The preview is redrawn only when the input grid is idle and select-all is checked.
            // The copy and move helpers clear select-all, so no redraws happen during their bulk
            // edits.
            if (!isInputGridBusy && selectAllCheck.Checked)
                UpdatePreview(drawingControl.ActiveDocument);
        }

        /// <summary>属性行修改</summary>
        private void OnPropertyGridRowChanged(object sender, EventArgs e) {
            ShapeFileInfo fi;
            DisplayPropertyInfo prop;

            prop = (DisplayPropertyInfo)propertyGrid.SelectedObject;
            // Reads the output grid's current shape, yet the redraw below is still gated on the
            // input grid's busy flag.
            fi = (ShapeFileInfo)outputShapeSource.Current;
            ApplyShapeProperty(prop, GetShapeProperty(fi));
            propertyGrid.Refresh();

            if (!isInputGridBusy && selectAllCheck.Checked)
                UpdatePreview(drawingControl.ActiveDocument);
        }

        /// <summary>输入按钮</summary>
        private void OnInputButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {

        }

        /// <summary>输出按钮</summary>
        private void OnOutputButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {

        }

        /// <summary>选中的输出复制为输入</summary>
        private void CopyOutputsToInputs(DevExpress.XtraGrid.Views.Grid.GridView gridView, InputsCollection inputCollection) {

            Outputs OutputsSource;
            Inputs InputsEquipment;
            int i = 0;

            // Unchecking select-all first stops the property handlers from redrawing the preview
            // while rows are added; its state is put back at the end.
            bool bCheck = selectAllCheck.Checked;
            selectAllCheck.Checked = false;
            // Every row in the view is checked, and only selected rows are copied. Each new input
            // is saved on its own, so if a later save throws, the earlier copies stay saved.
            for (i = 0; i <= gridView.RowCount - 1; i++) {
                if (gridView.IsRowSelected(i) == true) {
                    OutputsSource = (Outputs)gridView.GetRow(i);
                    InputsEquipment = inputCollection.AddNew();
                    // The two types name the equipment key differently (FkEquipment on Outputs,
                    // FKEquip on Inputs).
                    InputsEquipment.FKEquip = OutputsSource.FkEquipment;
                    InputsEquipment.Name = OutputsSource.Name;
                    InputsEquipment.Type = OutputsSource.Type;
                    InputsEquipment.PinType = OutputsSource.PinType;
                    InputsEquipment.Conn = OutputsSource.Conn;
                    InputsEquipment.Collection.Save();
                }
            }
            // The details are refreshed before select-all is restored, so the reload runs without
            // preview redraws.
            RefreshEquipmentDetails();
            selectAllCheck.Checked = bCheck;
        }

        /// <summary>选中的输入复制为输出</summary>
        private void CopyInputsToOutputs(DevExpress.XtraGrid.Views.Grid.GridView gridView, OutputsCollection outputsCollection) {

            Outputs OutputsEquipment;
            Inputs InputsSource;
            int i = 0;

            // This uses the same select-all guard as CopyOutputsToInputs, in the opposite
            // direction.
            bool bCheck = selectAllCheck.Checked;
            selectAllCheck.Checked = false;
            for (i = 0; i <= gridView.RowCount - 1; i++) {
                if (gridView.IsRowSelected(i)) {
                    InputsSource = (Inputs)gridView.GetRow(i);

                    OutputsEquipment = outputsCollection.AddNew();
                    OutputsEquipment.FkEquipment = InputsSource.FKEquip;
                    OutputsEquipment.Name = InputsSource.Name;
                    OutputsEquipment.PinType = InputsSource.PinType;
                    OutputsEquipment.Conn = InputsSource.Conn;
                    OutputsEquipment.Type = InputsSource.Type;
                    OutputsEquipment.Collection.Save();
                }
            }
            RefreshEquipmentDetails();
            selectAllCheck.Checked = bCheck;
        }

        /// <summary>移动选项</summary>
        private void OnInputRowSpin(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e) {
            MoveRowSelection(inputsGridView, e);
        }

        /// <summary>移动选项</summary>
        private void OnOutputRowSpin(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e) {
            MoveRowSelection(outputsGridView, e);
        }

        /// <summary>移动选项（公用函数）</summary>
        private void MoveRowSelection(DevExpress.XtraGrid.Views.Grid.GridView gridView, DevExpress.XtraEditors.Controls.SpinEventArgs e) {
            bool bCheck = selectAllCheck.Checked;
            int currentRow;
            selectAllCheck.Checked = false;

            // Spin up scans from the top. If the first selected row found is row 0, the loop stops
            // and nothing moves.
            if (e.IsSpinUp) {
                for (currentRow = 0; currentRow <= gridView.RowCount - 1; currentRow++) {
                    if (gridView.IsRowSelected(currentRow)) {
                        if (currentRow == 0)
                            break;

                        // The selected row and the row above get swapped order values, and the
                        // ascending sort then reorders the view. Example: with three rows and row
                        // 2 selected, row 2 gets 1 and row 1 gets 2, so after sorting the moved
                        // row sits at index 1.
                        gridView.SetRowCellValue(currentRow, ResourceLookup.StringTable.GetString(41730), currentRow - 1);
                        gridView.SetRowCellValue(currentRow - 1, ResourceLookup.StringTable.GetString(41744), currentRow);
                    }

                    try {
                        gridView.SortInfo.Clear();
                        // EndSort in finally always pairs with BeginSort, even if looking up the
                        // column or setting its sort order throws.
                        gridView.BeginSort();
                        gridView.Columns[ResourceLookup.StringTable.GetString(41758)].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    }
                    finally {
                        gridView.EndSort();
                    }
                }
            }
            else {
                // Spin down scans from the bottom, so a selected row is moved before any selected
                // row above it. A selected last row stops the loop.
                for (currentRow = gridView.RowCount - 1; currentRow >= 0; currentRow--) {
                    if (gridView.IsRowSelected(currentRow)) {
                        if (currentRow == gridView.RowCount - 1)
                            break;

                        // The row below gets the selected row's index and the selected row gets
                        // the next index. Example: with row 0 of three selected, row 1 gets 0 and
                        // row 0 gets 1, and after sorting the moved row sits at index 1.
                        gridView.SetRowCellValue(currentRow + 1, ResourceLookup.StringTable.GetString(41772), currentRow);
                        gridView.SetRowCellValue(currentRow, ResourceLookup.StringTable.GetString(41786), currentRow + 1);

                        try {
                            gridView.SortInfo.Clear();
                            gridView.BeginSort();
                            gridView.Columns[ResourceLookup.StringTable.GetString(41800)].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                        }
                        finally {
                            gridView.EndSort();
                        }
                    }
                }
            }

            // Select-all is restored only after all swaps and sorts are done.
            selectAllCheck.Checked = bCheck;
        }

        /// <summary>输出行编号</summary>
        private void SetOutputRowNumbers(object sender, EventArgs e) {
            int i = 0;

            // Renumbering is skipped entirely while the output grid is busy.
            if (isOutputGridBusy)
                return;
            i = 0;
            while (true) {
                if (i > outputsGridView.RowCount - 1)
                    break;

                // Each row gets its current 0-based index, so three rows get 0, 1 and 2, whatever
                // gaps or duplicates were there before.
                outputsGridView.SetRowCellValue(i, ResourceLookup.StringTable.GetString(41814), i);
                i++;
            }
        }

        /// <summary>输入行编号</summary>
        private void SetInputRowNumbers(object sender, EventArgs e) {
            int i = 0;

            // Row numbers are rewritten only when the input grid is idle.
            if (isInputGridBusy)
                return;
            i = 0;
            while (true) {
                if (i > inputsGridView.RowCount - 1)
                    break;

                // Works the same as the output renumbering, on the input grid.
                inputsGridView.SetRowCellValue(i, ResourceLookup.StringTable.GetString(41828), i);
                i++;
            }
        }

        #endregion //Event事件
    }
}
