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

        #region Block export

        private object CPe(object path1, object path2)
        {
            return Path.Combine((string)path1, (string)path2);
        }

        private object Cge(Environment.SpecialFolder folder)
        {
            return Environment.GetFolderPath(folder);
        }

        private bool Cae(object path)
        {
            return Directory.Exists((string)path);
        }

        private void C9e(object path)
        {
            Directory.CreateDirectory((string)path);
        }

        private DateTime Cle()
        {
            return DateTime.Now;
        }

        private DateTime CTe()
        {
            return DateTime.Now;
        }

        private object Cke(string text, int totalWidth, char paddingChar)
        {
            return text.PadLeft(totalWidth, paddingChar);
        }

        private object Cre(string[] parts)
        {
            return string.Concat(parts);
        }

        private object Cxe(string path, string extension)
        {
            return Path.ChangeExtension(path, extension);
        }

        private void Cte(SaveFileDialog dialog, object folder)
        {
            dialog.InitialDirectory = (string)folder;
        }

        private void Cbe(SaveFileDialog dialog, bool value)
        {
            dialog.AddExtension = value;
        }

        private void kb(SaveFileDialog dialog, bool value)
        {
            dialog.OverwritePrompt = value;
        }

        private void Cze(SaveFileDialog dialog, object fileName)
        {
            dialog.FileName = (string)fileName;
        }

        private void ka(SaveFileDialog dialog, string title)
        {
            dialog.Title = title;
        }

        private void kc(SaveFileDialog dialog, string defaultExt)
        {
            dialog.DefaultExt = defaultExt;
        }

        private object kd(SaveFileDialog dialog)
        {
            return dialog.CustomPlaces;
        }

        private DialogResult kf(SaveFileDialog dialog)
        {
            return dialog.ShowDialog(this);
        }

        private bool kg(string path)
        {
            return File.Exists(path);
        }

        private void kh(string path)
        {
            File.Delete(path);
        }

        private object ki(string format, object arg0, object arg1)
        {
            return string.Format(format, arg0, arg1);
        }

        /// <summary>True when the text is a colour index.</summary>
        private bool kj(string text)
        {
            short index;
            return short.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out index);
        }

        private short kk(string text)
        {
            return short.Parse(text, CultureInfo.InvariantCulture);
        }

        private void kl(Graphics graphics, Brush brush, Rectangle rect)
        {
            graphics.FillRectangle(brush, rect);
        }

        private void km(Graphics graphics, Pen pen, Rectangle rect)
        {
            graphics.DrawRectangle(pen, rect);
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
            return ((Workspace)workspace).GetItem();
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

        #region Update alert and folders

        private object lj()
        {
            return SyroTia.Properties.Resources.download_icon_64;
        }

        private bool lk(object form)
        {
            return !((Form)form).IsDisposed;
        }

        private bool ll(object form)
        {
            return ((Control)form).InvokeRequired;
        }

        private void lm(object form, Delegate method)
        {
            ((Control)form).Invoke(method);
        }

        private void ln(object form)
        {
            ((SyroTia.frmCheckForUpdates)form).ue();
        }

        /// <summary>True when the path names a file (its folder is then opened).</summary>
        private bool lo(string path)
        {
            return File.Exists(path);
        }

        private object lp(string path)
        {
            return Path.GetDirectoryName(path);
        }

        #endregion
    }
}
