/*
 * Keeps the connection points of a schematic document in a list sorted by X and then Y, with one
 * entry per distinct location. Adding at an occupied location raises that entry's object count
 * instead of creating a second entry. RemoveAllConnectionsAt and ResetAllConnections ask the owner
 * document's view notifier to repaint the affected area before the entries go. The junction
 * methods fill this array from a source array, keeping only locations that meet a count rule and
 * lie on a given component's pin ends or a given wire. UpdateConnections replaces the whole
 * content from stored details and then repaints.
 */
using Melnotro.Sch.DataModel.EngineObjects.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces;
using Basic;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.BaseObjects;

public class ConnectionsArray : IConnectionsArrayExt
{
    private readonly ISchDocument ownerDocument;
    private readonly SortedList<TLocation, Connection> connections;

    public ConnectionsArray(ISchDocument ownerDocument)
    {
        this.ownerDocument = ownerDocument;

        // Orders by X first and uses Y only to break ties: (1,9) sorts before (2,0), and (2,0)
        // before (2,3). A result of zero means the same key, which is what merges connections at
        // one point.
        var comparer = Comparer<TLocation>.Create((l1, l2) =>
        {
            var res = l1.X - l2.X;
            if (res == 0)
            {
                res = l1.Y - l2.Y;
            }
            return res;
        });
        connections = new SortedList<TLocation, Connection>(comparer);
    }

    /// <summary>
    /// Добавление точки связи.
    /// </summary>
    /// <param name="argLocation"> - точка связи</param>
    public void AddConnection(TLocation argLocation)
    {
        if (connections.TryGetValue(argLocation, out var connection))
        {
            connection.SetState_ObjectsCount(connection.GetState_ObjectsCount() + 1);
        }
        else
        {
            connections.Add(argLocation, new Connection(argLocation));
        }
    }

    /// <summary>
    /// Добавление точки связи.
    /// </summary>
    /// <param name="argLocation"> - точка связи</param>
    /// <param name="argSize"> - размер холмика</param>
    public void AddConnection_WithSize(TLocation argLocation, TSize argSize)
    {
        if (connections.TryGetValue(argLocation, out var connection))
        {
            connection.SetState_ObjectsCount(connection.GetState_ObjectsCount() + 1);
            // The point keeps the largest size requested by any object meeting there; a smaller
            // argSize leaves it unchanged.
            if (argSize > connection.GetState_Size())
            {
                connection.SetState_Size(argSize);
            }
        }
        else
        {
            connection = new Connection(argLocation);
            connection.SetState_Size(argSize);
            connections.Add(argLocation, connection);
        }
    }
        
    public void AddConnectionXY(int argx, int argy)
    {
        var location = new TLocation()
        {X = argx, Y = argy};
        this.AddConnection(location);
    }

    public void ResetAllConnections()
    {
        // The repaint runs before Clear because it walks the current entries to find what to
        // invalidate.
        this.GraphicallyInvalidate();
        connections.Clear();
    }

    public void GraphicallyInvalidate()
    {
        // Below 50 points, each junction's own rectangle is invalidated. From 50 up, a single zoom
        // redraw of the whole view is requested instead of many small invalidations.
        if (connections.Count < 50)
        {      
            foreach (var conn in connections.Values)
            {
                this.GraphicallyInvalidateConnection(conn);
            }
        }
        else
        {
            ownerDocument.GetState_ViewNotifier().Notify_ZoomRedraw();
        }
    }

    private void GraphicallyInvalidateConnection(Connection connection)
    {
        // The half-width comes from the junction size table, indexed by the user's manual or
        // automatic wire junction size preference. Manual junctions get one extra unit.
        var changedJunctionSize = connection.GetState_IsManualJunction() ? Rt_Schematic.Consts.cJunctionSizeArray[Preferences.Preferences.Instance.Get_ManualJunctionsSize()] + 1
            : Rt_Schematic.Consts.cJunctionSizeArray[Preferences.Preferences.Instance.Get_WireAutoJunctionsSize()];

        var startLocation = connection.GetState_Location();
        // Builds a square around the point, with Bottom below it and Top above it. For example, a
        // point at (100, 200) with half-width 4 gives Left 96, Right 104, Bottom 196 and Top 204.
        var showConnectionRectangle = new TCoordRect
        {
            Left = startLocation.X - changedJunctionSize,
            Right = startLocation.X + changedJunctionSize,
            Bottom = startLocation.Y - changedJunctionSize,
            Top = startLocation.Y + changedJunctionSize
        };
        ownerDocument.GetState_ViewNotifier().Notify_InvalidateRectangle(showConnectionRectangle);
    }

    /// <summary>
    /// Удаление всех точек связи с совпадающими координатами.
    /// </summary>
    /// <param name="argLocation"> -точка связи</param>
    public bool RemoveAllConnectionsAt(TLocation argLocation)
    {
        if (connections.TryGetValue(argLocation, out var connection))
        {
            // Invalidate while the entry still exists, since its location and junction flag decide
            // the repainted rectangle.
            this.GraphicallyInvalidateConnection(connection);
            connections.Remove(argLocation);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Удаление всех точек связи, лежащих на линии.
    /// </summary>
    /// <param name="argL1"> - первая точка сегмента</param>
    /// <param name="argL2"> - вторая точка сегмента</param>
    public bool RemoveAllConnectionsForLine(TLocation argL1, TLocation argL2)
    {
        var res = false;

        // Walks backwards so that RemoveAt only shifts entries that were already checked.
        for (var i = connections.Count - 1; i >= 0; i--)
        {
            if (GeometryUtils.HitLineSegment(connections.Values[i].GetState_Location(), argL1, argL2, 2, 0))
            {
                connections.RemoveAt(i);
                res = true;
            }
        }

        return res;
    }

    /// <summary>
    /// Получение объекта точки связи
    /// </summary>
    /// <param name="argLocation"> - точка связи</param>
    public IConnection GetConnectionAt(TLocation argLocation)
    {
        // Returns null when no point sits exactly at argLocation.
        return connections.TryGetValue(argLocation, out var connection) ? connection : null;
    }

    public int GetState_ConnectionsCount() => connections.Count;

    /// <summary>
    /// argIndex is zero-based into the sorted order, so index 0 is the point with the smallest X,
    /// and then the smallest Y.
    /// </summary>
    public IConnection GetState_Connection(int argIndex) => connections.Values[argIndex];

    public void AddConnectionXY_WithSize(int argx, int argy, TSize argSize)
    {
        var location = new TLocation()
        {X = argx, Y = argy};
        this.AddConnection_WithSize(location, argSize);
    }
    #region Junction Methods

    /// <summary>
    /// Добавление точки связи компонента.
    /// </summary>
    /// <param name="connectionsArraySrc"> - массив точек связи</param>
    /// <param name="component"> - компонент</param>
    public void AddJunctionsFromComponent(IConnectionsArray connectionsArraySrc, ISch_Component component)
    {
        if (component is SchComponent schComponent)
        {
            foreach (var pointEndLocation in schComponent.GetPinEndLocations())
            {
                // A pin end qualifies only when the source array has a point there with three or
                // more objects. A missing point yields a null count, which compares as false.
                if (connectionsArraySrc.GetConnectionAt(pointEndLocation)?.GetState_ObjectsCount() >= 3)
                {
                    AddConnection(pointEndLocation);
                }
            }
        }
    }

    /// <summary>
    /// Добавление точки связи провода.
    /// </summary>
    /// <param name="connectionsArraySrc">- массив точек связи </param>
    /// <param name="wire">- провод</param>
    public void AddJunctionsFromWire(IConnectionsArray connectionsArraySrc, ISch_Wire wire)
    {
        if (wire is SchWire schWire)
        {
            var conectionsArraySrcCount = connectionsArraySrc.GetState_ConnectionsCount();
            for (var idx = 0; idx < conectionsArraySrcCount; idx++)
            {
                var connection = connectionsArraySrc.GetState_Connection(idx);
                // Only source points with at most three objects are considered. Of those, only the
                // ones that IsPointOnPolyline reports as lying on this wire, with a positive
                // result, are added.
                if (connection.GetState_ObjectsCount() <= 3)
                {
                    var location = connection.GetState_Location();
                    if (schWire.IsPointOnPolyline(location, true) > 0)
                    {
                        AddConnection(location);
                    }
                }
            }
        }
    }
    #endregion
    public void AddConnectionWithPin(TLocation location, bool pinConnection)
    {
        if (connections.TryGetValue(location, out var connection))
        {
            connection.SetState_ObjectsCount(connection.GetState_ObjectsCount() + 1);
        }
        else
        {
            connection = new Connection(location);
            connections.Add(location, connection);
        }
        // The pin flag is overwritten on every call, so the last call for a location decides it,
        // even for an existing point.
        connection.SetState_IsPinConnection(pinConnection);
    }

    public void UpdateConnections(IEnumerable<(TLocation location, int objectsCount, TSize size,
        bool isManualJunction, bool isPinConnection)> connectionsDetails)
    {
        // Clears first so the array ends up holding exactly the given details.
        connections.Clear();

        foreach (var detail in connectionsDetails)
        {
            // When the details repeat a location, the first one is kept and later ones are
            // skipped, so Add never meets a duplicate key.
            if (!connections.ContainsKey(detail.location))
            {
                var connection = new Connection(detail.location, detail.objectsCount, detail.size, detail.isManualJunction,
                    detail.isPinConnection);
                connections.Add(detail.location, connection);
            }
        }

        GraphicallyInvalidate();
    }
}
