/*
 * Provides custom painting and editing helpers for a DevExpress grid: one draws a column header's
 * caption vertically, the other copies values from the first selected row into the other selected
 * cells. The constructor runs the license initializer before calling ide.
 */
namespace App.Grid
{
    using System.Runtime.CompilerServices;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    internal partial class GridPainting
    {
        public static void DrawColumnHeader(ColumnHeaderCustomDrawEventArgs e)
        {
            // The caption rectangle is read before the caption is cleared, so the default painter
            // draws only the header background and the text can be redrawn rotated in the same
            // area.
            Rectangle captionRect = e.Info.CaptionRect;
            e.Info.Caption = "";
            e.Painter.DrawObject(e.Info);
            // Without a column, the header keeps only its background.
            if (e.Column == null)
            {
                return;
            }
            Graphics graphics = e.Graphics;
            GraphicsState state = graphics.Save();
            StringFormat format = new StringFormat();
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.FormatFlags |= StringFormatFlags.DirectionVertical;
            graphics.DrawString(e.Column.Caption, e.Appearance.Font, e.Appearance.GetForeBrush(e.Cache), captionRect, format);
            format.Dispose();
            graphics.Restore(state);
        }

        public static void SelectCellsAndRefresh(GridView view)
        {
            int[] selectedRows = view.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0)
            {
                return;
            }
            // The first entry of the selected-row array is the source row, for example with rows 2
            // and 5 selected, a selected Price cell in row 5 receives row 2's Price.
            int rowHandle = selectedRows[0];
            GridCell[] selectedCells = view.GetSelectedCells();
            for (int index = 0; index < selectedCells.Length; index++)
            {
                GridCell cell = selectedCells[index];
                if (rowHandle == cell.RowHandle)
                {
                    continue;
                }
                view.SetRowCellValue(cell.RowHandle, cell.Column, view.GetRowCellValue(rowHandle, cell.Column));
            }
            view.RefreshData();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GridPainting()
        {
            InitializeLicense();
            ide(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeLicense()
        {
            Licensing2.HostBootstrap.SLV0fFIsptsZtjvFft17();
        }
    }
}
