/*
 * Visitable integer point with value equality on X and Y.
 */
using Newtonsoft.Json;

namespace ExportProject.PCB.Dto;

public class Point2d : IVisitable
{
    public int X { get; set; }
    public int Y { get; set; }

    public void Accept(IPcbObjectVisitor visitor)
    {
        visitor.Visit(this);
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
            return false;
        if (!(obj is Point2d))
            return false;

        var value = obj as Point2d;

        return X == value.X && Y == value.Y;
    }

    public override int GetHashCode()
    {
        // Equal points hash alike. Because of the XOR, (3,5) and (5,3) both hash to 6.
        return X ^ Y;
    }
}
