using Basic;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Iterator.Filters;

/// <summary>
/// Filter that checks if a harness logical signal is in the given rectangle.
/// </summary>
public class SchDataIteratorFilterHarnessLogicalSignal : SchDataIteratorFilterAbstract
{
    private readonly TCoordRect filteredRect;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="rect"></param>
    public SchDataIteratorFilterHarnessLogicalSignal(TCoordRect rect)
    {
        filteredRect = rect;
    }

    /// <summary>
    /// </summary>
    /// <returns></returns>
    public override bool ObjectPassFilter(RT_SchDataModel.ISchDataObject container)
    {
        // Only objects whose owner is a harness logical signal can pass; all others are rejected.
        if (container.GetOwner() is not ISchHarnessLogicalSignal signal)
        {
            return false;
        }

        // Passes when the rectangle touches the segment from the signal's location to its corner.
        return GeometryUtils.RectTouchLine(filteredRect, signal.GetState_Location(), signal.GetState_Corner());
    }
}
