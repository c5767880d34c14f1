/*
 * Adapts IBasicPolyline.CompareSegmentsVertical to IComparer, with one shared stateless instance
 * for sorting.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.ObjectDragger;

public class PolylinesSegmentsVerticalComparer : IComparer<SCHInterfaces.IBasicPolyline>
{
    public static PolylinesSegmentsVerticalComparer Instance { get; } = new();

    public int Compare(SCHInterfaces.IBasicPolyline? polyline1, SCHInterfaces.IBasicPolyline? polyline2)
    {
        // The null-forgiving operator only silences the warning: a null first argument still
        // throws when the call is made.
        return polyline1!.CompareSegmentsVertical(polyline2);
    }
}
