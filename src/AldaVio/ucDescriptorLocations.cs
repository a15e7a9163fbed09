using System;
using System.Globalization;
using System.Windows.Forms;

namespace AldaVio
{
    /// <summary>
    /// Dialog that edits where the ten descriptor attributes of a block go, plus their horizontal
    /// offset and vertical spacing. DescriptorLocations gives the twelve values in the form that
    /// CreateBlock.ParseDescriptorFields reads: "name:value" tokens joined by '|', position codes
    /// -1 (hidden at the origin) or 0-29 (three columns of ten rows).
    /// </summary>
    public class ucDescriptorLocations : Form
    {
        private static readonly string[] FieldNames = { "Sysname", "Manufacturer", "EquipmentName", "Alias", "Location", "Description", "User1", "User2", "User3", "User4", "HOffset", "VSpacing" };
        private static readonly decimal[] DefaultValues = { 13, 11, 12, 16, 17, -1, -1, -1, -1, -1, 0.25m, 0.3m };

        private readonly NumericUpDown[] editors = new NumericUpDown[FieldNames.Length];

        public ucDescriptorLocations()
        {
            TableLayoutPanel layout = new TableLayoutPanel();
            layout.Dock = DockStyle.Fill;
            layout.ColumnCount = 2;
            layout.RowCount = FieldNames.Length + 1;
            for (int i = 0; i < FieldNames.Length; i++)
            {
                Label label = new Label();
                label.Text = FieldNames[i];
                label.AutoSize = true;
                NumericUpDown editor = new NumericUpDown();
                if (i < 10)
                {
                    editor.Minimum = -1;
                    editor.Maximum = 29;
                }
                else
                {
                    editor.DecimalPlaces = 2;
                    editor.Increment = 0.05m;
                    editor.Minimum = -100;
                    editor.Maximum = 100;
                }
                editor.Value = DefaultValues[i];
                editors[i] = editor;
                layout.Controls.Add(label, 0, i);
                layout.Controls.Add(editor, 1, i);
            }

            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            layout.Controls.Add(okButton, 0, FieldNames.Length);
            layout.Controls.Add(cancelButton, 1, FieldNames.Length);

            Controls.Add(layout);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(260, 30 * (FieldNames.Length + 1));
        }

        /// <summary>
        /// The twelve values, e.g. "Sysname:13|Manufacturer:11|...|HOffset:0.25|VSpacing:0.3".
        /// </summary>
        public string DescriptorLocations
        {
            get
            {
                string[] tokens = new string[FieldNames.Length];
                for (int i = 0; i < FieldNames.Length; i++)
                {
                    tokens[i] = FieldNames[i] + ":" + editors[i].Value.ToString(CultureInfo.InvariantCulture);
                }
                return string.Join("|", tokens);
            }
        }

        /// <summary>
        /// Shows the positions held in a DescriptorLocations string; an empty string or a value
        /// that does not read keeps the default position.
        /// </summary>
        public void InitDescriptorPositions(string descriptorLocations)
        {
            string[] tokens = (descriptorLocations ?? string.Empty).Split('|');
            for (int i = 0; i < FieldNames.Length; i++)
            {
                decimal value;
                if (i >= tokens.Length || !decimal.TryParse(tokens[i].Substring(tokens[i].LastIndexOf(':') + 1), NumberStyles.Number, CultureInfo.InvariantCulture, out value)
                    || value < editors[i].Minimum || value > editors[i].Maximum || (i < 10 && value != Math.Floor(value)))
                {
                    value = DefaultValues[i];
                }
                editors[i].Value = value;
            }
        }
    }
}
