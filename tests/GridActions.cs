/*
 * Drives an UltraGrid from tests the way a user's mouse would. Rows are found by the decimal value
 * in a key cell, and right clicks and double clicks reach the grid's own event handlers by
 * reflection through Raise. A tick instead moves the real pointer with xdotool and then pumps the
 * message loop, so the grid handles the click before the test goes on.
 */
using System.Diagnostics;
using System.Linq;
using System.Threading;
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
        /// <summary>
        /// Gives -1 when no row matches. A cell whose value is not a boxed decimal, such as DBNull,
        /// never matches.
        /// </summary>
        public static int RowOf(UltraGrid grid, string sKey, decimal dValue)
        {
            return grid.Rows.ToList().FindIndex(r => r.Cells[sKey].Value is decimal && (decimal)r.Cells[sKey].Value == dValue);
        }

        public static void Activate(UltraGrid grid, string sKey, decimal dValue)
        {
            // When the key is not found, RowOf gives -1 and ElementAt throws, so a missing row
            // fails the test here.
            grid.ActiveRow = grid.Rows.ElementAt(RowOf(grid, sKey, dValue));
        }

        public static void RightClick(UltraGrid grid, int iRow)
        {
            // Aims at the middle of the row's displayed rectangle: bounds at X 0, Y 40, 200 wide
            // and 20 high give the point (100, 50).
            System.Drawing.Rectangle bounds = grid.GetRowDisplayRectangle(iRow, false);
            Raise(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0));
        }

        public static void DoubleClick(UltraGrid grid, int iRow)
        {
            // The active row is set first, so a handler that reads ActiveRow sees the row that was
            // double clicked.
            grid.ActiveRow = grid.Rows.ElementAt(iRow);
            Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, iRow));
        }

        // Clicks the check box cell with the X server's mouse, as a user does.
        public static void Tick(UltraGrid grid, int iRow, string sColumn)
        {
            DataGridViewColumn column = grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == sColumn);
            System.Drawing.Rectangle bounds = grid.GetCellDisplayRectangle(column.Index, iRow, false);
            // xdotool works in screen coordinates, so the cell's centre is converted from grid
            // coordinates.
            System.Drawing.Point point = grid.PointToScreen(new System.Drawing.Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
            Process.Start("xdotool", "mousemove " + point.X + " " + point.Y + " click 1").WaitForExit();
            // Ten rounds of DoEvents with 10 ms sleeps give the grid about 100 ms to receive and
            // handle the click.
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void Raise(object target, string sMethod, params object[] args)
        {
            // Overloads are told apart by parameter count and by whether the last parameter's type
            // accepts the last argument.
            target.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .First(m => m.Name == sMethod && m.GetParameters().Length == args.Length && m.GetParameters()[args.Length - 1].ParameterType.IsInstanceOfType(args[args.Length - 1]))
                .Invoke(target, args);
        }
    }
}
