/*
 * An immutable, ordered path of bundles together with the connection points that join them. A
 * route starts from Empty and grows one bundle at a time through ExtendWith, and each call creates
 * a new object. Once a route has bundles, its point list holds one more entry than its bundle
 * list: the start point, then the far point of each bundle. Length and the sum of document indices
 * are computed lazily and cached. Routes compare first by length and then by that index sum.
 * Equality checks points and bundles in order.
 */
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Layer2Base.Design;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Har.Core.UDM.ExtraObjects;

public sealed class HarnessBundlesRoute : IComparable<HarnessBundlesRoute>, IEquatable<HarnessBundlesRoute>
{
    /// <summary>
    /// A shared route with no bundles and no points, whose source and destination are
    /// Layer2Id.Empty.
    /// </summary>
    public static HarnessBundlesRoute Empty { get; } = new();

    public IEnumerable<Layer2Id> Ids => Bundles.Select(bundle => bundle.Id);
    public HarnessBundle[] Bundles { get; }

    private long? length = null;
    public long Length
    {
        // The sum is computed on first read and cached. Later changes to a bundle's Length do not
        // update it.
        get => length ?? (long)(length = Bundles.Sum(bundle => bundle.Length));
    }

    public Layer2Id SrcConnectionPointId => ConnectionPointsIds.Length != 0 ? ConnectionPointsIds.First() : Layer2Id.Empty;
    public Layer2Id DstConnectionPointId => ConnectionPointsIds.Length != 0 ? ConnectionPointsIds.Last() : Layer2Id.Empty;
    private Layer2Id[] ConnectionPointsIds { get; }

    private double? indicesInDocumentSum = null;
    private double IndicesInDocumentSum => indicesInDocumentSum ?? (double)(indicesInDocumentSum = CalculateIndicesInDocumentSum());

    private HarnessBundlesRoute()
    {
        Bundles = [];
        ConnectionPointsIds = [];
    }

    private HarnessBundlesRoute(HarnessBundlesRoute bundlesRoute, HarnessBundle bundle, Layer2Id srcConnectionPointId, Layer2Id dstConnectionPointId)
    {
        Bundles = [.. bundlesRoute.Bundles.Concat(bundle)];
        // The first extension stores both points. Later extensions append only the destination, so
        // srcConnectionPointId is ignored after the first bundle. For example, extending with A–B
        // and then B–C gives [A, B, C].
        ConnectionPointsIds = bundlesRoute.ConnectionPointsIds.Length != 0 ?
            [.. bundlesRoute.ConnectionPointsIds.Concat(dstConnectionPointId)] :
            [srcConnectionPointId, dstConnectionPointId];
    } 

    public bool Equals(HarnessBundlesRoute other)
    {
        if (other == null)
        {
            return false;
        }
        if (ReferenceEquals(this, other))
        {
            return true;
        }
        // The connection points are compared first, then the bundles, each in order.
        if (!ConnectionPointsIds.SequenceEqual(other.ConnectionPointsIds))
        {
            return false;
        }
        return Bundles.SequenceEqual(other.Bundles);
    }

    public HarnessBundlesRoute ExtendWith(HarnessBundle bundle, Layer2Id srcConnectionPointId, Layer2Id dstConnectionPointId) =>
        new(this, bundle, srcConnectionPointId, dstConnectionPointId);

    /// <summary>
    /// Ids is enumerated again for every id checked.
    /// </summary>
    public bool ContainsAny(IEnumerable<Layer2Id> bundlesIds) =>
        bundlesIds.Any(
            bundleId => Ids.Contains(bundleId));

    public bool ContainsAll(IEnumerable<Layer2Id> bundlesIds) =>
        bundlesIds.All(
            bundleId => Ids.Contains(bundleId));

    public bool StartsOrEndsInConnectionPoint(Layer2Id connectionPointId) =>
        SrcConnectionPointId == connectionPointId || DstConnectionPointId == connectionPointId;

    public bool ContainsAnyConnectionPoint(IEnumerable<Layer2Id> connectionPointsIds) =>
        connectionPointsIds.Any(
            connectionPointId => ConnectionPointsIds.Contains(connectionPointId));

    private double CalculateIndicesInDocumentSum()
    {
        double sum = 0;
        foreach (var bundle in Bundles)
        {
            // A bundle without a document index makes the sum double.MaxValue. Such a route then
            // sorts after other routes of equal length.
            if (!bundle.TryGetIndexInDocument(out double indexInDocument))
                return double.MaxValue;
            sum += indexInDocument;
        }
        return sum;
    }

    public int CompareTo(HarnessBundlesRoute other)
    {
        // Shorter routes come first. Equal lengths fall back to the index sum.
        int result = Length.CompareTo(other.Length);
        return result == 0 ? IndicesInDocumentSum.CompareTo(other.IndicesInDocumentSum) : result;
    }

    public HarnessBundlesRoute CreateReversed()
    {
        // Walks the bundles backward, starting from this route's destination point.
        HarnessBundlesRoute reversedRoute = Empty;
        Layer2Id nextConnectionPointId = Layer2Id.Empty;
        foreach (HarnessBundle bundle in Enumerable.Reverse(Bundles))
        {
            // Only the first extension uses this value. While the reversed route is empty, the
            // start is the original destination, and after that the reversed route's source stays
            // the same.
            var srcConnectionPointId = reversedRoute.SrcConnectionPointId == Layer2Id.Empty ?
                DstConnectionPointId : reversedRoute.SrcConnectionPointId;
            // Picks the end of the bundle that is not the current point. For the first bundle the
            // current point is the start; after that it is the previous next point. For example,
            // b1(P1, P2) and b2(P2, P3) reverse from P3 to P2 and then to P1, giving [P3, P2, P1].
            nextConnectionPointId = nextConnectionPointId == Layer2Id.Empty ?
                srcConnectionPointId == bundle.EndJunction2.ConnectedConnectionPointId ?
                    bundle.EndJunction1.ConnectedConnectionPointId :
                    bundle.EndJunction2.ConnectedConnectionPointId :
                nextConnectionPointId == bundle.EndJunction2.ConnectedConnectionPointId ?
                    bundle.EndJunction1.ConnectedConnectionPointId :
                    bundle.EndJunction2.ConnectedConnectionPointId;
            reversedRoute = reversedRoute.ExtendWith(bundle, srcConnectionPointId, nextConnectionPointId);
        }
        return reversedRoute;
    }
}
