/*
 * Extends the schematic command manager so that edits are followed by automatic rerouting of
 * connections. The CreateRouteConnection overloads derive source and destination orientations from
 * any pins found at the end points and ask a fresh SchRouter for the route points.
 * ProcessFullyConnected remembers the set of fully connected connections handed in by the base.
 * UpdateSchData registers the manager's objects and those connections with a router and reroutes
 * them before running the base update. StoreChanges and RevertChanges then empty that set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Router;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Editor;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Router;
using rt_basic;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Editor;

/// <summary>
/// Command manager with router. If some connection becomes fully connected, route it and let user to remove connected pin manually.
/// </summary>
public class CommandManagerWithRouting(
    SchematicBuilder schematicBuilder,
    SchDataModelUpdater dataModelUpdater,
    bool modifyConnectivityState = false)
    : SchCommandManager(schematicBuilder, dataModelUpdater, modifyConnectivityState)
{
    /// <summary>
    /// Starts empty so UpdateSchData can iterate it before any ProcessFullyConnected call.
    /// Afterwards it holds the very set passed in by the base, not a copy, so clearing it clears
    /// that set too.
    /// </summary>
    private HashSet<Layer2Id> fullyConnectedConnections = new();

    private List<Point> CreateRouteConnection(Point start, Orientations srcOrientations, Point end,
        Orientations dstOrientations, TObjectId connectionType)
    {
        Logger.Info("Command Create Connection ({0}, {1}) {2} -> ({3}, {4}) {5}, {6}", start.X, start.Y,
            srcOrientations, end.X, end.Y, dstOrientations, connectionType);
        // A new router is built for each request from the current schematic data and change
        // handler.
        var router = new SchRouter(GetSchematicData(), ChangeHandler);
        return router.CreateRoute(start, srcOrientations, end, dstOrientations, connectionType);
    }

    public List<Point> CreateRouteConnection(TLocation start, TLocation end, TObjectId connectionType,
        TLocation prevPoint)
    {
        Orientations reqOrientation = RouterUtils.GetOrientation(start.ToPoint(), prevPoint.ToPoint());
        // Bitmask of every orientation except the one RouterUtils reports between start and
        // prevPoint, so the new route cannot leave start in that direction.
        Orientations srcOrientations = Orientations.eAny & ~reqOrientation;

        PinBase? pinTo = FindObject<PinBase>(end.ToPoint());
        Orientations dstOrientations;
        if (pinTo is null)
        {
            //at desing time we can route connection even to nothing, a router uses defaut orientations
            dstOrientations = Orientations.eAny;
        }
        else
        {
            // The route arrives against the pin, so the pin's opposite orientation is required at
            // the end point.
            dstOrientations = pinTo.Orientation.Opposite().Convert();
        }

        return CreateRouteConnection(start.ToPoint(), srcOrientations, end.ToPoint(), dstOrientations,
            connectionType);
    }

    public List<Point> CreateRouteConnection(TLocation start, TLocation end, TObjectId connectionType)
    {
        PinBase? pinFrom = FindObject<PinBase>(start.ToPoint());
        Orientations srcOrientations;
        if (pinFrom is null)
        {
            //at desing time we can route connection even to nothing, a router uses defaut orientations
            srcOrientations = Orientations.eAny;
        }
        else
        {
            // At the start the pin's own orientation is used unchanged, unlike the destination,
            // which takes the opposite one.
            srcOrientations = pinFrom.Orientation.Convert();
        }

        PinBase? pinTo = FindObject<PinBase>(end.ToPoint());
        Orientations dstOrientations;
        if (pinTo is null)
        {
            //at desing time we can route connection even to nothing, a router uses defaut orientations
            dstOrientations = Orientations.eAny;
        }
        else
        {
            dstOrientations = pinTo.Orientation.Opposite().Convert();
        }

        return CreateRouteConnection(start.ToPoint(), srcOrientations, end.ToPoint(), dstOrientations,
            connectionType);
    }

    protected override void ProcessFullyConnected(Func<Layer2Id, Layer2Id, Command> commandFunc,
        HashSet<Layer2Id> fullyConnectedConnections,
        EditorActionType actionType)
    {
        this.fullyConnectedConnections = fullyConnectedConnections;
        base.ProcessFullyConnected(commandFunc, fullyConnectedConnections, actionType);
    }

    public override void UpdateSchData()
    {
        // rerouting if there was a change
        if (!ChangeHandler.GetChanges().Any())
        {
            // With no pending changes, neither rerouting nor the base update runs.
            return;
        }

        var schRouter = new SchRouter(GetSchematicData(), ChangeHandler);

        foreach (Layer2Id id in GetObjectIds())
        {
            schRouter.RegisterTransformedObject(id);
        }

        // Connections recorded by ProcessFullyConnected are registered as well, so they are
        // rerouted in the same pass.
        foreach (Layer2Id id in fullyConnectedConnections)
        {
            schRouter.RegisterTransformedObject(id);
        }

        // Routing happens before base.UpdateSchData, so the base update works on the rerouted
        // connections.
        schRouter.Route();

        base.UpdateSchData();
    }

    public override void StoreChanges()
    {
        base.StoreChanges();
        fullyConnectedConnections.Clear();
    }

    public override void RevertChanges()
    {
        base.RevertChanges();
        fullyConnectedConnections.Clear();
    }
}
