namespace Melnotro.Importers.Allegro.FileReader.BoardData;

/// <summary>
/// A point of the board in the file's whole units (PointD holds the fractional ones).
/// </summary>
public struct Point
{
    public int X;

    public int Y;

    public Point(int x, int y)
    {
        X = x;
        Y = y;
    }

    public static Point Zero => new Point(0, 0);

    /// <summary>
    /// Moves the point by the same amount along both axes.
    /// </summary>
    public void Offset(int delta)
    {
        X += delta;
        Y += delta;
    }
}
