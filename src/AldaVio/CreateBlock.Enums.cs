using System;
using System.Windows.Forms;

using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.PrimaryObjects;
using VectorDraw.Geometry;
using AldaVio.Equipment_Library;

namespace AldaVio
{
    public partial class CreateBlock : ICreateBlock
    {
        public enum CreateBlockErrors
        {
            /// <summary>
            /// NONE is the first member, so a default-initialised value reads as no error.
            /// </summary>
            NONE,
            EMPTY_BLOCKREF_STRING,
            ERR_UNSPECIFIED
        }

        public enum ShapeScaleModes
        {
            shapeFit,
            shapeSCenter
        }

        /// <summary>
        /// Every accessor below casts its argument and throws InvalidCastException if given the
        /// wrong type.
        /// </summary>
        internal static bool ReadNoSignalTypeDisplay(object displayProperties)
        {
            return ((DisplayPropertyInfo)displayProperties).NoSignalTypeDisplay;
        }

        internal static object GetDataAccess(object workspace)
        {
            return ((Workspace)workspace).DataAccess;
        }

        internal static object GetGlobalSignalTypesCollection(object dataAccess)
        {
            return ((DataAccess)dataAccess).GlobalSignalTypesCollection;
        }

        internal static object LookupRegistryEntry(object text)
        {
            return App.Support.StubHelpers.Echo((string)text);
        }

        internal static object LookupResourceString(object text)
        {
            return ColorText.ColorStringConverter.ParseColor((string)text);
        }

        internal static double GetNudgeVerticalConnectorTextPosition(object displayProperties)
        {
            return ((DisplayPropertyInfo)displayProperties).NudgeVerticalConnectorTextPosition;
        }

        internal static double GetBodyWidth(object displayProperties)
        {
            return ((DisplayPropertyInfo)displayProperties).BodyWidth;
        }

        internal static object GetShapePath(object displayProperties)
        {
            return ((DisplayPropertyInfo)displayProperties).ShapePath;
        }

        internal static object FormatText(object format, object argument)
        {
            return string.Format((string)format, argument);
        }

        internal static TerminalMergeModes GetTerminalMergeMode(object displayProperties)
        {
            return ((DisplayPropertyInfo)displayProperties).TerminalMergeMode;
        }

        internal static ImageDisplayModes GetImageDisplayMode(object displayProperties)
        {
            return ((DisplayPropertyInfo)displayProperties).ImageDisplayMode;
        }

        internal static object ResolveFullSupportPath(object helpers, object supportPath)
        {
            return ((EquipmentLibraryHelpers)helpers).FullPathFromSupportPath((string)supportPath);
        }

        internal static double GetImageScaleFactor(object displayProperties)
        {
            return ((DisplayPropertyInfo)displayProperties).ImageScaleFactor;
        }

        internal static ImagePositions GetImagePosition(object displayProperties)
        {
            return ((DisplayPropertyInfo)displayProperties).ImagePosition;
        }

        /// <summary>
        /// ToUpper uses the current culture, so results can differ between machines with different
        /// language settings.
        /// </summary>
        internal static object ToUpperText(object text)
        {
            return ((string)text).ToUpper();
        }

        internal static object GetBodyColor(object displayProperties)
        {
            return ((DisplayPropertyInfo)displayProperties).BodyColor;
        }

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer, with ties going to the even one, so 2.5
        /// gives 2 and 3.5 gives 4. A value outside the Int32 range throws OverflowException.
        /// </summary>
        internal static int ConvertDoubleToInt(double value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// A double beyond the float range becomes infinity, and digits beyond float precision are
        /// lost.
        /// </summary>
        internal static float ConvertDoubleToFloat(double value)
        {
            return Convert.ToSingle(value);
        }

        /// <summary>
        /// This rounds the same way as the double overload, ties to even, so 1.5f gives 2 and 0.5f
        /// gives 0.
        /// </summary>
        internal static int ConvertFloatToInt(float value)
        {
            return Convert.ToInt32(value);
        }

        internal static object GetDescriptorLocations(object displayProperties)
        {
            return ((DisplayPropertyInfo)displayProperties).DescriptorLocations;
        }

        /// <summary>
        /// If separators is null or an empty array, Split breaks the text on whitespace instead.
        /// Adjacent separators produce empty entries.
        /// </summary>
        internal static object SplitByCharacters(object text, object separators)
        {
            return ((string)text).Split((char[])separators);
        }

        /// <summary>
        /// Returns -1 when the character is absent, so callers must check before using the result
        /// as an index.
        /// </summary>
        internal static int FindLastIndexOfChar(object text, char character)
        {
            return ((string)text).LastIndexOf(character);
        }

        /// <summary>
        /// A null string yields 0. Non-numeric text throws FormatException, and out-of-range text
        /// throws OverflowException.
        /// </summary>
        internal static int ParseInt(object text)
        {
            return Convert.ToInt32((string)text);
        }
    }
}
