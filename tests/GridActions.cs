using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace MassScheduling.Scheduling.Tests
{
    /// <summary>
    /// What a user does with the mouse on a grid, sent through the grid's own event handling.
    /// </summary>
    public static class GridActions
    {
        public static int RowOf(UltraGrid grid, string sKey, decimal dValue)
        {
            return grid.Rows.ToList().FindIndex(r => r.Cells[sKey].Value is decimal && (decimal)r.Cells[sKey].Value == dValue);
        }

        public static void Activate(UltraGrid grid, string sKey, decimal dValue)
        {
            grid.ActiveRow = grid.Rows.ElementAt(RowOf(grid, sKey, dValue));
        }

        public static void RightClick(UltraGrid grid, int iRow)
        {
            System.Drawing.Rectangle bounds = grid.GetRowDisplayRectangle(iRow, false);
            Raise(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0));
        }

        public static void DoubleClick(UltraGrid grid, int iRow)
        {
            grid.ActiveRow = grid.Rows.ElementAt(iRow);
            Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, iRow));
        }

        // Ticks or unticks a check box cell as a click on it does.
        public static void Tick(UltraGrid grid, int iRow, string sColumn)
        {
            DataGridViewColumn column = grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == sColumn);
            grid.CurrentCell = grid[column.Index, iRow];
            grid.BeginEdit(false);
            IDataGridViewEditingCell cell = (IDataGridViewEditingCell)grid.CurrentCell;
            cell.EditingCellFormattedValue = !(bool)cell.EditingCellFormattedValue;
            cell.EditingCellValueChanged = true;
            grid.NotifyCurrentCellDirty(true);
            Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(column.Index, iRow));
        }

        public static void Raise(object target, string sMethod, params object[] args)
        {
            target.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .First(m => m.Name == sMethod && m.GetParameters().Length == args.Length && m.GetParameters()[args.Length - 1].ParameterType.IsInstanceOfType(args[args.Length - 1]))
                .Invoke(target, args);
        }
    }
}
