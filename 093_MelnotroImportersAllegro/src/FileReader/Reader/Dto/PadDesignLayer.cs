/*
 * Holds the four pad records of one design layer, or of the internal layer when Id is -1; KeepOut
 * is filled only by the newer layout and is null otherwise.
 */
namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class PadDesignLayer
{
    public PadDesignLayer(int id, PadLayerInfo regularPad, PadLayerInfo thermalPad, PadLayerInfo antiPad, PadLayerInfo keepOut)
    {
        Id = id;
        RegularPad = regularPad;
        ThermalPad = thermalPad;
        AntiPad = antiPad;
        KeepOut = keepOut;
    }

    public int Id { get; }

    public PadLayerInfo RegularPad { get; }

    public PadLayerInfo ThermalPad { get; }

    public PadLayerInfo AntiPad { get; }

    public PadLayerInfo KeepOut { get; }
}
