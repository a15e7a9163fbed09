/*
 * Static helpers on the form let callers that hold shapes and images only as object set
 * stock-shape and shape-file properties, and fetch embedded library images. Each setter casts its
 * first argument to StockShapesInfo or ShapeFileInfo and assigns one property. Each getter returns
 * a resource from SyroTia.Properties.Resources typed as object. No state is kept here, so the
 * calls can come in any order.
 */
#region Using Directives

using System;
using System.Drawing;
using DevExpress.XtraEditors;

#endregion

// ReSharper disable once CheckNamespace

namespace AldaVio
{
    public partial class frmEquipmentLibrary : XtraForm
    {
        #region "Stock shapes"

        /// <summary>
        /// A first argument of another type throws InvalidCastException, and a null one throws
        /// NullReferenceException. A null image casts to null and clears ShapeImage, while a value
        /// that is not an Image throws InvalidCastException.
        /// </summary>
        internal static void SetShapeImage(object shape, object image)
        {
            ((StockShapesInfo)shape).ShapeImage = (Image)image;
        }

        /// <summary>
        /// The string cast lets null through, so a null value leaves Description null rather than
        /// empty.
        /// </summary>
        internal static void SetDescription(object shape, object value)
        {
            ((StockShapesInfo)shape).Description = (string)value;
        }

        /// <summary>
        /// The number is stored as given, with no range check, so zero or negative values go in
        /// unchanged.
        /// </summary>
        internal static void SetShapeNumber(object shape, int value)
        {
            ((StockShapesInfo)shape).ShapeNumber = value;
        }

        internal static void SetForceCenter(object shape, bool value)
        {
            ((StockShapesInfo)shape).ForceCenter = value;
        }

        /// <summary>
        /// Each tear flag is set on its own, so setting one side leaves the other three as they
        /// were.
        /// </summary>
        internal static void SetTearBottom(object shape, bool value)
        {
            ((StockShapesInfo)shape).TearBottom = value;
        }

        internal static void SetTearLeft(object shape, bool value)
        {
            ((StockShapesInfo)shape).TearLeft = value;
        }

        internal static void SetTearRight(object shape, bool value)
        {
            ((StockShapesInfo)shape).TearRight = value;
        }

        internal static void SetTearTop(object shape, bool value)
        {
            ((StockShapesInfo)shape).TearTop = value;
        }

        /// <summary>
        /// Bulge values are stored as given, and NaN or infinity are not filtered here.
        /// </summary>
        internal static void SetBulgeRight(object shape, double value)
        {
            ((StockShapesInfo)shape).BulgeRight = value;
        }

        internal static void SetBulgeLeft(object shape, double value)
        {
            ((StockShapesInfo)shape).BulgeLeft = value;
        }

        /// <summary>
        /// The same cast rules apply as in SetShapeImage, but the target must be a ShapeFileInfo.
        /// Passing a StockShapesInfo throws InvalidCastException.
        /// </summary>
        internal static void SetShapeFileImage(object shapeFile, object image)
        {
            ((ShapeFileInfo)shapeFile).ShapeImage = (Image)image;
        }

        #endregion

        #region "Images"

        /// <summary>
        /// Each getter reads the resource property on every call and returns it typed as object, so
        /// callers must cast it back before use.
        /// </summary>
        internal static object GetLibraryImage0()
        {
            return SyroTia.Properties.Resources.frmLib_3_il128x1280;
        }

        internal static object GetLibraryImage2()
        {
            return SyroTia.Properties.Resources.frmLib_3_il128x1282;
        }

        internal static object GetLibraryImage3()
        {
            return SyroTia.Properties.Resources.frmLib_3_il128x1283;
        }

        internal static object GetLibraryImage4()
        {
            return SyroTia.Properties.Resources.frmLib_3_il128x1284;
        }

        internal static object GetLibraryImage5()
        {
            return SyroTia.Properties.Resources.frmLib_3_il128x1285;
        }

        internal static object GetLibraryImage7()
        {
            return SyroTia.Properties.Resources.frmLib_3_il128x1287;
        }

        internal static object GetLibraryImage8()
        {
            return SyroTia.Properties.Resources.frmLib_3_il128x1288;
        }

        internal static object GetLibraryImage9()
        {
            return SyroTia.Properties.Resources.frmLib_3_il128x1289;
        }

        internal static object GetLibraryImage10()
        {
            return SyroTia.Properties.Resources.frmLib_3_il128x12810;
        }

        internal static object GetLibraryImage11()
        {
            return SyroTia.Properties.Resources.frmLib_3_il128x12811;
        }

        internal static object GetLibraryImage12()
        {
            return SyroTia.Properties.Resources.frmLib_3_il128x12812;
        }

        internal static object GetLibraryImage13()
        {
            return SyroTia.Properties.Resources.frmLib_3_il128x12813;
        }

        internal static object GetLibraryImage14()
        {
            return SyroTia.Properties.Resources.frmLib_3_il128x12814;
        }

        internal static object GetLibraryImage15()
        {
            return SyroTia.Properties.Resources.frmLib_3_il128x12815;
        }

        /// <summary>
        /// This image comes from its own resource, apart from the numbered series above, so
        /// replacing it leaves those images unchanged.
        /// </summary>
        internal static object GetNoPreviewImage()
        {
            return SyroTia.Properties.Resources.frmLib_3_ilNoPrev0;
        }

        #endregion
    }
}
