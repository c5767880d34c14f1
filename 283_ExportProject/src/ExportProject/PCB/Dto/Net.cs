namespace ExportProject.PCB.Dto;

/// <summary>
/// A net with its tracks and arcs (GroupObject), its colour and layer.
/// </summary>
public class Net : GroupObject, IVisitable
{
    public string Id { get; set; }
    public string UniqueId { get; set; }
    public string Name { get; set; }
    public uint Color { get; set; }
    public int Layer { get; set; }
    public int LayerVariant { get; set; }

    public void Accept(IPcbObjectVisitor visitor)
    {
        visitor.Visit(this);
    }
}
