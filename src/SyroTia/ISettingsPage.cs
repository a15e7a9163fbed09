namespace SyroTia
{
    /// <summary>
    /// A page of the settings dialog: it loads its values from the settings store, writes them
    /// back, and writes its factory defaults.
    /// </summary>
    public interface ISettingsPage
    {
        void GetSettings();

        void SaveSettings();

        void RestoreDefaults();
    }
}
