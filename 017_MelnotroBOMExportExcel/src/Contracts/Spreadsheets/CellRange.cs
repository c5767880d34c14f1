namespace Melnotro.BOM.Export.Excel.Contracts.Spreadsheets;

/// <summary>
/// A block of cells from its top left cell, so many columns wide and rows high; Bottom and Right
/// are the last row and column inside it.
/// </summary>
public struct CellRange
{
    public CellPosition TopLeft;
    public int Width;
    public int Height;

    public CellRange(CellPosition topLeft, int width, int height)
    {
        TopLeft = topLeft;
        Width = width;
        Height = height;
    }

    public int Top => TopLeft.Row;
    public int Left => TopLeft.Column;
    public int Bottom => Top + Height - 1;
    public int Right => Left + Width - 1;
    public bool IsVoid => Width <= 0 || Height <= 0;
}
