/*
 * Holds a single value together with the row and column indices it belongs to.
 */
namespace SchLibGenerationTool.Model
{
    public class Cell
    {
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
        public object? Value { get; set; }
    }
}
