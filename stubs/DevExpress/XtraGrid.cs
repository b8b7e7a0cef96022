// Stand-in for the DevExpress WinForms suite: the grid (GridControl, GridView, columns) on a DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        private object dataSource;
        private IBindingList boundList;
        private string columnsKey;

        public new event EventHandler DataSourceChanged;

        public BaseView MainView { get; set; }
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        internal List<object> Items { get; private set; } = new List<object>();
        internal GridView View => (GridView)MainView;

        public GridControl()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AllowUserToOrderColumns = true;
            AutoGenerateColumns = false;
            // The whole grid is read-only in this stub, so text cells are never edited in place
            // and only check-box cells change, through OnCellMouseClick; DevExpress lets users
            // edit cells in place while OptionsBehavior.Editable is true.
            ReadOnly = true;
            RowHeadersVisible = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
            CellMouseClick += OnCellMouseClick;
            CellMouseDown += (_, e) =>
            {
                if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && !Rows[e.RowIndex].Selected)
                    View.FocusedRowHandle = e.RowIndex;
            };
            CellPainting += PaintRadioCell;
            CellFormatting += (_, e) =>
            {
                if (e.Value is string text)
                    e.Value = text.Replace("&", "&&");
            };
        }

        public new object DataSource
        {
            get => dataSource;
            set
            {
                if (boundList != null)
                    boundList.ListChanged -= OnListChanged;
                dataSource = value;
                ItemProperties = value == null ? new PropertyDescriptorCollection(null) : ListBindingHelper.GetListItemProperties(value);
                boundList = value as IBindingList;
                if (boundList != null)
                    boundList.ListChanged += OnListChanged;
                DataSourceChanged?.Invoke(this, EventArgs.Empty);
                RefreshDataSource();
            }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < Rows.Count)
                UpdateRow(e.NewIndex);
            else
                RefreshDataSource();
        }

        // The item type's properties, read once for each data source rather than for every cell.
        internal PropertyDescriptorCollection ItemProperties { get; private set; } = new PropertyDescriptorCollection(null);

        internal PropertyDescriptor Property(object item, string fieldName) =>
            ItemProperties.Find(fieldName, false) ?? TypeDescriptor.GetProperties(item).Find(fieldName, false);

        public void RefreshDataSource()
        {
            if (View == null || View.UpdateLocked)
                return;
            Items = (dataSource as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
            BuildColumns();
            Rows.Clear();
            for (var i = 0; i < Items.Count; i++)
            {
                Rows.Add();
                UpdateRow(i);
            }
        }

        internal void RebuildColumns()
        {
            columnsKey = null;
            RefreshDataSource();
        }

        private void BuildColumns()
        {
            var view = View;
            if (view.Columns.Count == 0 && view.OptionsBehavior.AutoPopulateColumns)
                foreach (PropertyDescriptor property in ItemProperties)
                    view.Columns.Add(new GridColumn { FieldName = property.Name, Caption = property.Name, Visible = true, VisibleIndex = view.Columns.Count });
            MultiSelect = view.OptionsSelection.MultiSelect;
            var visible = view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            var key = string.Join("|", visible.Select(c => c.FieldName + c.Width));
            if (key == columnsKey)
                return;
            columnsKey = key;
            Columns.Clear();
            foreach (var column in visible)
            {
                var property = ItemProperties.Find(column.FieldName, false);
                DataGridViewColumn gridColumn = column.ColumnEdit is RepositoryItemCheckEdit || column.ColumnEdit == null && property?.PropertyType == typeof(bool)
                    ? new DataGridViewCheckBoxColumn()
                    : new DataGridViewTextBoxColumn();
                gridColumn.HeaderText = column.Caption ?? column.FieldName;
                gridColumn.Name = column.FieldName;
                gridColumn.Tag = column;
                // Header clicks never sort in this stub, whereas DevExpress grid columns sort on a
                // header click by default.
                gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                if (column.Width > 0)
                    gridColumn.Width = column.Width;
                Columns.Add(gridColumn);
            }
            AutoSizeColumnsMode = view.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
        }

        internal void UpdateRow(int rowIndex)
        {
            var item = Items[rowIndex];
            foreach (DataGridViewColumn gridColumn in Columns)
            {
                var column = (GridColumn)gridColumn.Tag;
                var value = Property(item, column.FieldName)?.GetValue(item);
                Rows[rowIndex].Cells[gridColumn.Index].Value = gridColumn is DataGridViewCheckBoxColumn
                    ? value is true
                    : column.ColumnEdit is RepositoryItemTextEdit textEdit ? textEdit.DisplayFormat.GetDisplayText(value) : (object)Convert.ToString(value);
            }
        }

        private void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.Button != MouseButtons.Left || !(Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn))
                return;
            var column = (GridColumn)Columns[e.ColumnIndex].Tag;
            var item = Items[e.RowIndex];
            var property = Property(item, column.FieldName);
            if (column.OptionsColumn.ReadOnly || !View.OptionsBehavior.Editable || View.OptionsBehavior.ReadOnly || property == null || property.IsReadOnly)
                return;
            View.FocusedRowHandle = e.RowIndex;
            property.SetValue(item, !(property.GetValue(item) is true));
            UpdateRow(e.RowIndex);
            (column.ColumnEdit as RepositoryItemCheckEdit)?.RaiseEditValueChanged();
        }

        private void PaintRadioCell(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(Columns[e.ColumnIndex].Tag is GridColumn { ColumnEdit: RepositoryItemCheckEdit { CheckBoxOptions: { Style: CheckBoxStyle.Radio } } }))
                return;
            e.PaintBackground(e.CellBounds, true);
            var bounds = new Rectangle(e.CellBounds.X + (e.CellBounds.Width - 13) / 2, e.CellBounds.Y + (e.CellBounds.Height - 13) / 2, 13, 13);
            ControlPaint.DrawRadioButton(e.Graphics, bounds, e.Value is true ? ButtonState.Checked : ButtonState.Normal);
            e.Handled = true;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
    }

    public class OptionsColumn
    {
        public bool ReadOnly { get; set; }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        public void AddRange(IEnumerable<GridColumn> columns)
        {
            foreach (var column in columns)
                Add(column);
        }
    }

    public class GridColumnSortInfo
    {
        /// <summary>
        /// Both arguments are dropped, so entries added to GridView.SortInfo never order the rows
        /// here, unlike DevExpress, which sorts the view by them.
        /// </summary>
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridBestFitMode
    {
        Default,
        Fast,
        Full,
    }

    public class GridView : BaseView
    {
        private int updateLock;

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public List<GridColumnSortInfo> SortInfo { get; } = new List<GridColumnSortInfo>();
        public int GroupCount { get; set; }
        public OptionsView OptionsView { get; } = new OptionsView();
        public OptionsBehavior OptionsBehavior { get; } = new OptionsBehavior();
        public OptionsSelection OptionsSelection { get; } = new OptionsSelection();
        internal bool UpdateLocked => updateLock > 0;

        public int DataRowCount => GridControl.Items.Count;

        public int FocusedRowHandle
        {
            get => GridControl.CurrentCell?.RowIndex ?? -1;
            set
            {
                if (value >= 0 && value < GridControl.Rows.Count && GridControl.Columns.Count > 0)
                    GridControl.CurrentCell = GridControl.Rows[value].Cells[0];
            }
        }

        /// <summary>
        /// A row handle is just the list index in this stub, since rows are never sorted or
        /// grouped; in DevExpress the two differ once the view is sorted, filtered or grouped.
        /// </summary>
        public int GetRowHandle(int listSourceRowIndex) => listSourceRowIndex;

        /// <summary>
        /// Always -1, as this stub builds no group rows and GroupCount changes nothing; DevExpress
        /// returns the handle of the group row that holds the row.
        /// </summary>
        public int GetParentRowHandle(int rowHandle) => -1;

        public object GetRow(int rowHandle) => rowHandle >= 0 && rowHandle < DataRowCount ? GridControl.Items[rowHandle] : null;

        public object GetFocusedRow() => GetRow(FocusedRowHandle);

        public int[] GetSelectedRows() => GridControl.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();

        public void MakeRowVisible(int rowHandle)
        {
            if (rowHandle >= 0 && rowHandle < GridControl.Rows.Count && !GridControl.Rows[rowHandle].Displayed)
                GridControl.FirstDisplayedScrollingRowIndex = rowHandle;
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            var item = GridControl.Items[rowHandle];
            var property = GridControl.Property(item, column.FieldName);
            property.SetValue(item, Convert.ChangeType(value, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType));
            if (!UpdateLocked)
                GridControl.UpdateRow(rowHandle);
        }

        public bool PostEditor() => GridControl.EndEdit();

        public void BeginDataUpdate() => updateLock++;

        public void EndDataUpdate()
        {
            updateLock--;
            if (updateLock == 0)
                for (var i = 0; i < GridControl.Rows.Count; i++)
                    GridControl.UpdateRow(i);
        }

        public void BestFitColumns()
        {
            if (!OptionsView.ColumnAutoWidth && DataRowCount > 0)
                GridControl.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        public GridHitInfo CalcHitInfo(Point point) => new GridHitInfo(GridControl.HitTest(point.X, point.Y).RowIndex);

        internal void ApplyLayoutFromGrid()
        {
            foreach (DataGridViewColumn gridColumn in GridControl.Columns)
            {
                var column = (GridColumn)gridColumn.Tag;
                column.Width = gridColumn.Width;
                column.VisibleIndex = gridColumn.DisplayIndex;
            }
        }
    }

    public class GridHitInfo
    {
        private readonly int rowIndex;

        public GridHitInfo(int rowIndex)
        {
            this.rowIndex = rowIndex;
        }

        public bool InRow => rowIndex >= 0;
    }

    public class OptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        public GridBestFitMode BestFitMode { get; set; }
    }

    public class OptionsBehavior
    {
        public bool AutoPopulateColumns { get; set; } = true;
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AutoExpandAllGroups { get; set; }
    }

    public class OptionsSelection
    {
        public bool MultiSelect { get; set; }
    }
}
