namespace Melnotro.BOM.Export.Excel.Contracts.Spreadsheets;

/// <summary>
/// A cell by its zero-based row and column.
/// </summary>
public struct CellPosition
{
    public int Row;
    public int Column;

    public CellPosition(int row, int column)
    {
        Row = row;
        Column = column;
    }

    /// <summary>
    /// The cell that many rows below and columns to the right.
    /// </summary>
    public CellPosition Add(int rows, int columns)
    {
        return new CellPosition(Row + rows, Column + columns);
    }
}
