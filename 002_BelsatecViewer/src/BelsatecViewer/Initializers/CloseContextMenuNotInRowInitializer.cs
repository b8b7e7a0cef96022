/*
 * Cancels the grid's context menu when it opens anywhere but over a data row, so its items only
 * appear for a row.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace BelsatecViewer.Initializers;

internal class CloseContextMenuNotInRowInitializer
{
    public CloseContextMenuNotInRowInitializer(GridControl gridControl, GridView gridView)
    {
        gridControl.ContextMenuStrip.Opening += (sender, e) =>
        {
            // MousePosition is in screen coordinates; the hit test needs the grid's client
            // coordinates.
            var pt = gridControl.PointToClient(Control.MousePosition);
            var h = gridView.CalcHitInfo(pt);
            e.Cancel = !h.InRow;
        };
    }
}
