/*
 * Extension helpers that read wire vertices as points, locations and consecutive segments.
 * Vertices are indexed from 1 to the vertex count. The enumerators are lazy, so vertices are read
 * only as callers iterate.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using SCHInterfaces;
using rt_basic;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.Extensions;

public static class WireExtensions
{
    public static (TLocation point1, TLocation point2) FindLongestSegment(this IWire wire)
    {
        // The success result is discarded, and the returned index is used as the first vertex of
        // the pair.
        wire.TryGetLongestSegmentData(out var index, out var _);

        var point1 = wire.GetState_Vertex(index);
        var point2 = wire.GetState_Vertex(index + 1);

        return (point1, point2);
    }

    /// <summary>
    /// distanceSqrt and location carry the best result so far, both in and out. They change only
    /// when a vertex is strictly closer, so callers can chain calls across wires to keep the
    /// overall nearest vertex. The method returns true only if this wire improved the result.
    /// </summary>
    public static bool FindShortestDistance(this ISchDataWire wire, TLocation destination, ref double distanceSqrt, ref TLocation location)
    {
        bool result = false;
        ISchDataVertices? vertices = null;
        int verticesCount;
        var wireAsHarnessWire = wire.GetOwner() as ISchHarnessWire;
        // When the wire's owner is a harness wire, vertices are read from the owner instead of
        // from the wire's own vertex list.
        if (wireAsHarnessWire is not null)
        {
            verticesCount = wireAsHarnessWire.GetState_VerticesCount();
        }
        else
        {
            vertices = wire.GetVertices();
            verticesCount = vertices.Count();
        }

        for (var i = 1; i <= verticesCount; i++)
        {
            var vertexLocation = wireAsHarnessWire is not null ? wireAsHarnessWire.GetState_Vertex(i) : vertices!.GetLocation(i);
            var newDistanceSqrt = GeometryUtils.GetDistanceBetweenLocationsSqrt(vertexLocation, destination);
            // Strict comparison means that on a tie the earlier vertex, or the earlier wire, is
            // kept.
            if (newDistanceSqrt < distanceSqrt)
            {
                location = vertexLocation;
                distanceSqrt = newDistanceSqrt;
                result = true;
            }
        }

        return result;
    }

    public static IEnumerable<Point> GetPoints(this IWire wire)
    {
        var verticesCount = wire.GetState_VerticesCount();
        for (var i = 1; i <= verticesCount; i++)
        {
            yield return wire.GetState_Vertex(i).ToPoint();
        }
    }

    public static IEnumerable<TLocation> GetLocations(this IWire wire)
    {
        var verticesCount = wire.GetState_VerticesCount();
        for (var i = 1; i <= verticesCount; i++)
        {
            yield return wire.GetState_Vertex(i);
        }
    }

    public static IEnumerable<(TLocation point1, TLocation point2)> GetSegments(this IWire wire)
    {
        var verticesCount = wire.GetState_VerticesCount();
        // A wire with n vertices yields n-1 segments, so three vertices give (1,2) and (2,3), and
        // fewer than two give none.
        for (var i = 1; i < verticesCount; i++)
        {
            var point1 = wire.GetState_Vertex(i);
            var point2 = wire.GetState_Vertex(i + 1);
            yield return (point1, point2);
        }
    }
}
