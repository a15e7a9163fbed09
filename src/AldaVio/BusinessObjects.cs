namespace AldaVio.BusinessObjects
{
    /// <summary>
    /// Texts of the new equipment wizard.
    /// </summary>
    public static class StringResources
    {
        /// <summary>
        /// Error text for an over-long entry; {0} is the largest length allowed.
        /// </summary>
        public const string DescriptionCannotExceedMessage = "The text cannot be longer than {0} characters";

        /// <summary>
        /// The folder under the support path that holds the equipment block drawings.
        /// </summary>
        public const string WireDbFolderName = "Blocks";
    }

    /// <summary>
    /// Names of the support paths (Paths.GetSupportPath) the wizard reads.
    /// </summary>
    public static class ProjectSettingKeys
    {
        /// <summary>
        /// The general wire support folder, which holds the equipment drawings.
        /// </summary>
        public const string KEY_SUPPORT_PATH = "PathGeneralWire";
    }

    /// <summary>
    /// Gives the window that owns the program's dialogs.
    /// </summary>
    public static class WindowWrapper
    {
        /// <summary>
        /// The program runs without a CAD host, so a form's owner (or the form itself when it
        /// has none) owns its dialogs.
        /// </summary>
        public static System.Windows.Forms.IWin32Window GetCADMainForm(System.Windows.Forms.Form form)
        {
            return form.Owner != null ? form.Owner : form;
        }
    }
}
