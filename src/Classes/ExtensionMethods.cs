using System;
using System.Windows.Forms;

namespace DreamboxManagerSuite.Classes
{
    public static class ExtensionMethods
    {
        public static string ToFileSize(this double source)
        {
            // The fs format text is interpreted by FileSizeFormatProvider, not by standard double
            // formatting.
            return String.Format(new FileSizeFormatProvider(), "{0:fs}", source);
        }

        /// <summary>
        /// The width of the grid's visible columns. Mono's GetColumnsWidth returns 0, so there the
        /// visible columns' widths are added up.
        /// </summary>
        public static int VisibleColumnsWidth(this DataGridView grid)
        {
            int width = grid.Columns.GetColumnsWidth(DataGridViewElementStates.Visible);
            if (width == 0)
                foreach (DataGridViewColumn column in grid.Columns)
                    if (column.Visible) width += column.Width;
            return width;
        }
    }
}
