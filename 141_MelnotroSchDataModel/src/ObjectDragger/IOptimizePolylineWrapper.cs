/*
 * Contract for polyline cleanup in a document: deciding whether harness splices are inserted,
 * dropping redundant vertices, breaking wires at hot spots, and optimizing polylines of an object
 * type.
 */
using System;
using System.Collections.Generic;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.ObjectDragger;

public interface IOptimizePolylineWrapper
{
    bool HarnessSpliceShouldBeInserted(ISchDocument document);

    /// <summary>
    /// Results are written into the caller-supplied resultObjectList rather than returned.
    /// </summary>
    void ClearRedundantPolyVertices(
        ISchDocument document,
        TObjectSet objectsSet,
        List<IGraphicalObject> resultObjectList);

    void BreakWiresAtHotSpots(
        LineList lineList,
        IHotSpotArray hotSpotArray,
        ISchDocument document,
        Action<IGraphicalObject> beforeUpdate,
        Action<IGraphicalObject> afterUpdate,
        bool insertSplice,
        IGraphicalObject graphicalObject,
        List<IGraphicalObject> objectsToCheck);

    void OptimizePolyLinesOfType(
        TObjectId objectId,
        ISchDocument document,
        IGraphicalObject objectToMove,
        IReadOnlyList<IGraphicalObject> mainMoveObjects);
}
