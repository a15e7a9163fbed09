// Stand-in for the VectorDraw CAD engine (document model only, no rendering): the constant sets the program names.
namespace VectorDraw.Professional.Constants
{
    public enum VdConstHorJust
    {
        VdTextHorLeft = 0,
        VdTextHorCenter = 1,
        VdTextHorRight = 2
    }

    public enum VdConstVerJust
    {
        VdTextVerBaseLine = 0,
        VdTextVerBottom = 1,
        VdTextVerCen = 2,
        VdTextVerTop = 3
    }

    public enum VdConstPlineFlag
    {
        PlFlagOPEN = 0,
        PlFlagCLOSE = 1
    }

    public enum VdConstInters
    {
        VdIntOnBothOperands = 0,
        VdIntExtendThis = 1,
        VdIntExtendOther = 2,
        VdIntExtendBoth = 3
    }

    public enum VdConstImg
    {
        VdImageShowImage = 1
    }

    public enum VdConstFill
    {
        VdFillModeNone = 0,
        VdFillModeSolid = 1
    }
}

namespace VectorDraw.Render
{
    public static class RenderSelect
    {
        public enum SelectingMode
        {
            Last = 0,
            All = 1
        }
    }
}
