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

		private bool stateFlag1;

		private bool stateFlag2;

		public bool isActivated;

		public bool isSaveRequested;

		internal Records.SessionRecord CurrentSettings;

		private System.Windows.Forms.TextBox textBox1;

		private System.Windows.Forms.TextBox textBox2;

		private System.Windows.Forms.PictureBox pictureBox1;

		private System.Windows.Forms.PictureBox pictureBox2;

		private System.Windows.Forms.GroupBox groupBox1;

		private System.Windows.Forms.GroupBox groupBox2;

		private System.Windows.Forms.GroupBox groupBox3;

		private System.Windows.Forms.CheckBox checkBox1;

		private System.Windows.Forms.TextBox textBox3;

		private System.Windows.Forms.TextBox textBox4;

		private System.Windows.Forms.TextBox textBox5;

		private System.Windows.Forms.Button button1;

		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.Label label3;

		private System.Windows.Forms.Label label4;

		private System.Windows.Forms.MaskedTextBox maskedTextBox1;

		private System.Windows.Forms.ToolTip toolTip;

		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;

		private DevExpress.XtraLayout.LayoutControl layoutControl;

		private DevExpress.XtraLayout.LayoutControlGroup layoutRootGroup;

		private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup;

		private DevExpress.XtraLayout.LayoutControlGroup layoutGroup1;

		private DevExpress.XtraLayout.LayoutControlGroup layoutGroup2;

		private DevExpress.XtraLayout.LayoutControlItem layoutItem1;

		private DevExpress.XtraLayout.LayoutControlItem layoutItem2;

		private DevExpress.XtraEditors.TextEdit textEdit1;

		private DevExpress.XtraLayout.LayoutControlItem layoutItem3;

		private DevExpress.XtraLayout.LayoutControlItem layoutItem4;

		private DevExpress.XtraLayout.LayoutControlGroup layoutGroup3;

		private DevExpress.XtraLayout.LayoutControlGroup layoutGroup4;

		private DevExpress.XtraLayout.LayoutControlItem layoutItem5;

		private DevExpress.XtraLayout.LayoutControlItem layoutItem6;

		private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validationProvider;

		private DevExpress.XtraEditors.SimpleButton simpleButton1;

		private DevExpress.XtraEditors.SimpleButton simpleButton2;

		private DevExpress.XtraEditors.SimpleButton simpleButton3;

		private DevExpress.XtraEditors.SimpleButton simpleButton4;

		private DevExpress.XtraEditors.SimpleButton simpleButton5;

		private DevExpress.XtraLayout.LayoutControlItem layoutItem7;

		private DevExpress.XtraLayout.LayoutControlItem layoutItem8;

		private DevExpress.XtraLayout.LayoutControlItem layoutItem9;

		private DevExpress.XtraLayout.LayoutControlItem layoutItem10;

		private DevExpress.XtraEditors.TextEdit textEdit2;

		private DevExpress.XtraLayout.LayoutControlItem layoutItem11;

		private DevExpress.XtraEditors.MemoEdit memoEdit1;

		private System.Windows.Forms.Timer timer;

		private DevExpress.XtraEditors.CheckEdit checkEdit1;

		private DevExpress.XtraLayout.LayoutControlItem layoutItem12;

		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

		private DevExpress.XtraLayout.LayoutControlGroup layoutGroup5;

		private DevExpress.XtraEditors.SimpleButton simpleButton6;

		private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem1;

		private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem2;

		private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem3;

		private DevExpress.XtraLayout.LayoutControlItem layoutItem13;

		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;

		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;

		private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem4;

		private DevExpress.XtraLayout.LayoutControlGroup layoutGroup6;

		private static readonly VistaDB.DDA.IVistaDBDDA database;

		private AldaVio.Workspace workspace;

		private d.ActivationMode activationMode;

		private static System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter;

		private static System.IO.FileStream fileStream;

		private bool stateFlag3;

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
