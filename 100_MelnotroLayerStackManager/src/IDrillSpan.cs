/*
 * Adds a typed drill span id and two nullable integer span lengths.
 */
namespace Melnotro.LayerStackManager
{
    public interface IDrillSpan : IDrillSpanData, ILayerSpanData
    {
        DrillSpanId DrillSpanId { get; }

        int? LayerSpanLength { get; }

        int? ElectricLayerSpanLength { get; }
    }
}
