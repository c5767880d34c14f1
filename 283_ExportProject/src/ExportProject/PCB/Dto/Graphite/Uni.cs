namespace ExportProject.PCB.Dto.Graphite;

/// <summary>
/// A stroke of a text's drawing: at (X, Y) in its direction, of its width, height and corner radius.
/// </summary>
public class Uni
{
    public int X { get; set; }
    public int Y { get; set; }
    public float DirectionX { get; set; }
    public float DirectionY { get; set; }
    public float Width { get; set; }
    public float Height { get; set; }
    public float Radius { get; set; }
}
