/*
 * Implements IOptimizePolylineWrapper by passing every call, arguments unchanged, to the static
 * method of the same name on OptimizePolyline. It adds no logic, state or checks of its own, so
 * results, side effects and behaviour on null or empty input are all those of OptimizePolyline.
 * Because callers hold an instance of the interface, this path to the static code can be swapped
 * behind it.
 */
using System.Collections.Generic;
using Interfaces = Melnotro.Sch.DataModel.Interfaces;

namespace Melnotro.Sch.DataModel.ObjectDragger;

public class OptimizePolylineWrapper : IOptimizePolylineWrapper
{
    public bool HarnessSpliceShouldBeInserted(SCHInterfaces.ISchDocument document)
    {
        return OptimizePolyline.HarnessSpliceShouldBeInserted(document);
    }

    /// <summary>
    /// resultObjectList is the caller's own list object, so whatever OptimizePolyline writes into
    /// it is seen by the caller afterwards.
    /// </summary>
    public void ClearRedundantPolyVertices(
        SCHInterfaces.ISchDocument document,
        Rt_Schematic.TObjectSet objectsSet,
        List<SCHInterfaces.IGraphicalObject> resultObjectList)
    {
        OptimizePolyline.ClearRedundantPolyVertices(document, objectsSet, resultObjectList);
    }

    /// <summary>
    /// The beforeUpdate and afterUpdate delegates are forwarded as given. Whether and when they run
    /// is decided entirely inside OptimizePolyline.
    /// </summary>
    public void BreakWiresAtHotSpots(
        LineList lineList,
        SCHInterfaces.IHotSpotArray hotSpotArray,
        SCHInterfaces.ISchDocument document,
        System.Action<SCHInterfaces.IGraphicalObject> beforeUpdate,
        System.Action<SCHInterfaces.IGraphicalObject> afterUpdate,
        bool insertSplice,
        SCHInterfaces.IGraphicalObject graphicalObject,
        List<SCHInterfaces.IGraphicalObject> objectsToCheck)
    {
        OptimizePolyline.BreakWiresAtHotSpots(lineList, hotSpotArray, document, beforeUpdate, afterUpdate,
            insertSplice, graphicalObject, objectsToCheck);
    }

    public void OptimizePolyLinesOfType(
        Rt_Schematic.TObjectId objectId,
        SCHInterfaces.ISchDocument document,
        SCHInterfaces.IGraphicalObject objectToMove,
        IReadOnlyList<SCHInterfaces.IGraphicalObject> mainMoveObjects)
    {
        OptimizePolyline.OptimizePolyLinesOfType(objectId, document, objectToMove, mainMoveObjects);
    }
}
