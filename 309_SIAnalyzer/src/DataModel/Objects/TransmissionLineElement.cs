using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using System.Linq;

namespace SIAnalyzer.DataModel.Objects
{
    /// <summary>
    /// A TransmissionLineElement represents a group of PCB items that will become, in Keysight PLSI, 
    ///  units of transmission line objects, either filaments, pads, or vias.
    /// </summary>
    internal abstract class TransmissionLineElement : ITransmissionLineElement
    {
        /// <summary>
        /// At least one item is needed; net and item type come from the first item, so all items
        /// should share them.
        /// </summary>
        protected TransmissionLineElement(params INetItemDataModel[] netItems)
        {
            NetItems = netItems;
            NetId = NetItems[0].NetId;
            ItemType = NetItems[0].ItemType;
        }

        public string NetId { get; }

        public NetItemType ItemType { get; }

        public INetItemDataModel[] NetItems { get; }

        /// <summary>
        /// Never reports results.
        /// </summary>
        public bool HasResults => false;

        public abstract string Name { get; }
        public abstract string LayerName { get; }
        public abstract int LayerIndex { get; }
    }

    /// <summary>
    /// A TrackTransmissionLineElement (acting as a tline filament) typically aggregates multiple PCBTrackModel items.
    /// </summary>
    internal class TrackTransmissionLineElement : TransmissionLineElement
    {
        public TrackTransmissionLineElement(params INetItemDataModel[] netItems) : base(netItems)
        {
            // Takes the layer shared by most tracks; on a tie the group met first wins, since a
            // later group must have a strictly larger count.
            var mostFrequentLayerGroup = NetItems
                .GroupBy(i => i.Layer)
                .Aggregate((e, s) => s.Count() > e.Count() ? s : e);
            LayerName = mostFrequentLayerGroup.Key?.Name;
            // A null layer gives index 0.
            LayerIndex = mostFrequentLayerGroup.Key?.OrderIndexElectrical ?? 0;
        }

        public override string Name => "Track";
        public override string LayerName { get; }
        public override int LayerIndex { get; }
    }

    /// <summary>
    /// A PadTransmissionLineElement - typically consists of only one PCB pad. 
    /// However for power net objects, pads may consist of multiple planes.
    /// </summary>
    internal class PadTransmissionLineElement : TransmissionLineElement
    {
        /// <summary>
        /// Only the first item sets name and layer, even when several are passed.
        /// </summary>
        public PadTransmissionLineElement(params INetItemDataModel[] netItems) : base(netItems)
        {
            var firstItem = netItems[0];
            Name = firstItem.Name;
            LayerName = firstItem.Layer?.Name;
            LayerIndex = firstItem.Layer?.OrderIndexElectrical ?? 0;
        }

        public override string Name { get; }
        public override string LayerName { get; }
        public override int LayerIndex { get; }
    }
}
