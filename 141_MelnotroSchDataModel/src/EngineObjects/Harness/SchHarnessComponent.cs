/*
 * Wraps a harness data object as a schematic component and keeps its harness layout connection
 * points and main physical model in step with its own geometry. Moves, mirrors and rotations first
 * run in the base class and then invalidate associated logical signals. After that, every
 * connection point on the sheet that holds this component's unique id is checked, and those with
 * no bundle and exactly one connector are transformed. Each of those transforms is wrapped in
 * before and after messages to an optional robot manager. Physical model changes first clear the
 * data object's cached main model and then go to a shared owner implementation, while associated
 * parts are an indexed list on the data object.
 */
namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    using System.Collections.Generic;
    using System.Linq;
    using Melnotro.Edp.Classes.Utils;
    using Melnotro.Sch.Base;
    using Melnotro.Sch.Base.Extensions;
    using Melnotro.Sch.Base.Utils;
    using Melnotro.Sch.DataModel.Objects;
    using Melnotro.Sch.DataModel.Utils.FootprintUtils;
    using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
    using Melnotro.Sch.DataModel.EngineObjects.Iterator;
    using Melnotro.Sch.DataModel.EngineObjects.Primitives;
    using Melnotro.Sch.DataModel.EngineObjects.Utils;
    using Melnotro.Sch.DataModel.Objects.Harness;
    using Melnotro.Sch.DataModel.Services.ContainerAccessExtension;
    using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
    using Basic;
    using rt_basic;
    using RT_ComponentSearch;
    using Rt_EDMS;
    using RT_SchDataModel;
    using Rt_Schematic;
    using RT_SafeInterfaceList;
    using SCHInterfaces;

    public class SchHarnessComponent : SchComponent, ISch_HarnessComponent, ISchHarnessComponent, ISch_HarnessAssociatedPartsOwner, ISchPhysicalModelsOwner, IGraphicallyLinkedObjectsOwner
    {
        /// <summary>
        /// Message codes sent to the robot manager around each connection point transform; the
        /// after code is sent from a finally block, so it follows every before code.
        /// </summary>
        private const ushort BeforeManualModeSwitchMessage = 2;
        private const ushort AfterManualModeSwitchMessage = 3;

        /// <summary>
        /// Handles physical model storage and restore for this component; it is created in the
        /// constructor with this component as its owner.
        /// </summary>
        private readonly SchPhysicalModelsOwnerImplementation physicalModelsOwnerImplementation;

        private SchDataHarnessComponent DataObject { get; }

        protected SchHarnessComponent(SchDataHarnessComponent dataObject) : base((SchDataComponent)dataObject)
        {
            // When the argument is null, the base class data object is used instead if it is a
            // harness data component; otherwise DataObject stays null.
            DataObject = dataObject ?? base.DataObject as SchDataHarnessComponent;
            physicalModelsOwnerImplementation = new SchPhysicalModelsOwnerImplementation(this);
        }

        /// <summary>
        /// Init must run after construction, so instances are built here and through CreateInstance
        /// rather than by the protected constructor alone.
        /// </summary>
        public static SchHarnessComponent Create(SchDataHarnessComponent dataObject)
        {
            var harnessComponent = new SchHarnessComponent(dataObject);
            harnessComponent.Init();
            return harnessComponent;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            // A data object of another type becomes null through the as-cast, and the constructor
            // then falls back to the base data object.
            return Create(dataObject as SchDataHarnessComponent);
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eHarnessComponent;
        }

        public override void GraphicallyInvalidate()
        {
            // The base invalidation runs first; then associated logical signals and every matching
            // connection point are invalidated as well.
            base.GraphicallyInvalidate();
            InvalidateLogicalSignalsAssociatedWithComponent();
            InvalidateConnectionPoints();
        }

        private void InvalidateLogicalSignalsAssociatedWithComponent()
        {
            HarnessUtils.InvalidateAssociatedLogicalSignals(this);
        }

        public void InvalidateConnectionPoints()
        {
            GetConnectionPoints().ForEach(connectionPoint => connectionPoint.GraphicallyInvalidate());
        }

        public override void MoveByXY(int x, int y)
        {
            base.MoveByXY(x, y);
            InvalidateLogicalSignalsAssociatedWithComponent();

            // Resolved optionally, so the manager may be null; ModifyConnectionPoint uses
            // null-conditional sends and still applies the move.
            var robotManager = IoCProvider.ResolveOptional<IRobotManager>();

            foreach (var connectionPoint in GetConnectionPoints())
            {
                // Points tied to a bundle, or holding more than one connector, are left in place.
                if (CanModifyConnectionPoint(connectionPoint))
                {
                    ModifyConnectionPoint(robotManager, connectionPoint, cp => cp.MoveByXY(x, y));
                }

                // Every matching point is redrawn even when it was not moved; for example, a point
                // with two connectors stays where it is after a move by (10, 0) but is still
                // invalidated.
                connectionPoint.GraphicallyInvalidate();
            }
        }

        public override void Mirror(TLocation axisLocation)
        {
            base.Mirror(axisLocation);
            InvalidateLogicalSignalsAssociatedWithComponent();

            var robotManager = IoCProvider.ResolveOptional<IRobotManager>();

            foreach (var connectionPoint in GetConnectionPoints())
            {
                if (CanModifyConnectionPoint(connectionPoint))
                {
                    ModifyConnectionPoint(robotManager, connectionPoint, cp => cp.Mirror(axisLocation));
                }
                
                connectionPoint.GraphicallyInvalidate();
            }
        }

        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            base.RotateBy90(centerLocation, rotateBy);
            InvalidateLogicalSignalsAssociatedWithComponent();

            var robotManager = IoCProvider.ResolveOptional<IRobotManager>();

            foreach (var connectionPoint in GetConnectionPoints())
            {
                if (CanModifyConnectionPoint(connectionPoint))
                {
                    ModifyConnectionPoint(robotManager, connectionPoint, cp => cp.RotateBy90(centerLocation, rotateBy));
                }
                
                connectionPoint.GraphicallyInvalidate();
            }

            // Unlike move and mirror, rotation also turns the main physical model; the
            // null-conditional call skips this when there is no main model.
            GetMainPhysicalModel()?.RotateBy90(centerLocation, rotateBy);
        }

        private static bool CanModifyConnectionPoint(ISchHarnessLayoutConnectionPoint connectionPoint)
        {
            // True only for a point with no bundle connection and exactly one connector;
            // GetGraphicallyLinkedObjects uses the same test.
            return !connectionPoint.GetState_IsConnectedToAnyBundle() && connectionPoint.GetState_ConnectorsCount() == 1;
        }

        /// <summary>
        /// Modifies connection point using provided action.
        /// Envelopes modification with messages to the robot manager.
        /// </summary>
        private void ModifyConnectionPoint(IRobotManager robotManager, ISchHarnessLayoutConnectionPoint connectionPoint, System.Action<ISchHarnessLayoutConnectionPoint> action)
        {
            // Because the after message is sent in finally, it still goes out when the action
            // throws.
            try
            {
                robotManager?.SendMessage(connectionPoint, System.IntPtr.Zero, BeforeManualModeSwitchMessage, null);
                action.Invoke(connectionPoint);
            }
            finally
            {
                robotManager?.SendMessage(connectionPoint, System.IntPtr.Zero, AfterManualModeSwitchMessage, null);
            }
        }

        protected override void UpdateAfterRestore()
        {
            // Restore is handed entirely to the owner implementation; the base override is not
            // called here.
            physicalModelsOwnerImplementation.UpdateAfterRestore();
        }

        public override void SetIndexAtDeletion(int value)
        {
            base.SetIndexAtDeletion(value);
            // Associated logical signals are invalidated alongside the base deletion index update.
            InvalidateLogicalSignalsAssociatedWithComponent();
        }

        /// <summary>
        /// Lazily scans the harness layout connection points at sheet depth in the owner document
        /// and yields those containing this component's unique id; the scan is repeated on every
        /// enumeration.
        /// </summary>
        public IEnumerable<ISchHarnessLayoutConnectionPoint> GetConnectionPoints()
        {
            string connectorId = GetState_UniqueId();
            foreach (var connectionPoint in SchIterator.GetObjects<ISchHarnessLayoutConnectionPoint>(GetOwnerDocumentExt(), TLookupDepth.eLookupSheet, TObjectId.eHarnessLayoutConnectionPoint))
            {
                if (connectionPoint.ContainsConnector(connectorId))
                    yield return connectionPoint;
            }
        }

        public override bool HasOwnBoundingRectangle()
        {
            // With no main model, the null-conditional gives null and the coalesce returns false;
            // otherwise the result is true only when the model is not hidden.
            return !GetMainPhysicalModel()?.GetState_IsHidden() ?? false;
        }

        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            // Uses the image model's own bounds when a visible main model exists; in every other
            // case the base bounds are used.
            if (GetMainPhysicalModel() is ISchImageParameter parameter && !parameter.GetState_IsHidden())
            {
                return parameter.GetState_Model().GetState_OwnBoundingRectangle();
            }
            return base.GetState_OwnBoundingRectangle();
        }

        public ISch_ImageParameter GetMainPhysicalModel()
        {
            // The data object returns a data-level model; its owner is the engine image parameter,
            // and an owner of another type gives null.
            return ((ISchDataObject)DataObject.GetMainPhysicalModel())?.GetOwner() as ISch_ImageParameter;
        }

        public ISch_ImageParameter UpdatePhysicalModel(ISch_ImageParameter parameter)
        {
            // The one-argument overload always highlights.
            return UpdatePhysicalModel(parameter, highlight: true);
        }

        public ISch_ImageParameter UpdatePhysicalModel(ISch_ImageParameter parameter, bool highlight)
        {
            // Clearing the cache first means a later GetMainPhysicalModel call reads the model as
            // it stands after the update.
            ResetMainPhysicalModelCache();

            return physicalModelsOwnerImplementation.UpdatePhysicalModel(parameter, highlight);
        }

        public bool RemovePhysicalModel(ISch_ImageParameter parameter)
        {
            ResetMainPhysicalModelCache();

            return physicalModelsOwnerImplementation.RemovePhysicalModel(parameter);
        }

        public void ResetMainPhysicalModelCache()
        {
            DataObject.ResetMainPhysicalModelCache();
        }

        public override TObjectId GetPinType()
        {
            return TObjectId.eHarnessConnector;
        }

        protected override bool UpdateFromLibraryIfNecessary(string designItemId, bool forceUpdate, bool isCavity = false)
        {
            // Footprint models are refreshed only when the base reports that the library update
            // took place.
            bool result = base.UpdateFromLibraryIfNecessary(designItemId, forceUpdate, isCavity);

            if (result)
            {
                FootprintRetriever footprintRetriever = new FootprintRetriever(this);
                footprintRetriever.UpdateModels();
            }

            return result;
        }
		
        #region ISch_HarnessAssociatedPartsOwner

        public void RemoveAssociatedPart(int index)
        {
            DataObject.AssociatedParts.RemoveAt(index);
        }

        public void RemoveAllAssociatedParts()
        {
            DataObject.AssociatedParts.Clear();
        }

        public bool AddAssociatedPart(ISch_HarnessComponent part)
        {
            return HarnessAssociatedPartUtils.AddAssociatedPart(DataObject, part);
        }

        public bool SetAssociatedPart(int index, ISch_HarnessComponent part)
        {
            return HarnessAssociatedPartUtils.SetAssociatedPart(DataObject, index, part);
        }

        public ISch_HarnessComponent GetAssociatedPart(int index)
        {
            // The list holds data objects, so the engine-level part is reached through GetOwner
            // and is null if that owner is not a harness component.
            return ((ISchDataObject)DataObject.AssociatedParts[index]).GetOwner() as ISch_HarnessComponent;
        }

        public int GetAssociatedPartsCount()
        {
            return DataObject.AssociatedParts.Count;
        }

        /// <summary>
        /// Example: with an empty list the part is appended through AddAssociatedPart, and with
        /// three parts item 0 is replaced, so the count stays three.
        /// </summary>
        public bool SetFirstAssociatedPart(ISch_HarnessComponent part)
        {
            if (DataObject.AssociatedParts.Count > 0)
            {
                return SetAssociatedPart(0, part);
            }
            return AddAssociatedPart(part);
        }

        public ISch_HarnessComponent GetFirstAssociatedPart()
        {
            // An empty list returns null instead of indexing.
            if (DataObject.AssociatedParts.Count > 0)
            {
                return GetAssociatedPart(0);
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Copies the chosen library data onto the data object, then the managed item parameters,
        /// then the footprint name returned by the library step.
        /// </summary>
        internal void ApplyChosenComponentAsAssociatedPart(TComponentSearchResult destComponent)
        {
            var footprintName = Melnotro.Sch.DataModel.EngineObjects.Utils.ComponentLibraryUtils.ApplyChosenComponent(
                destComponent, (Melnotro.Sch.Interfaces.Objects.ISchDataLibraryComponent)DataObject, GetState_Comment());
            ApplyUserParameters(destComponent);
            ApplyFootprint(footprintName);
        }

        private void ApplyFootprint(string footprintName)
        {
            // A null, empty or whitespace name leaves the implementations unchanged.
            if (string.IsNullOrWhiteSpace(footprintName))
            {
                return;
            }

            // When the name becomes the current footprint, nothing else is done; otherwise a
            // PCBLIB implementation is added only if none exists yet.
            if (TrySetCurrentFootprint(footprintName))
            {
                return;        
            }
            
            SafeInterfaceList list = new((List<object>)null);
            GetState_ImplementationsByModelType(list, "PCBLIB");
            if (list.GetCount_ISafeInterfaceList() == 0)
            {
                AddImplementation(footprintName, "PCBLIB", string.Empty);
            }
        }
        
        private void ApplyUserParameters(TComponentSearchResult destComponent)
        {
            // Parameters are copied only for managed results; other results return with no change.
            if (!destComponent.IsManaged)
            {
                return;     
            }

            var destManagedComponent = destComponent.ManagedComponent;
            if (destManagedComponent.ItemRevision == null)
            {
                // A managed result without an item revision throws instead of being skipped.
                throw new System.ArgumentNullException(nameof(destComponent), "ItemRevision is not assigned");
            }
            var totalParameterCount = destManagedComponent.ItemRevision.GetParameterCount();
            for (var k = 0; k < totalParameterCount; k++)
            {
                IEDM_Parameter edmParameter = destManagedComponent.ItemRevision.GetParameter(k);
        
                var paramaterName = edmParameter.GetParameterName();
                var paramaterValue = edmParameter.GetParameterValue();
                // Revision parameters are applied by name and value in index order, and every call
                // passes false.
                SetState_FromUserParameter(paramaterName, paramaterValue, false);
            }

        }

        public ISafeInterfaceList GetGraphicallyLinkedObjects()
        {
            // Returns exactly the connection points that the move, mirror and rotate methods
            // transform.
            return
                SafeInterfaceList.FromEnumerable(GetConnectionPoints()
                    .Where(CanModifyConnectionPoint));
        }

        public override bool ShowPartIdSuffix()
        {
            // Always show part ids suffixes, except when under a sheet symbol.
            return (GetOwnerDocumentExt()?.GetState_ObjectId() != TObjectId.eSheetSymbol);
        }
    }
}
