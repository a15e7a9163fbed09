using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Text;
using VectorDraw.Professional.vdObjects;

namespace AldaVio
{
    /// <summary>
    /// The display settings of an equipment symbol: what CreateBlock reads to draw the block and
    /// what the library window shows in its property grid. ToString gives the serialised form
    /// ("Name=Value;Name=Value", values escaped) that the string constructor reads back; it is
    /// stored in Equipment.DisplayParams and in the project settings.
    /// </summary>
    public class DisplayPropertyInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// String-table ids, not text. Attribute arguments must be constants, and
        /// HiddenCategoryAttribute turns the id into the category name when the grid asks for it.
        /// </summary>
        private const int BodyCategory = 36384;
        private const int DescriptorCategory = 36306;

        /// <summary>
        /// Set by FreezePropertyChangedEvent. Parse also sets it for its own duration and then puts
        /// the earlier value back.
        /// </summary>
        private bool freezePropertyChanged;
        private CreationModes creationMode;
        private MechanicalViewRules mechanicalViewRule;
        private string blockReferecePath;
        private ShapeModes shapeMode;
        private string shapePath;
        private int stockShapeNumber;
        private double bodyWidth;
        private double bodyPenWidth;
        private vdColor bodyColor;
        private double pinSpacing;
        private double pinWidth;
        private double verticalPadding;
        private bool verticallyCenterPins;
        private bool tearTop;
        private bool tearLeftSide;
        private bool tearRightSide;
        private bool tearBottom;
        private double topBulgeFactor;
        private double leftBulgeFactor;
        private double rightBulgeFactor;
        private double bottomBulgeFactor;
        private double textHeight;
        private bool textOutSide;
        private double nudgeVerticalPinTextPosition;
        private double nudgeVerticalConnectorTextPosition;
        private bool noSignalTypeDisplay;
        private TerminalMergeModes terminalMergeMode;
        private ImageDisplayModes imageDisplayMode;
        private double imageScaleFactor;
        private ImagePositions imagePosition;
        private string descriptorLocations;
        private object selectedSymbol;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The defaults, or the values the library window last saved for the user.
        /// </summary>
        public DisplayPropertyInfo(PresetModes mode)
        {
            // Defaults go first, so a saved string that lacks a name or holds an unreadable value
            // leaves that property at its default.
            SetDefaults();
            if (mode == PresetModes.UserValues)
            {
                // With no saved setting the fallback is an empty string, which Parse ignores, so
                // the user preset then equals the defaults.
                Parse(SettingsUtilities.GetProjectSetting<string>(SettingsPaths.Application, ResourceLookup.StringTable.GetString(39860), string.Empty));
            }
        }

        /// <summary>
        /// The defaults overlaid with the values of a string made by ToString; unknown names and
        /// unreadable values keep their defaults.
        /// </summary>
        public DisplayPropertyInfo(string serialized)
        {
            // A null or empty string gives the plain defaults.
            SetDefaults();
            Parse(serialized);
        }

        #region Properties

        [HiddenCategory(BodyCategory)]
        public CreationModes CreationMode
        {
            get { return creationMode; }
            // The window listens for this change under the name it compares with.
            set { creationMode = value; OnPropertyChanged(ResourceLookup.StringTable.GetString(36752)); }
        }

        [HiddenCategory(BodyCategory)]
        public MechanicalViewRules MechanicalViewRule
        {
            get { return mechanicalViewRule; }
            set { mechanicalViewRule = value; OnPropertyChanged("MechanicalViewRule"); }
        }

        [HiddenCategory(BodyCategory)]
        public string BlockReferecePath
        {
            get { return blockReferecePath; }
            set { blockReferecePath = value; OnPropertyChanged("BlockReferecePath"); }
        }

        [HiddenCategory(BodyCategory)]
        public ShapeModes ShapeMode
        {
            get { return shapeMode; }
            set { shapeMode = value; OnPropertyChanged("ShapeMode"); }
        }

        [HiddenCategory(BodyCategory)]
        public string ShapePath
        {
            get { return shapePath; }
            set { shapePath = value; OnPropertyChanged("ShapePath"); }
        }

        [HiddenCategory(BodyCategory)]
        public int StockShapeNumber
        {
            get { return stockShapeNumber; }
            set { stockShapeNumber = value; OnPropertyChanged("StockShapeNumber"); }
        }

        [HiddenCategory(BodyCategory)]
        public double BodyWidth
        {
            get { return bodyWidth; }
            set { bodyWidth = value; OnPropertyChanged("BodyWidth"); }
        }

        [HiddenCategory(BodyCategory)]
        public double BodyPenWidth
        {
            get { return bodyPenWidth; }
            set { bodyPenWidth = value; OnPropertyChanged("BodyPenWidth"); }
        }

        [HiddenCategory(BodyCategory)]
        [HiddenDisplayName(36414)]
        public vdColor BodyColor
        {
            get { return bodyColor; }
            set { bodyColor = value; OnPropertyChanged("BodyColor"); }
        }

        [HiddenCategory(BodyCategory)]
        public double PinSpacing
        {
            get { return pinSpacing; }
            set { pinSpacing = value; OnPropertyChanged("PinSpacing"); }
        }

        [HiddenCategory(BodyCategory)]
        public double PinWidth
        {
            get { return pinWidth; }
            set { pinWidth = value; OnPropertyChanged("PinWidth"); }
        }

        [HiddenCategory(BodyCategory)]
        public double VerticalPadding
        {
            get { return verticalPadding; }
            set { verticalPadding = value; OnPropertyChanged("VerticalPadding"); }
        }

        [HiddenCategory(BodyCategory)]
        public bool VerticallyCenterPins
        {
            get { return verticallyCenterPins; }
            set { verticallyCenterPins = value; OnPropertyChanged("VerticallyCenterPins"); }
        }

        [HiddenCategory(BodyCategory)]
        public bool TearTop
        {
            get { return tearTop; }
            set { tearTop = value; OnPropertyChanged("TearTop"); }
        }

        [HiddenCategory(BodyCategory)]
        public bool TearLeftSide
        {
            get { return tearLeftSide; }
            set { tearLeftSide = value; OnPropertyChanged("TearLeftSide"); }
        }

        [HiddenCategory(BodyCategory)]
        public bool TearRightSide
        {
            get { return tearRightSide; }
            set { tearRightSide = value; OnPropertyChanged("TearRightSide"); }
        }

        [HiddenCategory(BodyCategory)]
        public bool TearBottom
        {
            get { return tearBottom; }
            set { tearBottom = value; OnPropertyChanged("TearBottom"); }
        }

        [HiddenCategory(BodyCategory)]
        public double TopBulgeFactor
        {
            get { return topBulgeFactor; }
            set { topBulgeFactor = value; OnPropertyChanged("TopBulgeFactor"); }
        }

        [HiddenCategory(BodyCategory)]
        public double LeftBulgeFactor
        {
            get { return leftBulgeFactor; }
            set { leftBulgeFactor = value; OnPropertyChanged("LeftBulgeFactor"); }
        }

        [HiddenCategory(BodyCategory)]
        public double RightBulgeFactor
        {
            get { return rightBulgeFactor; }
            set { rightBulgeFactor = value; OnPropertyChanged("RightBulgeFactor"); }
        }

        [HiddenCategory(BodyCategory)]
        public double BottomBulgeFactor
        {
            get { return bottomBulgeFactor; }
            set { bottomBulgeFactor = value; OnPropertyChanged("BottomBulgeFactor"); }
        }

        [HiddenCategory(BodyCategory)]
        public TerminalMergeModes TerminalMergeMode
        {
            get { return terminalMergeMode; }
            set { terminalMergeMode = value; OnPropertyChanged("TerminalMergeMode"); }
        }

        [HiddenCategory(DescriptorCategory)]
        public double TextHeight
        {
            get { return textHeight; }
            set { textHeight = value; OnPropertyChanged("TextHeight"); }
        }

        [HiddenCategory(DescriptorCategory)]
        public bool TextOutSide
        {
            get { return textOutSide; }
            set { textOutSide = value; OnPropertyChanged("TextOutSide"); }
        }

        [HiddenCategory(DescriptorCategory)]
        public double NudgeVerticalPinTextPosition
        {
            get { return nudgeVerticalPinTextPosition; }
            set { nudgeVerticalPinTextPosition = value; OnPropertyChanged("NudgeVerticalPinTextPosition"); }
        }

        [HiddenCategory(DescriptorCategory)]
        public double NudgeVerticalConnectorTextPosition
        {
            get { return nudgeVerticalConnectorTextPosition; }
            set { nudgeVerticalConnectorTextPosition = value; OnPropertyChanged("NudgeVerticalConnectorTextPosition"); }
        }

        [HiddenCategory(DescriptorCategory)]
        public bool NoSignalTypeDisplay
        {
            get { return noSignalTypeDisplay; }
            set { noSignalTypeDisplay = value; OnPropertyChanged("NoSignalTypeDisplay"); }
        }

        [HiddenCategory(DescriptorCategory)]
        public ImageDisplayModes ImageDisplayMode
        {
            get { return imageDisplayMode; }
            set { imageDisplayMode = value; OnPropertyChanged("ImageDisplayMode"); }
        }

        [HiddenCategory(DescriptorCategory)]
        public double ImageScaleFactor
        {
            get { return imageScaleFactor; }
            set { imageScaleFactor = value; OnPropertyChanged("ImageScaleFactor"); }
        }

        [HiddenCategory(DescriptorCategory)]
        public ImagePositions ImagePosition
        {
            get { return imagePosition; }
            set { imagePosition = value; OnPropertyChanged("ImagePosition"); }
        }

        /// <summary>
        /// Twelve '|'-separated "name:value" tokens, read by CreateBlock.ParseDescriptorFields.
        /// </summary>
        [HiddenCategory(DescriptorCategory)]
        [HiddenDisplayName(36336)]
        public string DescriptorLocations
        {
            get { return descriptorLocations; }
            set { descriptorLocations = value; OnPropertyChanged("DescriptorLocations"); }
        }

        /// <summary>
        /// The library symbol (a ShapeLibrary.Symbol) whose notes choose the mechanical builder.
        /// </summary>
        [Browsable(false)]
        public object SelectedSymbol
        {
            get { return selectedSymbol; }
            set { selectedSymbol = value; OnPropertyChanged("SelectedSymbol"); }
        }

        #endregion

        /// <summary>
        /// While frozen, changes raise no PropertyChanged.
        /// </summary>
        public void FreezePropertyChangedEvent(bool freeze)
        {
            freezePropertyChanged = freeze;
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            // Only public writable properties are written, minus SelectedSymbol, which is the same
            // filter Parse applies. Reflection gives no fixed order, which does no harm because
            // Parse looks each pair up by name.
            foreach (PropertyInfo property in GetSerializedProperties())
            {
                object value = property.GetValue(this, null);
                string valueText;
                // A null value, such as a path set to null, writes no pair, so reading the string
                // back leaves that property at its default rather than null.
                if (value == null)
                    continue;
                // vdColor goes through FormatColor. Everything else uses the invariant culture, so
                // 0.15 is always written "0.15" and Parse reads it back the same way whatever the
                // machine culture. Enums come out as names, or as numbers when undefined, and
                // Enum.Parse accepts both.
                if (value is vdColor)
                    valueText = FormatColor((vdColor)value);
                else
                    valueText = Convert.ToString(value, CultureInfo.InvariantCulture);
                if (text.Length != 0)
                    text.Append(';');
                // Escaping keeps a ';' or '=' inside a value from splitting the pair: a path "a;b"
                // is written "a%3Bb". Names are not escaped, since property names hold neither
                // character.
                text.Append(property.Name).Append('=').Append(Uri.EscapeDataString(valueText));
            }
            return text.ToString();
        }

        private void SetDefaults()
        {
            // Fields not set here keep the CLR defaults: the bools are false and both nudges are
            // 0.
            creationMode = CreationModes.FunctionalBlock;
            mechanicalViewRule = MechanicalViewRules.CreateFromDimensionIfNotFound;
            blockReferecePath = string.Empty;
            shapeMode = ShapeModes.SquareBodyTerminal;
            shapePath = string.Empty;
            stockShapeNumber = 0;
            bodyWidth = 3;
            bodyPenWidth = 0;
            bodyColor = new vdColor();
            // The pin rows start one unit below the top (CreateBlock.BuildBlockGraphics), so
            // the spacing is one unit.
            pinSpacing = 1;
            pinWidth = 1;
            verticalPadding = 0.5;
            topBulgeFactor = 0.15;
            leftBulgeFactor = 0.15;
            rightBulgeFactor = 0.15;
            bottomBulgeFactor = 0.15;
            textHeight = 0.2;
            terminalMergeMode = TerminalMergeModes.None;
            imageDisplayMode = ImageDisplayModes.None;
            imageScaleFactor = 1;
            imagePosition = ImagePositions.MiddleCenter;
            descriptorLocations = string.Empty;
        }

        private void Parse(string serialized)
        {
            // Null or empty changes nothing and raises no event.
            if (string.IsNullOrEmpty(serialized))
                return;

            // Frozen so that loading many values raises no PropertyChanged per property. The
            // caller's freeze state is saved and restored rather than cleared.
            bool frozen = freezePropertyChanged;
            freezePropertyChanged = true;
            foreach (string pair in serialized.Split(';'))
            {
                int separator = pair.IndexOf('=');
                // Skips pieces with no '=' or with an empty name, such as the empty piece a
                // trailing ';' leaves. Only the first '=' splits, and the escaped value holds
                // none.
                if (separator <= 0)
                    continue;
                // The lookup is by exact, case-sensitive name, and a name with no matching public
                // property is ignored.
                PropertyInfo property = GetType().GetProperty(pair.Substring(0, separator));
                // SelectedSymbol holds a library object, and ToString never writes it, so it is
                // never read back either.
                if (property == null || !property.CanWrite || property.Name == "SelectedSymbol")
                    continue;
                string valueText = Uri.UnescapeDataString(pair.Substring(separator + 1));
                // Only format, argument and overflow errors are caught, for example "abc" or
                // "99999999999" for StockShapeNumber, or an unknown enum name. For those the
                // property keeps its value and the loop moves on to the next pair.
                try
                {
                    object value;
                    // Colour text goes to ParseColor. Enums are matched case-sensitively by name
                    // or number. The rest, strings included, go through Convert.ChangeType with
                    // the invariant culture.
                    if (property.PropertyType == typeof(vdColor))
                        value = ColorText.ColorStringConverter.ParseColor(valueText);
                    else if (property.PropertyType.IsEnum)
                        value = Enum.Parse(property.PropertyType, valueText);
                    else
                        value = Convert.ChangeType(valueText, property.PropertyType, CultureInfo.InvariantCulture);
                    // A null result leaves the current value in place.
                    if (value != null)
                        property.SetValue(this, value, null);
                }
                catch (FormatException)
                {
                }
                catch (ArgumentException)
                {
                }
                catch (OverflowException)
                {
                }
            }
            // No events were raised for the loaded values, so listeners must re-read the object.
            freezePropertyChanged = frozen;
        }

        private PropertyInfo[] GetSerializedProperties()
        {
            // Public writable properties of the runtime type. Parse repeats this filter inline;
            // keep the two the same so every written pair can be read back.
            return Array.FindAll(GetType().GetProperties(), p => p.CanWrite && p.Name != "SelectedSymbol");
        }

        /// <summary>
        /// Colour text that ColorStringConverter.ParseColor reads back.
        /// </summary>
        private static string FormatColor(vdColor color)
        {
            // Checked in this order: ByLayer wins over ByBlock, and both win over the index. A
            // ColorIndex of 0 or more is written as that number. A negative one falls through to
            // "r,g,b", e.g. "255,128,0".
            if (color.ByLayer)
                return "bylayer";
            if (color.ByBlock)
                return "byblock";
            if (color.ColorIndex >= 0)
                return color.ColorIndex.ToString(CultureInfo.InvariantCulture);
            return color.Red.ToString(CultureInfo.InvariantCulture) + "," + color.Green.ToString(CultureInfo.InvariantCulture) + "," + color.Blue.ToString(CultureInfo.InvariantCulture);
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (freezePropertyChanged)
                return;
            // The local copy means a listener that unsubscribes between the check and the call
            // cannot make the call hit null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// A property-grid category named by a hidden string.
        /// </summary>
        private sealed class HiddenCategoryAttribute : CategoryAttribute
        {
            /// <summary>
            /// CategoryAttribute gets the id as text and hands that text to GetLocalizedString on
            /// the first read of Category, so int.Parse there always gets digits.
            /// </summary>
            public HiddenCategoryAttribute(int id)
                : base(id.ToString(CultureInfo.InvariantCulture))
            {
            }

            protected override string GetLocalizedString(string value)
            {
                return ResourceLookup.StringTable.GetString(int.Parse(value, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// A property-grid row name given by a hidden string.
        /// </summary>
        private sealed class HiddenDisplayNameAttribute : DisplayNameAttribute
        {
            private readonly int id;

            public HiddenDisplayNameAttribute(int id)
            {
                this.id = id;
            }

            /// <summary>
            /// Looked up on every read, unlike the category, which CategoryAttribute resolves once.
            /// </summary>
            public override string DisplayName
            {
                get { return ResourceLookup.StringTable.GetString(id); }
            }
        }
    }
}
