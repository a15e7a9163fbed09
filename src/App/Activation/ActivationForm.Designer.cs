using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using AldaVio;

namespace App.Activation
{
	internal partial class ActivationForm : DevExpress.XtraEditors.XtraForm
	{
		private const string ActivationSalt = "<activation-salt>";

		private const string ActivationUrl = "http://activation.example/activation/";

		private const string RegistrationFormName = "frmNetReg";

		private const string LicenseFileName = "\\wclt1.dll";

		private IContainer components;

		private string statusText;

		internal string DefaultMessage;

		internal string DefaultPath;

		internal string InfoMessage;

		internal string ErrorMessage;

		internal string WarningMessage;

		internal string DatabasePath;

		internal string ProductName;

		internal string ProductVersion;

		internal Keys.ActivationResult activationResult;

		private bool isDirty;

		private bool isInitialized;

		public bool isActivated;

		public bool isSaveRequested;

		internal Records.SessionRecord CurrentSettings;

		private System.Windows.Forms.TextBox serialNumberBox;

		private System.Windows.Forms.TextBox UserNameBox;

		private System.Windows.Forms.PictureBox logoPicture;

		private System.Windows.Forms.PictureBox logoPictureBox;

		private System.Windows.Forms.GroupBox activationGroupBox;

		private System.Windows.Forms.GroupBox serialGroup;

		private System.Windows.Forms.GroupBox activationGroup;

		private System.Windows.Forms.CheckBox keepInfoCheck;

		private System.Windows.Forms.TextBox emailBox;

		private System.Windows.Forms.TextBox companyBox;

		private System.Windows.Forms.TextBox CodeBox;

		private System.Windows.Forms.Button submitButton;

		private System.Windows.Forms.Label nameLabel;

		private System.Windows.Forms.Label companyLabel;

		private System.Windows.Forms.Label emailLabel;

		private System.Windows.Forms.Label StatusLabel;

		private System.Windows.Forms.MaskedTextBox codeMaskBox;

		private System.Windows.Forms.ToolTip helpToolTip;

		private DevExpress.XtraEditors.ComboBoxEdit SettingsPathCombo;

		private DevExpress.XtraLayout.LayoutControl layoutControl;

		private DevExpress.XtraLayout.LayoutControlGroup rootGroup;

		private DevExpress.XtraLayout.TabbedControlGroup tabbedGroup;

		private DevExpress.XtraLayout.LayoutControlGroup detailsGroup;

		private DevExpress.XtraLayout.LayoutControlGroup optionsGroup;

		private DevExpress.XtraLayout.LayoutControlItem companyItem;

		private DevExpress.XtraLayout.LayoutControlItem emailItem;

		private DevExpress.XtraEditors.TextEdit ValueEdit;

		private DevExpress.XtraLayout.LayoutControlItem addressItem;

		private DevExpress.XtraLayout.LayoutControlItem faxItem;

		private DevExpress.XtraLayout.LayoutControlGroup activationLayoutGroup;

		private DevExpress.XtraLayout.LayoutControlGroup contactGroup;

		private DevExpress.XtraLayout.LayoutControlItem phoneItem;

		private DevExpress.XtraLayout.LayoutControlItem subscribeItem;

		private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validationProvider;

		private DevExpress.XtraEditors.SimpleButton printButton;

		private DevExpress.XtraEditors.SimpleButton ActionButton;

		private DevExpress.XtraEditors.SimpleButton ResetButton;

		private new DevExpress.XtraEditors.SimpleButton CancelButton;

		private DevExpress.XtraEditors.SimpleButton closeButton;

		private DevExpress.XtraLayout.LayoutControlItem serialItem;

		private DevExpress.XtraLayout.LayoutControlItem nameItem;

		private DevExpress.XtraLayout.LayoutControlItem printItem;

		private DevExpress.XtraLayout.LayoutControlItem fileLayoutItem;

		private DevExpress.XtraEditors.TextEdit NameEdit;

		private DevExpress.XtraLayout.LayoutControlItem keyItem;

		private DevExpress.XtraEditors.MemoEdit MessageMemo;

		private System.Windows.Forms.Timer refreshTimer;

		private DevExpress.XtraEditors.CheckEdit agreeCheckEdit;

		private DevExpress.XtraLayout.LayoutControlItem dateLayoutItem;

		private DevExpress.XtraLayout.EmptySpaceItem spacerItem;

		private DevExpress.XtraLayout.LayoutControlGroup footerGroup;

		private DevExpress.XtraEditors.SimpleButton okButton;

		private DevExpress.XtraLayout.SimpleLabelItem statusLabelItem;

		private DevExpress.XtraLayout.SimpleLabelItem elapsedItem;

		private DevExpress.XtraLayout.SimpleLabelItem noteLabelItem;

		private DevExpress.XtraLayout.LayoutControlItem webItem;

		private DevExpress.XtraLayout.EmptySpaceItem spacerItemTop;

		private DevExpress.XtraLayout.EmptySpaceItem spacerItemBottom;

		private DevExpress.XtraLayout.SimpleLabelItem countItem;

		private DevExpress.XtraLayout.LayoutControlGroup statusGroup;

		private static readonly VistaDB.DDA.IVistaDBDDA database;

		private AldaVio.Workspace workspace;

		private d.ActivationMode activationMode;

		private static System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter;

		private static System.IO.FileStream fileStream;

		private bool isRegistered;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null && !IsStopRequested())
			{
				DisposeObject(this.components);
			}
			base.Dispose(disposing);
		}
	}
}
