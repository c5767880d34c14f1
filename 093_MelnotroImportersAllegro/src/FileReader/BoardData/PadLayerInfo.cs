/*
 * Pad shape on one layer: its geometry, size, radius, corners, offsets, side count, flash symbol
 * name and footprint. Geometry, sizes, corners, offsets and side count have private setters, so
 * only this class can change them after construction.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class PadLayerInfo
{
    public PadLayerInfo(SymbolType geometry, SymbolType fileGeometry, int width, int height, int radius, Corners corners, int offsetX, int offsetY, int numberOfSides, string flashSymbolName, Footprint footprint)
    {
        Geometry = geometry;
        FileGeometry = fileGeometry;
        Width = width;
        Height = height;
        Radius = radius;
        Corners = corners;
        OffsetX = offsetX;
        OffsetY = offsetY;
        NumberOfSides = numberOfSides;
        FlashSymbolName = flashSymbolName;
        Footprint = footprint;
    }

    public SymbolType Geometry { get; private set; }

    /// <summary>
    /// FileGeometry is get-only, so it keeps the value given to the constructor even if Geometry is
    /// changed later.
    /// </summary>
    public SymbolType FileGeometry { get; }

    public int Width { get; private set; }

    public int Height { get; private set; }

    public int Radius { get; private set; }

    public Corners Corners { get; private set; }

    public int OffsetX { get; private set; }

    public int OffsetY { get; private set; }

    public int NumberOfSides { get; private set; }

    public string FlashSymbolName { get; }

    public Footprint Footprint { get; }
}
