namespace ExportProject.PCB.Dto;

/// <summary>
/// A rectangular fill at (X, Y) of its width, height and rotation, with the box it covers.
/// </summary>
public class Fill : IVisitable
{
    public string Id { get; set; }
    public int X { get; set; }
    public int Y { get; set; }
    public int X1 { get; set; }
    public int Y1 { get; set; }
    public int X2 { get; set; }
    public int Y2 { get; set; }
    public int Width { get; set; }
    public int Height { get; set; }
    public double Rotation { get; set; }
    public int Layer { get; set; }
    public int LayerVariant { get; set; }

    public void Accept(IPcbObjectVisitor visitor)
    {
        visitor.Visit(this);
    }
}
