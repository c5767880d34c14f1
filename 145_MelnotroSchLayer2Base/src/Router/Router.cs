/*
 * Reroutes schematic connections after parts or wires change, and routes new connections between
 * pin pairs. Each public routing method builds an Obstacle set from the canvas document plus the
 * edit handler's pending changes. It turns its inputs into RouteEntry items and sorts them with
 * OrderBySource. It then runs RouterPathSearch for each entry, writes the points into the entry's
 * connection and reconnects its pins. Each finished connection is added to the obstacles, so later
 * entries avoid it. Route() reads the transformedObjects set, filled through
 * RegisterTransformedObject, to decide what to restore, skip or reroute; subclasses supply the
 * change queries and the obstacle removal.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Editor.Interfaces;
using Melnotro.Sch.Layer2Base.Extensions;
using Melnotro.Sch.Layer2Base.Utils;
using NLog;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Melnotro.Sch.Layer2Base.Router;

/// <summary>
/// CreateRoute, Route and FindEndRouteLocation cast canvas to ILayer2Document without checking, so
/// those paths require the canvas to implement it; only CreateRouteWithObject tests the type first.
/// </summary>
public abstract class Router(IRouteCanvas canvas, IModelEditHandler editHandler) : IRouter
{
    static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();
    private readonly IRouteCanvas canvas = canvas;

    protected IModelEditHandler EditHandler { get; } = editHandler;

    /// <summary>
    /// Route() and PrepareChanges use this to pick connection changes; the predicate decides which
    /// changes are returned.
    /// </summary>
    protected abstract IEnumerable<IChange> GetConnectionChanges(Func<IChange, bool> predicate);
    protected abstract IEnumerable<IChange> GetPartBaseChanges(Func<IChange, bool> predicate);
    /// <summary>
    /// Route() calls this once per entry before any routing, with one set shared by all entries of
    /// that call.
    /// </summary>
    protected abstract void RemoveFromObstaclesObjects(Obstacle obstacles, ILayer2Connection connection, HashSet<Layer2Id> managedObstacleObjects);

    /// <summary>
    /// Sorts in place, and the sort order decides routing order, because each routed connection
    /// becomes an obstacle for the next. For example, two vertical-source entries at X 10 and X 20
    /// that both route left compare as -1, which is negated so X 20 goes first. If neither of them
    /// ends on the side opposite its source, the result flips back to X 10 first.
    /// </summary>
    private void OrderBySource(List<RouteEntry> toRoute)
    {
        toRoute.Sort(
            (r1, r2) =>
            {
                if (r1.SrcOrientation.IsVertical() && r2.SrcOrientation.IsVertical())
                {
                    int compValue = r1.SrcLocation.X.CompareTo(r2.SrcLocation.X);
                    if (r1.RouteLeft() && r2.RouteLeft())
                    {
                        compValue = -compValue;
                    }
                    // The direction is flipped again when neither route ends on the side facing
                    // its source.
                    if (r1.DestOrientation != r1.SrcOrientation.Opposite() && r2.DestOrientation != r2.SrcOrientation.Opposite())
                    {
                        compValue = -compValue;
                    }
                    return compValue;
                }
                // Same rule for horizontal sources, using Y and RouteBottom.
                if (r1.SrcOrientation.IsHorizontal() && r2.SrcOrientation.IsHorizontal())
                {
                    int compValue = r1.SrcLocation.Y.CompareTo(r2.SrcLocation.Y);
                    if (r1.RouteBottom() && r2.RouteBottom())
                    {
                        compValue = -compValue;
                    }
                    if (r1.DestOrientation != r1.SrcOrientation.Opposite() && r2.DestOrientation != r2.SrcOrientation.Opposite())
                    {
                        compValue = -compValue;
                    }
                    return compValue;
                }
                // Entries whose source orientations differ fall back to comparing their source
                // points.
                return r1.SrcLocation.CompareTo(r2.SrcLocation);
            }
        );
    }

    /// <summary>
    /// Computes a path between two points against current obstacles without creating or changing
    /// any connection; the caller gets the raw point list.
    /// </summary>
    public List<Point> CreateRoute(Point srcLocation, Orientations srcOrientation, Point dstLocation, Orientations dstOrientation, TObjectId connectionType)
    {
        Obstacle obstacles = new ObstacleBuilder().Build((ILayer2Document)canvas, EditHandler.GetLayer2Changes());
        RouterUtils.PrintObstacles(obstacles.Obstacles.Obstacles);

        RouteEntry p = new(
            srcLocation,
            srcOrientation,
            dstLocation,
            dstOrientation);

        return Route(obstacles.Obstacles, p);
    }

    /// <summary>
    /// Pairs srcPins[i] with dstPins[i], so dstPins needs at least as many items as srcPins.
    /// Returns connection ids in pin order, or an empty list when the canvas is not an
    /// ILayer2Document.
    /// </summary>
    public List<Layer2Id> CreateRouteWithObject(List<ISchPin> srcPins, List<ISchPin> dstPins, List<Layer2Id> existingConnections, TObjectId connectionType)
    {
        var createdConnections = new List<Layer2Id>();

        if (canvas is not ILayer2Document schematicData)
            return createdConnections;

        RouterUtils.SolutionsList.Clear();

        List<ILayer2Connection> connections = CollectConnections(schematicData, existingConnections);
        List<RouteEntry> toRoute = [];
        for (int i = 0; i < srcPins.Count; i++)
        {
            ISchDataPin p1 = srcPins[i].GetSchDataObject() as ISchDataPin;
            ISchDataPin p2 = dstPins[i].GetSchDataObject() as ISchDataPin;

            // The first pairs reuse connections in the order CollectConnections found them, which
            // is document order rather than the order of existingConnections. Remaining pairs get
            // new connections.
            if (i < connections.Count)
            {
                ILayer2Connection connection = connections[i];
                createdConnections.Add(connection.Id);
                EditHandler.AddOrUpdateLayer2Object(connection);

                var connectedPins = new List<Layer2Id>();
                // A reused connection keeps its previously connected pins in the entry, so they
                // are reconnected after the path is rebuilt.
                connectedPins.AddRange(connection.GetConnectedPinsIds());

                var connectedObjects = new List<Layer2Id>();

                var re = new RouteEntry(
                    p1.GetEndLocationAsPoint(),
                    GeometryUtils.Convert(srcPins[i].GetState_Orientation()).Convert(),
                    connection,
                    p2.GetEndLocationAsPoint(),
                    GeometryUtils.Convert(dstPins[i].GetState_Orientation()).Convert(),
                    connectedPins,
                    connectedObjects,
                    false);

                toRoute.Add(re);
            }
            else
            {
                var documentOwner = schematicData.SchDataDocument.GetDocumentOwner() as ISchDocument;
                var connection = schematicData.CreateConnection(EditHandler.IdGenerator.GenerateId(), connectionType, documentOwner, EditHandler);
                createdConnections.Add(connection.Id);

                var connectedPins = new List<Layer2Id>();
                connectedPins.Add(new Layer2Id(srcPins[i].GetState_UniqueId()));
                connectedPins.Add(new Layer2Id(dstPins[i].GetState_UniqueId()));

                var connectedObjects = new List<Layer2Id>();

                var re = new RouteEntry(
                    p1.GetEndLocationAsPoint(),
                    GeometryUtils.Convert(srcPins[i].GetState_Orientation()).Convert(),
                    connection,
                    p2.GetEndLocationAsPoint(),
                    GeometryUtils.Convert(dstPins[i].GetState_Orientation()).Convert(),
                    connectedPins,
                    connectedObjects,
                    true);

                toRoute.Add(re);
            }

        }

        // Clearing runs before the obstacle build below, so that build sees these connections with
        // no path.
        foreach (RouteEntry pair in toRoute)
        {
            pair.Connection.Clear();
        }

        Obstacle obstacles = new ObstacleBuilder().Build(schematicData, EditHandler.GetLayer2Changes());
        RouterUtils.PrintObstacles(obstacles.Obstacles.Obstacles);

        OrderBySource(toRoute);

        // Each connection is added to the obstacles right after it is built. Entries later in the
        // sorted order therefore route around earlier ones.
        foreach (RouteEntry pair in toRoute)
        {
            List<Point> points = Route(obstacles.Obstacles, pair);
            BuildConnection(pair.Connection, points);
            foreach (var pinId in pair.ConnectedPins.Distinct())
            {
                var pin = EditHandler.GetLayer2ObjectR(pinId) as ILayer2PinBase;
                // Distinct keeps a pin listed twice from being connected twice; each pin is
                // attached at its current location.
                pair.Connection.ConnectPin(pin.Location, pinId, 0);
            }
            obstacles.Add(pair.Connection);
        }

        return createdConnections;
    }

    /// <summary>
    /// Ids not present in the document are skipped, so the result can be shorter than
    /// existingConnections, and its order follows GetObjectsBase.
    /// </summary>
    protected List<ILayer2Connection> CollectConnections(ILayer2Document schematicData, List<Layer2Id> existingConnections)
    {
        var connections = new List<ILayer2Connection>();
        foreach (ILayer2PlaceableObject obj in schematicData.GetObjectsBase())
        {
            if (obj is ILayer2Connection conn && existingConnections.Contains(conn.Id))
            {
                connections.Add(conn);
            }
        }
        return connections;
    }

    /// <summary>
    /// Restores the original of every changed connection not registered as transformed, discarding
    /// its edits before it is rerouted.
    /// </summary>
    private void PrepareChanges()
    {
        foreach (var chg in GetConnectionChanges(chg => !transformedObjects.Contains(chg.Id)))
        {
            EditHandler.RestoreLayer2Original(chg.Id);
        }
    }

    /// <summary>
    /// Collects reroute work from two sources. First, transformed connections are detached from
    /// pins of parts that were not transformed, and each such pin is routed back to the junction it
    /// left. Second, connected pins of changed parts whose connection was not transformed are
    /// handled: the old wire is trimmed back to an anchor, and a route runs from the pin's new
    /// location to that anchor.
    /// </summary>
    public void Route()
    {
        var sw = Stopwatch.StartNew();

        RouterUtils.SolutionsList.Clear();

        PrepareChanges();

        List<RouteEntry> toRoute = [];

        foreach (IChange chg in GetConnectionChanges(chg => chg.IsUpdated && transformedObjects.Contains(chg.Id)))
        {
            ILayer2Connection conn1 = chg.OrgObject as ILayer2Connection;
            ILayer2Connection conn2 = chg.NewObject as ILayer2Connection;
            foreach (ILayer2Junction junc in conn1.GetLayer2Junctions())
            {
                // The junction list comes from the original connection; a pin whose owner is not
                // transformed stayed in place while the wire moved.
                if (EditHandler.GetLayer2ObjectR(junc.PinId) is ILayer2PinBase pin && !transformedObjects.Contains(pin.Layer2OwnerObject.Id))
                {
                    conn2.DisconnectPin(pin.Id);
                    // The junction is looked up by the same id on the updated connection; if it is
                    // absent after disconnecting, no route is added for that pin.
                    ILayer2Junction newJunc = conn2.GetLayer2Junction(junc.Id);
                    if (newJunc != null)
                    {
                        RouteEntry toRmRoute = new(
                            pin.Location,
                            pin.Orientation.Convert(),
                            conn2,
                            newJunc.Location,
                            Orientations.eTop,
                            [pin.Id],
                            [],
                            false);
                        toRoute.Add(toRmRoute);
                    }
                }
            }
        }

        foreach (IChange chg in GetPartBaseChanges(chg => !chg.IsDeleted))
        {
            foreach (var pin in (chg.NewObject as ILayer2PartBase).GetLayer2PinsBase(false).Where(pin => pin.HasConnection()))
            {
                ILayer2PartBase partOriginal = chg.OrgObject as ILayer2PartBase;
                var pinOrg = partOriginal.GetLayer2Object(pin.Id) as ILayer2PinBase;

                // Connections registered as transformed are left to the first loop.
                if (transformedObjects.Contains(pin.GetConnectionId()))
                {
                    continue;
                }

                var connectionOriginal = EditHandler.GetLayer2ObjectOriginal(pin.GetConnectionId()) as ILayer2Connection;
                var connection = EditHandler.GetLayer2Object(pin.GetConnectionId()) as ILayer2Connection;
                // The search starts from the pin's original location, with the orientation
                // opposite the pin's side as the route's end orientation.
                var connT = FindEndRouteLocation(connectionOriginal, connection, pinOrg.Location, Melnotro.Sch.DataModel.Utils.RtUtilEx.GetOppositeSide(pin.Orientation).Convert(), pin);

                // The returned connection replaces the one read above and is the one the entry
                // routes into.
                connection = ((ILayer2Document)canvas).PrepareConnection(connT.Connection, connT.connectedPins, partOriginal.SchData.GetDocumentOwner() as ISchDocument, EditHandler);

                toRoute.Add(new RouteEntry(
                    pin.Location,
                    pin.Orientation.Convert(),
                    connection,
                    connT.location,
                    connT.ori,
                    connT.connectedPins,
                    connT.connectedObjects,
                    false));
            }
        }

        // This time covers only collecting entries, before obstacles are built or any path is
        // searched.
        Logger.Info("Route process: {0} ms", sw.ElapsedMilliseconds);

        Obstacle obstacles = new ObstacleBuilder().Build((ILayer2Document)canvas, EditHandler.GetLayer2Changes());
        RouterUtils.PrintObstacles(obstacles.Obstacles.Obstacles);

        var objectsToUnregister = new HashSet<Layer2Id>();
        foreach (RouteEntry pair in toRoute)
        {
            RemoveFromObstaclesObjects(obstacles, pair.Connection, objectsToUnregister);
        }

        OrderBySource(toRoute);

        foreach (RouteEntry pair in toRoute)
        {
            List<Point> points = Route(obstacles.Obstacles, pair);
            BuildConnection(pair.Connection, points);
            foreach (var pinId in pair.ConnectedPins.Distinct())
            {
                var pin = EditHandler.GetLayer2ObjectR(pinId) as ILayer2PinBase;
                pair.Connection.ConnectPin(pin.Location, pinId, 0);
            }
            // Net labels and directive objects returned by FindEndRouteLocation are moved onto the
            // nearest point of the rebuilt connection, measured from their original location. An
            // object is skipped when its original is missing or the connection has no segments.
            foreach (var objectId in pair.ConnectedObjects)
            {
                var originialPlacableObject = EditHandler.GetLayer2ObjectOriginal(objectId) as ILayer2PlaceableObject;
                if (originialPlacableObject == null) continue;

                var newLocation = FindBestLocationForConnectionObject(pair.Connection, originialPlacableObject.Location);
                if (!newLocation.HasValue) continue;

                var otherPlacableObject = EditHandler.GetLayer2Object(objectId) as ILayer2PlaceableObject;
                if (otherPlacableObject != null)
                {
                    otherPlacableObject.Location = newLocation.Value;
                }
            }
            obstacles.Add(pair.Connection);
        }
    }

    /// <summary>
    /// Picks the segment with the smallest point-to-line distance, keeping the first one on ties,
    /// and projects srcPoint onto it. For a horizontal segment (0,10)-(40,10), source (25,3) gives
    /// (25,10) and source (50,3) gives (40,10); the clamp picks p1 only when the source lies before
    /// p1. Returns null when the connection has no segments.
    /// </summary>
    Point? FindBestLocationForConnectionObject(ILayer2Connection connection, Point srcPoint)
    {
        var distance = double.MaxValue;
        ILayer2Segment resultSegment = null;
        foreach (ILayer2Segment seg in connection.GetLayer2Segments())
        {
            (Point p1, Point p2) = seg.GetPoints();
            var dist = GeometryUtils.PointToLineDist(srcPoint.X, srcPoint.Y, p1.X, p1.Y, p2.X, p2.Y);
            if (dist < distance)
            {
                resultSegment = seg;
                distance = dist;
            }
        }

        if (resultSegment != null)
        {
            var (p1, p2) = resultSegment.GetPoints();
            if (resultSegment.IsHorizontal())
            {
                if (p1.X <= srcPoint.X && srcPoint.X <= p2.X)
                {
                    return new Point(srcPoint.X, p1.Y);
                }
                else
                {
                    return new Point(p1.X > srcPoint.X ? p1.X : p2.X, p1.Y);
                }
            }
            else
            {
                if (p1.Y <= srcPoint.Y && srcPoint.Y <= p2.Y)
                {
                    return new Point(p1.X, srcPoint.Y);
                }
                else
                {
                    return new Point(p1.X, p1.Y > srcPoint.Y ? p1.Y : p2.Y);
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Filled only through RegisterTransformedObject. PrepareChanges and Route() read it to tell
    /// moved-as-a-whole objects from ones left in place.
    /// </summary>
    readonly HashSet<Layer2Id> transformedObjects = [];

    public void RegisterTransformedObject(Layer2Id id)
    {
        transformedObjects.Add(id);
    }

    /// <summary>
    /// If either end is off the grid, both ends are snapped and the search runs on the snapped
    /// points. An end of the result that equals its snapped point is then put back to the exact
    /// location, so the wire still touches an off-grid pin. For example, if SnapToGrid turns
    /// (13,20) into (10,20), a path starting at (10,20) starts at (13,20) again.
    /// </summary>
    private List<Point> Route(ObstacleCollection obstacles, RouteEntry entry)
    {
        Point srcLocation = entry.SrcLocation;
        Point dstLocation = entry.DestLocation;
        var sw = Stopwatch.StartNew();
        var outPoint = srcLocation;
        var inPoint = dstLocation;

        Logger.Warn("Route {0}({1}) -> {2}({3})", srcLocation, entry.SrcOrientation, dstLocation, entry.DestOrientation);

        if (outPoint != outPoint.SnapToGrid(canvas.Grid) || inPoint != inPoint.SnapToGrid(canvas.Grid))
        {
            Logger.Warn("Points out of grid");
            outPoint = srcLocation.SnapToGrid(canvas.Grid);
            inPoint = dstLocation.SnapToGrid(canvas.Grid);
        }

        RouterPathSearch routerPathSearch = new(canvas, obstacles);
        RoutePath routePath = routerPathSearch.Find(outPoint, entry.SrcOrientation, inPoint, entry.DestOrientation);
        List<Point> points = routePath.Points;

        Logger.Warn("      score:{0}, {1}", routePath.Score, string.Join(", ", points));

        // An empty result stays empty, and BuildConnection then leaves the connection unchanged.
        if (points.Count != 0)
        {
            if (points[0] == outPoint)
            {
                points[0] = srcLocation;
            }

            if (points[^1] == inPoint)
            {
                points[^1] = dstLocation;
            }
        }

        Logger.Info("Route path time: {0} ms", sw.ElapsedMilliseconds);
        return points;
    }

    /// <summary>
    /// With no junctions, the points become the whole path. Otherwise the route must end on one of
    /// the connection's two ends, and its last point is dropped because that junction already
    /// exists. At the front the points go in as they are, leading into junction 0. At the back they
    /// are reversed so the path extends outward from the last junction. If the route ends at
    /// neither end, a fatal message is logged and nothing changes.
    /// </summary>
    private void BuildConnection(ILayer2Connection connection, List<Point> points)
    {
        if (points.Count == 0)
        {
            return;
        }
        Logger.Info("Connection before build: {0}", string.Join(", ", connection.GetLayer2Path().Select(j => j.Location)));
        var junctions = connection.GetLayer2Path();
        if (junctions.Count == 0)
        {
            connection.SetPath(points);
        }
        else
        {
            if (junctions[0].Location == points.Last())
            {
                connection.InsertPath(0, points.TakeAllButLast());
            }
            else if (junctions.Last().Location == points.Last())
            {
                connection.InsertPath(junctions.Count, points.TakeAllButLast().Reverse());
            }
            else
            {
                Logger.Fatal("???");
            }
        }

        Logger.Info("Connection after build: {0}", string.Join(", ", connection.GetLayer2Path().Select(j => j.Location)));
    }

    /// <summary>
    /// Walks the connection from the pin's location, removing junctions until it reaches another
    /// pin, a junction shared with another connection, or the end of the path. Returns the anchor
    /// location and orientation, the pins to reconnect, the objects to relocate and the connection
    /// to use.
    /// </summary>
    private (Point location, Orientations ori, List<Layer2Id> connectedPins, List<Layer2Id> connectedObjects, ILayer2Connection Connection)
            FindEndRouteLocation(ILayer2Connection connectionOrg, ILayer2Connection connection, Point location, Orientations orientation, ILayer2PinBase pin)
    {
        List<Layer2Id> connectedPins = new() { pin.Id };

        // With no original, the connection is cleared and the route leads back to the location
        // that was passed in.
        if (connectionOrg == null)
        {
            connection.Clear();
            return (location, orientation, connectedPins, [], connection);
        }

        // The original was empty but the current one is not, so all its current pins are kept for
        // reconnection before it is cleared.
        if (connectionOrg is IConnectionEmpty && connection is not IConnectionEmpty)
        {
            // all the other pins will be cleared
            connectedPins.AddRange(connection.GetConnectedPinsIds());

            connection.Clear();

            return (location, orientation, connectedPins, [], connection);
        }

        ILayer2Document idata = (ILayer2Document)canvas;
        ILayer2ConnectionLink junctionIter = idata.GetLayer2ConnectionLink(connection.Id);
        var paths = connection.GetPath(location).ToList();
        int j = 0;
        for (; j < paths.Count; j++)
        {
            ILayer2Junction junction = paths[j];
            // The location and orientation always describe the junction reached last. A pin
            // junction takes the pin's orientation; otherwise the orientation follows the
            // direction from the next junction to this one.
            location = junction.Location;

            if (junction.HasPin())
            {
                if (EditHandler.GetLayer2ObjectR(junction.PinId) is ILayer2PinBase connPin)
                {
                    orientation = connPin.Orientation.Convert();

                }

                // The walk stops at the first pin other than the moving pin, and that pin is
                // collected for reconnection.
                if (pin.Id != junction.PinId)
                {
                    connectedPins.Add(junction.PinId);
                    break;
                }
            }

            if (j == paths.Count - 1)
            {
                break;
            }

            // Stops where another owner's junction sits at the same location, which is a joint
            // with another connection.
            if (junctionIter.GetLayer2Junctions(idata as IDataProviderBase).Any(jj => jj.Location == location && jj.OwnerId != connection.Id))
            {
                break;
            }


            orientation = RouterUtils.GetOrientation(paths[j + 1].Location, junction.Location);
        }

        // j counts the junctions removed below, and the stopping junction is kept. Reaching the
        // last junction adds one, so the whole path is removed and the route ends at that
        // junction's location.
        if (j == paths.Count - 1)
        {
            j++;
        }
        for (int i = 0; i < j; i++)
        {
            connection.RemoveJunction(paths[i].Id);
        }

        List<Layer2Id> obstacleUpdate = new();
        // j is 0 when the very first junction is a stopping point, so nothing is removed. The pin
        // then moves to a new connection of the same type, and the old connection keeps its path.
        if (j == 0)
        {
            // this pin covered this connection
            if (connection is not IConnectionEmpty)
            {
                pin.Disconnect();
                var documentOwner = pin.Layer2OwnerObject.SchData.GetDocumentOwner() as ISchDocument;
                connection = idata.CreateConnection(EditHandler.IdGenerator.GenerateId(), idata.GetConnectionObjectId(connection), documentOwner, EditHandler);
                pin.ConnectConnection(connection.Id);
            }
        }
        else
        {
            // Only trimmed connections report their net labels and directive objects; Route()
            // later moves these onto the rebuilt path.
            obstacleUpdate.AddRange(connection.GetNetLabelsIds());
            obstacleUpdate.AddRange(connection.GetDirectiveObjectsIds());
        }

        return (location, orientation, connectedPins, obstacleUpdate, connection);
    }
}
