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
