namespace AldaVio
{
    /// <summary>
    /// How the symbol of an equipment is drawn (the creation-mode radio group picks one).
    /// </summary>
    public enum CreationModes
    {
        FunctionalBlock,
        ConceptLowDetail,
        ConceptHighDetail,
        MechanicalFrontElevation,
        MechanicalPlanView,
        MechanicalSideElevation,
        Representation
    }

    /// <summary>
    /// The body outline. The Shapes tab sets StockShape and CreateBlock draws the stock shapes
    /// under SquareBodyTerminal: both names are one value.
    /// </summary>
    public enum ShapeModes
    {
        SquareBodyTerminal,
        StockShape = SquareBodyTerminal,
        MappableTerminal,
        CustomShape
    }

    /// <summary>
    /// Where a mechanical front elevation comes from.
    /// </summary>
    public enum MechanicalViewRules
    {
        ShowDwginPath,
        CreateFromDimensions,
        CreateFromDimensionIfNotFound
    }

    /// <summary>
    /// How the terminals of a mappable shape pair inputs with outputs.
    /// </summary>
    public enum TerminalMergeModes
    {
        None,
        ByRow,
        ByName
    }

    public enum ImageDisplayModes
    {
        None,
        Image,
        DWGIcon
    }

    public enum ImagePositions
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }

    /// <summary>
    /// Starting values of a new DisplayPropertyInfo: the defaults or the user's last values.
    /// </summary>
    public enum PresetModes
    {
        DefaultValues,
        UserValues
    }

    /// <summary>
    /// Sides of a mechanical symbol that get terminal markers.
    /// </summary>
    public enum Sides
    {
        Left,
        Right,
        Both
    }
}
