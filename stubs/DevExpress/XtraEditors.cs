// Replaces DevExpress's DevExpress.XtraEditors (with .Controls, .Repository, .Mask, .DXErrorProvider):
// a small stand-in on WinForms. Editors host a plain WinForms control and keep their value in EditValue.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }

    public class XtraForm : Form
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// XtraMessageBox here opens the plain WinForms message box, so DevExpress skins and
        /// look-and-feel settings never reach it, unlike DevExpress, which draws its own skinned
        /// dialog.
        /// </summary>
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { UseVisualStyleBackColor = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public ImageLocation ImageLocation { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public object StyleController { get; set; }

        /// <summary>Posts an open grid edit of the form before the Click handlers run.</summary>
        protected override void OnClick(EventArgs e)
        {
            DevExpress.XtraGrid.GridControl.PostEditors(FindForm());
            base.OnClick(e);
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle;

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LabelControl : Label, ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Base of all editors: holds the value, raises EditValueChanging/EditValueChanged.</summary>
    public class BaseEdit : Control, ISupportInitialize
    {
        readonly RepositoryItem properties;
        object editValue;
        protected bool updatingDisplay;

        public BaseEdit()
        {
            properties = CreateRepositoryItem();
            properties.OwnerEdit = this;
            Size = new Size(100, 20);
        }

        protected virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItem(); }

        public RepositoryItem Properties { get { return properties; } }

        [Bindable(true)]
        public virtual object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                {
                    return;
                }
                ChangingEventArgs args = new ChangingEventArgs(editValue, value);
                EditValueChanging?.Invoke(this, args);
                if (args.Cancel)
                {
                    UpdateDisplay();
                    return;
                }
                editValue = args.NewValue;
                UpdateDisplay();
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        public override string Text
        {
            get { return editValue == null || editValue is DBNull ? string.Empty : Convert.ToString(editValue); }
            set { EditValue = value; }
        }

        public SuperToolTip SuperTip { get; set; }
        public object StyleController { get; set; }
        public string ErrorText { get; set; }

        public event ChangingEventHandler EditValueChanging;
        public event EventHandler EditValueChanged;

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            EditValueChanged?.Invoke(this, e);
            OnTextChanged(e);
        }

        /// <summary>Shows the current value in the hosted control.</summary>
        protected internal virtual void UpdateDisplay() { }

        /// <summary>Takes the value from the hosted control (not while the control is being filled).</summary>
        protected void SetValueFromDisplay(object value)
        {
            if (!updatingDisplay)
            {
                EditValue = value;
            }
        }

        protected void Forward(Control inner)
        {
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.MouseDown += (s, e) => OnMouseDown(e);
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { UpdateDisplay(); }
    }

    public class TextEdit : BaseEdit
    {
        protected readonly TextBox textBox = new TextBox();

        public TextEdit()
        {
            textBox.Dock = DockStyle.Fill;
            textBox.TextChanged += (s, e) => SetValueFromDisplay(textBox.Text);
            Forward(textBox);
            Controls.Add(textBox);
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }
        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }
        public bool Multiline { get { return textBox.Multiline; } set { textBox.Multiline = value; } }

        protected internal override void UpdateDisplay()
        {
            updatingDisplay = true;
            try
            {
                if (textBox.Text != Text)
                {
                    textBox.Text = Text;
                }
                // HideTextEditor only makes the box read-only in this stub, while DevExpress hides
                // the text box and leaves only the buttons.
                textBox.ReadOnly = Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;
                // A MaxLength of zero gives the TextBox limit of 32767 characters here, while in
                // DevExpress zero means no limit.
                textBox.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
                textBox.PasswordChar = Properties.PasswordChar;
            }
            finally
            {
                updatingDisplay = false;
            }
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            textBox.Multiline = true;
            textBox.ScrollBars = ScrollBars.Vertical;
            textBox.AcceptsReturn = true;
        }
    }

    /// <summary>A text box with buttons; a button raises ButtonPressed and ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel();

        public ButtonEdit()
        {
            buttonPanel.Dock = DockStyle.Right;
            buttonPanel.AutoSize = true;
            buttonPanel.WrapContents = false;
            Controls.Add(buttonPanel);
            Properties.Buttons.CollectionChanged += (s, e) => { BuildButtons(); UpdateDisplay(); };
            BuildButtons();
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        void BuildButtons()
        {
            buttonPanel.Controls.Clear();
            foreach (EditorButton b in Properties.Buttons)
            {
                EditorButton editorButton = b;
                if (OwnArrow(b))
                {
                    continue;
                }
                Button button = new Button();
                button.Text = string.IsNullOrEmpty(editorButton.Caption) ? ButtonText(editorButton.Kind) : editorButton.Caption;
                button.Enabled = editorButton.Enabled;
                button.Visible = editorButton.Visible;
                button.Size = new Size(Math.Max(22, TextRenderer.MeasureText(button.Text, Font).Width + 8), 20);
                button.Margin = new System.Windows.Forms.Padding(0);
                button.Image = editorButton.Image;
                button.Click += (s, e) => PerformClick(editorButton);
                buttonPanel.Controls.Add(button);
            }
        }

        static string ButtonText(ButtonPredefines kind)
        {
            switch (kind)
            {
                case ButtonPredefines.Ellipsis: return "...";
                case ButtonPredefines.Glyph: return string.Empty;
                case ButtonPredefines.Combo:
                case ButtonPredefines.DropDown:
                case ButtonPredefines.Down: return "v";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.Delete:
                case ButtonPredefines.Close: return "x";
                default: return kind.ToString();
            }
        }

        /// <summary>True for a button that the hosted control draws itself (a list's arrow).</summary>
        protected virtual bool OwnArrow(EditorButton button) { return false; }

        /// <summary>Raises ButtonPressed and ButtonClick for the button, as a mouse click does.</summary>
        public void PerformClick(EditorButton button)
        {
            ButtonPressedEventArgs e = new ButtonPressedEventArgs(button);
            ButtonPressed?.Invoke(this, e);
            Properties.RaiseButtonPressed(this, e);
            OnButtonClick(e);
        }

        protected virtual void OnButtonClick(ButtonPressedEventArgs e)
        {
            ButtonClick?.Invoke(this, e);
            Properties.RaiseButtonClick(this, e);
        }
    }

    /// <summary>Button edit with a drop-down part; the drop-down button opens it.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        public event CancelEventHandler QueryPopUp;
        public event CancelEventHandler QueryCloseUp;

        protected override void OnButtonClick(ButtonPressedEventArgs e)
        {
            base.OnButtonClick(e);
            if (e.Button.Kind == ButtonPredefines.Combo || e.Button.Kind == ButtonPredefines.DropDown)
            {
                ShowPopup();
            }
        }

        /// <summary>Asks QueryPopUp; opens the drop-down unless a handler cancels.</summary>
        public void ShowPopup()
        {
            CancelEventArgs e = new CancelEventArgs();
            QueryPopUp?.Invoke(this, e);
            if (!e.Cancel)
            {
                OpenPopup();
            }
        }

        /// <summary>Asks QueryCloseUp; closes the drop-down unless a handler cancels.</summary>
        protected void ClosePopup()
        {
            CancelEventArgs e = new CancelEventArgs();
            QueryCloseUp?.Invoke(this, e);
            if (!e.Cancel)
            {
                ClosePopupCore();
            }
        }

        protected virtual void OpenPopup() { }
        protected virtual void ClosePopupCore() { }
    }

    /// <summary>Shows Properties.PopupControl in a drop-down under the editor.</summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        ToolStripDropDown dropDown;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupContainerEdit(); }
        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }

        protected override void OpenPopup()
        {
            Control content = Properties.PopupControl;
            if (content == null)
            {
                return;
            }
            if (dropDown == null)
            {
                dropDown = new ToolStripDropDown();
                dropDown.Closing += (s, e) =>
                {
                    if (e.CloseReason != ToolStripDropDownCloseReason.CloseCalled)
                    {
                        e.Cancel = true;
                        ClosePopup();
                    }
                };
            }
            dropDown.Items.Clear();
            ToolStripControlHost host = new ToolStripControlHost(content);
            host.AutoSize = false;
            host.Size = content.Size;
            dropDown.Items.Add(host);
            dropDown.Show(this, new Point(0, Height));
        }

        protected override void ClosePopupCore() { dropDown?.Close(ToolStripDropDownCloseReason.CloseCalled); }
    }

    public class PopupContainerControl : PanelControl
    {
    }

    /// <summary>Popup editor whose text part is a WinForms drop-down list.</summary>
    public class ListHostEdit : PopupBaseEdit
    {
        protected readonly ComboBox combo = new ComboBox();

        public ListHostEdit()
        {
            Controls.Remove(textBox);
            combo.Dock = DockStyle.Fill;
            combo.SelectedIndexChanged += (s, e) => { if (!updatingDisplay && combo.SelectedIndex >= 0) { OnComboSelected(combo.SelectedIndex); } };
            combo.TextChanged += (s, e) => { if (combo.DropDownStyle != ComboBoxStyle.DropDownList && combo.SelectedIndex < 0) { SetValueFromDisplay(combo.Text); } };
            Forward(combo);
            Controls.Add(combo);
            combo.BringToFront();
        }

        protected override bool OwnArrow(EditorButton button) { return button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown; }

        protected virtual void OnComboSelected(int index) { }
        protected override void OpenPopup() { UpdateDisplay(); combo.DroppedDown = true; }
        protected override void ClosePopupCore() { combo.DroppedDown = false; }

        /// <summary>Fills the list with the texts and selects one, without taking a value from it.</summary>
        protected void ShowList(IEnumerable texts, int index, bool editable)
        {
            updatingDisplay = true;
            try
            {
                editable |= index < 0 && Text.Length > 0;
                combo.DropDownStyle = editable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                combo.Enabled = !Properties.ReadOnly && (Properties.Buttons.Count == 0 || Properties.Buttons[0].Enabled);
                combo.Items.Clear();
                foreach (object text in texts)
                {
                    combo.Items.Add(text);
                }
                combo.SelectedIndex = index < combo.Items.Count ? index : -1;
                if (index < 0 && editable)
                {
                    combo.Text = Text;
                }
            }
            finally
            {
                updatingDisplay = false;
            }
        }
    }

    public class ComboBoxEdit : ListHostEdit
    {
        int lastIndex = -1;

        public ComboBoxEdit()
        {
            Properties.Items.Changed += (s, e) => UpdateDisplay();
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { return EditValue == null ? -1 : Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        protected override void OnComboSelected(int index) { SelectedIndex = index; }
        protected internal override void UpdateDisplay() { ShowList(Properties.Items, SelectedIndex, Properties.TextEditStyle == TextEditStyles.Standard); }

        protected override void OnEditValueChanged(EventArgs e)
        {
            base.OnEditValueChanged(e);
            if (SelectedIndex != lastIndex)
            {
                lastIndex = SelectedIndex;
                SelectedIndexChanged?.Invoke(this, e);
            }
        }
    }

    /// <summary>Drop-down list over Properties.DataSource; EditValue is the ValueMember of the chosen row.</summary>
    public class LookUpEdit : ListHostEdit
    {
        CurrencyManager manager;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEdit(); }
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }

        IList Rows()
        {
            object source = Properties.DataSource;
            if (source == null)
            {
                return null;
            }
            if (BindingContext == null)
            {
                BindingContext = new BindingContext();
            }
            CurrencyManager current = (CurrencyManager)BindingContext[source];
            if (current != manager)
            {
                // The list follows rows added to or removed from the data source.
                if (manager != null)
                {
                    manager.ListChanged -= OnListChanged;
                }
                manager = current;
                manager.ListChanged += OnListChanged;
            }
            return manager.List;
        }

        void OnListChanged(object sender, ListChangedEventArgs e) { UpdateDisplay(); }

        static object ValueOf(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member))
            {
                return row;
            }
            PropertyDescriptor pd = TypeDescriptor.GetProperties(row).Find(member, true);
            return pd != null ? pd.GetValue(row) : null;
        }

        /// <summary>Index of the row whose ValueMember equals EditValue, or -1.</summary>
        int ItemIndex
        {
            get
            {
                IList rows = Rows();
                for (int i = 0; rows != null && EditValue != null && i < rows.Count; i++)
                {
                    if (Equals(ValueOf(rows[i], Properties.ValueMember), EditValue))
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        public override string Text
        {
            get
            {
                int i = ItemIndex;
                return i < 0 ? string.Empty : Convert.ToString(ValueOf(Rows()[i], Properties.DisplayMember));
            }
            set
            {
                IList rows = Rows();
                for (int i = 0; rows != null && i < rows.Count; i++)
                {
                    if (Convert.ToString(ValueOf(rows[i], Properties.DisplayMember)) == value)
                    {
                        OnComboSelected(i);
                        return;
                    }
                }
            }
        }

        protected override void OnComboSelected(int index) { EditValue = ValueOf(Rows()[index], Properties.ValueMember); }

        protected internal override void UpdateDisplay()
        {
            List<string> texts = new List<string>();
            IList rows = Rows();
            if (rows != null)
            {
                foreach (object row in rows)
                {
                    texts.Add(Convert.ToString(ValueOf(row, Properties.DisplayMember)));
                }
            }
            ShowList(texts, ItemIndex, false);
        }
    }

    public class CheckEdit : BaseEdit
    {
        readonly CheckBox checkBox = new CheckBox();

        public CheckEdit()
        {
            checkBox.Dock = DockStyle.Fill;
            checkBox.CheckedChanged += (s, e) => SetValueFromDisplay(checkBox.Checked);
            Forward(checkBox);
            Controls.Add(checkBox);
            base.EditValue = false;
            Properties.CaptionChanged += (s, e) => UpdateDisplay();
        }

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return EditValue is bool && (bool)EditValue; }
            set { EditValue = value; }
        }

        public override string Text
        {
            get { return Properties.Caption; }
            set { Properties.Caption = value; }
        }

        protected internal override void UpdateDisplay()
        {
            updatingDisplay = true;
            checkBox.Checked = Checked;
            checkBox.Text = Properties.Caption;
            checkBox.AutoCheck = !Properties.ReadOnly;
            updatingDisplay = false;
        }

        protected override void OnEditValueChanged(EventArgs e)
        {
            base.OnEditValueChanged(e);
            CheckedChanged?.Invoke(this, e);
        }
    }

    public class RadioGroup : BaseEdit
    {
        readonly FlowLayoutPanel panel = new FlowLayoutPanel();
        int lastIndex = -1;

        public RadioGroup()
        {
            panel.Dock = DockStyle.Fill;
            Controls.Add(panel);
            Properties.Items.Changed += (s, e) => BuildButtons();
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemRadioGroup(); }
        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }

        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get
            {
                for (int i = 0; i < Properties.Items.Count; i++)
                {
                    if (Equals(Properties.Items[i].Value, EditValue))
                    {
                        return i;
                    }
                }
                return -1;
            }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        void BuildButtons()
        {
            panel.Controls.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                RadioButton rb = new RadioButton();
                rb.AutoSize = true;
                rb.Text = Properties.Items[i].Description;
                rb.CheckedChanged += (s, e) => { if (rb.Checked && !updatingDisplay) { SelectedIndex = index; } };
                panel.Controls.Add(rb);
            }
            UpdateDisplay();
        }

        protected internal override void UpdateDisplay()
        {
            updatingDisplay = true;
            for (int i = 0; i < panel.Controls.Count; i++)
            {
                ((RadioButton)panel.Controls[i]).Checked = i == SelectedIndex;
            }
            updatingDisplay = false;
        }

        protected override void OnEditValueChanged(EventArgs e)
        {
            base.OnEditValueChanged(e);
            if (SelectedIndex != lastIndex)
            {
                lastIndex = SelectedIndex;
                SelectedIndexChanged?.Invoke(this, e);
            }
        }
    }

    public class PictureEdit : BaseEdit
    {
        readonly PictureBox pictureBox = new PictureBox();

        public PictureEdit()
        {
            pictureBox.Dock = DockStyle.Fill;
            Forward(pictureBox);
            Controls.Add(pictureBox);
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPictureEdit(); }
        public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }

        public Image Image
        {
            get { return EditValue as Image; }
            set { EditValue = value; }
        }

        protected internal override void UpdateDisplay()
        {
            pictureBox.Image = EditValue is byte[] ? Image.FromStream(new System.IO.MemoryStream((byte[])EditValue)) : EditValue as Image;
            // Squeeze and the one-way stretch modes all fall back to zoom here, while DevExpress
            // draws Squeeze at actual size when the image fits.
            pictureBox.SizeMode = Properties.SizeMode == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage : Properties.SizeMode == PictureSizeMode.Clip ? PictureBoxSizeMode.CenterImage : PictureBoxSizeMode.Zoom;
        }
    }

    public class ProgressBarControl : BaseEdit
    {
        readonly ProgressBar bar = new ProgressBar();

        public ProgressBarControl()
        {
            bar.Dock = DockStyle.Fill;
            Controls.Add(bar);
            base.EditValue = 0;
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemProgressBar(); }
        public new RepositoryItemProgressBar Properties { get { return (RepositoryItemProgressBar)base.Properties; } }

        public int Position
        {
            get { return EditValue == null ? 0 : Convert.ToInt32(EditValue); }
            set { EditValue = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value)); }
        }

        /// <summary>Paints the bar at once (the loading windows call it without a message loop).</summary>
        public new void Update()
        {
            UpdateDisplay();
            bar.Update();
        }

        public override void Refresh()
        {
            UpdateDisplay();
            base.Refresh();
        }

        protected internal override void UpdateDisplay()
        {
            bar.Minimum = Properties.Minimum;
            bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Position));
        }
    }

    /// <summary>Number editor; its up and down buttons raise Properties.Spin, then step the value
    /// unless a handler set Handled.</summary>
    public class SpinEdit : ButtonEdit
    {
        public SpinEdit()
        {
            Properties.Buttons.Clear();
            Properties.Buttons.Add(new EditorButton(ButtonPredefines.SpinUp, "+"));
            Properties.Buttons.Add(new EditorButton(ButtonPredefines.SpinDown, "-"));
            base.EditValue = 0m;
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

        public decimal Value
        {
            get { decimal d; return decimal.TryParse(Text, out d) ? d : 0m; }
            set { EditValue = value; }
        }

        protected override void OnButtonClick(ButtonPressedEventArgs e)
        {
            base.OnButtonClick(e);
            PerformSpin(e.Button.Kind == ButtonPredefines.SpinUp);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == System.Windows.Forms.Keys.Up || e.KeyCode == System.Windows.Forms.Keys.Down)
            {
                PerformSpin(e.KeyCode == System.Windows.Forms.Keys.Up);
                e.Handled = true;
            }
        }

        /// <summary>Raises Properties.Spin, then steps the value by one unless a handler set Handled.</summary>
        public void PerformSpin(bool isSpinUp)
        {
            SpinEventArgs spin = new SpinEventArgs(isSpinUp);
            Properties.RaiseSpin(this, spin);
            if (!spin.Handled)
            {
                // The step is always one and the value has no bounds here, while DevExpress steps
                // by the item's Increment and keeps the value within MinValue and MaxValue.
                Value += isSpinUp ? 1m : -1m;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public class MaskProperties
    {
        /// <summary>
        /// The mask is only stored, and no editor in this stub limits typing to EditMask, whereas
        /// DevExpress editors enforce it.
        /// </summary>
        public string EditMask { get; set; } = string.Empty;
        public MaskType MaskType { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Undo, Redo, Delete, Plus, Minus, OK, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, DropDown, Search, Clear, Separator }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze, StretchHorizontal, StretchVertical }
    public enum ProgressViewStyle { Broken, Solid }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption) : this(kind) { Caption = caption; }

        /// <summary>
        /// Width, left placement, shortcut, appearance and tool tips are dropped in this stub,
        /// while DevExpress applies them to the button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut, SerializableAppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            Kind = kind;
            Caption = caption;
            Enabled = enabled;
            Visible = visible;
            Image = image;
            Tag = tag;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = string.Empty;
        bool enabled = true;
        bool visible = true;

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Collection?.Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Collection?.Changed(); }
        }

        public Image Image { get; set; }
        public object Tag { get; set; }
        internal EditorButtonCollection Collection { get; set; }
        public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } }
    }

    public class EditorButtonCollection : CollectionBase
    {
        internal event EventHandler CollectionChanged;
        internal EditorButton DefaultButton { get; set; }
        internal void Changed() { CollectionChanged?.Invoke(this, EventArgs.Empty); }
        public EditorButton this[int index] { get { return (EditorButton)List[index]; } }
        public int Add(EditorButton button) { return List.Add(button); }

        /// <summary>Adds the buttons; the editor's own default button gives way to them (designer code lists every button).</summary>
        public void AddRange(EditorButton[] buttons)
        {
            if (Count == 1 && List[0] == DefaultButton)
            {
                Clear();
            }
            foreach (EditorButton b in buttons)
            {
                Add(b);
            }
        }
        public int IndexOf(EditorButton button) { return List.IndexOf(button); }
        protected override void OnInsertComplete(int index, object value) { ((EditorButton)value).Collection = this; CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnClearComplete() { CollectionChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class SpinEventArgs : HandledEventArgs
    {
        public SpinEventArgs(bool isSpinUp) { IsSpinUp = isSpinUp; }
        public bool IsSpinUp { get; }
    }

    public delegate void SpinEventHandler(object sender, SpinEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    /// <summary>Items of a combo box (a CollectionBase, as callers cast it so).</summary>
    public class ComboBoxItemCollection : CollectionBase
    {
        internal event EventHandler Changed;
        public object this[int index] { get { return List[index]; } }
        public int Add(object item) { return List.Add(item); }
        public void AddRange(object[] items) { foreach (object item in items) { List.Add(item); } }
        public int IndexOf(object item) { return List.IndexOf(item); }
        public bool Contains(object item) { return List.Contains(item); }
        protected override void OnInsertComplete(int index, object value) { Changed?.Invoke(this, EventArgs.Empty); }
        protected override void OnRemoveComplete(int index, object value) { Changed?.Invoke(this, EventArgs.Empty); }
        protected override void OnClearComplete() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class RadioGroupItemCollection : CollectionBase
    {
        internal event EventHandler Changed;
        public RadioGroupItem this[int index] { get { return (RadioGroupItem)List[index]; } }
        public int Add(RadioGroupItem item) { return List.Add(item); }
        public void AddRange(RadioGroupItem[] items) { foreach (RadioGroupItem item in items) { List.Add(item); } }
        protected override void OnInsertComplete(int index, object value) { Changed?.Invoke(this, EventArgs.Empty); }
        protected override void OnClearComplete() { Changed?.Invoke(this, EventArgs.Empty); }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    using DevExpress.XtraEditors.Mask;

    /// <summary>Editor settings; shared by a standalone editor (its Properties) and by grid cells.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        string caption = string.Empty;
        bool readOnly;

        internal BaseEdit OwnerEdit { get; set; }
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        /// <summary>
        /// NullText is only stored, so a null value shows an empty box here, whereas DevExpress
        /// editors display this text.
        /// </summary>
        public string NullText { get; set; } = string.Empty;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get; set; }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; OwnerEdit?.UpdateDisplay(); }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; CaptionChanged?.Invoke(this, EventArgs.Empty); }
        }

        internal event EventHandler CaptionChanged;

        public void BeginInit() { }
        public void EndInit() { OwnerEdit?.UpdateDisplay(); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();
        public int MaxLength { get; set; }
        public char PasswordChar { get; set; }
        public TextEditStyles TextEditStyle { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons.DefaultButton = new EditorButton(ButtonPredefines.Ellipsis);
            Buttons.Add(Buttons.DefaultButton);
        }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) { ButtonClick?.Invoke(sender, e); }
        internal void RaiseButtonPressed(object sender, ButtonPressedEventArgs e) { ButtonPressed?.Invoke(sender, e); }

        /// <summary>Raises ButtonPressed and ButtonClick for a button of this item (grid cells do).</summary>
        internal void PerformButtonClick(object sender, EditorButton button)
        {
            ButtonPressedEventArgs e = new ButtonPressedEventArgs(button);
            RaiseButtonPressed(sender, e);
            RaiseButtonClick(sender, e);
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupBase()
        {
            Buttons.Clear();
            Buttons.DefaultButton = new EditorButton(ButtonPredefines.Combo);
            Buttons.Add(Buttons.DefaultButton);
        }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public PopupContainerControl PopupControl { get; set; }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        object dataSource;

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; OwnerEdit?.UpdateDisplay(); }
        }

        public string DisplayMember { get; set; } = string.Empty;
        public string ValueMember { get; set; } = string.Empty;
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureSizeMode SizeMode { get; set; }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        int maximum = 100;

        public int Minimum { get; set; }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; OwnerEdit?.UpdateDisplay(); }
        }

        public ProgressViewStyle ProgressViewStyle { get; set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public event SpinEventHandler Spin;
        internal void RaiseSpin(object sender, SpinEventArgs e) { Spin?.Invoke(sender, e); }
    }

    public class RepositoryItemCollection : CollectionBase
    {
        public int Add(RepositoryItem item) { return List.Add(item); }
        public void AddRange(RepositoryItem[] items) { foreach (RepositoryItem item in items) { List.Add(item); } }
    }

    public class PersistentRepository : Component
    {
        public PersistentRepository() { }
        public PersistentRepository(IContainer container) { container.Add(this); }
        public RepositoryItemCollection Items { get; } = new RepositoryItemCollection();
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical }
    public enum ValidationMode { Default, Manual, Auto }

    /// <summary>A validation rule: Validate tells whether the control's value is valid.</summary>
    public abstract class ValidationRule
    {
        public string ErrorText { get; set; } = string.Empty;
        public ErrorType ErrorType { get; set; } = ErrorType.Default;
        public abstract bool Validate(Control control, object value);
    }

    /// <summary>Shows error texts next to controls (a WinForms ErrorProvider underneath).</summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        readonly ErrorProvider provider = new ErrorProvider();

        public DXErrorProvider() { provider.BlinkStyle = ErrorBlinkStyle.NeverBlink; }
        public DXErrorProvider(IContainer container) : this() { container.Add(this); }

        public ContainerControl ContainerControl { get { return provider.ContainerControl; } set { provider.ContainerControl = value; } }

        public void SetError(Control control, string errorText) { SetError(control, errorText, ErrorType.Default); }

        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            string text = errorType == ErrorType.None ? string.Empty : errorText ?? string.Empty;
            // Every ErrorType but None shows the same WinForms error icon here, while DevExpress
            // picks a separate icon for warnings, information and critical errors.
            provider.SetError(control, text);
            if (control is BaseEdit)
            {
                ((BaseEdit)control).ErrorText = text;
            }
        }

        public string GetError(Control control) { return provider.GetError(control); }
        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                provider.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>Holds a rule per control; Validate runs them and marks the invalid controls.</summary>
    public class DXValidationProvider : DXErrorProvider
    {
        readonly Dictionary<Control, ValidationRule> rules = new Dictionary<Control, ValidationRule>();

        public DXValidationProvider() { }
        public DXValidationProvider(IContainer container) : base(container) { }

        /// <summary>Auto: a control is validated when it loses focus (its Validating event).</summary>
        public ValidationMode ValidationMode { get; set; }

        public void SetValidationRule(Control control, ValidationRule rule)
        {
            if (rule == null)
            {
                rules.Remove(control);
                return;
            }
            if (!rules.ContainsKey(control))
            {
                control.Validating += (s, e) => { if (ValidationMode == ValidationMode.Auto) { Validate(control); } };
            }
            rules[control] = rule;
        }

        /// <summary>Validates every control with a rule; true when all pass.</summary>
        public bool Validate()
        {
            bool ok = true;
            foreach (Control c in new List<Control>(rules.Keys))
            {
                ok &= Validate(c);
            }
            return ok;
        }

        public bool Validate(Control control)
        {
            ValidationRule rule;
            if (!rules.TryGetValue(control, out rule))
            {
                return true;
            }
            bool valid = rule.Validate(control, control is BaseEdit ? ((BaseEdit)control).EditValue : control.Text);
            SetError(control, valid ? null : string.IsNullOrEmpty(rule.ErrorText) ? "Invalid value" : rule.ErrorText, valid ? ErrorType.None : rule.ErrorType);
            return valid;
        }
    }
}
