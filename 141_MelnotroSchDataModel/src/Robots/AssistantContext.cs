/*
 * Bundles the services an assistant needs into one object handed to each assistant. Eight services
 * are supplied through the constructor and fixed for the object's lifetime. The schematic
 * utilities, robot manager, workspace, client and server interface are looked up from IoCProvider
 * on first access and then cached in private fields.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Interfaces;
using RT_ClientServerInterface;
using RT_Workspace;
using RT_SchDataModel;
using Rt_Schematic;
using System;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Robots
{
    public class AssistantContext : IAssistantContext
    {
        /// <summary>
        /// Each of these fields stays null until its property is first read; the ?? assignment then
        /// stores the resolved instance so later reads reuse it.
        /// </summary>
        private ISchematicUtils schematicUtils = null;
        private IRobotManager robotManager = null;
        private IWorkspace workspace = null;
        private IClient client = null;
        private ISch_ServerInterface schServer = null;

        public IPreferences Preferences { get; }

        public IHotSpotArrayFactory HotSpotArrayFactory { get; }

        public IBoundingRectangleFactory BoundingRectangleFactory { get; }

        public ISchDataModelHelper SchDataModelHelper { get; }

        public ObjectDragger.IOptimizePolylineWrapper OptimizePolylineWrapper { get; }

        public IObjectsFactory ObjectsFactory { get; }

        public IWirerManager WirerManager { get; }

        public ISchematicUtils SchematicUtils
        {
            get => this.schematicUtils ?? (schematicUtils = IoCProvider.Resolve<ISchematicUtils>());
        }

        public IRobotManager RobotManager
        {
            get => this.robotManager ?? (robotManager = IoCProvider.Resolve<IRobotManager>());
        }

        /// <summary>
        /// A factory rather than an instance: callers pass an object id to obtain a spatial
        /// analysis contexts manager.
        /// </summary>
        public Func<TObjectId, ISpatialAnalysisContextsManager> SpatialAnalysisContextsManager { get; }

        public IWorkspace Workspace
        {
            get => this.workspace ?? (workspace = IoCProvider.Resolve<IWorkspace>());
        }

        public IClient Client
        {
            // Uses ResolveOptional. If that yields null, the field stays null and every later read
            // tries to resolve again.
            get => this.client ?? (this.client = IoCProvider.ResolveOptional<IClient>());
        }

        public ISch_ServerInterface SchServer
        {
            get => this.schServer ?? (this.schServer = IoCProvider.ResolveOptional<ISch_ServerInterface>());
        }

        /// <summary>
        /// Stores every argument as given, with no null checks.
        /// </summary>
        public AssistantContext(
            IPreferences preferences,
            IHotSpotArrayFactory hotSpotArrayFactory,
            IBoundingRectangleFactory boundingRectangleFactory,
            ISchDataModelHelper schDataModelHelper,
            ObjectDragger.IOptimizePolylineWrapper optimizePolylineWrapper,
            IObjectsFactory objectsFactory,
            Func<TObjectId, ISpatialAnalysisContextsManager> spatialAnalysisContextsManager,
            IWirerManager wirerManager)
        {
            this.Preferences = preferences;
            this.HotSpotArrayFactory = hotSpotArrayFactory;
            this.BoundingRectangleFactory = boundingRectangleFactory;
            SchDataModelHelper = schDataModelHelper;
            OptimizePolylineWrapper = optimizePolylineWrapper;
            ObjectsFactory = objectsFactory;
            this.SpatialAnalysisContextsManager = spatialAnalysisContextsManager;
            this.WirerManager = wirerManager;
        }
    }
}
