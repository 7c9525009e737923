/*
 * Declares a callback that takes a value, its row and column and the grid, and returns a bool.
 */
using System.Windows.Forms;

namespace REX.Common.Engine.Controls
{
  public delegate bool DataGridREXEditBoxValidation(double Value, int row, int column, DataGridView dataGrid);
}
