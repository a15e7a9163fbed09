namespace App.Grid
{
    internal partial class GridPainting
    {
        /// <summary>
        /// Registration hook called by the constructor after the licence bootstrap; nothing is
        /// registered.
        /// </summary>
        internal static void ide(GridPainting painting)
        {
        }
    }
}
