/*
 * Hands out the schematic helpers that callers reach through ISchematicUtils. Some helpers are
 * created once in the constructor and the same object is returned on every call; some come from
 * shared singletons elsewhere; others are built fresh on each call, often with services resolved
 * from IoCProvider. The hit-test factories create a new accessible-objects or all-objects hit test
 * and set exactly one context on it before returning it. The class also keeps a nesting depth for
 * continuous commands and a click-and-hold flag. GetContinuousPanning combines that depth with the
 * auto-pan preference. Wire cross-over and polygon work is passed straight to SchDraggerUtils.
 */
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces.Utils.CursorManager;
using Melnotro.Sch.Base.Performance;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Interactive;
using Melnotro.Sch.Commands.Interactive;
using Melnotro.Sch.Core.Performance;
using Melnotro.Sch.Core.Subcircuit.Project;
using Melnotro.Sch.Core.SpatialAnalysis;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils.Dialogs;
using Melnotro.Sch.DataModel.EngineObjects.Utils.FindReplace;
using Melnotro.Sch.DataModel.EngineObjects.Utils.RobotManager;
using Melnotro.Sch.DataModel.EngineObjects.Utils.Undo;
using Melnotro.Sch.DataModel.HierarchySynchronization;
using Melnotro.Sch.DataModel.HitTest;
using Melnotro.Sch.DataModel.ObjectDragger;
using Melnotro.Sch.DataModel.ObjectSelector;
using Melnotro.Sch.DataModel.Robots;
using RT_AnalyticsSch;
using RT_ClientServerInterface;
using rt_basic;
using RT_SchDataModel;
using RT_SchInteractive;
using RT_Workspace;
using Rt_Schematic;
using SCHInterfaces;
namespace Melnotro.Sch.Core
{
    public class SchCoreUtils : ISchematicUtils
    {
        /// <summary>
        /// Static, so one logger serves every SchCoreUtils object; LogMsg writes through it.
        /// </summary>
        protected static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// Created when the type is first used; the constructor is public, so other instances can
        /// still be made, each with its own loggers, managers and command-depth state.
        /// </summary>
        public static SchCoreUtils Instance { get; } = new SchCoreUtils();

        /// <summary>
        /// One factory for the whole object; each manager from CreateAssistantManager receives this
        /// factory's Create method, so all of them share it.
        /// </summary>
        private readonly AssistantFactory assistantFactory;
        
        private readonly ISchSaveLoadUtils saveLoadUtils;

        private readonly IInteractiveProcessFactory interactiveProcessFactory;
        

        private readonly ISpatialAnalysisContextsManager schSpatialAnalysisContextsManager;
        /// <summary>
        /// Not readonly and left null by the constructor; SpatialAnalysisContextsManager fills it
        /// from the container the first time its lambda runs and reuses it after that.
        /// </summary>
        private ISpatialAnalysisContextsManager harSpatialAnalysisContextsManager;
        private readonly ITimeLogger timeLogger;
        private readonly IPainterLogger painterLogger;
        private readonly ICmdLogger cmdLogger;
        private readonly IHitTestLogger hitTestLogger;
        private readonly IWireCreatorLogger wireCreatorLogger;
        private readonly ISubcircuitManager subcircuitManager;
        private readonly IObjectDraggerManager objectDraggerManager;
        private readonly ISubcircuitExtractor subcircuitExtractor;

        /// <summary>
        /// Null until SetUtils is called, so it returns null through the explicit
        /// ISchematicUtils.AdvSchUtils method before then.
        /// </summary>
        public IAdvSchUtils AdvSchUtils { get; private set; }

        public SchCoreUtils()
        {
            // Each helper made here lives as long as this object, and its getter returns the same
            // instance every time.
            saveLoadUtils = new SchSaveLoadUtils();
            interactiveProcessFactory = new InteractiveProcessFactory();
            
            schSpatialAnalysisContextsManager = new SpatialAnalysisContextsManager();
            timeLogger = new TimeLogger();
            painterLogger = new PainterLogger();
            cmdLogger = new CmdLogger();
            hitTestLogger = new HitTestLogger();
            wireCreatorLogger = new WireCreatorLogger();
            subcircuitManager = new SubcircuitManager();
            objectDraggerManager = new ObjectDraggerManager();
            subcircuitExtractor = new SubcircuitExtractor();
            
            // Created last and given the SpatialAnalysisContextsManager method as a delegate, not
            // a manager object, so the factory can pick a manager per document id when it needs
            // one.
            assistantFactory = new AssistantFactory(SpatialAnalysisContextsManager);
        }

        /// <summary>
        /// Links the two utility objects in both directions: the property is stored first, then the
        /// partner receives this object through its own SetUtils.
        /// </summary>
        public void SetUtils(IAdvSchUtils utils)
        {
            AdvSchUtils = utils;
            
            utils.SetUtils(this);
        }

        /// <summary>
        /// These getters return process-wide singletons from the data model; they are not owned by
        /// this object.
        /// </summary>
        public IHotSpotArrayFactory HotSpotArrayFactory()
            => Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot.HotSpotArrayFactory.Instance;

        public IWirerManager WirerManager()
            => Melnotro.Sch.DataModel.Editor.WirerManager.Instance;

        public IPreferences SchPreferences()
            => Melnotro.Sch.DataModel.Preferences.Preferences.Instance;

        public ISchematicDialogsFactory SchematicDialogsFactory()
            => Melnotro.Sch.DataModel.Utils.SchematicDialogsFactory.Instance;

        public IExploreObjects ExploreObjects()
            => Melnotro.Sch.DataModel.Utils.ExploreObjects.ExploreObjects.Instance;

        /// <summary>
        /// Each logger getter returns the object made in the constructor, so repeated calls share
        /// one logger per SchCoreUtils.
        /// </summary>
        public ITimeLogger TimeLogger()
            => timeLogger;

        public IPainterLogger PainterLogger()
            => painterLogger;

        public ICmdLogger CmdLogger()
            => cmdLogger;

        public IHitTestLogger HitTestLogger()
            => hitTestLogger;

        /// <summary>
        /// Returns a new hit test with no context set; the named variants below create one of these
        /// and then set their context.
        /// </summary>
        public ISchHitTest CreateAccessibleObjectsHitTest()
            => new AccessibleObjectsHitTest();

        public ISchHitTest CreateAllObjectsHitTest()
            => new AllObjectsHitTest();

        public ISCHHitTester CreateHitTester()
            => new HitTester();

        public IWireCreatorLogger WireCreatorLogger()
            => wireCreatorLogger;

        public IObjectDraggerManager ObjectDraggerManager()
            => objectDraggerManager;

        /// <summary>
        /// Explicit interface member that exposes the property as the method form that
        /// ISchematicUtils expects.
        /// </summary>
        IAdvSchUtils ISchematicUtils.AdvSchUtils()
            => AdvSchUtils;

        public IRobotManager RobotManager()
            => RobotsManager.Instance;

        /// <summary>
        /// Same shape as every variant that follows: create the hit test, set one context, return
        /// it. Only the context setter and its arguments differ.
        /// </summary>
        public ISchHitTest CreateAccessibleObjectsHitTest_Basic(
            IGraphicalObject graphicalObject, TLocation location
        )
        {
            ISchHitTest schHitTest = CreateAccessibleObjectsHitTest();
            schHitTest.SetBaseContext(graphicalObject, location);
            return schHitTest;
        }

        public ISchHitTest CreateAccessibleObjectsHitTest_ForceTolerance(
            IGraphicalObject graphicalObject, TLocation location, int tolerance
        )
        {
            ISchHitTest schHitTest = CreateAccessibleObjectsHitTest();
            schHitTest.SetForceToleranceContext(graphicalObject, location, tolerance);
            return schHitTest;
        }

        /// <summary>
        /// The two sets are passed by ref into SetFilteredContext, so any reassignment it makes is
        /// seen by the caller.
        /// </summary>
        public ISchHitTest CreateAccessibleObjectsHitTest_Filtered(
            IGraphicalObject graphicalObject, TLocation location,
            ref TObjectSet objectSet, ref TObjectSet parentObjectSet
        )
        {
            ISchHitTest schHitTest = CreateAccessibleObjectsHitTest();
            schHitTest.SetFilteredContext(graphicalObject, location, ref objectSet, ref parentObjectSet);
            return schHitTest;
        }

        public ISchHitTest CreateAccessibleObjectsHitTest_GriddedCursor(
            IGraphicalObject graphicalObject, TLocation location, bool griddedCursor
        )
        {
            ISchHitTest schHitTest = CreateAccessibleObjectsHitTest();
            schHitTest.SetGriddedCursorContext(graphicalObject, location, griddedCursor);
            return schHitTest;
        }

        /// <summary>
        /// Same as the filtered variant, but with the context setter that includes pins for cross
        /// selection.
        /// </summary>
        public ISchHitTest CreateAccessibleObjectsHitTest_Filtered_IncludePinsForCrossSelect(
            IGraphicalObject graphicalObject, TLocation location,
            ref TObjectSet objectSet, ref TObjectSet parentObjectSet
        )
        {
            ISchHitTest schHitTest = CreateAccessibleObjectsHitTest();
            schHitTest.SetFiltered_IncludePinsForCrossSelectContext(graphicalObject, location,
                ref objectSet, ref parentObjectSet);
            return schHitTest;
        }

        public ISchHitTest CreateAccessibleObjectsHitTest_Filtered_IncludePins(
            IGraphicalObject graphicalObject, TLocation location,
            ref TObjectSet objectSet, ref TObjectSet parentObjectSet
        )
        {
            ISchHitTest schHitTest = CreateAccessibleObjectsHitTest();
            schHitTest.SetFiltered_IncludePinsContext(graphicalObject, location, 
                ref objectSet, ref parentObjectSet);
            return schHitTest;
        }

        /// <summary>
        /// The only variant that takes a view as well as the object and location.
        /// </summary>
        public ISchHitTest CreateAccessibleObjectsHitTest_UseHandle(
            IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view,
            TLocation location
        )
        {
            ISchHitTest schHitTest = CreateAccessibleObjectsHitTest();
            schHitTest.SetUseHandleContext(graphicalObject, view, location);
            return schHitTest;
        }

        /// <summary>
        /// Uses the all-objects hit test in place of the accessible-objects one; the contexts are
        /// set the same way.
        /// </summary>
        public ISchHitTest CreateAllObjectsHitTest_Basic(IGraphicalObject graphicalObject,
            TLocation location
        )
        {
            ISchHitTest schHitTest = CreateAllObjectsHitTest();
            schHitTest.SetBaseContext(graphicalObject, location);
            return schHitTest;
        }

        public ISchHitTest CreateAllObjectsHitTest_Filtered(IGraphicalObject graphicalObject,
            TLocation location, ref TObjectSet objectSet, ref TObjectSet parentObjectSet
        )
        {
            ISchHitTest schHitTest = CreateAllObjectsHitTest();
            schHitTest.SetFilteredContext(graphicalObject, location, ref objectSet, ref parentObjectSet);
            return schHitTest;
        }

        public ISchHitTest CreateAllObjectsHitTest_ForceTolerance(IGraphicalObject graphicalObject,
            TLocation location, int tolerance
        )
        {
            ISchHitTest schHitTest = CreateAllObjectsHitTest();
            schHitTest.SetForceToleranceContext(graphicalObject, location, tolerance);
            return schHitTest;
        }

        /// <summary>
        /// Resolves its services from the container on every call. The ISchematicUtils it passes is
        /// whatever the container returns, which need not be this object.
        /// </summary>
        public IObjectSelector ObjectSelector(ISCH_DocumentInterface document,
            RT_ClientServerInterface.IServerDocumentView view, bool endAnalyticsTracking
        )
        {
            RT_AnalyticsSch.IAnalyticsSch analyticsSch = IoCProvider.Resolve<RT_AnalyticsSch.IAnalyticsSch>();
            ISchematicUtils schematicUtils = IoCProvider.Resolve<ISchematicUtils>();
            RT_ClientServerInterface.IServerModule serverModule = IoCProvider.Resolve<RT_ClientServerInterface.IServerModule>();
            ISchDataModelHelper schDataModelHelper = SchDataModel.Instance.Helper;

            return new ObjectSelector(document.GetIData(), view, analyticsSch, schematicUtils, 
                serverModule, schDataModelHelper, endAnalyticsTracking);

        }

        /// <summary>
        /// A new manager on each call; DestroyAssistantManager is the matching release.
        /// </summary>
        public IAssistantManager CreateAssistantManager()
            => new AssistantManager(assistantFactory.Create);

        public void DestroyAssistantManager(IAssistantManager assistantManager)
        {
            // The direct cast accepts only the concrete AssistantManager type. Any other
            // implementation throws InvalidCastException, and null casts to null and then throws
            // on Dispose.
            var assistantManagerImpl = (AssistantManager)assistantManager;

            assistantManagerImpl.Dispose();
        }

        public IUndoRedo CreateUndoRedo()
            => new UndoRedo();

        public IHierarchySynchronizer HierarchySynchronizer(ISchDocument schDocument)
        {
            // The client is resolved as optional here, so it can be null, while
            // SheetAndSymbolLinker resolves it as required.
            RT_ClientServerInterface.IClient client = IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>();
            RT_Workspace.IWorkspace workspace = IoCProvider.Resolve<RT_Workspace.IWorkspace>();
            ISchematicUtils schematicUtils = IoCProvider.Resolve<ISchematicUtils>();
            IRobotManager robotManager = IoCProvider.Resolve<IRobotManager>();
            Melnotro.Edp.Interfaces.Utils.CursorManager.ICursorManager cursorManager = IoCProvider.Resolve<Melnotro.Edp.Interfaces.Utils.CursorManager.ICursorManager>();
            RT_SchDataModel.ISchDataModelHelper helper = SchDataModel.Instance.Helper;

            return new HierarchySynchronizer(schDocument, client, workspace, schematicUtils, robotManager, cursorManager, helper);
        }

        public ISheetAndSymbolLinker SheetAndSymbolLinker(
            RT_ClientServerInterface.IServerDocument sheet, 
            ISchSheetSymbol sheetSymbol)
        {
            RT_Workspace.IWorkspace workspace = IoCProvider.Resolve<RT_Workspace.IWorkspace>();
            IRobotManager robotManager = IoCProvider.Resolve<IRobotManager>();
            RT_ClientServerInterface.IClient client = IoCProvider.Resolve<RT_ClientServerInterface.IClient>();
            RT_SchDataModel.ISchDataModelHelper helper = SchDataModel.Instance.Helper;

            // The argument order differs from HierarchySynchronizer: the robot manager comes
            // before the workspace.
            return new SheetAndSymbolLinker(sheet, sheetSymbol, robotManager, workspace, client, helper);
        }

        /// <summary>
        /// The notification factories only wrap their arguments in a new object of the matching
        /// type, one per call.
        /// </summary>
        public IAssistantNotification CreateAssistantNotification(int argCode) =>
            new AssistantNotification(argCode);

        public IEditObjectNotification CreateEditObjectNotification(int argCode,
            IGraphicalObject argGraphicalObject)
            => new EditObjectNotification(argCode, argGraphicalObject);

        public IEditObjectListNotification CreateEditObjectListNotification(int argCode)
            => new EditObjectListNotification(argCode);

        /// <summary>
        /// The vertex index and the reversed flag are passed through unchanged, along with both
        /// polygons.
        /// </summary>
        public IAssistantNotification CreateEditPolygonPointNotification(int argCode, IPolygon argOriginalPolygon,
            IPolygon argPoligonPhantom, int argVertexIndex,
            bool argIsReversed)
            => new EditPolygonPointNotification(argCode, argOriginalPolygon, argPoligonPhantom, 
                argVertexIndex, argIsReversed);

        public IAssistantNotification CreatePolylineCutterNotification(int argCode, IGraphicalObject argGraphicalObject,
            ISchDocument argDocument)
            => new PolylineCutterNotification(argCode, argGraphicalObject, argDocument);

        /// <summary>
        /// Never returns null: with vertices it builds from them, and with null it builds an empty
        /// array.
        /// </summary>
        public ILocationArray LocationArray(ISchDataVertices vertices)
        {
            LocationArray locationArray = null;
            if (vertices != null)
            {
                locationArray = new LocationArray(vertices);
            }
            else
            {
                locationArray = new LocationArray();
            }

            return locationArray;
        }

        public void LogMsg(string msg)
        {
            Logger.Info(msg);
        }

        public ISchSaveLoadUtils SaveLoadUtils()
            => saveLoadUtils;

        /// <summary>
        /// Typed as object rather than an interface, so callers must cast the stored factory
        /// themselves.
        /// </summary>
        public object InteractiveProcessFactory()
            => interactiveProcessFactory;

        public IBoundingRectangleFactory BoundingRectangleFactory()
            => Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle.BoundingRectangleFactory.Instance;

        /// <summary>
        /// Builds a new FindReplace with fresh dialogs each call; the last two constructor
        /// arguments are null.
        /// </summary>
        public IFindReplace FindReplace()
            => new FindReplace(new FindReplaceDialogs(), null, null);

        public IDataModelUtils DataModelUtils()
            => Utils.DataModelUtils.Instance;

        /// <summary>
        /// SchInterfaces picks the manager for the document id from two lambdas. The first returns
        /// the schematic manager made in the constructor. The second resolves IHarnessUtils only
        /// when it runs and caches the result in the field through the ?? assignment.
        /// </summary>
        public ISpatialAnalysisContextsManager SpatialAnalysisContextsManager(
            TObjectId docObjectId)
            => SchInterfaces.SelectSpatialAnalysisContextsManager(docObjectId,
                () => schSpatialAnalysisContextsManager,
                () => harSpatialAnalysisContextsManager ?? (harSpatialAnalysisContextsManager = IoCProvider.Resolve<IHarnessUtils>().SpatialAnalysisContextsManager()));
        public ISubcircuitManager SubcircuitManager()
            => subcircuitManager;

        /// <summary>
        /// A new jumper bound to the given document on each call.
        /// </summary>
        public IObjectJumper ObjectJumper(ISchDocument schDocument)
            => new Melnotro.Sch.DataModel.EngineObjects.Utils.ObjectJumper(schDocument);

        public IUnionManager UnionManager()
            => Melnotro.Sch.DataModel.EngineObjects.Utils.UnionManager.Instance;

        /// <summary>
        /// The server module is converted with "as", so if it does not implement
        /// ISCHServerInterface the aligner receives null rather than an exception being thrown.
        /// </summary>
        public IObjectAligner ObjectAligner(ISchDocument schDocument,
            ISchCommandManagerExt cmdManager)
            => new Melnotro.Sch.DataModel.EngineObjects.Utils.ObjectAligner(schDocument, cmdManager,
                IoCProvider.Resolve<RT_ClientServerInterface.IServerModule>() as ISCHServerInterface);

        public ISubcircuitExtractor SubcircuitExtractor()
            => subcircuitExtractor;

        /// <summary>
        /// Nesting count of commands that are running: Enter adds one, Exit removes one, and it
        /// never goes below zero.
        /// </summary>
        private int continuousCommandDepth;
        /// <summary>
        /// Only stored here; set and cleared through SetProcessLaunchedByClickAndHold.
        /// </summary>
        private bool processLaunchedByClickAndHold;

        /// <summary>
        /// The command runner enters each command it starts and exits it when the command ends;
        /// commands run inside one another, so the depth is counted.
        /// </summary>
        public void EnterContinuousCommand()
            => continuousCommandDepth++;

        /// <summary>
        /// The guard turns an unmatched Exit into no change. For example, Enter, Exit, Exit leaves
        /// 0 instead of -1, so a later Enter gives 1 and panning turns on again.
        /// </summary>
        public void ExitContinuousCommand()
        {
            if (continuousCommandDepth > 0)
                continuousCommandDepth--;
        }

        /// <summary>
        /// While a command runs with auto-pan on, the runner keeps the view panning with
        /// synthetic mouse moves when no message comes.
        /// </summary>
        public bool GetContinuousPanning()
            => continuousCommandDepth > 0 &&
               Melnotro.Sch.DataModel.Preferences.Preferences.Instance.Get_AutoPanStyle() != TAutoPanStyle.cAutoPanStyle_None;

        /// <summary>
        /// Only reports the value last passed to SetProcessLaunchedByClickAndHold; nothing else
        /// here changes it.
        /// </summary>
        public bool GetProcessLaunchedByClickAndHold()
            => processLaunchedByClickAndHold;

        public void SetProcessLaunchedByClickAndHold(bool argValue)
            => processLaunchedByClickAndHold = argValue;
        
        /// <summary>
        /// The dragger helpers below forward to static SchDraggerUtils methods, so any state they
        /// keep is held there and shared across instances, not held by this object.
        /// </summary>
        public void ClearRedundantPolyVertices(IPolygon argPoly)
            => SchDraggerUtils.ClearRedundantPolyVertices(argPoly);

        public void ExtractVerticesFromDocument(ISchDocument argDocument)
            => SchDraggerUtils.ExtractVerticesFromDocument(argDocument);

        public bool IsCalculatingWireCrossOvers()
            => SchDraggerUtils.IsCalculatingWireCrossOvers();

        public void CalculateAllWireCrossOvers(ISchDocument argDocument)
            => SchDraggerUtils.CalculateAllWireCrossOvers(argDocument);

        /// <summary>
        /// Overload for a server document; the interface names it separately from the ISchDocument
        /// version above.
        /// </summary>
        public void CalculateAllWireCrossOversServer(IServerDocument argServerDocument)
            => SchDraggerUtils.CalculateAllWireCrossOvers(argServerDocument);

        public void ResetAllWireCrossOvers(IServerDocument argServerDocument)
            => SchDraggerUtils.ResetAllWireCrossOvers(argServerDocument);
    }
}
