/*
 * Bundles the services an assistant relies on behind get-only properties: preferences, hot spot
 * and bounding rectangle factories, polyline optimization, object creation, workspace, wirer,
 * client and server access.
 */
using System;
using RT_ClientServerInterface;
using RT_SchDataModel;
using RT_Workspace;
using rt_plugin_server;
using Rt_Schematic;
using SCHInterfaces;
using Melnotro.Sch.DataModel.ObjectDragger;

namespace Melnotro.Sch.DataModel.Interfaces;

public interface IAssistantContext
{
    public IPreferences Preferences { get; }
    public IHotSpotArrayFactory HotSpotArrayFactory { get; }
    public IBoundingRectangleFactory BoundingRectangleFactory { get; }
    public ISchDataModelHelper SchDataModelHelper { get; }
    public IOptimizePolylineWrapper OptimizePolylineWrapper { get; }
    public IObjectsFactory ObjectsFactory { get; }
    ISchematicUtils SchematicUtils { get; }
    public IRobotManager RobotManager { get; }
    /// <summary>
    /// Unlike the other members this is a function: callers pass an object id and receive a spatial
    /// analysis contexts manager for that id.
    /// </summary>
    public Func<TObjectId, ISpatialAnalysisContextsManager> SpatialAnalysisContextsManager { get; }
    public IWorkspace Workspace { get; }
    public IWirerManager WirerManager { get; }
    public IClient Client { get; }
    public ISch_ServerInterface SchServer { get; }
}
