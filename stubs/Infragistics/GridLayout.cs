// Stand-in for Infragistics NetAdvantage for WinForms (UltraWinGrid), written from this module's callers:
// the grid's layout, bands, columns, rows, cells, selection, hit testing, event arguments and settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    #region Settings

    public enum UltraGridAction { ExitEditMode }

    public enum Activation { AllowEdit, NoEdit }

    public enum CellClickAction { Default, Edit, EditAndSelectText, RowSelect }

    public enum HeaderClickAction { Default, SortMulti }

    public enum SelectType { Default, None, Single, Extended, SingleAutoDrag }

    public enum SupportDataErrorInfo { Default, None, CellsOnly }

    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }

    public enum ScrollStyle { Deferred, Immediate }

    public enum FilterUIType { Default, FilterRow }

    public enum ColumnStyle { Default, IntegerNonNegative }

    public enum AutoFitStyle { None, ResizeAllColumns }

    public class UltraGridOverride
    {
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public FilterUIType FilterUIType { get; set; }
        public Appearance ActiveCellAppearance { get; set; }
        public Appearance ActiveRowAppearance { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public Appearance CardAreaAppearance { get; set; }
        public Appearance CellAppearance { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public int CellPadding { get; set; }
        public Appearance GroupByRowAppearance { get; set; }
        public Appearance HeaderAppearance { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public Appearance RowAppearance { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public SelectType SelectTypeCell { get; set; }
        public SelectType SelectTypeCol { get; set; }
        public SelectType SelectTypeGroupByRow { get; set; }
        public SelectType SelectTypeRow { get; set; }
        public SupportDataErrorInfo SupportDataErrorInfo { get; set; }
        public Appearance TemplateAddRowAppearance { get; set; }
    }

    public class GroupByBox
    {
        public Appearance Appearance { get; set; }
        public Appearance BandLabelAppearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public Appearance PromptAppearance { get; set; }
    }

    public class RowSelectorImages
    {
        public Image DataChangedImage { get; set; }
    }

    #endregion

    #region Layout, bands and columns

    public class UltraGridLayout
    {
        private readonly UltraGrid grid;
        private AutoFitStyle autoFitStyle;

        internal UltraGridLayout(UltraGrid grid)
        {
            this.grid = grid;
            // The layout always holds exactly one band, even over a DataSet with relations, where
            // Infragistics adds a child band for each relation. Every lookup in this stub goes
            // through Bands[0].
            Bands = new[] { new UltraGridBand(grid) };
            UIElement = new UltraGridUIElement(grid);
        }

        public IReadOnlyList<UltraGridBand> Bands { get; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public UltraGridUIElement UIElement { get; }
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public RowSelectorImages RowSelectorImages { get; } = new RowSelectorImages();
        public Appearance Appearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }

        public AutoFitStyle AutoFitStyle
        {
            get { return autoFitStyle; }
            set
            {
                autoFitStyle = value;
                grid.ApplyLayout();
            }
        }

        // Shows and hides the rows by the filter row's cells.
        public void RefreshFilters()
        {
            grid.ApplyFilters();
        }
    }

    public class UltraGridBand
    {
        internal UltraGridBand(UltraGrid grid)
        {
            Grid = grid;
            SortedColumns = new SortedColumnsCollection(this);
        }

        internal UltraGrid Grid { get; }
        public ColumnsCollection Columns { get; } = new ColumnsCollection();
        public SortedColumnsCollection SortedColumns { get; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();

        // Columns follow the bound list's fields; a column keeps its settings while its key stays.
        internal void SyncColumns()
        {
            PropertyDescriptorCollection properties = (Grid.List as ITypedList)?.GetItemProperties(null);
            if (properties == null)
            {
                return;
            }
            Columns.Items = properties.Cast<PropertyDescriptor>()
                .Select(p => Columns.Find(p.Name) ?? new UltraGridColumn(this, p.Name)).ToList();
            foreach (UltraGridColumn column in Columns)
            {
                column.Apply();
            }
        }
    }

    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        internal List<UltraGridColumn> Items { get; set; } = new List<UltraGridColumn>();

        public UltraGridColumn this[string key]
        {
            get { return Find(key) ?? throw new ArgumentException(key); }
        }

        internal UltraGridColumn Find(string sKey)
        {
            return Items.Find(c => string.Equals(c.Key, sKey, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator<UltraGridColumn> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class SortedColumnsCollection
    {
        private readonly UltraGridBand band;

        internal SortedColumnsCollection(UltraGridBand band)
        {
            this.band = band;
        }

        // Sorts the bound list by that column.
        public UltraGridColumn Add(string key, bool descending)
        {
            IList list = band.Grid.List;
            PropertyDescriptor property = (list as ITypedList)?.GetItemProperties(null).Find(key, true);
            // Sorting here reorders the bound list itself through IBindingList.ApplySort, so the
            // data source's own sort changes, while Infragistics sorts only its own rows. When the
            // list is not an IBindingList, nothing is sorted. When no field has that key, nothing
            // is sorted either, and the column lookup below throws ArgumentException.
            if (list is IBindingList bindingList && property != null)
            {
                bindingList.ApplySort(property, descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
            }
            return band.Columns[key];
        }
    }

    public class ColumnHeader
    {
        private readonly UltraGridColumn column;
        private string caption;

        internal ColumnHeader(UltraGridColumn column)
        {
            this.column = column;
            caption = column.Key;
        }

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                column.Apply();
            }
        }
    }

    public class UltraGridColumn
    {
        private bool hidden;
        private string format;
        private Activation cellActivation;

        internal UltraGridColumn(UltraGridBand band, string key)
        {
            Band = band;
            Key = key;
            Header = new ColumnHeader(this);
        }

        public UltraGridBand Band { get; }
        public string Key { get; }
        public ColumnHeader Header { get; }
        public ColumnStyle Style { get; set; }
        public CellClickAction CellClickAction { get; set; }

        public bool Hidden
        {
            get { return hidden; }
            set
            {
                hidden = value;
                Apply();
            }
        }

        public string Format
        {
            get { return format; }
            set
            {
                format = value;
                Apply();
            }
        }

        // NoEdit (or any but AllowEdit) makes the column read-only.
        public Activation CellActivation
        {
            get { return cellActivation; }
            set
            {
                cellActivation = value;
                Apply();
            }
        }

        // Sizes the column to its content (its share of the width when the columns fill the grid).
        public void PerformAutoResize()
        {
            DataGridViewColumn column = Band.Grid.GridColumn(Key);
            if (column != null)
            {
                int iWidth = column.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true);
                column.FillWeight = Math.Max(iWidth, 1);
                if (Band.Grid.AutoSizeColumnsMode != DataGridViewAutoSizeColumnsMode.Fill)
                {
                    column.Width = iWidth;
                }
            }
        }

        internal void Apply()
        {
            DataGridViewColumn column = Band.Grid.GridColumn(Key);
            if (column != null)
            {
                column.Visible = !hidden;
                column.ReadOnly = cellActivation != Activation.AllowEdit;
                column.DefaultCellStyle.Format = format;
                column.HeaderText = Header.Caption;
            }
        }
    }

    #endregion

    #region Rows and cells

    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly UltraGrid grid;

        internal RowsCollection(UltraGrid grid)
        {
            this.grid = grid;
        }

        public int Count
        {
            get { return grid.List?.Count ?? 0; }
        }

        public UltraGridRow[] GetFilteredInNonGroupByRows()
        {
            return this.Where(r => !r.IsFilteredOut).ToArray();
        }

        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return grid.RowAt(i);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class UltraGridRow
    {
        private readonly int index;

        internal UltraGridRow(UltraGrid grid, DataRowView view, int index)
        {
            Grid = grid;
            View = view;
            this.index = index;
            Cells = new CellsCollection(this);
        }

        internal UltraGrid Grid { get; }
        internal DataRowView View { get; }
        public CellsCollection Cells { get; }

        // The bound DataRowView.
        public object ListObject
        {
            get { return View; }
        }

        public bool IsFilteredOut
        {
            get { return Grid.IsFilteredOut(Index); }
        }

        public int Index
        {
            get { return Grid.RowView(index)?.Row == View.Row ? index : Grid.List.IndexOf(View); }
        }

        internal DataGridViewRow GridRow
        {
            get
            {
                int i = Index;
                DataGridViewRowCollection rows = ((DataGridView)Grid).Rows;
                return i >= 0 && i < rows.Count ? rows[i] : null;
            }
        }

        public bool Selected
        {
            get { return GridRow?.Selected ?? false; }
            set
            {
                DataGridViewRow row = GridRow;
                if (row != null)
                {
                    row.Selected = value;
                }
            }
        }
    }

    public class UltraGridFilterRow : UltraGridRow
    {
        /// <summary>
        /// This filter row has no grid and no bound row. Reading its Index, Selected or
        /// IsFilteredOut, or its Cells by key, therefore ends in a NullReferenceException, unlike
        /// the filter row of Infragistics, which belongs to a band.
        /// </summary>
        internal UltraGridFilterRow() : base(null, null, -1)
        {
        }
    }

    public class CellsCollection
    {
        private readonly UltraGridRow row;

        internal CellsCollection(UltraGridRow row)
        {
            this.row = row;
        }

        public UltraGridCell this[string key]
        {
            // Each read builds a fresh UltraGridCell, so two reads of the same cell give different
            // objects, whereas Infragistics hands back the same cell object each time. An unknown
            // key throws ArgumentException through the columns' indexer.
            get { return new UltraGridCell(row, row.Grid.DisplayLayout.Bands[0].Columns[key]); }
        }
    }

    public class UltraGridCell
    {
        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            Row = row;
            Column = column;
        }

        public UltraGridRow Row { get; }
        public UltraGridColumn Column { get; }

        // Reads and writes the bound row; a change raises AfterCellUpdate.
        public object Value
        {
            get { return Row.View[Column.Key]; }
            set
            {
                object oldValue = Value;
                Row.View.Row[Column.Key] = value ?? DBNull.Value;
                if (!Equals(oldValue, Value))
                {
                    Row.Grid.RaiseAfterCellUpdate(this);
                }
            }
        }
    }

    public class UltraGridFilterCell : UltraGridCell
    {
        internal UltraGridFilterCell(UltraGridColumn column) : base(null, column)
        {
        }
    }

    public class Selected
    {
        internal Selected(UltraGrid grid)
        {
            Rows = new SelectedRowsCollection(grid);
        }

        public SelectedRowsCollection Rows { get; }
    }

    public class SelectedRowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly UltraGrid grid;

        internal SelectedRowsCollection(UltraGrid grid)
        {
            this.grid = grid;
        }

        public int Count
        {
            get { return grid.SelectedRows.Count; }
        }

        public void Clear()
        {
            grid.ClearSelection();
        }

        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            return grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i)
                .Select(grid.RowAt).Where(r => r != null).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    #endregion

    #region Hit testing

    public class UltraGridUIElement : UIElement
    {
        private readonly UltraGrid grid;

        internal UltraGridUIElement(UltraGrid grid) : base(null, grid)
        {
            this.grid = grid;
        }

        // The element under a point in the grid's coordinates: a row's, a column header's, or the grid's own.
        public UIElement ElementFromPoint(Point point)
        {
            DataGridView.HitTestInfo hit = grid.HitTest(point.X, point.Y);
            if (hit.Type == DataGridViewHitTestType.ColumnHeader)
            {
                UltraGridColumn column = grid.DisplayLayout.Bands[0].Columns.Find(grid.Columns[hit.ColumnIndex].DataPropertyName);
                return new UIElement(new HeaderUIElement(this, column), column);
            }
            UltraGridRow row = grid.RowAt(hit.RowIndex);
            return row == null ? this : new UIElement(this, row);
        }
    }

    public class HeaderUIElement : UIElement
    {
        internal HeaderUIElement(UIElement parent, UltraGridColumn column) : base(parent, column)
        {
        }
    }

    #endregion

    #region Events

    public delegate void CellEventHandler(object sender, CellEventArgs e);

    public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);

    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);

    public delegate void AfterRowFilterChangedEventHandler(object sender, AfterRowFilterChangedEventArgs e);

    public delegate void BandEventHandler(object sender, BandEventArgs e);

    public delegate void CellDataErrorEventHandler(object sender, CellDataErrorEventArgs e);

    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

    public class CellEventArgs : EventArgs
    {
        public UltraGridCell Cell { get; internal set; }
    }

    /// <summary>
    /// This args class and the empty ones after it carry no data here. In Infragistics,
    /// DoubleClickRowEventArgs names the clicked row and BandEventArgs names the band, so in this
    /// stub handlers cannot read those from their arguments.
    /// </summary>
    public class DoubleClickRowEventArgs : EventArgs
    {
    }

    public class AfterSelectChangeEventArgs : EventArgs
    {
    }

    public class AfterRowFilterChangedEventArgs : EventArgs
    {
    }

    public class BandEventArgs : EventArgs
    {
    }

    public class CellDataErrorEventArgs : EventArgs
    {
        public bool RaiseErrorEvent { get; set; } = true;
    }

    public class InitializeLayoutEventArgs : EventArgs
    {
        public UltraGridLayout Layout { get; internal set; }
    }

    #endregion
}
