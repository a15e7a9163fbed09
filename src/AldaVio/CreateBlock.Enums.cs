/*
 * Two public enums nested in the partial class CreateBlock, named from outside as
 * CreateBlock.CreateBlockErrors and CreateBlock.ShapeScaleModes.
 */
using System.Windows.Forms;

using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.PrimaryObjects;
using VectorDraw.Geometry;
using GlobalDAL;

namespace AldaVio
{
    public partial class CreateBlock : ICreateBlock
    {
        public enum CreateBlockErrors
        {
            /// <summary>
            /// Value 0, so fields of this type that are never set read as NONE.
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
    }
}
