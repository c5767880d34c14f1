/*
 * Terminal binding a net, a component and the pins joining them; it is valid only when net and
 * component are set and at least one pin is present, and Equals ignores pin order.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Helpers;

namespace PDNAnalyzer.DataModel
{
    internal class TerminalDataModel : ITerminalDataModel, IEquatable<TerminalDataModel>
    {
        private readonly List<IPinDataModel> pins = new();

        public TerminalDataModel(INetDataModel net, IComponentDataModel component)
        {
            Net = net;
            Component = component;
        }

        public TerminalDataModel(INetDataModel net, IComponentDataModel component, IEnumerable<IPinDataModel> pins)
            : this(net, component)
        {
            // A null pin sequence leaves the terminal with no pins, which makes IsValid false.
            if (pins != null)
            {
                this.pins.AddRange(pins);
            }
        }

        public INetDataModel Net { get; }

        public IComponentDataModel Component { get; }

        public IEnumerable<IPinDataModel> Pins => pins;

        public bool IsValid => Net is not null && Component is not null && pins.Count > 0;

        public bool Equals(TerminalDataModel other)
        {
            if (this == null)
            {
                throw new NullReferenceException();
            }

            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }

            // Net and Component are compared by reference, and pin counts must match before any
            // sorting happens.
            if (Net != other.Net ||
                Component != other.Component ||
                Pins.Count() != other.Pins.Count())
            {
                return false;
            }

            // Sorting both pin lists by designator with the shared comparer removes insertion
            // order from the comparison; SequenceEqual then applies the pins' own equality.
            var thisOrderedPins = Pins.OrderBy(a => a.Designator, PDNAnalyzer.Contracts.Helpers.StringHelper.Comparator);
            var otherOrderedPins = other.Pins.OrderBy(a => a.Designator, PDNAnalyzer.Contracts.Helpers.StringHelper.Comparator);

            return thisOrderedPins.SequenceEqual(otherOrderedPins);
        }

        public override string ToString()
        {
            return $"Net:\"{Net}\" Component:\"{Component}\"";
        }
    }
}
