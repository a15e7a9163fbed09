using System.Globalization;

namespace ColorText
{
    /// <summary>
    /// The table of index colours: ColorStringConverter asks it whether a colour text is a plain
    /// colour index (0 to 255).
    /// </summary>
    internal class ColorNameTable
    {
        public static readonly ColorNameTable Instance = new ColorNameTable();

        public bool IsColorIndex(string colorText)
        {
            short index;
            return short.TryParse(colorText, NumberStyles.None, CultureInfo.InvariantCulture, out index) && index <= 255;
        }
    }
}
