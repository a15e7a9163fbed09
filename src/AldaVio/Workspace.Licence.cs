using System;
using System.Windows.Forms;
using App.Activation;

namespace AldaVio
{
    /// <summary>
    /// The workspace's licence gate and splash: the main window is chosen by the licence check.
    /// </summary>
    public partial class Workspace
    {
        private Form mainForm;

        /// <summary>
        /// On first read runs the licence check. Activated, or inside the trial: the equipment
        /// library window. Otherwise, or when the check cannot read its profile: the activation
        /// window, so the program shows it and ends when it closes.
        /// </summary>
        public Form MainForm
        {
            get
            {
                if (mainForm == null)
                {
                    mainForm = CheckLicence();
                }
                return mainForm;
            }
        }

        private Form CheckLicence()
        {
            ActivationForm activation = new ActivationForm(this);
            bool passed;
            try
            {
                passed = activation.CheckLicenseStatus();
            }
            catch (Exception)
            {
                return activation;
            }
            // CheckLicenseStatus also returns true once the trial has run out; only isActivated
            // tells a licence apart, and isSaveRequested marks the trial.
            if ((passed && activation.isActivated) || activation.isSaveRequested)
            {
                activation.Dispose();
                return new frmEquipmentLibrary(this);
            }
            return activation;
        }

        /// <summary>
        /// Whether the program was started with <paramref name="name"/> on its command line.
        /// </summary>
        public bool Ye(string name)
        {
            return Array.FindIndex(CommandLineArgs, arg => string.Equals(arg, name, StringComparison.OrdinalIgnoreCase)) >= 0;
        }

        /// <summary>
        /// Loads the library data behind the splash window, which shows the progress and closes
        /// when the data is in.
        /// </summary>
        private void LoadBehindSplash()
        {
            frmSplash splash = new frmSplash(this);
            splash.Show();
            // Lets the window map and paint before the loading blocks the message loop.
            Application.DoEvents();
            splash.ShowMessage(null);
            splash.SetProgress(ResourceLookup.StringTable.GetString(29282), 0);
            OpenLibraryData();
            splash.ResetProgress();
        }
    }
}
