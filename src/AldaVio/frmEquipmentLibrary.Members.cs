using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using VectorDraw.Professional.vdFigures;
using AldaVio.Equipment_Library;

namespace AldaVio
{
    /// <summary>Runs one library set-up step for a folder (null: the workspace folder).</summary>
    public delegate void LibraryTaskDelegate(string path);

    /// <summary>Shows a status text.</summary>
    public delegate void ReloadHandler(string text);

    /// <summary>Applies the result of the community library count.</summary>
    public delegate void RefreshStateHandler(bool enableLimit, int count);

    public delegate void VoidHandler();

    public partial class frmEquipmentLibrary : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Standard: the library window. EditBlockInPlace: the window edits the block of one
        /// equipment in a drawing.
        /// </summary>
        public enum EquipmentLibraryEditModes
        {
            Standard,
            EditBlockInPlace
        }

        private EquipmentLibraryEditModes editMode;
        private bool canEdit;
        private bool isInputGridBusy;
        private bool isOutputGridBusy;
        private bool isSyncingSelection;
        private bool suppressPreviewUpdates;
        private bool isSearchActive;
        private bool readOnlyMode;
        private bool isInitialized;
        private bool updatesAvailable;
        private string lastDisplayParams;
        private string lastErrorMessage;
        private string helpFilePath;

        public EquipmentLibraryEditModes EditMode
        {
            get { return editMode; }
            set { editMode = value; }
        }

        /// <summary>
        /// True once loading has finished; previews and detail refreshes wait for it.
        /// </summary>
        public bool IsLocked { get; set; }

        /// <summary>
        /// The block insert of the last preview that was exported.
        /// </summary>
        public vdInsert FinishedEditedInsert { get; set; }

        #region Help

        private void OpenHelp(string topic)
        {
            Help.ShowHelp(this, Path.ChangeExtension(Application.ExecutablePath, ".chm"), HelpNavigator.Topic, topic);
        }

        #endregion

        #region Shape files

        internal static void SetShapeFilePath(object shapeFile, object path)
        {
            ((ShapeFileInfo)shapeFile).Path = (string)path;
        }

        internal static void SetShapeFolder(object shapeFile, object folder)
        {
            ((ShapeFileInfo)shapeFile).Folder = (string)folder;
        }

        /// <summary>
        /// The shape file's path, which the display settings draw as custom shape; null when no
        /// shape is current.
        /// </summary>
        internal static object GetShapeProperty(object shapeFile)
        {
            return shapeFile == null ? null : ((ShapeFileInfo)shapeFile).Path;
        }

        internal static void ApplyShapeProperty(object displayProperty, object shapePath)
        {
            if (displayProperty != null && shapePath != null)
                ((DisplayPropertyInfo)displayProperty).ShapePath = (string)shapePath;
        }

        #endregion

        #region Details and files

        internal static void ResetGridView(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            ClearCollection(view.SortInfo);
        }

        internal static bool FileExists(object path)
        {
            return File.Exists((string)path);
        }

        /// <summary>
        /// The equipment's block file becomes the block the display settings draw.
        /// </summary>
        internal static void ApplyBlockFile(object displayProperty, object path)
        {
            ((DisplayPropertyInfo)displayProperty).BlockReferecePath = (string)path;
        }

        internal static DialogResult ShowFileDialog(object dialog)
        {
            return ((FileDialog)dialog).ShowDialog();
        }

        internal static object GetFileName(object dialog)
        {
            return ((FileDialog)dialog).FileName;
        }

        internal static object ConvertToSupportPath(object helpers, object fullPath, object supportPathVar)
        {
            return ((EquipmentLibraryHelpers)helpers).ConvertFullPathToSupportPath((string)fullPath, (string)supportPathVar);
        }

        internal static object GetSupportFolder(object workspace)
        {
            return Paths.GetCommonAldaVioFolderPath();
        }

        internal static object GetLibraryFolder(object workspace)
        {
            return ((Workspace)workspace).GetCommonBlocksFolder();
        }

        internal static object GetDocumentFolder(object workspace)
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        internal static void SetInitialFolder(object dialog, object folder)
        {
            ((FileDialog)dialog).InitialDirectory = (string)folder;
        }

        /// <summary>
        /// Restores the bounds the button map stored for the window when it last closed; false
        /// when none are stored.
        /// </summary>
        internal static bool LoadWindowPlacement(object form)
        {
            Rectangle bounds;
            if (!ucButtonMap.TryReadPlacement(((Form)form).Name, out bounds))
                return false;
            ((Form)form).StartPosition = FormStartPosition.Manual;
            ((Form)form).Bounds = bounds;
            return true;
        }

        /// <summary>
        /// Enables the button and makes it the one Enter presses.
        /// </summary>
        internal static void ActivateButton(object form, object button)
        {
            ((Control)button).Enabled = true;
            ((Form)form).AcceptButton = (IButtonControl)button;
        }

        #endregion
    }
}
