/*
 * Computes how far to shift a set of hot spots so that one of them lands on a better position, and
 * applies that shift to align graphical objects. GetOffset_ForBestGrid runs up to three steps in
 * priority order: nearby whole-document hot spots, then nearby hot-spot lines, then the snap grid.
 * The steps share a set of defined directions and an offset passed by reference. Each step fills
 * only axes not yet fixed, and the later two return at once when both axes are set. Each align
 * method calls it with only the snap grid enabled.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base;
using Melnotro.Sch.DataModel.Utils;
using rt_basic;
using RT_Cancun;
using RT_SafeInterfaceList;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;

public static class HotSpotUtils
{
    /// <summary>
    /// Returns (0,0) when there are no hot spots to consider or both grids are off. The electrical
    /// steps run only with hotSpotGridOn and snapping only with snapGridOn, so with both on, the
    /// snap grid only fills an axis the electrical steps left open.
    /// </summary>
    public static TLocation GetOffset_ForBestGrid (IHotSpotArray hotSpotsObject, bool hotSpotGridOn, int hotSpotGridSize, bool snapGridOn, int snapGridSize)
    {
        TLocation result = new TLocation { X = 0, Y = 0 };
        if (hotSpotsObject == null || (!hotSpotGridOn && !snapGridOn))
        {
            return result;
        }

        HashSet<DefinedDirection> definedDirections = new HashSet<DefinedDirection>();
        if (hotSpotGridOn)
        {
            GetState_OffsetForElectricalGridPoints(hotSpotsObject, definedDirections, hotSpotGridSize, ref result);
            GetState_OffsetForElectricalGridLines(hotSpotsObject, definedDirections, hotSpotGridSize, ref result);
        }

        if (snapGridOn)
        {
            GetState_OffsetForSnapGrid(hotSpotsObject, definedDirections, snapGridSize, ref result);
        }

        return result;
    }

    /// <summary>
    /// Pairs each hot spot of the object (1-based) with every whole-document hot spot. A document
    /// hot spot closer than 400000 in Manhattan distance whose objects include a harness splice is
    /// taken at once, even beyond gridSize, and canApply ends both loops. Otherwise the closest
    /// pair with distance no greater than gridSize is kept. Whichever pair is chosen, both axes
    /// become defined.
    /// </summary>
    private static void GetState_OffsetForElectricalGridPoints (IHotSpotArray hotSpotsObject,
                                                                HashSet<DefinedDirection> definedDirections,
                                                                int gridSize,
                                                                ref TLocation offset)
    {
        int sourceIndex = -1;
        int destinationIndex = -1;
        int minDistance = gridSize;
        int sourceCount = hotSpotsObject.GetState_Count();
        bool canApply = false;
        for (int i = 1; i <= sourceCount && !canApply; i++)
        {
            TLocation sourceHotSopt = hotSpotsObject.GetState_HotSpot(i);
            IHotSpotArray hotSpots = HotSpotArrayFactory.Instance.HotSpotArray_WholeDocument();
            int destinationCount = hotSpots.GetState_Count();
            for (int j = 1; j <= destinationCount; j++)
            {
                TLocation destinationHotSpot = hotSpots.GetState_HotSpot(j);
                int distance = GeometryUtils.GetManhattanDistanceBetweenLocations(sourceHotSopt, destinationHotSpot);
                // The splice test comes before the distance comparison, so a splice hit replaces
                // any closer non-splice pair found earlier.
                if (distance < 400000 && ContainsSplice(hotSpots.GetState_HotSpotObjects(j)))
                {
                    // destinationIndex holds the index i into hotSpotsObject and sourceIndex the
                    // index j into the document array; they are read back that way below.
                    destinationIndex = i;
                    sourceIndex = j;
                    canApply = true;
                    break;
                }

                // Example: gridSize 100, object hot spot (0,0), document hot spot (30,40):
                // distance 70 ≤ 100, so the offset becomes (30,40). A later pair at distance 70 or
                // less, or a splice hit, would replace it, since ties go to the later pair.
                if (minDistance >= distance)
                {
                    minDistance = distance;
                    destinationIndex = i;
                    sourceIndex = j;
                }
            }
        }

        if (destinationIndex != -1 && sourceIndex != -1)
        {
            TLocation sourcePoint = hotSpotsObject.GetState_HotSpot(destinationIndex);
            TLocation destinationPoint = HotSpotArrayFactory.Instance.HotSpotArray_WholeDocument().GetState_HotSpot(sourceIndex);
            offset.X = destinationPoint.X - sourcePoint.X;
            offset.Y = destinationPoint.Y - sourcePoint.Y;
            definedDirections.Add(DefinedDirection.eDefinedDirectionX);
            definedDirections.Add(DefinedDirection.eDefinedDirectionY);
        }
    }

    private static bool ContainsSplice (ISafeInterfaceList objects)
    {
        if (objects == null)
        {
            return false;
        }

        for (int i = 0, count = objects.GetCount_ISafeInterfaceList(); i < count; i++)
        {
            if (objects.Get_ISafeInterfaceList(i) is ISchHarnessSplice)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Moves toward the nearest vertical or horizontal hot-spot line onto which a hot spot projects
    /// strictly between the line's endpoints, at less than half a grid. Only the axis perpendicular
    /// to that line is set, and only if it was still open.
    /// </summary>
    private static void GetState_OffsetForElectricalGridLines (IHotSpotArray hotSpotsObject,
                                                               HashSet<DefinedDirection> definedDirections,
                                                               int gridSize,
                                                               ref TLocation offset)
    {
        if (definedDirections.Count == 2)
        {
            return;
        }

        int sourceHotSpotArrayIndex = -1;
        int destinationHotSpotArrayIndex = -1;
        // The comparison is strict: with gridSize 100 a distance of 49 qualifies and 50 does not.
        // Integer division makes gridSize 101 give 50.
        int minDistance = gridSize / 2;

        int sourceCount = hotSpotsObject.GetState_Count();
        for (int i = 1; i <= sourceCount; i++)
        {
            TLocation sourceHotSopt = hotSpotsObject.GetState_HotSpot(i);
            IHotSpotArray hotSpots = HotSpotArrayFactory.Instance.HotSpotArray_WholeDocument();
            int lineCount = hotSpots.GetState_LineCount();
            for (int j = 1; j <= lineCount; j++)
            {
                THotSpotLine line = hotSpots.GetState_HotSpotLine(j);
                // A vertical line (equal X) is used only while X is open. The point's Y must lie
                // strictly between Location1.Y and Location2.Y, so a line whose Location1 has the
                // larger Y never matches. Horizontal lines follow the same rule on X.
                if (!definedDirections.Contains(DefinedDirection.eDefinedDirectionX) && line.Location1.X == line.Location2.X)
                {
                    if (sourceHotSopt.Y > line.Location1.Y && sourceHotSopt.Y < line.Location2.Y)
                    {
                        // Example: hot spot (10,50) and a vertical line from (40,0) to (40,100):
                        // distance 30 < 50 with gridSize 100, giving offset (30,0) and fixing X
                        // only.
                        int distance = Math.Abs(sourceHotSopt.X - line.Location1.X);
                        if (minDistance > distance)
                        {
                            destinationHotSpotArrayIndex = i;
                            sourceHotSpotArrayIndex = j;
                            minDistance = distance;
                        }
                    }
                }
                else if (!definedDirections.Contains(DefinedDirection.eDefinedDirectionY)
                         && line.Location1.Y == line.Location2.Y
                         && sourceHotSopt.X > line.Location1.X
                         && sourceHotSopt.X < line.Location2.X)
                {
                    int distance = Math.Abs(sourceHotSopt.Y - line.Location1.Y);
                    if (minDistance > distance)
                    {
                        destinationHotSpotArrayIndex = i;
                        sourceHotSpotArrayIndex = j;
                        minDistance = distance;
                    }
                }
            }
        }

        if (destinationHotSpotArrayIndex != -1 && sourceHotSpotArrayIndex != -1)
        {
            TLocation sourcePoint = hotSpotsObject.GetState_HotSpot(destinationHotSpotArrayIndex);
            THotSpotLine destinationLine = HotSpotArrayFactory.Instance.HotSpotArray_WholeDocument().GetState_HotSpotLine(sourceHotSpotArrayIndex);
            // The offset along the line's own direction is zeroed, leaving that axis for the snap
            // grid.
            if (destinationLine.Location1.X == destinationLine.Location2.X)
            {
                offset.X = destinationLine.Location1.X - sourcePoint.X;
                offset.Y = 0;
                definedDirections.Add(DefinedDirection.eDefinedDirectionX);
            }
            else
            {
                offset.X = 0;
                offset.Y = destinationLine.Location1.Y - sourcePoint.Y;
                definedDirections.Add(DefinedDirection.eDefinedDirectionY);
            }
        }
    }

    /// <summary>
    /// Picks the hot spot whose snapped position is nearest to it and below gridSize, stopping
    /// early when one is already on the grid (distance 0). Only axes still open take that hot
    /// spot's snap shift, so an X fixed by a line keeps its value while Y is snapped.
    /// </summary>
    private static void GetState_OffsetForSnapGrid (IHotSpotArray hotSpotsObject,
                                                    HashSet<DefinedDirection> definedDirections,
                                                    int gridSize,
                                                    ref TLocation offset)
    {
        if (definedDirections.Count == 2)
        {
            return;
        }

        double minDist = gridSize;
        int sourceHotSopotIndex = -1;
        TLocation gridPoint = new TLocation();
        for (int i = 1, count = hotSpotsObject.GetState_Count(); i <= count; i++)
        {
            TLocation point = hotSpotsObject.GetState_HotSpot(i);
            TLocation point2 = point;
            GeometryUtils.SnapToGrid(ref point2, gridSize);
            double dist = GeomUtils.CalculateDistance(point, point2);
            // The strict comparison means a tie keeps the earlier hot spot, and a distance equal
            // to gridSize is rejected.
            if (!(dist < minDist))
            {
                continue;
            }

            minDist = dist;
            sourceHotSopotIndex = i;
            gridPoint = point2;
            if (dist == 0)
            {
                break;
            }
        }

        if (sourceHotSopotIndex != -1)
        {
            TLocation sourceHotSpoyt = hotSpotsObject.GetState_HotSpot(sourceHotSopotIndex);
            if (!definedDirections.Contains(DefinedDirection.eDefinedDirectionX))
            {
                // Example: if SnapToGrid moves (130,270) to (100,300), the offset becomes (-30,30)
                // on whichever axes are open.
                offset.X = gridPoint.X - sourceHotSpoyt.X;
                definedDirections.Add(DefinedDirection.eDefinedDirectionX);
            }

            if (!definedDirections.Contains(DefinedDirection.eDefinedDirectionY))
            {
                offset.Y = gridPoint.Y - sourceHotSpoyt.Y;
                definedDirections.Add(DefinedDirection.eDefinedDirectionY);
            }
        }
    }

    /// <summary>
    /// Aligns one object to a snap grid of gridSize; a zero or negative size does nothing. Ports
    /// are aligned by their two ends and polygons vertex by vertex; every other object is moved as
    /// a whole.
    /// </summary>
    public static void AlignToGrid (IGraphicalObject graphicalObject, int gridSize)
    {
        if (gridSize <= 0)
        {
            return;
        }

        // One hot-spot array is shared by the helper calls, and each helper resets it before
        // filling.
        IHotSpotArray hotSpotArray = HotSpotArrayFactory.Instance.CreateHotSpotArray();

        switch (graphicalObject)
        {
            case ISchPort schPort:
                AlignPortToGrid(hotSpotArray, schPort, gridSize);
                break;
            case IPolygon polygon:
                AlignPolygonToGrid(hotSpotArray, polygon, gridSize);
                break;
            default:
                AlignObjectToGrid(hotSpotArray, graphicalObject, gridSize);
                break;
        }
    }

    /// <summary>
    /// Snaps the port's start and moves the port by that shift. It then snaps the far end, computed
    /// from the position before the move, and adjusts the width so the far end lands on the grid
    /// while the start stays put. Only the offset component along the port's axis changes the
    /// width.
    /// </summary>
    private static void AlignPortToGrid (IHotSpotArray hotSpotArray, ISchPort schPort, int gridSize)
    {
        TLocation location = schPort.GetState_Location();
        TLocation secondLocation = location;
        int portWidth = schPort.GetState_Width();
        if (schPort.IsVertical())
        {
            secondLocation.Y += portWidth;
        }
        else
        {
            secondLocation.X += portWidth;
        }

        hotSpotArray.Reset();
        hotSpotArray.AddSingleLocation(location);
        TLocation offset = GetOffset_ForBestGrid(hotSpotArray, false, 0, true, gridSize);
        schPort.MoveByXY(offset.X, offset.Y);

        // Example: horizontal port at X 130, width 240, grid 100. If the start snaps to 100
        // (offset -30), the width becomes 270; if the end at 370 snaps to 400 (offset 30), it
        // becomes 300, spanning 100 to 400.
        portWidth -= schPort.IsVertical() ? offset.Y : offset.X;
        hotSpotArray.Reset();
        hotSpotArray.AddSingleLocation(secondLocation);
        offset = GetOffset_ForBestGrid(hotSpotArray, false, 0, true, gridSize);
        portWidth += schPort.IsVertical() ? offset.Y : offset.X;
        schPort.SetState_Width(portWidth);
    }

    /// <summary>
    /// Snaps every vertex (1-based) independently, so the polygon's shape can change; each vertex
    /// is written back with SetState_Vertex.
    /// </summary>
    private static void AlignPolygonToGrid (IHotSpotArray hotSpotArray, IPolygon polygon, int gridSize)
    {
        for (int i = polygon.GetState_VerticesCount(), j = 1; j <= i; j++)
        {
            TLocation vertex = polygon.GetState_Vertex(j);
            hotSpotArray.Reset();
            hotSpotArray.AddSingleLocation(vertex);
            TLocation offset = GetOffset_ForBestGrid(hotSpotArray, false, 0, true, gridSize);
            vertex.X += offset.X;
            vertex.Y += offset.Y;
            polygon.SetState_Vertex(j, vertex);
        }
    }

    private static void AlignObjectToGrid (IHotSpotArray hotSpotArray, IGraphicalObject graphicalObject, int gridSize)
    {
        hotSpotArray.Reset();
        hotSpotArray.AddObjectHotSpots(graphicalObject);

        if (hotSpotArray.GetState_Count() == 0)
        {
            // Falls back to a single location for objects with no hot spots. If the fallback adds
            // nothing, the array stays empty and the offset stays zero, so the object is not
            // moved.
            AddNonElectricalObjectToHotSpotsArray(graphicalObject, hotSpotArray);
        }

        TLocation offset = GetOffset_ForBestGrid(hotSpotArray, false, 0, true, gridSize);
        if (offset.X != 0 || offset.Y != 0)
        {
            graphicalObject.MoveByXY(offset.X, offset.Y);
        }
    }

    /// <summary>
    /// A polygon with more than one vertex contributes its first vertex only when it is a
    /// rectangle, round rectangle or elliptical arc; other such polygons add nothing. Polygons with
    /// at most one vertex, and all other objects, add their location.
    /// </summary>
    public static void AddNonElectricalObjectToHotSpotsArray (IGraphicalObject graphicalObject, IHotSpotArray hotSpotArray)
    {
        if (graphicalObject is IPolygon polygon && polygon.GetState_VerticesCount() > 1)
        {
            TObjectId objectId = polygon.GetState_ObjectId();
            if (objectId is TObjectId.eRectangle or TObjectId.eRoundRectangle or TObjectId.eEllipticalArc)
            {
                hotSpotArray.AddSingleLocation(polygon.GetState_Vertex(1));
            }
        }
        else
        {
            hotSpotArray.AddSingleLocation(graphicalObject.GetState_Location());
        }
    }

    /// <summary>
    /// Axes already fixed by an earlier step of GetOffset_ForBestGrid; a count of two means the
    /// offset is complete.
    /// </summary>
    private enum DefinedDirection
    {
        eDefinedDirectionX,
        eDefinedDirectionY
    }
}
