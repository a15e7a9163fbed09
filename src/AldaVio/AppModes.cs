namespace AldaVio
{
    /// <summary>
    /// The mode the program works in. XL hides the editing tabs of the library window.
    /// </summary>
    public enum AppModes
    {
        Standard,
        XL
    }

    /// <summary>
    /// The settings store a setting is kept in.
    /// </summary>
    public enum SettingsPaths
    {
        Application = 0,
        Configuration
    }
}
