namespace ExportProject.PCB.Dto;

/// <summary>
/// An arc around (CenterX, CenterY), its angles in degrees, with the box it covers.
/// </summary>
public class Arc : IVisitable
{
    public string Id { get; set; }
    public double StartAngle { get; set; }
    public double EndAngle { get; set; }
    public int Radius { get; set; }
    public int CenterX { get; set; }
    public int CenterY { get; set; }
    public int X1 { get; set; }
    public int Y1 { get; set; }
    public int X2 { get; set; }
    public int Y2 { get; set; }
    public int LineWidth { get; set; }
    public int Layer { get; set; }
    public int LayerVariant { get; set; }

    public void Accept(IPcbObjectVisitor visitor)
    {
        visitor.Visit(this);
    }
}
