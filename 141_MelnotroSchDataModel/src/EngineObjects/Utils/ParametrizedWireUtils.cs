/*
 * Finds positions along a wire from its longest usable segment and keeps harness-wire color
 * parameters in drawing order. GetLongestProcessableSegment walks each pair of consecutive
 * vertices and keeps the longest pair. Unless told to ignore angles, it counts only segments at 90
 * or 45 degrees. Both location methods take a point across that segment. When no segment
 * qualifies, they fall back to a vertex near the middle of the vertex list. The color helpers find
 * the nearest existing parameter above the given one in the chain Border, Tertiary Color,
 * Secondary Color, Color, and move the given parameter behind it.
 */
using System;
using Melnotro.Sch.DataModel.Utils;
using RT_SchDataModel;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils;

public static class ParametrizedWireUtils
{
    /// <summary>
    /// Returns null when no pair qualifies, which includes a wire with fewer than two vertices and
    /// a wire whose qualifying segments all have zero length, because the distance must exceed 0.
    /// </summary>
    private static Tuple<TLocation, TLocation> GetLongestProcessableSegment(IWire wire, bool ignoreAngle = false)
    {
        static bool HasCorrectAngle(TLocation v1, TLocation v2)
        {
            return GeometryUtils.IsLine90Degree(v1, v2) || GeometryUtils.IsLine45Degree(v1, v2);
        }

        var maxDistance = 0;
        Tuple<TLocation, TLocation> longestSegment = null;

        var vertexCount = wire.GetState_VerticesCount();
        // Indices are 1-based; stopping at vertexCount - 1 keeps i + 1 within the last vertex.
        for (var i = 1; i < vertexCount; i++)
        {
            var v1 = wire.GetState_Vertex(i);
            var v2 = wire.GetState_Vertex(i + 1);

            if (ignoreAngle || HasCorrectAngle(v1, v2))
            {
                var distance = GeometryUtils.GetDistanceBetweenLocations(v1, v2);
                // Because the comparison is strict, the first of several equally long segments is
                // kept.
                if (distance > maxDistance)
                {
                    longestSegment = Tuple.Create(v1, v2);
                    maxDistance = GeometryUtils.GetDistanceBetweenLocations(longestSegment.Item1, longestSegment.Item2);
                }
            }
        }

        return longestSegment;
    }

    public static TLocation GetLocationInTheMiddleOfWire(IWire wire)
    {
        // Functional connection lines accept segments at any angle; other wires use only 90 or 45
        // degree segments.
        var longestSegment = GetLongestProcessableSegment(wire, wire is ISchFunctionalConnectionLine);

        TLocation location;
        if (longestSegment != null)
        {
            // Midpoint is the smaller coordinate plus half the span, with integer division
            // truncating: a segment from (10,0) to (3,0) gives X = 3 + 7/2 = 6.
            location.X = Math.Min(longestSegment.Item1.X, longestSegment.Item2.X) + Math.Abs(longestSegment.Item1.X - longestSegment.Item2.X)/2;
            location.Y = Math.Min(longestSegment.Item1.Y, longestSegment.Item2.Y) + Math.Abs(longestSegment.Item1.Y - longestSegment.Item2.Y)/2;
        }
        else
        {
            var vertexCount = wire.GetState_VerticesCount();
            // The index is at least 2: 5 vertices give 5/2 = 2, and 8 vertices give 4.
            var middleVertexIndex = Math.Max(2, vertexCount/2);
            var middleVertex = wire.GetState_Vertex(middleVertexIndex);
            location.X = middleVertex.X;
            location.Y = middleVertex.Y;
        }

        return location;
    }

    public static TLocation GetParameterizedLocationOnWire(IWire wire, double param)
    {
        // No angle override here, so functional connection lines are also limited to 90 or 45
        // degree segments.
        var longestSegment = GetLongestProcessableSegment(wire);
        TLocation location;
        if (longestSegment != null)
        {
            //Segments run at 90 or 45 degrees, so a simpler calculation can be used
            location.X = Math.Min(longestSegment.Item1.X, longestSegment.Item2.X) + (int)Math.Round(Math.Abs(longestSegment.Item1.X - longestSegment.Item2.X) * param, MidpointRounding.AwayFromZero);
            // param is the fraction of each span, counted from the smaller coordinate and rounded
            // away from zero. For example, (0,0) to (1000,0) with param 0.25 gives (250,0).
            location.Y = Math.Min(longestSegment.Item1.Y, longestSegment.Item2.Y) + (int)Math.Round(Math.Abs(longestSegment.Item1.Y - longestSegment.Item2.Y) * param, MidpointRounding.AwayFromZero);
        }
        else
        {
            var vertexCount = wire.GetState_VerticesCount();
            var middleVertexIndex = Math.Max(2, vertexCount / 2);
            var middleVertex = wire.GetState_Vertex(middleVertexIndex);
            location.X = middleVertex.X;
            location.Y = middleVertex.Y;
        }

        return location;
    }

    public static void MoveMinorColorParameterBehindMajorColorParameter(ISchHarnessWire harnessWire, ISch_Parameter parameter)
    {
        var parameterName = parameter.GetState_Name();

        // Only names in the harness wire color set are reordered; any other parameter is left as
        // it is.
        if (!RtSchematicExt.HarnessWireColorParameters.Contains(parameterName))
        {
            return;
        }

        var majorColorParameter = GetMajorColorParameter(harnessWire, parameterName);
        if (majorColorParameter != null)
        {
            // The cast requires the given parameter to also implement ISchParameter.
            harnessWire.MoveObjectBehindReference((ISchParameter)parameter, majorColorParameter);
        }
    }

    /// <summary>
    /// Border looks for Tertiary Color, then Secondary Color, then Color; Tertiary Color starts at
    /// Secondary Color; Secondary Color checks only Color. Color itself, or no match, returns null.
    /// Example: Border on a wire that has only Color falls through to Color.
    /// </summary>
    private static ISchParameter GetMajorColorParameter(ISchHarnessWire harnessWire, string colorParameterName)
    {
        if (string.Equals(colorParameterName, "Border", StringComparison.OrdinalIgnoreCase))
        {
            var tertiaryColorParameter = harnessWire.GetState_ParameterByName("Tertiary Color");
            if (tertiaryColorParameter != null)
            {
                return tertiaryColorParameter;
            }

            // Changing the name lets the next check continue down the chain when this level is
            // absent.
            colorParameterName = "Tertiary Color";
        }

        if (string.Equals(colorParameterName, "Tertiary Color", StringComparison.OrdinalIgnoreCase))
        {
            var secondaryColorParameter = harnessWire.GetState_ParameterByName("Secondary Color");
            if (secondaryColorParameter != null)
            {
                return secondaryColorParameter;
            }

            colorParameterName = "Secondary Color";
        }

        if (string.Equals(colorParameterName, "Secondary Color", StringComparison.OrdinalIgnoreCase))
        {
            var colorParameter = harnessWire.GetState_ParameterByName("Color");
            if (colorParameter != null)
            {
                return colorParameter;
            }
        }

        return null;
    }
}
