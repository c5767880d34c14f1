namespace ConstraintsManager.Module.DataModels.Rules.Placement;

/// <summary>
/// One edge of a room's outline: its index, start point in board coordinates and, for an arc,
/// its central angle in degrees (0 for a straight edge).
/// </summary>
public class RoomDefinitionEdge
{
    public RoomDefinitionEdge(int index, int x, int y, double angle)
    {
        Index = index;
        X = x;
        Y = y;
        Angle = angle;
    }

    public int Index { get; }
    public int X { get; }
    public int Y { get; }
    public double Angle { get; }
}
