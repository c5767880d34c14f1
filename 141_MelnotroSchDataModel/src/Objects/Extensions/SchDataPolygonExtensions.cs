/*
 * Finds the polygon vertex with the smallest X, breaking ties by the smallest Y.
 */
using System.Linq;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using rt_basic;

namespace Melnotro.Sch.DataModel.Objects.Extensions;

public static class SchDataPolygonExtensions
{
    public static TLocation GetLeftLowerMostVertex(this ISchDataPolygon polygon)
    {
        ISchDataVertices vertices = polygon.GetVertices();

        // Locations at indices 1 through Count are read; an empty polygon yields
        // default(TLocation).
        return Enumerable.Range(0, vertices.Count())
            .Select(i => vertices.GetLocation(i + 1))
            .OrderBy(vertex => vertex.X)
            .ThenBy(vertex => vertex.Y)
            .FirstOrDefault();
    }
}
