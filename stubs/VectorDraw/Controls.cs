// Stand-in for the VectorDraw CAD engine (document model only, no rendering): the drawing control and dialogs.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.Control
{
    /// <summary>A plain control that holds a drawing; it paints only its background.</summary>
    public class VectorDrawBaseControl : System.Windows.Forms.Control
    {
        private vdDocument document;

        public VectorDrawBaseControl()
        {
            BackColor = Color.Black;
        }

        public vdDocument ActiveDocument
        {
            get
            {
                EnsureDocument();
                return document;
            }
        }

        public int RedrawCount { get; private set; }

        /// <summary>Creates the drawing when the control has none yet.</summary>
        public void EnsureDocument()
        {
            if (document == null)
            {
                document = new vdDocument();
            }
        }

        public void Redraw()
        {
            RedrawCount++;
            if (document != null)
            {
                BackColor = document.Palette.Background;
            }
            Invalidate();
        }
    }
}

namespace VectorDraw.Professional.Dialogs
{
    /// <summary>Picks a colour index (1-255), ByLayer/ByBlock, or a true colour into the given vdColor.</summary>
    public class frmColor : Form
    {
        private readonly vdColor target;
        private readonly vdColor choice;
        private readonly NumericUpDown indexEdit;
        private readonly Panel swatch;

        public frmColor(vdColor color, bool allowByLayerByBlock, bool allowTrueColor)
        {
            target = color;
            choice = color.Clone();
            if (choice.Palette == null)
            {
                choice.Palette = new vdPalette();
            }
            Text = "Color";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(300, 110);

            indexEdit = new NumericUpDown { Minimum = 1, Maximum = 255, Location = new Point(10, 10), Width = 80 };
            indexEdit.Value = choice.ColorIndex >= 1 && choice.ColorIndex <= 255 ? choice.ColorIndex : 7;
            indexEdit.ValueChanged += (s, e) => { choice.ColorIndex = (short)indexEdit.Value; ShowChoice(); };
            swatch = new Panel { Location = new Point(100, 10), Size = new Size(40, 22), BorderStyle = BorderStyle.FixedSingle };
            Controls.Add(indexEdit);
            Controls.Add(swatch);

            int x = 150;
            if (allowByLayerByBlock)
            {
                AddButton("ByLayer", ref x, (s, e) => { choice.ByLayer = true; ShowChoice(); });
                AddButton("ByBlock", ref x, (s, e) => { choice.ByBlock = true; ShowChoice(); });
            }
            if (allowTrueColor)
            {
                AddButton("Other...", ref x, OnOtherColor);
            }

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(130, 75) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(215, 75) };
            ok.Click += (s, e) => target.CopyFrom(choice);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            ShowChoice();
        }

        private void AddButton(string text, ref int x, EventHandler handler)
        {
            Button button = new Button { Text = text, Location = new Point(x, 10), Width = 65 };
            button.Click += handler;
            Controls.Add(button);
            x += 70;
        }

        private void OnOtherColor(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = choice.SystemColor;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    choice.SystemColor = dialog.Color;
                    ShowChoice();
                }
            }
        }

        private void ShowChoice()
        {
            swatch.BackColor = choice.SystemColor;
        }
    }
}

namespace VectorDraw.ExDialogs
{
    /// <summary>Opens drawing files; SelectedPath holds the chosen files (empty when cancelled).</summary>
    public class OpenPreviewDialog : IDisposable
    {
        private readonly OpenFileDialog dialog = new OpenFileDialog();

        public OpenPreviewDialog(int filterIndex, string initialDirectory, string filter, bool multiSelect)
        {
            dialog.InitialDirectory = initialDirectory != null && Directory.Exists(initialDirectory) ? initialDirectory : string.Empty;
            dialog.Filter = string.IsNullOrEmpty(filter) ? "Drawings (*.vdml;*.vdcl;*.dwg;*.dxf)|*.vdml;*.vdcl;*.dwg;*.dxf|All files (*.*)|*.*" : filter;
            dialog.FilterIndex = filterIndex + 1;
            dialog.Multiselect = multiSelect;
            SelectedPath = new string[0];
        }

        public string[] SelectedPath { get; private set; }

        public DialogResult Show(IWin32Window owner)
        {
            DialogResult result = dialog.ShowDialog(owner);
            SelectedPath = result == DialogResult.OK ? dialog.FileNames : new string[0];
            return result;
        }

        public void Dispose()
        {
            dialog.Dispose();
        }
    }
}
