/*
 * Provides the edit commands for a harness wiring diagram. Geometric edits (move, rotate, mirror,
 * grid alignment, forwarding changes, pin updates and rerouting) are handed to an inner
 * EngineObjectsCommandManager, which holds the same selection as the base manager. Model edits are
 * recorded in a ModelEditHandler bound to the builder's document. Store and revert run the engine
 * manager first and the base manager second. UpdateDataModel pushes the recorded changes through
 * the data model updater and then asks the robot manager to refresh. The routing subclass builds a
 * router on that same handler, so routes it creates join the same change set.
 */
using Melnotro.Har.Base;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.Base.DesignUtils;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.WiringDiagram.DesignUtils;
using Melnotro.Har.WiringDiagram.Router;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Editor;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Editor;
using Melnotro.Sch.Layer2Base.Editor.Interfaces;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Har.WiringDiagram.Editor
{
    public abstract class HarnessCommandManager : Layer2CommandManager
    {
        /// <summary>
        /// Records model edits against the builder's document using that document's IdGenerator;
        /// routers built in the subclass share it, so their edits count toward the change check in
        /// UpdateDataModel.
        /// </summary>
        protected ModelEditHandler ChangeHandler { get; }
        private HarnessDocumentBuilder HarnessBuilder { get; }
        private HarnessWiringDiagramDataModelUpdater DataModelUpdater { get; }
        /// <summary>
        /// One map instance lives for the manager's lifetime and is handed unchanged to the updater
        /// on every UpdateDataModel call.
        /// </summary>
        readonly MultiMapFast<Sch.Layer2Base.Design.Layer2Id, Sch.Layer2Base.Design.Layer2Id> ownerToObjects =
            new MultiMapFast<Sch.Layer2Base.Design.Layer2Id, Sch.Layer2Base.Design.Layer2Id>();

        protected HarnessCommandManager(
            HarnessDocumentBuilder harnessDocumentBuilder,
            HarnessWiringDiagramDataModelUpdater dataModelUpdater,
            bool modifyConnectivityState)
        {
            HarnessBuilder = harnessDocumentBuilder;
            // The handler is bound to whatever document the builder returns now, while GetDocument
            // below asks the builder again on every call.
            ChangeHandler = new ModelEditHandler(harnessDocumentBuilder.GetDocument(), harnessDocumentBuilder.GetDocument().IdGenerator);
            DataModelUpdater = dataModelUpdater;
        }
        public HarnessDocument GetDocument() => HarnessBuilder.GetDocument();

        /// <summary>
        /// Moves, rotations, mirrors and grid alignment edit the selected engine objects in place, as
        /// the engine command manager does (with its replicas for revert); the harness model follows
        /// them through the changes watcher.
        /// </summary>
        private readonly EngineObjectsCommandManager engineCommands = new EngineObjectsCommandManager();

        /// <summary>
        /// Both the base manager and the engine manager receive the same list, so the geometric
        /// commands delegated below act on the objects the base manager holds.
        /// </summary>
        public override void SetObjects(IReadOnlyList<RT_SchDataModel.ISchDataObject> dataObjects)
        {
            base.SetObjects(dataObjects);
            engineCommands.SetObjects(dataObjects);
        }

        /// <summary>
        /// These overrides forward to the engine manager only and do not call the base
        /// implementations.
        /// </summary>
        public override void Move(int argDx, int argDy) => engineCommands.Move(argDx, argDy);
        public override void Rotate(TLocation argCenter, TRotationBy90 argRotation) => engineCommands.Rotate(argCenter, argRotation);
        public override void Mirror(TLocation argAxis) => engineCommands.Mirror(argAxis);
        public override void AlignToGrid() => engineCommands.AlignToGrid();
        public override void ForwardChanges(IGraphicalObject argObject) => engineCommands.ForwardChanges(argObject);
        public override void UpdatePinsAndReroute() => engineCommands.UpdatePinsAndReroute();
        public override void UpdateSchData() => UpdateDataModel();

        /// <summary>
        /// The robot flag on the updater is set only when an updater was supplied; the engine
        /// manager is always told.
        /// </summary>
        public override void EnableRobots(bool argEnable)
        {
            engineCommands.EnableRobots(argEnable);
            if (DataModelUpdater != null) DataModelUpdater.EnableRobots = argEnable;
        }

        /// <summary>
        /// The engine state is stored before the base manager stores its own.
        /// </summary>
        public override void StoreChanges()
        {
            engineCommands.StoreChanges();
            base.StoreChanges();
        }

        /// <summary>
        /// The engine manager reverts first, in the same order as StoreChanges.
        /// </summary>
        public override void RevertChanges()
        {
            engineCommands.RevertChanges();
            base.RevertChanges();
        }

        public override void UpdateDataModel()
        {
            // With no recorded changes nothing happens at all: the updater is not called and no
            // robot messages are sent.
            if (!ChangeHandler.GetChanges().Any()) return; 
            DataModelUpdater?.UpdateDataModel(ChangeHandler, ownerToObjects);
            // The robot manager is optional; without one the data model is still updated but no
            // refresh messages go out. When present, it gets a document-update message and then a
            // server-representation refresh, both with zero handles and no payload.
            var robotManager = IoCProvider.ResolveOptional<IRobotManager>();
            if (robotManager != null)
            {
                robotManager.SendMessage(new IntPtr(0), new IntPtr(0), (ushort)ClientMessageId.eForceDocumentUpdateMessage, null);
                robotManager.SendMessage(new IntPtr(0), new IntPtr(0), (ushort)ClientMessageId.eRefreshServerRepresentationsMessage, null);
            }
        }
    }

    public class HarnessCommandManagerWithRouting : HarnessCommandManager
    {
        public HarnessCommandManagerWithRouting(
            HarnessDocumentBuilder harnessDocumentBuilder,
            HarnessWiringDiagramDataModelUpdater dataModelUpdater,
            bool modifyConnectivityState = false)
            : base(harnessDocumentBuilder, dataModelUpdater, modifyConnectivityState)
        {
        }
        /// <summary>
        /// Every call builds a new router over the current document and the shared ChangeHandler,
        /// so the route edits are recorded alongside the other pending changes; the ids the router
        /// returns are passed back unchanged.
        /// </summary>
        public override List<Sch.Layer2Base.Design.Layer2Id> CreateRouteConnectionWithObject(List<SCHInterfaces.ISchPin> srcPins, List<SCHInterfaces.ISchPin> dstPins, List<Sch.Layer2Base.Design.Layer2Id> existingConnections, TObjectId connectionType)
        {
            var router = new HarnessWiringDiagramRouter(GetDocument(), ChangeHandler);
            return router.CreateRouteWithObject(srcPins, dstPins, existingConnections, connectionType);
        }
    }
}
