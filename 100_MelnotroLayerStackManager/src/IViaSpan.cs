/*
 * Adds an id, layer span lengths and a settable drill pair name to via span data.
 */
namespace Melnotro.LayerStackManager
{
    public interface IViaSpan : IViaSpanData, ILayerSpanData
    {
        ViaSpanId ViaSpanId { get; }

        int? LayerSpanLength { get; }

        int? ElectricLayerSpanLength { get; }

        string SourceDrillPairName { get; set; }
    }
}
