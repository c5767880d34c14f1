/*
 * Queries a ConnectionLink for its junctions, segments, pins, net labels, directive objects and
 * bus entry endpoints, keeping only those that the IMaskingDataProvider and the
 * ConnectionLinkQueryDelegates predicates accept as active. Result lists come from
 * SchematicObjectPool and are tied to the caller's PooledObjectsReturnScope, which owns their
 * return. Methods that open their own scope hand back only values computed inside it. Built on
 * these queries are trace-object collection filtered by bus type and lookups of harness and super
 * harness types on connected pins.
 */
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Core.Extensions
{
    public static class ConnectionLinkExtensions
    {
        public static List<Junction> GetJunctionsActive(this ConnectionLink link, IMaskingDataProvider dataProvider, in PooledObjectsReturnScope scope)
        {
            return link.GetJunctions(dataProvider, ConnectionLinkQueryDelegates.PredicateIsJunctionActive, scope);
        }

        public static Junction GetFirstActiveJunction(this ConnectionLink link, IMaskingDataProvider dataProvider)
        {
            return link.GetFirstJunction(dataProvider, ConnectionLinkQueryDelegates.PredicateIsJunctionActive);
        }

        public static List<Segment> GetSegmentsActiveNonEmpty(this ConnectionLink link, IMaskingDataProvider dataProvider, in PooledObjectsReturnScope scope)
        {
            return link.GetSegments(dataProvider, ConnectionLinkQueryDelegates.PredicateIsSegmentActiveNonEmpty, scope);
        }

        public static List<PinBase> GetConnectedPinsActive(this ConnectionLink link, IMaskingDataProvider dataProvider, in PooledObjectsReturnScope scope)
        {
            return link.GetConnectedPins(dataProvider, ConnectionLinkQueryDelegates.PredicateIsPinActive, scope);
        }

        public static List<NetLabel> GetNetLabelsActive(this ConnectionLink link, IMaskingDataProvider dataProvider, bool withoutRepetition, in PooledObjectsReturnScope scope)
        {
            return link.GetNetLabels(withoutRepetition, dataProvider, ConnectionLinkQueryDelegates.PredicateIsNetLabelActive, scope);
        }

        public static bool HasAnyTraceObjectActive(this ConnectionLink link, IMaskingDataProvider dataProvider, bool ignoreObjectsBusType = false)
        {
            // The scope is disposed when the method returns, so only the bool leaves it and the
            // pooled list does not.
            using var scope = new PooledObjectsReturnScope();
            return link.GetTraceObjectsActive(dataProvider, ignoreObjectsBusType, scope).Any();
        }

        public static List<DirectiveObject> GetDirectiveObjectsActive(this ConnectionLink link, IMaskingDataProvider dataProvider, bool withoutRepetition, in PooledObjectsReturnScope scope)
        {
            return link.GetDirectiveObjects(withoutRepetition, dataProvider, ConnectionLinkQueryDelegates.PredicateIsDirectiveObjectActive, scope);
        }

        public static List<DirectiveObject> GetDirectiveObjectsWithTheseFromBlanketsActive(this ConnectionLink link, IMaskingDataProvider dataProvider, bool withoutRepetition, in PooledObjectsReturnScope scope)
        {
            return link.GetDirectiveObjectsWithTheseFromBlankets(withoutRepetition, dataProvider, ConnectionLinkQueryDelegates.PredicateIsDirectiveObjectActive, scope);
        }

        public static List<NoErc> GetNoErcsWithTheseFromBlanketsActive(this ConnectionLink link, IMaskingDataProvider dataProvider, bool withoutRepetition, in PooledObjectsReturnScope scope)
        {
            return link.GetNoErcsWithTheseFromBlankets(withoutRepetition, dataProvider, ConnectionLinkQueryDelegates.PredicateIsDirectiveObjectActive, scope);
        }

        public static List<BusEntryEndpoint> GetBusEntryEndpointsActive(this ConnectionLink link, IMaskingDataProvider dataProvider, bool withoutRepetition,  in PooledObjectsReturnScope scope)
        {
            return link.GetBusEntryEndpoints(withoutRepetition, dataProvider, ConnectionLinkQueryDelegates.PredicateIsBusEntryEndpointActive, scope);
        }

        public static bool IsMasked(this ConnectionLink link, IMaskingDataProvider dataProvider)
        {
            return dataProvider.IsMasked(link);
        }

        /// <summary>
        /// Collects active net labels without repetition, then active connected pins. For pins that
        /// are not trace objects themselves, the owner is added if it is one; pins with neither are
        /// dropped. The result list belongs to the caller's scope.
        /// </summary>
        public static List<ITraceObject> GetTraceObjectsActive(this ConnectionLink link, IMaskingDataProvider dataProvider, bool ignoreObjectsBusType, in PooledObjectsReturnScope scope)
        {
            var ret = SchematicObjectPool.GetList<ITraceObject>().WithinScope(scope);

            var isBus = link.Is(ConnectionType.eBus);

            // The intermediate label and pin lists go into this inner scope, so they are released
            // when the method returns while ret stays with the caller.
            using var innerScope = new PooledObjectsReturnScope();

            foreach (var label in link.GetNetLabelsActive(dataProvider, true, innerScope))
            {
                // XOR skips an object when exactly one of the link and the label is bus-typed. A
                // bus link therefore keeps only bus-signal labels, and a non-bus link keeps only
                // non-bus ones.
                if (!ignoreObjectsBusType && isBus ^ label.Signals.Value.IsBusSignalsLabel())
                    continue;
                ret.Add(label);
            }

            foreach (var pin in link.GetConnectedPinsActive(dataProvider, innerScope))
            {
                if (!ignoreObjectsBusType && isBus ^ pin.Signals.Value.IsBusSignalsLabel())
                    continue;
                if (pin is ITraceObject traceObjectPin)
                    ret.Add(traceObjectPin);
                else if (pin.OwnerObject is ITraceObject traceObjectOwner)
                    ret.Add(traceObjectOwner);
            }
            return ret;
        }

        /// <summary>
        /// harnessTypes belongs to scope and holds one entry per qualifying pin, with repeats kept,
        /// because GetConnectedHarnessTypes does not deduplicate.
        /// </summary>
        public static bool HasAnyHarnessTypeConnected(this ConnectionLink link, IMaskingDataProvider dataProvider, in PooledObjectsReturnScope scope, out List<string> harnessTypes)
        {
            harnessTypes = link.GetConnectedHarnessTypes(dataProvider, false, scope);
            return harnessTypes.Count > 0;
        }

        /// <summary>
        /// Picks the lowest harness type under AlphaNumericComparatorFast. For example, with types
        /// Y then W, Y is taken first and W replaces it if it compares lower; a later type that
        /// compares equal or higher is skipped.
        /// </summary>
        public static bool TryGetConnectedHarnessTypeToUse(this ConnectionLink link, IMaskingDataProvider dataProvider, bool analyzeOnlyHarnessConnectorOutputs, out string harnessTypeToUse)
        {
            harnessTypeToUse = default;

            using var scope = new PooledObjectsReturnScope();
            foreach (var type in link.GetConnectedHarnessTypes(dataProvider, analyzeOnlyHarnessConnectorOutputs, scope))
            {
                // Once a type is held, it is replaced only by a non-empty type comparing strictly
                // lower, so ties keep the first one seen.
                if (!string.IsNullOrEmpty(harnessTypeToUse) && (type.Length == 0 || AlphaNumericComparatorFast.CompareStr(type, harnessTypeToUse) >= 0))
                    continue;
                harnessTypeToUse = type;
            }
            // default for string is null, so false means no qualifying pin supplied a non-empty
            // harness type.
            return harnessTypeToUse != default;
        }
        
        /// <summary>
        /// Harness connector outputs always qualify. When analyzeOnlyHarnessConnectorOutputs is
        /// false, sheet entries and pins owned by a Port qualify too.
        /// </summary>
        private static List<string> GetConnectedHarnessTypes(this ConnectionLink link, IMaskingDataProvider dataProvider, bool analyzeOnlyHarnessConnectorOutputs, in PooledObjectsReturnScope scope)
        {
            var harnessTypes = SchematicObjectPool.GetList<string>().WithinScope(scope);
            
            // The pin list is placed in the caller's scope as well, so it is released together
            // with the returned list.
            foreach (var pin in link.GetConnectedPinsActive(dataProvider, scope))
            {
                if (!(pin is HarnessConnectorOutput
                      || !analyzeOnlyHarnessConnectorOutputs
                         && (pin.OwnerObject is Port || pin is SheetEntry)))
                {
                    continue;
                }

                // The owner is consulted only when the pin is not IHasHarnessType or returns null;
                // an empty string from the pin does not fall back, because ?? reacts only to null.
                var harnessType = (pin as IHasHarnessType)?.GetHarnessType() ?? (pin.OwnerObject as IHasHarnessType)?.GetHarnessType();
                if (string.IsNullOrEmpty(harnessType))
                    continue;
                
                harnessTypes.Add(harnessType);
            }

            return harnessTypes;
        }

        public static bool HasAnySuperHarnessTypeConnected(this ConnectionLink link, IMaskingDataProvider dataProvider, in PooledObjectsReturnScope scope, out List<(string superHarnessType, string entryName)> superHarnessTypes)
        {
            superHarnessTypes = link.GetConnectedSuperHarnessTypes(dataProvider, scope);
            return superHarnessTypes.Count > 0;
        }

        /// <summary>
        /// Pairs the owner's harness type with the entry's Designator for each harness entry that
        /// is not a connector output and whose owner has a non-empty harness type.
        /// </summary>
        private static List<(string, string)> GetConnectedSuperHarnessTypes(this ConnectionLink link, IMaskingDataProvider dataProvider, in PooledObjectsReturnScope scope)
        {
            var superHarnessTypes = SchematicObjectPool.GetList<(string, string)>().WithinScope(scope);
            
            foreach (var pin in link.GetConnectedPinsActive(dataProvider, scope))
            {
                if (pin is not HarnessEntry harnessEntry || harnessEntry is HarnessConnectorOutput)
                    continue;
                var superHarnessType = harnessEntry.OwnerObject.GetHarnessType();

                if (superHarnessType.Length == 0)
                    continue; // it is not a super harness 
                superHarnessTypes.Add((superHarnessType, harnessEntry.Designator));
            }
            return superHarnessTypes;
        }
    }
}
