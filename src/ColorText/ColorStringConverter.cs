/*
 * Converts between vdColor values and text: FormatColor writes by-layer and by-block colors as
 * vdColor's own text and other colors as a red, green, blue triple between two resource-table
 * strings, while ParseColor reads comma triples, names or a numeric index back into a vdColor,
 * returning null when nothing matches.
 */
using System;
using System.Linq;
using System.Text;
using VectorDraw.Professional.vdObjects;

namespace ColorText
{
    class ColorStringConverter
    {
        /// <summary>
        /// Convert vdColor Strings Backward and FOrward
        /// </summary>
        /// <param name="sColor"></param>
        /// <returns></returns>
        public static StringBuilder FormatColor(vdColor sColor)
        {
            StringBuilder sSting = new StringBuilder();
            // By-layer and by-block colors are written only as vdColor's text, with no RGB triple.
            if (sColor.ByLayer || sColor.ByBlock)
            {
                sSting.Append(sColor.ToString());
            }
            else
            {
                sSting.Append(ResourceLookup.StringTable.GetString(171468));
                // Example: red 255, green 128, blue 0 gives 255,128,0 between the two resource
                // strings.
                sSting.Append(sColor.Red.ToString());
                sSting.Append(',');
                sSting.Append(sColor.Green.ToString());
                sSting.Append(',');
                sSting.Append(sColor.Blue.ToString());
                sSting.Append(ResourceLookup.StringTable.GetString(171486));
            }
            return sSting;
        }


        public static vdColor ParseColor(string sColor)
        {
            vdColor dictColor = null;
            // Any comma picks the RGB path before the name checks; Convert.ToByte throws on a part
            // that is not a number from 0 to 255, such as 300.
            if (sColor.Contains(','))
            {
                string[] colorParts = sColor.Replace("#", "").Replace("#", "").Split(',');
                dictColor = new vdColor();
                dictColor.Red = Convert.ToByte(colorParts[0]);
                dictColor.Green = Convert.ToByte(colorParts[1]);
                dictColor.Blue = Convert.ToByte(colorParts[2]);
                return dictColor;
            }

            // Lowercasing makes the name checks ignore case, so ByLayer also matches.
            string lowerColor = sColor.ToLower();
            if (lowerColor == "bylayer" || lowerColor.StartsWith(ResourceLookup.StringTable.GetString(171522)))
            {
                dictColor = new vdColor();
                dictColor.ByLayer = true;
            }
            else if (lowerColor == "byblock")
            {
                dictColor = new vdColor();
                dictColor.ByBlock = true;
            }
            else if (lowerColor == ResourceLookup.StringTable.GetString(171552))
            {
                // This match returns a new vdColor with no fields set.
                dictColor = new vdColor();
            }
            else if (ColorNameTable.Instance.IsColorIndex(sColor)) //Normal Color Index
            {
                short shIndex = 0;
                // Text that passes IsColorIndex but does not parse as a short leaves dictColor
                // null.
                if (short.TryParse(sColor, out shIndex))
                {
                    dictColor = new vdColor();
                    dictColor.ColorIndex = shIndex;
                }
            }

            return dictColor;


        }
    }
}
