/*
 * Builds a via element from one or more via items. Its name and via type come from the first item,
 * and its span runs from the lowest electrical start layer to the highest electrical end layer
 * found among the items.
 */
using System.Linq;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.DataModel.Objects
{
    // TransmissionLineVia Element are a concrete parts of a NetElement, it is used to access relevant via properties  
    // Inherit from TransmissionLineElement
    // INetViaItemDataModel > ITransmissionLineViaElement > TransmissionLineViaElement
    internal class TransmissionLineViaElement : TransmissionLineElement, ITransmissionLineViaElement
    {
        public TransmissionLineViaElement(params INetItemDataModel[] netItems) : base(netItems)
        {
            Name = netItems[0].Name;
            ViaTypeString = (netItems[0] as INetViaItemDataModel).ViaTypeString;
            ILayerDataModel signalLayer = null;
            ILayerDataModel signalLayerHigh = null;
            // Every item must be a via item, since Cast throws InvalidCastException otherwise.
            foreach (var netItem in netItems.Cast<INetViaItemDataModel>())
            {
                // The first item's Layer is taken unconditionally, even when null or not
                // electrical, and while it stays null the next item's Layer is taken
                // unconditionally too. After that, an item replaces it only with an electrical
                // layer of lower order index.
                if (signalLayer == null || netItem.Layer != null && netItem.Layer.IsElectrical && netItem.Layer.OrderIndexElectrical < signalLayer.OrderIndexElectrical)
                {
                    signalLayer = netItem.Layer;
                }
                // Mirrors the start-layer rule for LayerHigh, keeping the electrical layer with
                // the highest order index.
                if (signalLayerHigh == null || netItem.LayerHigh != null && netItem.LayerHigh.IsElectrical && netItem.LayerHigh.OrderIndexElectrical > signalLayerHigh.OrderIndexElectrical)
                {
                    signalLayerHigh = netItem.LayerHigh;
                }
            }
            // When no layer was found, the name is null and the index is 0.
            LayerName = signalLayer?.Name;
            LayerIndex = signalLayer?.OrderIndexElectrical ?? 0;
            LayerHighName = signalLayerHigh?.Name;
            LayerHighIndex = signalLayerHigh?.OrderIndexElectrical ?? 0;
        }

        public override string Name { get; }
        public override string LayerName { get; }
        public override int LayerIndex { get; }
        public string LayerHighName { get; }
        public int LayerHighIndex { get; }
        public string ViaTypeString { get; }
    }
}
