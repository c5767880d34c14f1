namespace ExportProject.PCB.Dto;

/// <summary>
/// A layer of the board: its id (a custom layer's species), variant, name and colour.
/// </summary>
public class Layer : IVisitable
{
    public int Id { get; set; }
    public int LayerVariant { get; set; }
    public string Name { get; set; }
    public uint Color { get; set; }
    public string ShortName { get; set; }
    public string MediumName { get; set; }
    public string LongName { get; set; }

    public void Accept(IPcbObjectVisitor visitor)
    {
        visitor.Visit(this);
    }
}
