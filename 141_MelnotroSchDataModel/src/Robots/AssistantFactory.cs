/*
 * Builds the concrete assistants by type, giving every assistant from one factory the same
 * IAssistantContext. Either a ready context is injected, or a spatial analysis factory is supplied
 * instead. In the second case, the context is assembled on the first Create call from the
 * singleton preferences, hot-spot, bounding-rectangle, data-model helper, objects and wirer
 * instances, plus this factory's own polyline optimizer.
 */
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.ObjectDragger;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using System;

namespace Melnotro.Sch.DataModel.Robots
{
    public class AssistantFactory
    {
        private readonly Func<TObjectId, ISpatialAnalysisContextsManager> spatialAnalysisContextsManager;

        /// <summary>
        /// Cache for the shared context, set directly by the first constructor or filled on first
        /// use by the AssistantContext property.
        /// </summary>
        private IAssistantContext assistantContext = null;

        private static IHotSpotArrayFactory HotSpotArrayFactory => EngineObjects.Utils.HotSpot.HotSpotArrayFactory.Instance;

        private static IPreferences SchPreferences => Preferences.Preferences.Instance;

        private static IBoundingRectangleFactory BoundingRectangleFactory => EngineObjects.Utils.BoundingRectangle.BoundingRectangleFactory.Instance;

        private static ISchDataModelHelper SchDataModelHelper => SchDataModel.Instance.Helper;

        private static IWirerManager WirerManager => Editor.WirerManager.Instance;

        /// <summary>
        /// With the context-taking constructor this is already non-null, so the spatial analysis
        /// field, which that constructor leaves null, is never read.
        /// </summary>
        private IAssistantContext AssistantContext => assistantContext ?? (assistantContext = new AssistantContext(SchPreferences, HotSpotArrayFactory, BoundingRectangleFactory, SchDataModelHelper, optimizePolyline, ObjectsFactory.Instance, this.spatialAnalysisContextsManager, WirerManager));

        /// <summary>
        /// Field initializers run before either constructor body, so this wrapper is created in
        /// both cases, though only the lazily built context uses it.
        /// </summary>
        private readonly OptimizePolylineWrapper optimizePolyline = new OptimizePolylineWrapper();

        public AssistantFactory(IAssistantContext context)
        {
            this.assistantContext = context ?? throw new ArgumentNullException(nameof(context));
        }

        public AssistantFactory(Func<TObjectId, ISpatialAnalysisContextsManager> spatialAnalysisContextsManager)
        {
            this.spatialAnalysisContextsManager = spatialAnalysisContextsManager ?? throw new ArgumentNullException(nameof(spatialAnalysisContextsManager));
        }

        /// <summary>
        /// Each call returns a new assistant instance. Types outside the six listed cases throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public AbstractAssistant Create(TAssistantType type)
        {
            switch (type)
            {
                case TAssistantType.Assistant_CrossWires:
                    return new CrossWiresAssistant(this.AssistantContext);
                case TAssistantType.Assistant_MultiWireEditor:
                    return new MultiWiresEditorAssistant(this.AssistantContext);
                case TAssistantType.Assistant_WireOptimizer:
                    return new WireOptimizerAssistant(this.AssistantContext);
                case TAssistantType.Assistant_AutoJunction:
                    return new AutoJunctionAssistant(this.AssistantContext);
                case TAssistantType.Assistant_AutoFocus:
                    return new AutoFocusAssistant(this.AssistantContext);
                case TAssistantType.Assistant_AutoSheetEntry:
                    return new AutoSheetEntryAssistant(this.AssistantContext);
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, "Assistant type not supported.");
            }
        }
    }
}
