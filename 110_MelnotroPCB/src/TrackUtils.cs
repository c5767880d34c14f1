/*
 * Answers geometric questions about board tracks: the nearest track in a container to a point,
 * track angle and parallelism, whether and where two tracks share an endpoint, end-for-end
 * equality, and the midpoint. Endpoint matching uses a per-axis tolerance of under 100 coordinate
 * units, while EnforceLeftToRight reorders a track's ends in place and IsTrackEndsEqual relies on
 * that before comparing exactly.
 */
using static System.Math;
using static Melnotro.Pcb.Common.DistanceGeometry;
using static Melnotro.Pcb.Common.BaseGeometry;
using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;

namespace Melnotro.Pcb;

public static class TrackUtils
{
    private const double Tolerance = 100.0;
    private const double AngularTolerance = 0.001;
    private const double Sqrt2 = 1.4142135623731;

    /// <summary>
    /// Strict test on each axis, a box rather than a radius: points 99 apart match, 100 apart do
    /// not.
    /// </summary>
    private static bool IsPointsSame(int x1, int y1, int x2, int y2) => Abs(x1 - x2) < Tolerance && Abs(y1 - y2) < Tolerance;

    public static Track FindClosestTrack(Container aContainer, int ax, int ay)
    {
        Track? result = null;
        // Starting threshold is 999,990,000; a track must be strictly closer to be taken, so ties
        // keep the earlier track and a container with no tracks gives null despite the
        // non-nullable return type.
        var minDistance = (int)1E+009 - 10000;
        for (int i = 0, j = aContainer.Count(); i < j; ++i)
        {
            if (aContainer.At(i) is Track track)
            {
                var currentDistance = DistPointSeg(ax, ay, track.x1, track.y1, track.x2, track.y2);
                if (currentDistance < minDistance)
                {
                    result = track;
                    minDistance = currentDistance;
                }
            }
        }

        return (Track) result;
    }

    /// <summary>
    /// The second end is passed before the first.
    /// </summary>
    public static double GetTrackAngle(Track aTrack) => GetAngleFromPoints((double)aTrack.x2, (double)aTrack.y2, (double)aTrack.x1, (double)aTrack.y1);

    /// <summary>
    /// Compares the raw angles directly, with no wrap-around applied, against a difference of 0.5.
    /// </summary>
    public static bool IsTracksParallel(Track aTrack1, Track aTrack2) => Abs(GetTrackAngle(aTrack1) - GetTrackAngle(aTrack2)) < 0.5;

    public static bool IsTracksTouched(Track aTrack1, Track aTrack2) =>
        IsPointsSame(aTrack1.x1, aTrack1.y1, aTrack2.x1, aTrack2.y1)
        || IsPointsSame(aTrack1.x1, aTrack1.y1, aTrack2.x2, aTrack2.y2)
        || IsPointsSame(aTrack1.x2, aTrack1.y2, aTrack2.x1, aTrack2.y1)
        || IsPointsSame(aTrack1.x2, aTrack1.y2, aTrack2.x2, aTrack2.y2);

    /// <summary>
    /// Track 1's endpoint is reported, its first end checked before its second; e.g. ends (1000,0)
    /// and (1050,30) differ by 50 and 30, so the answer is (1000,0). Both outs are 0 when false.
    /// </summary>
    public static bool GetTracksTouchPoint(Track aTrack1, Track aTrack2, out int aX, out int aY)
    {
        aX = 0;
        aY = 0;
        var result = true;
        if (IsPointsSame(aTrack1.x1, aTrack1.y1, aTrack2.x1, aTrack2.y1)
            || IsPointsSame(aTrack1.x1, aTrack1.y1, aTrack2.x2, aTrack2.y2))
        {
            aX = aTrack1.x1;
            aY = aTrack1.y1;
        }
        else if (IsPointsSame(aTrack1.x2, aTrack1.y2, aTrack2.x1, aTrack2.y1)
                 || IsPointsSame(aTrack1.x2, aTrack1.y2, aTrack2.x2, aTrack2.y2))
        {
            aX = aTrack1.x2;
            aY = aTrack1.y2;
        }
        else
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Writes the int overload's result straight into aPoint's coordinates, which stay default on
    /// false.
    /// </summary>
    public static bool GetTracksTouchPoint(Track aTrack1, Track aTrack2, out TCoordPointWrapper aPoint)
    {
        aPoint = default;
        return GetTracksTouchPoint(aTrack1, aTrack2, out aPoint.Value.x, out aPoint.Value.y);
    }

    /// <summary>
    /// Mutates the track: afterwards x1 is not greater than x2, and a vertical track also has y1
    /// not greater than y2.
    /// </summary>
    public static void EnforceLeftToRight(Track aTrack)
    {
        if (aTrack.x1 > aTrack.x2)
        {
            aTrack.ReverseEndpoints();
        }

        if (aTrack.x1 == aTrack.x2
            && aTrack.y1 > aTrack.y2)
        {
            aTrack.SwapY();
        }
    }

    /// <summary>
    /// Null on either side gives false; otherwise both tracks are reordered in place, and left that
    /// way, before an exact coordinate comparison.
    /// </summary>
    public static bool IsTrackEndsEqual(Track t1, Track t2)
    {
        var result = t1 is not null && t2 is not null;
        if (result)
        {
            EnforceLeftToRight(t1!);
            EnforceLeftToRight(t2!);
            result = t1!.x1 == t2!.x1 && t1.y1 == t2.y1 && t1.x2 == t2.x2 && t1.y2 == t2.y2;
        }

        return result;
    }

    /// <summary>
    /// Tolerant check that leaves the tracks untouched: the ends match either in the same order or
    /// crossed.
    /// </summary>
    public static bool IsTrackEndsSame(Track t1, Track t2)
    {
        var result = t1 is not null && t2 is not null;
        if (!result)
        {
            return result;
        }

        result = (IsPointsSame(t1!.x1, t1.y1, t2!.x1, t2.y1)
            && IsPointsSame(t1.x2, t1.y2, t2.x2, t2.y2))
            || (IsPointsSame(t1.x1, t1.y1, t2.x2, t2.y2)
                && IsPointsSame(t1.x2, t1.y2, t2.x1, t2.y1));
        return result;
    }

    /// <summary>
    /// Adding 1 before integer division rounds odd positive sums up, so x 0 and 3 give 2; negative
    /// sums truncate toward zero, so -3 and 0 give -1.
    /// </summary>
    public static TCoordPointWrapper GetMiddlePoint(Track aTrack) =>
        new()
        {
            x = (aTrack.x1 + aTrack.x2 + 1) / 2,
            y = (aTrack.y1 + aTrack.y2 + 1) / 2,
        };
}
