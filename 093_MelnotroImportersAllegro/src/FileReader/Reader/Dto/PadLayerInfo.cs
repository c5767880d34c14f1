/*
 * Holds one decoded pad shape record. Geometry may be changed from OblongX to OblongY, or back, to
 * match width and height, while FileGeometry keeps the shape as read.
 */
namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class PadLayerInfo
{
    public BoardData.SymbolType Geometry { get; set; }

    public BoardData.SymbolType FileGeometry { get; internal set; }

    public int Width { get; set; }

    public int Height { get; set; }

    public int Radius { get; set; }

    public BoardData.Corners Corners { get; set; }

    public int OffsetX { get; set; }

    public int OffsetY { get; set; }

    public int NumberOfSides { get; set; }

    public string FlashSymbolName { get; internal set; }

    public uint SymbolObj { get; set; }
}
