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

    public class XtraUserControl : UserControl
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(text, caption, buttons, icon, defaultButton); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton); }
    }

    public class StyleController : Component
    {
        public StyleController() { }
        public StyleController(IContainer container) { container.Add(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { UseVisualStyleBackColor = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public ImageLocation ImageLocation { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public string ToolTip { get; set; }
        public object StyleController { get; set; }
        public bool AllowFocus { get; set; } = true;
    }

    public class PanelControl : Panel
    {
        BorderStyles borderStyle = BorderStyles.Default;
        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class GroupControl : GroupBox
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class LabelControl : Label
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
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
                OnEditValueChanging(args);
                if (args.Cancel)
                {
                    UpdateDisplay();
                    return;
                }
                editValue = args.NewValue;
                IsModified = true;
                UpdateDisplay();
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        public override string Text
        {
            get { return editValue == null || editValue is DBNull ? string.Empty : Convert.ToString(editValue); }
            set { EditValue = value; }
        }

        public bool IsModified { get; set; }
        public object OldEditValue { get; private set; }
        public SuperToolTip SuperTip { get; set; }
        public string ToolTip { get; set; }
        public object StyleController { get; set; }
        public bool EnterMoveNextControl { get; set; }
        public string ErrorText { get; set; }
        public UserLookAndFeel LookAndFeel { get { return properties.LookAndFeel; } }

        public event ChangingEventHandler EditValueChanging;
        public event EventHandler EditValueChanged;

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            EditValueChanging?.Invoke(this, e);
            properties.RaiseEditValueChanging(this, e);
        }

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            EditValueChanged?.Invoke(this, e);
            properties.RaiseEditValueChanged(this, e);
            OnTextChanged(e);
        }

        /// <summary>Shows the current value in the hosted control.</summary>
        protected internal virtual void UpdateDisplay() { }

        /// <summary>Sets the value from the hosted control without redrawing it.</summary>
        protected void SetValueFromDisplay(object value)
        {
            if (updatingDisplay)
            {
                return;
            }
            EditValue = value;
        }

        protected void Forward(Control inner)
        {
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.MouseDown += (s, e) => OnMouseDown(e);
            inner.MouseUp += (s, e) => OnMouseUp(e);
        }

        public virtual void SelectAll() { }
        public virtual void Reset() { EditValue = null; }
        public bool DoValidate() { CancelEventArgs e = new CancelEventArgs(); OnValidating(e); if (!e.Cancel) { OnValidated(EventArgs.Empty); } return !e.Cancel; }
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

        protected internal override void UpdateDisplay()
        {
            updatingDisplay = true;
            try
            {
                if (textBox.Text != Text)
                {
                    textBox.Text = Text;
                }
                textBox.ReadOnly = Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;
                textBox.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
                textBox.UseSystemPasswordChar = Properties.UseSystemPasswordChar;
                if (Properties.PasswordChar != '\0')
                {
                    textBox.PasswordChar = Properties.PasswordChar;
                }
            }
            finally
            {
                updatingDisplay = false;
            }
        }

        public override void SelectAll() { textBox.SelectAll(); }
        public int SelectionStart { get { return textBox.SelectionStart; } set { textBox.SelectionStart = value; } }
        public int SelectionLength { get { return textBox.SelectionLength; } set { textBox.SelectionLength = value; } }
        public string SelectedText { get { return textBox.SelectedText; } set { textBox.SelectedText = value; } }
        public void DeselectAll() { textBox.SelectionLength = 0; }
        public bool Multiline { get { return textBox.Multiline; } set { textBox.Multiline = value; } }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            textBox.Multiline = true;
            textBox.ScrollBars = ScrollBars.Vertical;
            textBox.AcceptsReturn = true;
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoEdit(); }
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
        public string[] Lines { get { return textBox.Lines; } set { Text = string.Join(Environment.NewLine, value); } }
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
            buttonPanel.Margin = new System.Windows.Forms.Padding(0);
            Controls.Add(buttonPanel);
            Properties.Buttons.CollectionChanged += (s, e) => BuildButtons();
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
                if (!editorButton.Visible)
                {
                    continue;
                }
                Button button = new Button();
                button.Text = string.IsNullOrEmpty(editorButton.Caption) ? ButtonText(editorButton.Kind) : editorButton.Caption;
                button.Enabled = editorButton.Enabled;
                button.Width = Math.Max(22, TextRenderer.MeasureText(button.Text, Font).Width + 8);
                button.Height = 20;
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
                case ButtonPredefines.Delete: return "X";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.OK: return "OK";
                case ButtonPredefines.Close: return "x";
                case ButtonPredefines.Search: return "?";
                case ButtonPredefines.Clear: return "C";
                case ButtonPredefines.Glyph: return "";
                default: return "v";
            }
        }

        protected internal override void UpdateDisplay()
        {
            base.UpdateDisplay();
            if (buttonPanel.Controls.Count != VisibleButtonCount())
            {
                BuildButtons();
            }
        }

        int VisibleButtonCount()
        {
            int n = 0;
            foreach (EditorButton b in Properties.Buttons)
            {
                if (b.Visible)
                {
                    n++;
                }
            }
            return n;
        }

        /// <summary>Raises ButtonPressed and ButtonClick for the button, as a mouse click does.</summary>
        public void PerformClick(EditorButton button)
        {
            ButtonPressedEventArgs e = new ButtonPressedEventArgs(button);
            OnButtonPressed(e);
            OnButtonClick(e);
        }

        protected virtual void OnButtonPressed(ButtonPressedEventArgs e)
        {
            ButtonPressed?.Invoke(this, e);
            Properties.RaiseButtonPressed(this, e);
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
        public event EventHandler Popup;
        public event EventHandler Closed;

        protected override void OnButtonClick(ButtonPressedEventArgs e)
        {
            base.OnButtonClick(e);
            if (e.Button.Kind == ButtonPredefines.Combo || e.Button.Kind == ButtonPredefines.DropDown)
            {
                ShowPopup();
            }
        }

        public virtual void ShowPopup()
        {
            CancelEventArgs e = new CancelEventArgs();
            QueryPopUp?.Invoke(this, e);
            if (!e.Cancel && OpenPopup())
            {
                Popup?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Asks QueryCloseUp; closes the drop-down unless a handler cancels.</summary>
        public virtual void ClosePopup()
        {
            if (!IsPopupOpen)
            {
                return;
            }
            CancelEventArgs e = new CancelEventArgs();
            QueryCloseUp?.Invoke(this, e);
            if (!e.Cancel)
            {
                ClosePopupCore();
                Closed?.Invoke(this, EventArgs.Empty);
            }
        }

        protected virtual bool OpenPopup() { return false; }
        protected virtual void ClosePopupCore() { }
        public virtual bool IsPopupOpen { get { return false; } }
    }

    /// <summary>Shows Properties.PopupControl in a drop-down under the editor.</summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        ToolStripDropDown dropDown;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupContainerEdit(); }
        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }

        protected override bool OpenPopup()
        {
            Control content = Properties.PopupControl;
            if (content == null)
            {
                return false;
            }
            if (dropDown == null)
            {
                dropDown = new ToolStripDropDown();
                dropDown.AutoClose = true;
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
            return true;
        }

        protected override void ClosePopupCore() { dropDown?.Close(ToolStripDropDownCloseReason.CloseCalled); }
        public override bool IsPopupOpen { get { return dropDown != null && dropDown.Visible; } }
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
            Controls.Clear();
            combo.Dock = DockStyle.Fill;
            combo.SelectedIndexChanged += (s, e) => OnComboSelected();
            combo.TextChanged += (s, e) => { if (combo.DropDownStyle != ComboBoxStyle.DropDownList && combo.SelectedIndex < 0) { SetValueFromDisplay(combo.Text); } };
            Forward(combo);
            Controls.Add(combo);
        }

        protected virtual void OnComboSelected() { }
        protected override bool OpenPopup() { combo.DroppedDown = true; return true; }
        protected override void ClosePopupCore() { combo.DroppedDown = false; }
        public override bool IsPopupOpen { get { return combo.DroppedDown; } }
        public override void SelectAll() { combo.SelectAll(); }
    }

    public class ComboBoxEdit : ListHostEdit
    {
        int lastIndex = -1;

        public ComboBoxEdit()
        {
            Properties.Items.Changed += (s, e) => { RefillItems(); };
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public int SelectedIndex
        {
            get { return Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        public object SelectedItem
        {
            get { int i = SelectedIndex; return i >= 0 ? Properties.Items[i] : null; }
            set { EditValue = value; }
        }

        void RefillItems()
        {
            updatingDisplay = true;
            try
            {
                combo.Items.Clear();
                foreach (object item in Properties.Items)
                {
                    combo.Items.Add(item);
                }
            }
            finally
            {
                updatingDisplay = false;
            }
            UpdateDisplay();
        }

        protected override void OnComboSelected()
        {
            if (!updatingDisplay && combo.SelectedIndex >= 0)
            {
                EditValue = Properties.Items[combo.SelectedIndex];
            }
        }

        protected internal override void UpdateDisplay()
        {
            updatingDisplay = true;
            try
            {
                combo.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                combo.Enabled = !Properties.ReadOnly;
                int index = SelectedIndex;
                if (combo.Items.Count != Properties.Items.Count)
                {
                    combo.Items.Clear();
                    foreach (object item in Properties.Items)
                    {
                        combo.Items.Add(item);
                    }
                }
                combo.SelectedIndex = index < combo.Items.Count ? index : -1;
                if (index < 0 && combo.DropDownStyle != ComboBoxStyle.DropDownList)
                {
                    combo.Text = Text;
                }
            }
            finally
            {
                updatingDisplay = false;
            }
        }

        protected override void OnEditValueChanged(EventArgs e)
        {
            base.OnEditValueChanged(e);
            int index = SelectedIndex;
            if (index != lastIndex)
            {
                lastIndex = index;
                SelectedIndexChanged?.Invoke(this, e);
                Properties.RaiseSelectedIndexChanged(this, e);
            }
            SelectedValueChanged?.Invoke(this, e);
        }
    }

    public class ImageComboBoxEdit : ComboBoxEdit
    {
    }

    /// <summary>Drop-down list over Properties.DataSource; EditValue is the ValueMember of the chosen row.</summary>
    public class LookUpEdit : ListHostEdit
    {
        CurrencyManager manager;
        object boundSource;

        public LookUpEdit()
        {
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEdit(); }
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }

        public event EventHandler SelectedIndexChanged;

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
            if (!ReferenceEquals(boundSource, source) || manager == null)
            {
                boundSource = source;
                manager = (CurrencyManager)BindingContext[source];
            }
            return manager.List;
        }

        object ValueOf(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member))
            {
                return row;
            }
            PropertyDescriptor pd = manager != null ? manager.GetItemProperties().Find(member, true) : TypeDescriptor.GetProperties(row).Find(member, true);
            return pd != null ? pd.GetValue(row) : null;
        }

        /// <summary>Index of the row whose ValueMember equals EditValue, or -1.</summary>
        public int ItemIndex
        {
            get
            {
                IList rows = Rows();
                if (rows == null || EditValue == null)
                {
                    return -1;
                }
                for (int i = 0; i < rows.Count; i++)
                {
                    if (Equals(ValueOf(rows[i], Properties.ValueMember), EditValue))
                    {
                        return i;
                    }
                }
                return -1;
            }
            set
            {
                IList rows = Rows();
                EditValue = rows != null && value >= 0 && value < rows.Count ? ValueOf(rows[value], Properties.ValueMember) : null;
            }
        }

        public object GetSelectedDataRow()
        {
            int i = ItemIndex;
            return i >= 0 ? Rows()[i] : null;
        }

        public object GetColumnValue(string fieldName)
        {
            object row = GetSelectedDataRow();
            return row == null ? null : ValueOf(row, fieldName);
        }

        public override string Text
        {
            get
            {
                object row = GetSelectedDataRow();
                if (row == null)
                {
                    return EditValue == null ? string.Empty : Properties.NullText ?? string.Empty;
                }
                return Convert.ToString(ValueOf(row, Properties.DisplayMember));
            }
            set
            {
                IList rows = Rows();
                if (rows != null)
                {
                    for (int i = 0; i < rows.Count; i++)
                    {
                        if (Convert.ToString(ValueOf(rows[i], Properties.DisplayMember)) == value)
                        {
                            ItemIndex = i;
                            return;
                        }
                    }
                }
            }
        }

        protected override void OnComboSelected()
        {
            if (!updatingDisplay && combo.SelectedIndex >= 0)
            {
                ItemIndex = combo.SelectedIndex;
            }
        }

        protected internal override void UpdateDisplay()
        {
            updatingDisplay = true;
            try
            {
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                combo.Enabled = !Properties.ReadOnly;
                combo.Items.Clear();
                IList rows = Rows();
                if (rows != null)
                {
                    foreach (object row in rows)
                    {
                        combo.Items.Add(Convert.ToString(ValueOf(row, Properties.DisplayMember)));
                    }
                }
                int index = ItemIndex;
                combo.SelectedIndex = index < combo.Items.Count ? index : -1;
            }
            finally
            {
                updatingDisplay = false;
            }
        }

        protected override void OnEditValueChanged(EventArgs e)
        {
            base.OnEditValueChanged(e);
            SelectedIndexChanged?.Invoke(this, e);
        }

        public override void ShowPopup()
        {
            UpdateDisplay();
            base.ShowPopup();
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
            Properties.CaptionChanged += (s, e) => checkBox.Text = Properties.Caption;
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckEdit(); }
        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        public bool Checked
        {
            get { return EditValue is bool && (bool)EditValue; }
            set { EditValue = value; }
        }

        public CheckState CheckState
        {
            get { return Checked ? CheckState.Checked : CheckState.Unchecked; }
            set { Checked = value == CheckState.Checked; }
        }

        public override string Text
        {
            get { return Properties.Caption; }
            set { Properties.Caption = value; }
        }

        protected internal override void UpdateDisplay()
        {
            updatingDisplay = true;
            try
            {
                checkBox.Checked = Checked;
                checkBox.Text = Properties.Caption;
                checkBox.AutoCheck = !Properties.ReadOnly;
            }
            finally
            {
                updatingDisplay = false;
            }
        }

        protected override void OnEditValueChanged(EventArgs e)
        {
            base.OnEditValueChanged(e);
            CheckedChanged?.Invoke(this, e);
            CheckStateChanged?.Invoke(this, e);
            Properties.RaiseCheckedChanged(this, e);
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
                rb.Enabled = Properties.Items[i].Enabled;
                rb.CheckedChanged += (s, e) => { if (rb.Checked && !updatingDisplay) { SelectedIndex = index; } };
                panel.Controls.Add(rb);
            }
            UpdateDisplay();
        }

        protected internal override void UpdateDisplay()
        {
            updatingDisplay = true;
            try
            {
                int index = SelectedIndex;
                for (int i = 0; i < panel.Controls.Count; i++)
                {
                    ((RadioButton)panel.Controls[i]).Checked = i == index;
                }
            }
            finally
            {
                updatingDisplay = false;
            }
        }

        protected override void OnEditValueChanged(EventArgs e)
        {
            base.OnEditValueChanged(e);
            int index = SelectedIndex;
            if (index != lastIndex)
            {
                lastIndex = index;
                SelectedIndexChanged?.Invoke(this, e);
                Properties.RaiseSelectedIndexChanged(this, e);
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
            object value = EditValue;
            if (value is byte[])
            {
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream((byte[])value))
                {
                    pictureBox.Image = Image.FromStream(ms);
                }
            }
            else
            {
                pictureBox.Image = value as Image;
            }
            switch (Properties.SizeMode)
            {
                case PictureSizeMode.Stretch: pictureBox.SizeMode = PictureBoxSizeMode.StretchImage; break;
                case PictureSizeMode.Zoom:
                case PictureSizeMode.Squeeze: pictureBox.SizeMode = PictureBoxSizeMode.Zoom; break;
                default: pictureBox.SizeMode = PictureBoxSizeMode.CenterImage; break;
            }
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

        public void Increment(int value) { Position += value; }
        public void PerformStep() { Position += Properties.Step; }

        protected internal override void UpdateDisplay()
        {
            bar.Minimum = Properties.Minimum;
            bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Position));
        }
    }

    public class SpinEdit : TextEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }
        public decimal Value
        {
            get { decimal d; return EditValue != null && decimal.TryParse(Convert.ToString(EditValue), out d) ? d : 0m; }
            set { EditValue = value; }
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public class MaskProperties
    {
        public string EditMask { get; set; } = string.Empty;
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
        public bool SaveLiteral { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;
        public bool BeepOnError { get; set; }
        public bool AutoComplete { get; set; }
        public char PlaceHolder { get; set; } = '_';
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Undo, Redo, Delete, Plus, Minus, OK, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, DropDown, Search, Clear, Separator }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze, StretchHorizontal, StretchVertical }
    public enum ProgressViewStyle { Broken, Solid }
    public enum ShowDropDown { Never, SingleClick, DoubleClick }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Combo) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut, SerializableAppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            Kind = kind;
            Caption = caption;
            Width = width;
            Enabled = enabled;
            Visible = visible;
            IsLeft = isLeft;
            ImageLocation = imageLocation;
            Image = image;
            Shortcut = shortcut;
            ToolTip = toolTip;
            Tag = tag;
            SuperTip = superTip;
        }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut, SerializableAppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip)
            : this(kind, caption, width, enabled, visible, isLeft, imageLocation, image, shortcut, appearance, toolTip, tag, superTip, true) { }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = string.Empty;
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public Image Image { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public EditorButtonCollection Collection { get; internal set; }
        public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } }
    }

    public class EditorButtonCollection : CollectionBase
    {
        public event EventHandler CollectionChanged;
        public EditorButton this[int index] { get { return (EditorButton)List[index]; } }
        public int Add(EditorButton button) { return List.Add(button); }
        public void AddRange(EditorButton[] buttons) { foreach (EditorButton b in buttons) { Add(b); } }
        public int IndexOf(EditorButton button) { return List.IndexOf(button); }
        public void Insert(int index, EditorButton button) { List.Insert(index, button); }
        public void Remove(EditorButton button) { List.Remove(button); }
        protected override void OnInsertComplete(int index, object value) { ((EditorButton)value).Collection = this; CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnRemoveComplete(int index, object value) { CollectionChanged?.Invoke(this, EventArgs.Empty); }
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

    public class ConvertEditValueEventArgs : EventArgs
    {
        public object Value { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>Items of a combo box (a CollectionBase, as callers cast it so).</summary>
    public class ComboBoxItemCollection : CollectionBase
    {
        public event EventHandler Changed;
        public object this[int index] { get { return List[index]; } set { List[index] = value; } }
        public int Add(object item) { return List.Add(item); }
        public void AddRange(object[] items) { foreach (object item in items) { List.Add(item); } }
        public void AddRange(ICollection items) { foreach (object item in items) { List.Add(item); } }
        public int IndexOf(object item) { return item == null ? -1 : List.IndexOf(item); }
        public bool Contains(object item) { return List.Contains(item); }
        public void Insert(int index, object item) { List.Insert(index, item); }
        public void Remove(object item) { List.Remove(item); }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        protected override void OnInsertComplete(int index, object value) { Changed?.Invoke(this, EventArgs.Empty); }
        protected override void OnRemoveComplete(int index, object value) { Changed?.Invoke(this, EventArgs.Empty); }
        protected override void OnSetComplete(int index, object oldValue, object newValue) { Changed?.Invoke(this, EventArgs.Empty); }
        protected override void OnClearComplete() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public RadioGroupItem(object value, string description, bool enabled) : this(value, description) { Enabled = enabled; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
    }

    public class RadioGroupItemCollection : CollectionBase
    {
        public event EventHandler Changed;
        public RadioGroupItem this[int index] { get { return (RadioGroupItem)List[index]; } }
        public int Add(RadioGroupItem item) { return List.Add(item); }
        public void AddRange(RadioGroupItem[] items) { foreach (RadioGroupItem item in items) { List.Add(item); } }
        public int GetItemIndexByValue(object value) { for (int i = 0; i < Count; i++) { if (Equals(this[i].Value, value)) { return i; } } return -1; }
        protected override void OnInsertComplete(int index, object value) { Changed?.Invoke(this, EventArgs.Empty); }
        protected override void OnRemoveComplete(int index, object value) { Changed?.Invoke(this, EventArgs.Empty); }
        protected override void OnClearComplete() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class LookUpColumnInfoCollection : CollectionBase
    {
        public LookUpColumnInfo this[int index] { get { return (LookUpColumnInfo)List[index]; } }
        public LookUpColumnInfo this[string fieldName] { get { foreach (LookUpColumnInfo c in List) { if (c.FieldName == fieldName) { return c; } } return null; } }
        public int Add(LookUpColumnInfo column) { return List.Add(column); }
        public void AddRange(LookUpColumnInfo[] columns) { foreach (LookUpColumnInfo c in columns) { List.Add(c); } }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    using DevExpress.XtraEditors.Mask;

    /// <summary>Editor settings; shared by a standalone editor (its Properties) and by grid columns.</summary>
    public class RepositoryItem : Component
    {
        string caption = string.Empty;
        bool readOnly;

        public BaseEdit OwnerEdit { get; internal set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public bool AutoHeight { get; set; } = true;
        public string NullText { get; set; } = string.Empty;
        public bool AllowFocused { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public BorderStyles BorderStyle { get; set; }
        public DefaultBoolean AllowHtmlDraw { get; set; }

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

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event ConvertEditValueEventHandler ParseEditValue;
        public event ConvertEditValueEventHandler FormatEditValue;

        internal void RaiseEditValueChanged(object sender, EventArgs e) { EditValueChanged?.Invoke(sender, e); }
        internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) { EditValueChanging?.Invoke(sender, e); }

        public void BeginUpdate() { }
        public void EndUpdate() { OwnerEdit?.UpdateDisplay(); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = string.Empty;
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();
        public int MaxLength { get; set; }
        public char PasswordChar { get; set; }
        public bool UseSystemPasswordChar { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public TextEditStyles TextEditStyle { get; set; }
        public HorzAlignment HorizontalAlignment { get; set; }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool WordWrap { get; set; } = true;
        public bool AcceptsReturn { get; set; } = true;
        public bool AcceptsTab { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
        }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public BorderStyles ButtonsStyle { get; set; }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) { ButtonClick?.Invoke(sender, e); }
        internal void RaiseButtonPressed(object sender, ButtonPressedEventArgs e) { ButtonPressed?.Invoke(sender, e); }

        /// <summary>Raises ButtonPressed and ButtonClick for a button of this item (used by grid cells).</summary>
        public void PerformButtonClick(object sender, EditorButton button)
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
            Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        }
        public ShowDropDown ShowDropDown { get; set; } = ShowDropDown.SingleClick;
        public Size PopupFormSize { get; set; }
        public Size PopupFormMinSize { get; set; }
        public bool ShowPopupShadow { get; set; }
        public bool CloseOnOuterMouseClick { get; set; } = true;
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public PopupContainerControl PopupControl { get; set; }
        public bool ShowPopupCloseButton { get; set; } = true;
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
        public bool Sorted { get; set; }
        public bool AutoComplete { get; set; } = true;
        public bool ImmediatePopup { get; set; }

        public event EventHandler SelectedIndexChanged;
        internal void RaiseSelectedIndexChanged(object sender, EventArgs e) { SelectedIndexChanged?.Invoke(sender, e); }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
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
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;
        public bool ShowLines { get; set; } = true;
        public int DropDownRows { get; set; } = 7;
        public int PopupWidth { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public BestFitMode BestFitMode { get; set; }
        public SearchMode SearchMode { get; set; }
        public void ForceInitialize() { OwnerEdit?.UpdateDisplay(); }
        public void PopulateColumns() { }
    }

    public enum BestFitMode { None, BestFit, BestFitResizePopup }
    public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter, AutoSearch }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public event EventHandler CheckedChanged;
        internal void RaiseCheckedChanged(object sender, EventArgs e) { CheckedChanged?.Invoke(sender, e); }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }
        public bool AllowGrayed { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get; set; }
        public event EventHandler SelectedIndexChanged;
        internal void RaiseSelectedIndexChanged(object sender, EventArgs e) { SelectedIndexChanged?.Invoke(sender, e); }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureSizeMode SizeMode { get; set; }
        public bool ShowMenu { get; set; } = true;
        public HorzAlignment PictureAlignment { get; set; }
        public Image ErrorImage { get; set; }
        public Image InitialImage { get; set; }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Step { get; set; } = 10;
        public bool ShowTitle { get; set; }
        public bool PercentView { get; set; } = true;
        public ProgressViewStyle ProgressViewStyle { get; set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1m;
        public bool IsFloatValue { get; set; } = true;
        public event SpinEventHandler Spin;
        internal void RaiseSpin(object sender, SpinEventArgs e) { Spin?.Invoke(sender, e); }
    }

    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index] { get { return (RepositoryItem)List[index]; } }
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
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }
    public enum ConditionOperator { None, Equals, NotEquals, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, BeginsWith, EndsWith, Contains, NotContains, Like, NotLike, IsBlank, IsNotBlank, AnyOf, NotAnyOf }
    public enum CompareControlOperator { None, Equals, NotEquals, Less, Greater, GreaterOrEqual, LessOrEqual }
    public enum ValidationMode { Default, Manual, Auto }

    /// <summary>A validation rule: Validate tells whether the control's value is valid.</summary>
    public abstract class ValidationRuleBase
    {
        public string ErrorText { get; set; } = string.Empty;
        public ErrorType ErrorType { get; set; } = ErrorType.Default;
        public abstract bool Validate(Control control, object value);
    }

    public class ValidationRule : ValidationRuleBase
    {
        public override bool Validate(Control control, object value) { return true; }
    }

    public class ConditionValidationRule : ValidationRule
    {
        public ConditionValidationRule() { }
        public ConditionValidationRule(string name, ConditionOperator conditionOperator) { ConditionOperator = conditionOperator; }
        public ConditionValidationRule(string name, ConditionOperator conditionOperator, object value1) : this(name, conditionOperator) { Value1 = value1; }
        public ConditionValidationRule(string name, ConditionOperator conditionOperator, object value1, object value2) : this(name, conditionOperator, value1) { Value2 = value2; }

        public ConditionOperator ConditionOperator { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public bool CaseSensitive { get; set; }

        public override bool Validate(Control control, object value)
        {
            string text = value == null || value is DBNull ? string.Empty : Convert.ToString(value);
            string v1 = Convert.ToString(Value1);
            StringComparison cmp = CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            switch (ConditionOperator)
            {
                case ConditionOperator.IsBlank: return text.Length == 0;
                case ConditionOperator.IsNotBlank: return text.Trim().Length != 0;
                case ConditionOperator.Equals: return Compare(value, Value1) == 0;
                case ConditionOperator.NotEquals: return Compare(value, Value1) != 0;
                case ConditionOperator.Less: return Compare(value, Value1) < 0;
                case ConditionOperator.Greater: return Compare(value, Value1) > 0;
                case ConditionOperator.LessOrEqual: return Compare(value, Value1) <= 0;
                case ConditionOperator.GreaterOrEqual: return Compare(value, Value1) >= 0;
                case ConditionOperator.Between: return Compare(value, Value1) >= 0 && Compare(value, Value2) <= 0;
                case ConditionOperator.NotBetween: return Compare(value, Value1) < 0 || Compare(value, Value2) > 0;
                case ConditionOperator.BeginsWith: return text.StartsWith(v1, cmp);
                case ConditionOperator.EndsWith: return text.EndsWith(v1, cmp);
                case ConditionOperator.Contains: return text.IndexOf(v1, cmp) >= 0;
                case ConditionOperator.NotContains: return text.IndexOf(v1, cmp) < 0;
                default: return true;
            }
        }

        internal static int Compare(object a, object b)
        {
            double da, db;
            if (double.TryParse(Convert.ToString(a), out da) && double.TryParse(Convert.ToString(b), out db))
            {
                return da.CompareTo(db);
            }
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
        }
    }

    public class CompareAgainstControlValidationRule : ValidationRule
    {
        public Control Control { get; set; }
        public CompareControlOperator CompareControlOperator { get; set; }
        public bool CaseSensitive { get; set; }

        public override bool Validate(Control control, object value)
        {
            if (Control == null)
            {
                return true;
            }
            object other = Control is BaseEdit ? ((BaseEdit)Control).EditValue : Control.Text;
            int c = CaseSensitive || !(value is string) ? ConditionValidationRule.Compare(value, other) : string.Compare(Convert.ToString(value), Convert.ToString(other), StringComparison.CurrentCultureIgnoreCase);
            switch (CompareControlOperator)
            {
                case CompareControlOperator.Equals: return c == 0;
                case CompareControlOperator.NotEquals: return c != 0;
                case CompareControlOperator.Less: return c < 0;
                case CompareControlOperator.Greater: return c > 0;
                case CompareControlOperator.LessOrEqual: return c <= 0;
                case CompareControlOperator.GreaterOrEqual: return c >= 0;
                default: return true;
            }
        }
    }

    /// <summary>Shows error texts next to controls (a WinForms ErrorProvider underneath).</summary>
    public class DXErrorProvider : Component
    {
        readonly ErrorProvider provider = new ErrorProvider();
        readonly Dictionary<Control, KeyValuePair<string, ErrorType>> errors = new Dictionary<Control, KeyValuePair<string, ErrorType>>();

        public DXErrorProvider() { provider.BlinkStyle = ErrorBlinkStyle.NeverBlink; }
        public DXErrorProvider(IContainer container) : this() { container.Add(this); }
        public DXErrorProvider(ContainerControl parentControl) : this() { ContainerControl = parentControl; }

        public ContainerControl ContainerControl { get { return provider.ContainerControl; } set { provider.ContainerControl = value; } }
        public object DataSource { get { return provider.DataSource; } set { provider.DataSource = value; } }
        public bool HasErrors { get { foreach (var e in errors.Values) { if (e.Value != ErrorType.None && !string.IsNullOrEmpty(e.Key)) { return true; } } return false; } }

        public void SetError(Control control, string errorText) { SetError(control, errorText, ErrorType.Default); }

        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            if (string.IsNullOrEmpty(errorText) || errorType == ErrorType.None)
            {
                errors.Remove(control);
                provider.SetError(control, string.Empty);
            }
            else
            {
                errors[control] = new KeyValuePair<string, ErrorType>(errorText, errorType);
                provider.SetError(control, errorText);
            }
            if (control is BaseEdit)
            {
                ((BaseEdit)control).ErrorText = errorText;
            }
        }

        public string GetError(Control control) { KeyValuePair<string, ErrorType> e; return errors.TryGetValue(control, out e) ? e.Key : string.Empty; }
        public ErrorType GetErrorType(Control control) { KeyValuePair<string, ErrorType> e; return errors.TryGetValue(control, out e) ? e.Value : ErrorType.None; }
        public void ClearErrors() { foreach (Control c in new List<Control>(errors.Keys)) { SetError(c, null); } }
        public void UpdateBinding() { }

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
        readonly Dictionary<Control, ValidationRuleBase> rules = new Dictionary<Control, ValidationRuleBase>();
        readonly List<Control> invalid = new List<Control>();

        public DXValidationProvider() { }
        public DXValidationProvider(IContainer container) : base(container) { }

        public ValidationMode ValidationMode { get; set; }

        public event ValidationFailedEventHandler ValidationFailed;
        public event ValidationSucceededEventHandler ValidationSucceeded;

        public void SetValidationRule(Control control, ValidationRuleBase rule)
        {
            if (rule == null)
            {
                rules.Remove(control);
                return;
            }
            bool added = !rules.ContainsKey(control);
            rules[control] = rule;
            if (added)
            {
                control.Validating += (s, e) => { if (ValidationMode == ValidationMode.Auto && rules.ContainsKey(control)) { Validate(control); } };
            }
        }

        public ValidationRuleBase GetValidationRule(Control control) { ValidationRuleBase rule; return rules.TryGetValue(control, out rule) ? rule : null; }

        static object ValueOf(Control control) { return control is BaseEdit ? ((BaseEdit)control).EditValue : control.Text; }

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
            ValidationRuleBase rule;
            if (!rules.TryGetValue(control, out rule))
            {
                return true;
            }
            object value = ValueOf(control);
            bool valid = rule.Validate(control, value);
            invalid.Remove(control);
            if (valid)
            {
                SetError(control, null);
                ValidationSucceeded?.Invoke(this, new ValidationSucceededEventArgs(control, value));
            }
            else
            {
                invalid.Add(control);
                SetError(control, string.IsNullOrEmpty(rule.ErrorText) ? "Invalid value" : rule.ErrorText, rule.ErrorType == ErrorType.None ? ErrorType.Default : rule.ErrorType);
                ValidationFailed?.Invoke(this, new ValidationFailedEventArgs(control, value, rule.ErrorText, rule.ErrorType));
            }
            return valid;
        }

        public IList<Control> GetInvalidControls() { return invalid.AsReadOnly(); }
        public void RemoveControlError(Control control) { invalid.Remove(control); SetError(control, null); }
    }

    public class ValidationSucceededEventArgs : EventArgs
    {
        public ValidationSucceededEventArgs(Control control, object value) { InvalidControl = control; Value = value; }
        public Control InvalidControl { get; }
        public object Value { get; }
    }

    public class ValidationFailedEventArgs : ValidationSucceededEventArgs
    {
        public ValidationFailedEventArgs(Control control, object value, string errorText, ErrorType errorType) : base(control, value) { ErrorText = errorText; ErrorType = errorType; }
        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; }
    }

    public delegate void ValidationSucceededEventHandler(object sender, ValidationSucceededEventArgs e);
    public delegate void ValidationFailedEventHandler(object sender, ValidationFailedEventArgs e);
}

