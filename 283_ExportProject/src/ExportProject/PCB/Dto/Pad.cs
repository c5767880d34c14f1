/*
 * Visitable pad DTO holding position, hole, size, shape, layer, mask expansion and rotation
 * values. It has no custom equality, so Board.AddPad keeps every pad that passes its validity
 * test, even identical ones.
 */
using Newtonsoft.Json;

namespace ExportProject.PCB.Dto;

public class Pad : IVisitable
{
    public string Id { get; set; }
    public string UniqueId { get; set; }
    public string Designator { get; set; }
    public int X { get; set; }
    public int Y { get; set; }
    public int HoleSize { get; set; }
    public int HoleType { get; set; }
    public double HoleRotation { get; set; }
    public int HoleLength { get; set; }
    public int SizeX { get; set; }
    public int SizeY { get; set; }
    public int Shape { get; set; }
    public int Layer { get; set; }
    public int SolderMaskExpansion { get; set; }
    public int PasteMaskExpansion { get; set; }
    public double Rotation { get; set; }
    public int LayerVariant { get; set; }

    public void Accept(IPcbObjectVisitor visitor)
    {
        visitor.Visit(this);
    }
}
