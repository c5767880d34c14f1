/*
 * Exposes cached delegates that connection-link queries can take as arguments: predicates that
 * decide whether an object counts as active under a masking provider, and selectors that pull a
 * list of linked ids out of a connection. Each type-specific predicate negates
 * IMaskingDataProvider.IsMasked for its object type, and the segment predicate also rejects empty
 * segments before it asks the provider. Keeping the method groups in static readonly fields gives
 * one shared delegate instance per query shape.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Design;

internal static class ConnectionLinkQueryDelegates
{
    public static readonly Func<BusEntryEndpoint, IMaskingDataProvider, bool> PredicateIsBusEntryEndpointActive = IsBusEntryEndpointActive;

    public static readonly Func<DirectiveObject, IMaskingDataProvider, bool> PredicateIsDirectiveObjectActive = IsDirectiveObjectActive;

    public static readonly Func<Junction, IMaskingDataProvider, bool> PredicateIsJunctionActive = IsJunctionActive;

    public static readonly Func<NetLabel, IMaskingDataProvider, bool> PredicateIsNetLabelActive = IsNetLabelActive;

    public static readonly Func<PinBase, IMaskingDataProvider, bool> PredicateIsPinActive = IsPinActive;

    public static readonly Func<Segment, IMaskingDataProvider, bool> PredicateIsSegmentActiveNonEmpty = IsSegmentActiveNonEmpty;

    /// <summary>
    /// Ignores both arguments, for queries that should accept every object whatever its masking
    /// state.
    /// </summary>
    public static readonly Func<object, IMaskingDataProvider, bool> PredicateTrue = (object _, IMaskingDataProvider _) => true;

    public static readonly Func<Connection, IObjectProvider, IReadOnlyList<Layer2Id>> SelectConnectionBusEntryEndpointsIds = GetConnectionBusEntryEndpointsIds;

    public static readonly Func<Connection, IObjectProvider, IReadOnlyList<Layer2Id>> SelectConnectionDirectiveObjectsIds = GetConnectionDirectiveObjectsIds;

    public static readonly Func<Connection, IObjectProvider, IReadOnlyList<Layer2Id>> SelectConnectionNetLabelsIds = GetConnectionNetLabelsIds;

    /// <summary>
    /// Yields null, not an empty list, when the connection is not a Bus, so callers must handle a
    /// null result; the object provider is unused here and only keeps the signature in line with
    /// the other selectors.
    /// </summary>
    private static IReadOnlyList<Layer2Id> GetConnectionBusEntryEndpointsIds(Connection connection, IObjectProvider objectProvider)
    {
        return (connection as Bus)?.GetBusEntryEndpointsIds();
    }

    private static IReadOnlyList<Layer2Id> GetConnectionDirectiveObjectsIds(Connection connection, IObjectProvider objectProvider)
    {
        return connection.GetDirectiveObjectsIds();
    }

    private static IReadOnlyList<Layer2Id> GetConnectionNetLabelsIds(Connection connection, IObjectProvider objectProvider)
    {
        return connection.GetNetLabelsIds();
    }

    private static bool IsBusEntryEndpointActive(BusEntryEndpoint endpoint, IMaskingDataProvider dataProvider)
    {
        // The explicit cast makes the endpoint go through the IsMasked overload that takes a
        // PinBase.
        return !dataProvider.IsMasked((PinBase)endpoint);
    }

    private static bool IsDirectiveObjectActive(DirectiveObject directiveObject, IMaskingDataProvider dataProvider)
    {
        return !dataProvider.IsMasked(directiveObject);
    }

    private static bool IsJunctionActive(Junction junction, IMaskingDataProvider dataProvider)
    {
        return !dataProvider.IsMasked(junction);
    }

    private static bool IsNetLabelActive(NetLabel label, IMaskingDataProvider dataProvider)
    {
        // The explicit cast fixes the IsMasked overload used for a net label to the one taking a
        // CoreObject.
        return !dataProvider.IsMasked((CoreObject)label);
    }

    private static bool IsPinActive(PinBase pin, IMaskingDataProvider dataProvider)
    {
        return !dataProvider.IsMasked(pin);
    }

    private static bool IsSegmentActiveNonEmpty(Segment segment, IMaskingDataProvider dataProvider)
    {
        // Emptiness is checked first, so the provider is never asked about an empty segment.
        return !segment.IsEmpty() && !dataProvider.IsMasked(segment);
    }
}
