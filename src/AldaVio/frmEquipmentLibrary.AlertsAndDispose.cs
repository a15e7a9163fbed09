/*
 * Event handlers and cleanup for the equipment library form. ShowAlert raises a bottom-right
 * pop-up when updatesAvailable is set, then has the update-check form show its result on that
 * form's own thread. Other handlers open a modal tip form, switch the drawing's view from a
 * selector, and start the help path read from the application settings. Dispose releases the
 * designer component container before the base form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Render;
using VectorDraw.Geometry;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using String = System.String;
using System.Diagnostics;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Text;
using VectorDraw.ExDialogs;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars.Alerter;
using System.Data;
using VectorDraw.Professional.Constants;
using EntitySpaces.DynamicQuery;
using GlobalDAL.DAL;
using VectorDraw.Professional.ComponentModel;


namespace AldaVio
{
    public partial class frmEquipmentLibrary : DevExpress.XtraEditors.XtraForm
    {
        #region Alert Methods
        private void ShowAlert()
        {
            // Nothing is shown unless updatesAvailable has been set; the pop-up's title, text and
            // icon come from the string table and resources.
            if (!updatesAvailable)
                return;
            AlertInfo info = new AlertInfo(ResourceLookup.StringTable.GetString(53136), ResourceLookup.StringTable.GetString(53190), SyroTia.Properties.Resources.download_icon_64);
            // Tooltips are turned off and the pop-up is anchored to the bottom-right corner, and a
            // click on it goes to OnUpdateAlertClick.
            alertControl.ShowToolTips = false;
            alertControl.FormLocation = AlertFormLocation.BottomRight;
            alertControl.AlertClick += OnUpdateAlertClick;
            // Parenting the pop-up's look and feel to the form's default keeps it in the same skin
            // as the form.
            alertControl.LookAndFeel.ParentLookAndFeel = defaultLookAndFeel.LookAndFeel;
            alertControl.Show(this, info);
            // The update form is only acted on after the pop-up has been shown, and only when it
            // is not disposed.
            if (checkForUpdatesForm.IsDisposed)
                return;
            // On the form's own thread its ShowCheckResult member runs directly; otherwise it is handed to
            // Invoke as an UpdateCheckAction.
            if (!checkForUpdatesForm.InvokeRequired)
                checkForUpdatesForm.ShowCheckResult();
            else
                checkForUpdatesForm.Invoke(new UpdateCheckAction(checkForUpdatesForm.ShowCheckResult));
        }
        #endregion
        private void OnTipItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The tip form receives the current workspace and is shown modally, so this handler
            // returns only after it closes.
            SyroTia.TipForm form = new SyroTia.TipForm(workspace);
            form.ShowDialog();
        }

        private void OnViewSelectionChanged(object sender, EventArgs e)
        {
            int index;
            index = viewSelector.SelectedIndex;
            // Index 0 cancels any running command before switching to a top view, while index 1
            // applies two view actions in turn.
            switch (index)
            {
                case 0:
                    drawingControl.ActiveDocument.CommandAction.Cancel();
                    vdCommandAction.View3D_VTop(drawingControl.ActiveDocument);
                    break;
                case 1:
                    vdCommandAction.View3D_VINW(drawingControl.ActiveDocument);
                    vdCommandAction.View3D_Vrot(drawingControl.ActiveDocument);
                    break;
            }
            if (drawingControl.ActiveDocument == null)
                return;
            // Regeneration runs for every selection, including indices other than 0 and 1 that
            // change no view.
            drawingControl.ActiveDocument.CommandAction.RegenAll();
        }

        private void OnHelpItemClick2(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            String target = null;
            // If the setting is absent, the fallback is the user's Personal folder joined with the
            // product name.
            helpFilePath = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(53262), System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName));
            if (!File.Exists(helpFilePath))
                target = helpFilePath;
            else
                target = Path.GetDirectoryName(helpFilePath);
            // Process.Start hands the path to the shell, which opens it with its associated
            // program or as a folder.
            System.Diagnostics.Process.Start(target);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from a
            // finalizer, while the base form is disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
