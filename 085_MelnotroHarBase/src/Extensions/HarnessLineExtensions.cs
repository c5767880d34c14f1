 #nullable enable
using System.Linq;

using Melnotro.Sch.Base.Extensions;

using Melnotro.Har.Base.Design;
using Melnotro.Sch.DataModel.EngineObjects.Utils;

namespace Melnotro.Har.Base.Extensions;

public static class HarnessLineExtensions
{
    /// <summary>
    /// Gathers length from child segments.
    /// Does not take account of pin to pin connections.
    /// </summary>
    /// <returns>Length of harness line from pin to pin in Vec2 units</returns>
    public static int GatherLengthFromSegments(this HarnessLine line)
    {
        // Sums straight-line distances of the segments, e.g. segments of 3 and 4 units give 7.
        var totalLength = 0;
        
        foreach (var segment in line.GetSegments(true))
        {
            var point1 = segment.GetPoint1().ToLocation();
            var point2 = segment.GetPoint2().ToLocation();
            totalLength += GeometryUtils.GetDistanceBetweenLocations(point1, point2);    
        }

        return totalLength;
    }
}
