#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.DesignUtils;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HarnessHighlighter.Types;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Objects.Extensions;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_SchDataModel;
using rt_basic;
using Rt_Schematic;
using SchInterfaces = SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.HarnessHighlighter;

/// <summary>
///     Class is designed for collecting all objects that are connected to some harness entry.
/// </summary>
internal class HarnessHighlighterSurfaceObjects
{
    /// <summary>
    /// Builds the spatial indexes for one harness library. Both quad trees cover the area from the
    /// origin to the library's right and top boundary, so wires and points are looked up only
    /// within that area.
    /// </summary>
    public HarnessHighlighterSurfaceObjects(ISchDataHarnessLibrary harnessLibrary)
    {
        HarnessLibrary = harnessLibrary;
        var (right, top, _, _, _) = HarnessLibrary.GetBoundaries();
        SurfaceSections = new QuadTree<SurfaceSection<string>>(0, 0, right, top);
        SurfacePoints = new QuadTree<SurfacePoint<string>>(0, 0, right, top);
    }

    #region Private fields and properties

    private ISchDataHarnessLibrary HarnessLibrary { get; }

    private QuadTree<SurfaceSection<string>> SurfaceSections { get; }

    private QuadTree<SurfacePoint<string>> SurfacePoints { get; }

    /// <summary>
    /// Maps a wire's unique id to its graphical object. GetObject resolves section hits through it,
    /// so only wires added here can be returned by a lookup.
    /// </summary>
    private Dictionary<string, SCHInterfaces.IGraphicalObject> Dict { get; } = new();

    private MultiMap<string, SCHInterfaces.ISchHarnessCable> CablesMap { get; } = new(StringComparer.OrdinalIgnoreCase);

    private MultiMap<string, SCHInterfaces.ISchHarnessShield> ShieldsMap { get; } = new(StringComparer.OrdinalIgnoreCase);

    private MultiMap<string, SCHInterfaces.ISchHarnessTwist> TwistsMap { get; } = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Designators already handled during one GetConnectedObjectsIds run. They are never cleared,
    /// so on a reused instance a designator is skipped on every later call too.
    /// </summary>
    private HashSet<string> CablesDesignatorsUsed { get; } = new(StringComparer.OrdinalIgnoreCase);

    private HashSet<string> ShieldsDesignatorsUsed { get; } = new(StringComparer.OrdinalIgnoreCase);

    private HashSet<string> TwistsDesignatorsUsed { get; } = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Never assigned, so it stays 0 and section and point lookups use no extra proximity margin.
    /// </summary>
    private int ProximityDelta { get; }

    #endregion

    #region Static helper methods

    private static Box2 CalculateBoundingBox(TLocation location, TLocation corner)
    {
        var (x1, y1) = location;
        var (x2, y2) = corner;
        return new Box2(x1, y1, x2, y2);
    }

    private static Box2 CalculateBoundingBoxForShield(TLocation location, TLocation corner, TRotationBy90 orientation,
        THarnessShieldStyle style)
    {
        if (style != THarnessShieldStyle.eShieldWithConnection)
        {
            return CalculateBoundingBox(location, corner);
        }

        return CalculateBoundingBoxForShieldWithConnection(location, corner, orientation);
    }

    /// <summary>
    /// For a shield with connection, the box is trimmed by 1000_000 on one side, and the
    /// orientation picks that side. For eRotate0 the bottom edge moves up, so location (0,0) to
    /// corner (5_000_000,4_000_000) gives the box (0,1_000_000)-(5_000_000,4_000_000). Any other
    /// orientation value leaves the box null.
    /// </summary>
    private static Box2 CalculateBoundingBoxForShieldWithConnection(TLocation location, TLocation corner, TRotationBy90 orientation)
    {
        Box2 box = null!;
        switch (orientation)
        {
            case TRotationBy90.eRotate0:
                box = new Box2(location.X, location.Y + 1000_000, corner.X, corner.Y);
                break;
            case TRotationBy90.eRotate90:
                box = new Box2(location.X, location.Y, corner.X - 1000_000, corner.Y);
                break;
            case TRotationBy90.eRotate180:
                box = new Box2(location.X, location.Y, corner.X, corner.Y - 1000_000);
                break;
            case TRotationBy90.eRotate270:
                box = new Box2(location.X + 1000_000, location.Y, corner.X, corner.Y);
                break;
        }

        return box;
    }

    #endregion
    
    /// <summary>
    ///     Method that is invoked when moving harness entry.
    ///     It collects all objects that are connected to this entry.
    /// </summary>
    /// <param name="areaObjects">Lib objects that are ended with visible area.</param>
    /// <returns>List of connected objects UIDs.</returns>
    public IReadOnlyList<string> GetConnectedObjectsIds(List<IHarnessAreaObject> areaObjects)
    {
        // Returns an empty list when there are no area objects, so the library is never iterated
        // and the indexes stay unfilled.
        var connectedObjectsIds = new List<string>();
        if (areaObjects.IsEmpty())
        {
            return connectedObjectsIds;
        }
        // Iterating all objects in this harness library file and populating surfaces and maps.
        var iterator = new SchIterator(HarnessLibrary);
        iterator.AddObjectIdFilter(RtSchematicExt.SpatialObjectsSet);
        foreach (var graphicalObject in iterator.GetObjects<SCHInterfaces.ISchHarnessWire>())
        {
            CollectPointsFromWire(graphicalObject);
            // Dict.Add throws if the same unique id shows up twice, so each wire must come from a
            // distinct data object. Calling this method a second time on the same instance would
            // add the same ids again.
            Dict.Add(graphicalObject.GetSchDataObject().GetUniqueId(), graphicalObject);
        }

        // The wire indexes and the designator maps must be filled before the loop below, because
        // the collectors read both.
        CollectAreaObjects();
        // Iterating passed visible objects and determining what exactly entry is and using appropriate helper method to collect all connected objects.
        foreach (var areaObject in areaObjects)
        {
            switch (areaObject)
            {
                case SCHInterfaces.ISchHarnessCable harnessCable:
                    CollectObjectsConnectedToCable(harnessCable, connectedObjectsIds);
                    break;
                case SCHInterfaces.ISchHarnessShield harnessShield:
                    CollectObjectsConnectedToShield(harnessShield, connectedObjectsIds);
                    break;
                case SCHInterfaces.ISchHarnessTwist harnessTwist:
                    CollectObjectsConnectedToTwist(harnessTwist, connectedObjectsIds);
                    break;
            }
        }

        return connectedObjectsIds;
    }
    /// <summary>
    ///     Method iterates all required cables, shields and twists and collects them to corresponding multimap.
    /// </summary>
    private void CollectAreaObjects()
    {
        var iterator = new SchIterator(HarnessLibrary);
        iterator.AddObjectIdFilter(RtSchematicExt.SpatialObjectsSet);
        foreach (var areaObject in iterator.GetObjects<IHarnessAreaObject>())
        {
            switch (areaObject)
            {
                case SCHInterfaces.ISchHarnessCable cable:
                    var cableDesignator = cable.GetState_Designator().GetState_Text();
                    if (string.IsNullOrEmpty(cableDesignator))
                    {
                        continue;
                    }

                    CablesMap.Add(cableDesignator, cable);
                    break;
                case SCHInterfaces.ISchHarnessShield shield:
                    if (string.IsNullOrEmpty(shield.GetState_Designator().GetState_Text()))
                    {
                        continue;
                    }

                    ShieldsMap.Add(shield.GetState_Designator().GetState_Text(), shield);
                    break;
                case SCHInterfaces.ISchHarnessTwist twist:
                    if (!string.IsNullOrEmpty(twist.GetState_Designator().GetState_Text()))
                    {
                        TwistsMap.Add(twist.GetState_Designator().GetState_Text(), twist);
                    }

                    break;
            }
        }
    }
    /// <summary>
    ///     Collects UIDs of objects that are connected to provided cable to the collection.
    /// </summary>
    /// <param name="selectedCable">Cable which designator is to be matched with all other designators if they are not null or empty.</param>
    /// <param name="connectedObjectsIds">The collection to which connected objects are to be added.</param>
    private void CollectObjectsConnectedToCable(SCHInterfaces.ISchHarnessCable selectedCable,
        ICollection<string> connectedObjectsIds)
    {
        // Empty when this designator was already processed. Otherwise the result is every cable
        // with the same designator, or just this cable.
        var associatedCables = GetAssociatedCables(selectedCable, out var designator);
        foreach (var cable in associatedCables)
        {
            var box = CalculateBoundingBox(cable.GetState_Location(), cable.GetState_Corner());
            foreach (var wire in SurfaceObjectsUtils.GetSections<SCHInterfaces.IGraphicalObject, string, SCHInterfaces.IGraphicalObject?>(SurfaceSections, box, GetObject, ProximityDelta))
            {
                connectedObjectsIds.Add(wire.GetState_UniqueId());
            }
        }

        // An empty designator is never recorded, so each undesignated cable is processed every
        // time it is passed in.
        if (!string.IsNullOrEmpty(designator))
        {
            CablesDesignatorsUsed.Add(designator);
        }
    }
    /// <summary>
    ///     Checks if cable is to be further processed.
    /// </summary>
    /// <param name="cable">Cable which designator is to be matched with all other designators if they are not null or empty.</param>
    /// <param name="designator">Input cable designator.</param>
    /// <returns>Returns collection of cables which management is to be handled in outside methods or empty collection.  Out parameter that contains input designator.</returns>
    private IEnumerable<SCHInterfaces.ISchHarnessCable> GetAssociatedCables(SCHInterfaces.ISchHarnessCable cable, out string? designator)
    {
        designator = cable.GetState_Designator().GetState_Text();
        if (CablesDesignatorsUsed.Contains(designator))
        {
            return Enumerable.Empty<SCHInterfaces.ISchHarnessCable>();
        }
        // When no entry exists, for example with an empty designator, the cable is processed on
        // its own.
        var cables = CablesMap.TryGetValue(designator, out var associatedCables)
            ? associatedCables!
            : new List<SCHInterfaces.ISchHarnessCable>() { cable };
        return cables;
    }
    /// <summary>
    ///     Collects UIDs of objects that are connected to provided shield to the provided collection.
    /// </summary>
    /// <param name="selectedShield">Shield which designator is to be matched with all other designators if they are not null or empty.</param>
    /// <param name="connectedObjectsIds">The collection to which connected objects are to be added.</param>
    private void CollectObjectsConnectedToShield(SCHInterfaces.ISchHarnessShield selectedShield,
        ICollection<string> connectedObjectsIds)
    {
        var associatedShields = GetAssociatedShields(selectedShield, out var designator);
        foreach (var shield in associatedShields)
        {
            var box = CalculateBoundingBoxForShield(shield.GetState_Location(), shield.GetState_Corner(),
                shield.GetState_Orientation(), shield.GetState_Style());
            foreach (var connectedWire in SurfaceObjectsUtils.GetSections<SCHInterfaces.IGraphicalObject, string, SCHInterfaces.IGraphicalObject?>(SurfaceSections, box, GetObject, ProximityDelta))
            {
                connectedObjectsIds.Add(connectedWire.GetState_UniqueId());
            }

            // A shield with connection also takes in any wire whose end point lies at its shield
            // pin location. These are added as the point entries' ids rather than as wire objects.
            if (shield.GetState_Style() == THarnessShieldStyle.eShieldWithConnection)
            {
                foreach (var connectedWire in SurfaceObjectsUtils.GetObjects(SurfacePoints, shield.GetState_ShieldPinLocation().ToPoint(), ProximityDelta))
                {
                    connectedObjectsIds.Add(connectedWire);
                }
            }
        }

        if (!string.IsNullOrEmpty(designator))
        {
            ShieldsDesignatorsUsed.Add(designator);
        }
    }
    /// <summary>
    ///     Checks if shield is to be further processed.
    /// </summary>
    /// <param name="shield">Shield which designator is to be matched with all other designators if they are not null or empty.</param>
    /// <param name="designator">Input shield designator.</param>
    /// <returns>Returns collection of shield which management is to be handled in outside methods or empty collection.  Out parameter that contains input designator.</returns>
    private IEnumerable<SCHInterfaces.ISchHarnessShield> GetAssociatedShields(SCHInterfaces.ISchHarnessShield shield, out string? designator)
    {
        designator = shield.GetState_Designator().GetState_Text();
        if (ShieldsDesignatorsUsed.Contains(designator))
        {
            return Enumerable.Empty<SCHInterfaces.ISchHarnessShield>();
        }
        var shields = ShieldsMap.TryGetValue(designator!, out var associatedShields)
            ? associatedShields!
            : new List<SCHInterfaces.ISchHarnessShield>() { shield };
        return shields;
    }
    /// <summary>
    ///     Collects UIDs of objects that are connected to provided twist to the provided collection.
    /// </summary>
    /// <param name="selectedTwist">Twist which designator is to be matched with all other designators if they are not null or empty.</param>
    /// <param name="connectedObjectsIds">The collection to which connected objects are to be added.</param>
    private void CollectObjectsConnectedToTwist(SCHInterfaces.ISchHarnessTwist selectedTwist,
        ICollection<string> connectedObjectsIds)
    {
        var associatedTwists = GetAssociatedTwists(selectedTwist, out var designator);
        foreach (var twist in associatedTwists)
        {
            var box = CalculateBoundingBox(twist.GetState_Location(), twist.GetState_Corner());
            foreach (var wire in SurfaceObjectsUtils.GetSections<SCHInterfaces.IGraphicalObject, string, SCHInterfaces.IGraphicalObject?>(SurfaceSections, box, GetObject, ProximityDelta))
            {
                connectedObjectsIds.Add(wire.GetState_UniqueId());
            }
        }

        if (!string.IsNullOrEmpty(designator))
        {
            TwistsDesignatorsUsed.Add(designator);
        }
    }
    /// <summary>
    ///     Checks if twist is to be further processed.
    /// </summary>
    /// <param name="twist">Twist which designator is to be matched with all other designators if they are not null or empty.</param>
    /// <param name="designator">Input twist designator.</param>
    /// <returns>Returns collection of twists which management is to be handled in outside methods or empty collection.  Out parameter that contains input designator.</returns>
    private IEnumerable<SCHInterfaces.ISchHarnessTwist> GetAssociatedTwists(SCHInterfaces.ISchHarnessTwist twist, out string? designator)
    {
        designator = twist.GetState_Designator().GetState_Text();
        if (TwistsDesignatorsUsed.Contains(designator))
        {
            return Enumerable.Empty<SCHInterfaces.ISchHarnessTwist>();
        }
        var twists = TwistsMap.TryGetValue(designator!, out var associatedTwists)
                            ? associatedTwists!
                            : new List<SCHInterfaces.ISchHarnessTwist>() { twist };
        return twists;
    }

    /// <summary>
    /// Returns null for an id that is not in Dict.
    /// </summary>
    private SCHInterfaces.IGraphicalObject? GetObject(string objectId)
    {
        Dict.TryGetValue(objectId, out var result);
        return result;
    }

    /// <summary>Creates one section for each two vertices in a given wire.</summary>
    /// <param name="harnessWire">Wire in the current library to be added into the surface sections.</param>
    private void CollectPointsFromWire(SCHInterfaces.ISchHarnessWire harnessWire)
    {
        // A wire with fewer than two vertices has no section, so it gets no end points either and
        // can only be found through Dict.
        if (harnessWire.GetState_VerticesCount() <= 1)
        {
            return;
        }

        // It is impossible for wire not to have harness line parent, but leave to be safe.
        if (harnessWire.GetSchDataObject() is not ISchDataHarnessWire harnessLineWire)
        {
            return;
        }

        // Adding sections for each two vertices.
        var points = harnessWire.GetPoints().ToList();
        var first = points[0];
        for (var i = 1; i < points.Count; i++)
        {
            var second = points[i];
            SurfaceObjectsUtils.AddSection(SurfaceSections, first, second, harnessLineWire.GetUniqueId(), string.Empty, string.Empty);
            first = second;
        }
        // Each end point is stored along with the object it connects to, or an empty string if
        // that end is unconnected.
        var vertex1ConnectedUniqueId = harnessLineWire.IsEndVertex1ConnectedToAnyObject()
            ? harnessLineWire.EndVertex1ConnectedObjectUniqueId
            : string.Empty;
        SurfaceObjectsUtils.AddPoint(SurfacePoints, points[0], harnessLineWire.GetUniqueId(), vertex1ConnectedUniqueId);
        var vertex2ConnectedUniqueId = harnessLineWire.IsEndVertex2ConnectedToAnyObject()
            ? harnessLineWire.EndVertex2ConnectedObjectUniqueId
            : string.Empty;
        SurfaceObjectsUtils.AddPoint(SurfacePoints, points.Last(), harnessLineWire.GetUniqueId(), vertex2ConnectedUniqueId);
    }
}
