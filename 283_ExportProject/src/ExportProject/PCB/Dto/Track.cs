namespace ExportProject.PCB.Dto;

/// <summary>
/// A track from (X1, Y1) to (X2, Y2) of its width on its layer.
/// </summary>
public class Track : IVisitable
{
    public string Id { get; set; }
    public int Width { get; set; }
    public int X1 { get; set; }
    public int Y1 { get; set; }
    public int X2 { get; set; }
    public int Y2 { get; set; }
    public int Layer { get; set; }
    public int LayerVariant { get; set; }

    public void Accept(IPcbObjectVisitor visitor)
    {
        visitor.Visit(this);
    }
}
