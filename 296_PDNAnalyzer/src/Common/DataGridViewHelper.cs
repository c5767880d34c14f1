/*
 * Helpers for DataGridView: reading and writing boolean cells, with a check on the cell's value
 * type, and switching every column to size to all cells.
 */
using System.Windows.Forms;

namespace PDNAnalyzer.Common
{
    class DataGridViewHelper
    {
        /// <summary>
        /// The private constructor blocks instances, since every member is static.
        /// </summary>
        private DataGridViewHelper()
        {
        }

        /// <summary>
        /// Throws when the cell's ValueType is not bool, before the value is converted.
        /// </summary>
        public static bool IsCellChecked(DataGridViewCell cell)
        {
            if (cell.ValueType != typeof(bool))
                throw new System.Exception("the cell does not have a boolean value");
            return System.Convert.ToBoolean(cell.Value);
        }

        public static void SetBoolCellValue(DataGridViewCell cell, bool value)
        {
            if (cell.ValueType != typeof(bool))
                throw new System.Exception("the cell does not have a boolean value");
            cell.Value = value;
        }

        /// <summary>
        /// Only the AutoSizeMode is set. Sizing to all cells takes effect through the grid's own
        /// layout.
        /// </summary>
        public static void BestFitColumns(DataGridView dataGridView)
        {
            foreach (DataGridViewColumn col in dataGridView.Columns)
            {
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }
        }
    }
}
