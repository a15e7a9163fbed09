using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace AldaVio
{
    /// <summary>
    /// The bar manager of the library window. When the window closes, Init records the
    /// window's bounds under its name, so the next start (LoadWindowPlacement) opens it there.
    /// </summary>
    public class ucButtonMap : DevExpress.XtraBars.BarManager
    {
        public ucButtonMap(IContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// The setting is stored as "x,y,width,height" in invariant culture, for example
        /// "100,50,800,600", so TryReadPlacement can parse it under any locale.
        /// </summary>
        public void Init(frmEquipmentLibrary library, Workspace workspace)
        {
            // RestoreBounds is used when minimized or maximized, so the normal-state rectangle is
            // stored rather than the maximized one.
            Rectangle bounds = library.WindowState == FormWindowState.Normal ? library.Bounds : library.RestoreBounds;
            SettingsUtilities.SetProjectSetting(SettingsPaths.Application, library.Name,
                string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", bounds.X, bounds.Y, bounds.Width, bounds.Height));
        }

        internal static bool TryReadPlacement(string formName, out Rectangle bounds)
        {
            int x, y, width, height;
            string[] parts = SettingsUtilities.GetProjectSetting(SettingsPaths.Application, formName, string.Empty).Split(',');
            // Assigned first so that every false return leaves bounds Empty.
            bounds = Rectangle.Empty;
            // A missing setting splits into a single part and fails here. Negative x and y pass;
            // only a width or height of zero or less is refused.
            if (parts.Length != 4
                || !int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out x)
                || !int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out y)
                || !int.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out width)
                || !int.TryParse(parts[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out height)
                || width <= 0 || height <= 0)
                return false;
            bounds = new Rectangle(x, y, width, height);
            return true;
        }
    }
}
