using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// Mono's DataGridView does not add a column when a column is added to the table it is bound
    /// to, as the forms expect (they bind first and add the columns after). This binds the grid
    /// again on each change of the table's columns, keeping the widths already set.
    /// </summary>
    static class GridBinding
    {
        public static void Follow(DataGridView grid, DataTable table)
        {
            table.Columns.CollectionChanged += (s, e) =>
            {
                var widths = grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Width).ToList();
                grid.DataSource = null;
                grid.DataSource = table;
                for (int i = 0; i < widths.Count && i < grid.Columns.Count; i++) grid.Columns[i].Width = widths[i];
            };
        }
    }
}
