/*
 * Groups the regular, thermal, anti-pad and keep-out shapes of one layer under that layer's id.
 * Any of these may be null.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class PadDesignLayer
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
