/*
 * Exports the equipment's block from the preview to its own drawing file, and also handles form
 * closing and custom painting of one grid row. The export rebuilds the preview insert, reads
 * export options from application settings, and builds a target path from the export folder,
 * manufacturer and equipment name. It then resolves clashes with existing files before writing the
 * block. While writing, a handler on the active document's error event stores the last error text
 * in a shared field, so a failure can be reported with detail. The handler is attached before the
 * path loop and detached both when the save dialog is cancelled and after the write.
 */
namespace AldaVio
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraVerticalGrid.Events;
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using VectorDraw.Geometry;
    using VectorDraw.Professional.vdObjects;
    using AldaVio.GlobalDataAccess;

    public partial class frmEquipmentLibrary : XtraForm
    {
        /// <summary>
        /// Needs a preview insert and a selected equipment record whose manufacturer has a name;
        /// each missing piece shows a message and stops before any folder or file is created.
        /// </summary>
        private void ExportEquipmentBlock(object sender, EventArgs e)
        {
            // The result is kept in FinishedEditedInsert because the block written at the end is
            // taken from this insert's Block name.
            this.FinishedEditedInsert = this.UpdatePreview(this.drawingControl.ActiveDocument);
            if (this.FinishedEditedInsert == null)
            {
                XtraMessageBox.Show(global::ResourceLookup.StringTable.GetString(41842));
                return;
            }

            bool parsedValue = false;
            // Each flag defaults to "True" when the setting is absent; text that bool.TryParse
            // rejects leaves the flag false, so a malformed value turns the option off rather than
            // on.
            string settingValue = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, global::ResourceLookup.StringTable.GetString(41948), true.ToString());
            bool.TryParse(settingValue, out parsedValue);
            bool showSaveDialog = parsedValue;

            settingValue = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, global::ResourceLookup.StringTable.GetString(41982), true.ToString());
            parsedValue = false;
            bool.TryParse(settingValue, out parsedValue);
            bool useManufacturerFolder = parsedValue;

            settingValue = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, global::ResourceLookup.StringTable.GetString(42016), true.ToString());
            parsedValue = false;
            bool.TryParse(settingValue, out parsedValue);
            bool overwriteWithoutPrompt = parsedValue;

            settingValue = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, global::ResourceLookup.StringTable.GetString(42050), true.ToString());
            parsedValue = false;
            bool.TryParse(settingValue, out parsedValue);
            bool appendTimestamp = parsedValue;

            // The export folder defaults to a product-named folder under the user's documents; the
            // extension default comes from the string table.
            string exportFolder = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, global::ResourceLookup.StringTable.GetString(42072), Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName));
            string fileExtension = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, global::ResourceLookup.StringTable.GetString(42096), global::ResourceLookup.StringTable.GetString(42128));

            Equipment currentEquipment = (Equipment) this.equipmentBindingSource2.Current;
            if (currentEquipment == null)
            {
                XtraMessageBox.Show(global::ResourceLookup.StringTable.GetString(42138));
                return;
            }

            string manufacturerName = currentEquipment.UpToManufacturersByFKManufacturer.ManufacturerName;
            if (string.IsNullOrEmpty(manufacturerName))
            {
                XtraMessageBox.Show(global::ResourceLookup.StringTable.GetString(42244));
                return;
            }

            // With this option on, files go into a subfolder named after the manufacturer, which
            // is created on first use.
            if (useManufacturerFolder)
            {
                if (!Directory.Exists(Path.Combine(exportFolder, manufacturerName)))
                {
                    Directory.CreateDirectory(Path.Combine(exportFolder, manufacturerName));
                }
                exportFolder = Path.Combine(exportFolder, manufacturerName);
            }

            string filePath = Path.Combine(exportFolder, currentEquipment.EquipmentName);

            // The timestamp is the year followed by month, day, hour, minute and second, each
            // padded to two digits; month 3 becomes "03", so a four-digit year gives fourteen
            // digits.
            DateTime now = DateTime.Now;
            string year = now.Year.ToString();
            now = DateTime.Now;
            string month = now.Month.ToString().PadLeft(2, '0');
            now = DateTime.Now;
            string day = now.Day.ToString().PadLeft(2, '0');
            now = DateTime.Now;
            string hour = now.Hour.ToString().PadLeft(2, '0');
            now = DateTime.Now;
            string minute = now.Minute.ToString().PadLeft(2, '0');
            now = DateTime.Now;
            string second = now.Second.ToString().PadLeft(2, '0');

            string[] timeParts = new string[6];
            timeParts[0] = year;
            timeParts[1] = month;
            timeParts[2] = day;
            timeParts[3] = hour;
            timeParts[4] = minute;
            timeParts[5] = second;
            string timeStamp = string.Concat(timeParts);

            if (appendTimestamp)
            {
                // The timestamp is joined to the equipment name with a separator from the string
                // table and only affects the automatic path; the dialog below builds its own
                // suggested name with a date-only stamp.
                filePath = string.Concat(filePath, global::ResourceLookup.StringTable.GetString(42326), timeStamp);
            }
            // ChangeExtension replaces whatever follows the last dot of the file name, so when no
            // timestamp is appended, a dot inside the equipment name is taken as the start of an
            // extension.
            filePath = Path.ChangeExtension(filePath, fileExtension);

            // Subscribing here and clearing lastErrorMessage means only errors raised during this
            // export reach the final message.
            this.drawingControl.ActiveDocument.GenericError += new vdDocument.GenericErrorEventHandler(this.OnDocumentGenericError);
            this.lastErrorMessage = null;

            // Loops until the chosen path is free. A missing file exits at once. An existing one
            // is deleted when overwriting without a prompt is set or when the user agrees.
            // Otherwise the dialog is forced on for the next pass so a different name can be
            // picked.
            while (true)
            {
                if (showSaveDialog)
                {
                    SaveFileDialog saveDialog = new SaveFileDialog();
                    saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    saveDialog.AddExtension = true;
                    if (appendTimestamp)
                    {
                        saveDialog.FileName = string.Concat(currentEquipment.EquipmentName, global::ResourceLookup.StringTable.GetString(42332), DateTime.Now.ToString("yyyy-MM-dd"));
                    }
                    else
                    {
                        saveDialog.FileName = currentEquipment.EquipmentName;
                    }
                    saveDialog.Title = global::ResourceLookup.StringTable.GetString(42338);
                    saveDialog.RestoreDirectory = true;
                    // The dialog's own overwrite prompt is off because the checks that follow in
                    // this loop handle existing files themselves.
                    saveDialog.OverwritePrompt = false;
                    saveDialog.DefaultExt = global::ResourceLookup.StringTable.GetString(42366);
                    saveDialog.CustomPlaces.Add(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName));
                    // Cancelling ends the export without writing, so the error handler has to be
                    // detached here as well.
                    if (saveDialog.ShowDialog(this) == DialogResult.Cancel)
                    {
                        saveDialog.Dispose();
                        this.drawingControl.ActiveDocument.GenericError -= new vdDocument.GenericErrorEventHandler(this.OnDocumentGenericError);
                        return;
                    }
                    filePath = saveDialog.FileName;
                    saveDialog.Dispose();
                }

                if (!File.Exists(filePath))
                {
                    break;
                }

                if (overwriteWithoutPrompt)
                {
                    File.Delete(filePath);
                    break;
                }

                if (DialogResult.Yes == XtraMessageBox.Show(global::ResourceLookup.StringTable.GetString(42602), global::ResourceLookup.StringTable.GetString(42774), MessageBoxButtons.YesNo))
                {
                    File.Delete(filePath);
                    break;
                }

                showSaveDialog = true;
            }

            // The block is written with the origin as its base point. A false result means the
            // write failed, and the message then prefers any error text captured by
            // OnDocumentGenericError over the generic one.
            bool written = this.drawingControl.ActiveDocument.CommandAction.CmdWriteBlock(this.FinishedEditedInsert.Block.Name, new gPoint(0d, 0d), filePath);
            if (written)
            {
                this.ShowStatusMessage(string.Concat(global::ResourceLookup.StringTable.GetString(42828), filePath), 4000);
            }
            else if (string.IsNullOrEmpty(this.lastErrorMessage))
            {
                XtraMessageBox.Show(global::ResourceLookup.StringTable.GetString(42800));
            }
            else
            {
                XtraMessageBox.Show(this.lastErrorMessage);
            }

            // helpFilePath receives the target path whether or not the write succeeded.
            this.helpFilePath = filePath;
            this.drawingControl.ActiveDocument.GenericError -= new vdDocument.GenericErrorEventHandler(this.OnDocumentGenericError);
        }

        /// <summary>
        /// Formats the member name and error text with a string-table pattern into
        /// lastErrorMessage; a later error during the same write replaces an earlier one.
        /// </summary>
        private void OnDocumentGenericError(object sender, string memberName, string errorMessage)
        {
            this.lastErrorMessage = string.Format(global::ResourceLookup.StringTable.GetString(42872), memberName, errorMessage);
        }

        /// <summary>
        /// Both branches save. Only when editing is allowed and the mode is Standard is canEdit
        /// also cleared after saving.
        /// </summary>
        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.canEdit || this.editMode != EquipmentLibraryEditModes.Standard)
            {
                this.OnSaveClick(null, null);
                return;
            }
            this.OnSaveClick(null, null);
            this.canEdit = false;
        }

        /// <summary>
        /// Paints the value cell of one named row as a colour swatch followed by the cell text;
        /// other rows return early and keep the default drawing.
        /// </summary>
        private void HandleCustomDrawRowValueCell(object sender, CustomDrawRowValueCellEventArgs e)
        {
            if (e.Row.Name != global::ResourceLookup.StringTable.GetString(42904))
            {
                return;
            }

            // The swatch is a square whose side is the cell height minus 6; a 20-pixel-high cell
            // gives a 14 by 14 box at left+10, top+3.
            Rectangle colorBox = new Rectangle(e.Bounds.Left + 10, e.Bounds.Top + 3, e.Bounds.Height - 6, e.Bounds.Height - 6);
            vdColor color = new vdColor();
            color.Palette = new vdPalette();
            // When the cell value is not a colour index, colour index 6 is painted instead of a value
            // derived from the text.
            if (!short.TryParse(e.CellValue.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out _))
            {
                color.ColorIndex = (short) 6;
            }
            else
            {
                // Parsing with the invariant culture and integer style matches the TryParse check
                // above, so a value that passed that check cannot fail here.
                color.ColorIndex = short.Parse(e.CellValue.ToString(), CultureInfo.InvariantCulture);
            }

            SolidBrush brush = new SolidBrush(color.SystemColor);
            e.Graphics.FillRectangle(brush, colorBox);
            brush.Dispose();
            e.Graphics.DrawRectangle(e.Appearance.GetForePen(e.Cache), colorBox);

            // The text width is capped at the cell width minus the swatch width and 17 pixels of
            // spacing, and the text starts 5 pixels right of the swatch.
            SizeF textSize = e.Cache.CalcTextSize(e.CellValue.ToString(), e.Appearance.Font, e.Appearance.GetStringFormat(), e.Bounds.Width - (colorBox.Width + 17));
            e.Appearance.DrawString(e.Cache, e.CellValue.ToString(), new Rectangle(colorBox.Left + colorBox.Width + 5, e.Bounds.Y, (int) textSize.Width, e.Bounds.Height));
            // Setting Handled stops the grid from drawing its default content over this custom
            // painting.
            e.Handled = true;
        }
    }
}
