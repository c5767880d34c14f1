/*
 * Builds the shared base for comparing PCB objects of one type: it matches objects by handle,
 * takes the removed-object setting from the parent comparer, and builds a one-line display text
 * from overridable parts for kind, name, net, location and layers. Subclasses override the part
 * getters they can fill, and GetDisplayText joins whatever is non-empty.
 */
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Contracts.Implementation;
using TeldeZa.Contracts.Matching;
using TeldeZa.Helpers;
using Basic;

namespace TeldeZa.Pcb.Comparison
{
    internal abstract class PcbObjectComparer<TObj> : ObjectComparer<TObj>
    {
        public PcbObjectComparer(PcbComparer parent, IComparisonContext context)
            : base(parent, context, true)
        {
        }

        /// <summary>
        /// Null when the base's ConvertersProvider is not a PcbComparer.
        /// </summary>
        protected PcbComparer Parent => ConvertersProvider as PcbComparer;

        protected override bool DoAddPropertiesForRemoved()
        {
            return Parent.AddPropertiesForRemovedObjects;
        }

        protected override string GetKind(TObj obj)
        {
            return "Unknown";
        }

        protected override string GetName(TObj obj)
        {
            return null;
        }

        protected virtual string GetDisplayKind(TObj obj)
        {
            return GetKind(obj);
        }

        protected virtual string GetDisplayName(TObj obj)
        {
            return GetName(obj);
        }

        protected virtual string GetDisplayNet(TObj obj)
        {
            return null;
        }

        protected virtual string GetDisplayLocation(TObj obj)
        {
            return null;
        }

        protected virtual string GetDisplayLayers(TObj obj)
        {
            return null;
        }

        /// <summary>
        /// The kind is always the first fragment; the other parts are added in a fixed order and
        /// only when non-empty. For example, kind "Pad", name "P1", net "GND" and layers "Top"
        /// give: Pad "P1" GND on Top.
        /// </summary>
        protected override string GetDisplayText(TObj obj)
        {
            List<string> fragments = new List<string>();

            string kind = GetDisplayKind(obj);
            string name = GetDisplayName(obj);
            string net = GetDisplayNet(obj);
            string location = GetDisplayLocation(obj);
            string layers = GetDisplayLayers(obj);

            fragments.Add(kind);

            if (!string.IsNullOrEmpty(name))
                fragments.Add("\"" + name + "\"");
            if (!string.IsNullOrEmpty(net))
                fragments.Add(net);
            if (!string.IsNullOrEmpty(location))
                fragments.Add("(" + location + ")");
            if (!string.IsNullOrEmpty(layers))
                fragments.Add("on " + layers);

            return string.Join(" ", fragments);
        }

        /// <summary>
        /// Only one matching method is offered, so two objects pair up only when their handles are
        /// equal.
        /// </summary>
        protected override IEnumerable<MatchingMethodsProvider<TObj>.MatchingMethod> GetMatchingMethods()
        {
            return new MatchingMethodsProvider<TObj>.MatchingMethod[] {
                ((TObj obj) => GetHandle(obj)),
            };
        }
    }
}
