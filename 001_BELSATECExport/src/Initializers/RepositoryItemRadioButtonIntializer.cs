/*
 * Gives a check-box grid column radio-button behaviour within each group. When the editor's value
 * changes, the focused row is set to true and every other data row with the same parent group is
 * set to false. The editor is posted first so the edited value reaches the data source. All writes
 * happen between BeginDataUpdate and EndDataUpdate, and the finally block makes the view resume
 * updating even if a write throws.
 */
namespace EvteRio.Initializers
{
    using System;

    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;

    internal class RepositoryItemRadioButtonIntializer
    {
        private readonly GridView gridView;

        private readonly GridColumn column;

        public RepositoryItemRadioButtonIntializer(
            RepositoryItemCheckEdit checkEdit,
            GridView gridView,
            GridColumn column)
        {
            this.gridView = gridView;
            this.column = column;
            checkEdit.EditValueChanged += this.RepositoryItemCheckEditAuswahlOnEditValueChanged;
        }

        private void RepositoryItemCheckEditAuswahlOnEditValueChanged(
            object sender,
            EventArgs e)
        {
            this.gridView.PostEditor();
            int parentRowHandle = this.gridView.GetParentRowHandle(
                this.gridView.FocusedRowHandle);

            try
            {
                this.gridView.BeginDataUpdate();

                for (int i = 0; i < this.gridView.DataRowCount; i++)
                {
                    if (this.gridView.GetParentRowHandle(
                            i)
                        == parentRowHandle)
                    {
                        // The value written is i == FocusedRowHandle. With focus on row 3 and rows
                        // 2 to 4 in one group, row 3 becomes true and rows 2 and 4 become false.
                        this.gridView.SetRowCellValue(
                            i,
                            this.column,
                            i == this.gridView.FocusedRowHandle);
                    }
                }
            }
            finally
            {
                this.gridView.EndDataUpdate();
            }
        }
    }
}
