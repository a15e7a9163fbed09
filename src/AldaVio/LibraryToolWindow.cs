using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AldaVio
{
    /// <summary>
    /// Browses the symbol libraries on disk: the common blocks folder and the shapes folder with
    /// their sub-folders, the files of the chosen folder, and opens the chosen folder.
    /// </summary>
    public class LibraryToolWindow : XtraForm
    {
        private Workspace activeWorkspace;

        public LibraryToolWindow(Workspace ws)
        {
            activeWorkspace = ws;
            InitializeComponent();
        }

        private void LibraryToolWindow_Load(object sender, EventArgs e)
        {
            this.folderTree.Nodes.Clear();
            // The common blocks folder becomes the first root and the shapes folder the second. A
            // folder missing on disk adds no root, so the tree can have one root or none.
            AddFolder(this.folderTree.Nodes, activeWorkspace.GetCommonBlocksFolder());
            AddFolder(this.folderTree.Nodes, activeWorkspace.GetShapesFolder());
        }

        /// <summary>
        /// Adds the folder and its sub-folders as nodes; a folder that does not exist is left out.
        /// </summary>
        private static void AddFolder(TreeNodeCollection nodes, string folder)
        {
            DirectoryInfo directory = new DirectoryInfo(folder);
            if (!directory.Exists)
            {
                return;
            }
            // Tag holds the full path. Selecting a folder and the Open button both read it back
            // from there.
            TreeNode node = nodes.Add(directory.Name);
            node.Tag = directory.FullName;
            // Recurses to every depth, so a large library tree is read in full when the window
            // loads.
            foreach (DirectoryInfo child in directory.GetDirectories())
            {
                AddFolder(node.Nodes, child.FullName);
            }
        }

        private void folderTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.fileList.Items.Clear();
            // Lists only the files directly in the chosen folder, by name without the path.
            // Sub-folders appear in the tree instead.
            foreach (string file in Directory.GetFiles((string)e.Node.Tag))
            {
                this.fileList.Items.Add(Path.GetFileName(file));
            }
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            // With nothing selected there is no path to open.
            if (this.folderTree.SelectedNode == null)
            {
                return;
            }
            try
            {
                // Starting a folder path opens it in the shell's file browser. Any failure is
                // shown to the user rather than thrown.
                Process.Start((string)this.folderTree.SelectedNode.Tag);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message, this.Text);
            }
        }

        #region Designer code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.folderTree = new System.Windows.Forms.TreeView();
            this.fileList = new System.Windows.Forms.ListBox();
            this.openButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // folderTree
            // 
            this.folderTree.HideSelection = false;
            this.folderTree.Location = new System.Drawing.Point(12, 12);
            this.folderTree.Name = "folderTree";
            this.folderTree.Size = new System.Drawing.Size(220, 300);
            this.folderTree.TabIndex = 0;
            this.folderTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.folderTree_AfterSelect);
            // 
            // fileList
            // 
            this.fileList.Location = new System.Drawing.Point(242, 12);
            this.fileList.Name = "fileList";
            this.fileList.Size = new System.Drawing.Size(300, 300);
            this.fileList.TabIndex = 1;
            // 
            // openButton
            // 
            this.openButton.Location = new System.Drawing.Point(386, 322);
            this.openButton.Name = "openButton";
            this.openButton.Size = new System.Drawing.Size(75, 23);
            this.openButton.TabIndex = 2;
            this.openButton.Text = "Open";
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(467, 322);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "Close";
            // 
            // LibraryToolWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(554, 357);
            this.Controls.Add(this.folderTree);
            this.Controls.Add(this.fileList);
            this.Controls.Add(this.openButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LibraryToolWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Symbol Libraries";
            this.Load += new System.EventHandler(this.LibraryToolWindow_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TreeView folderTree;
        private System.Windows.Forms.ListBox fileList;
        private DevExpress.XtraEditors.SimpleButton openButton;
        private DevExpress.XtraEditors.SimpleButton closeButton;

        #endregion
    }
}
