/*
 * Shows a block of text in a rich-edit control that fills the window, with bar items to preview
 * printing, save the text to a file, or close the window. Callers put text in and read it back
 * through StatusText, which goes straight to the control. Until a caller sets it, the control
 * holds a default string looked up from the resource table.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit;

namespace AldaVio
{
    public class frmStatusReport : FormEditBase
    {
        public frmStatusReport()
        {
            InitializeComponent();
            // The base bars carry the items: Print previews, Export saves the text to a file and
            // Close ends the window (the base Save item has no collection here).
            this.printItem.ItemClick += new ItemClickEventHandler(this.ACT_Print);
            this.exportItem.ItemClick += new ItemClickEventHandler(this.ACT_Save);
            this.closeItem.ItemClick += new ItemClickEventHandler(this.ACT_Exit);
            // Save and Cancel are switched off, so only the three items wired above do anything in
            // this window.
            this.saveItem.Enabled = false;
            this.cancelItem.Enabled = false;
        }

        /// <summary>
        /// The getter and setter use the control's Text, so setting it replaces the whole document
        /// as plain text.
        /// </summary>
        public string StatusText
        {
            get { return rich_be.Text; }
            set { rich_be.Text = value; }
        }

        #region Designer code
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private DevExpress.XtraRichEdit.RichEditControl rich_be;

        private void InitializeComponent()
        {
            this.rich_be = new DevExpress.XtraRichEdit.RichEditControl();
            this.SuspendLayout();
            // 
            // rich_be
            // 
            this.rich_be.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.rich_be.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rich_be.Location = new System.Drawing.Point(0, 51);
            this.rich_be.Name = "rich_be";
            this.rich_be.Size = new System.Drawing.Size(489, 275);
            this.rich_be.TabIndex = 4;
            this.rich_be.Text = ResourceLookup.StringTable.GetString(137160);
            // 
            // frmStatusReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 351);
            this.Controls.Add(this.rich_be);
            this.Name = "frmStatusReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Status Report";
            this.Controls.SetChildIndex(this.rich_be, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private void ACT_Print(object sender, ItemClickEventArgs e) { rich_be.ShowPrintPreview(); }
        private void ACT_Exit(object sender, ItemClickEventArgs e) { this.Close(); }
        /// <summary>
        /// Passing the form as owner makes the save dialog modal to this window.
        /// </summary>
        private void ACT_Save(object sender, ItemClickEventArgs e) { rich_be.SaveDocumentAs(this); }
    }
}
