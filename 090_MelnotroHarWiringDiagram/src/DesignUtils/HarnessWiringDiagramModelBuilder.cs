/*
 * Builds and rebuilds the canvas model of a harness wiring diagram from schematic data objects,
 * with one AddOrUpdate method per object kind. Each of these can first delete the canvas object
 * stored under the same Id. It then wraps the data object in the matching canvas type and adds it
 * through a command from the wiring diagram commands factory, run by ExecuteCommand. The base
 * builder's delete and disconnect hooks are routed to that same factory. CollectObjects feeds the
 * recorded wire-break and component changes to the document's collectors, and
 * ResetCachedLayer1Data clears cached connected-wire Ids on cables, shields and twists.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.DesignUtils;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.Base.Utils;
using Melnotro.Har.WiringDiagram.Collectors;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Har.WiringDiagram.DesignUtils.Factories;
using Melnotro.Har.WiringDiagram.Editor;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Rt_Schematic;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Har.WiringDiagram.DesignUtils
{
    public class HarnessWiringDiagramModelBuilder : HarnessDocumentModelBuilder
    {
        /// <summary>
        /// Hides the base Document with the wiring diagram type. The as-cast yields null if the
        /// base document is of some other type.
        /// </summary>
        public new HarnessWiringDiagram Document => base.Document as HarnessWiringDiagram;


        /// <summary>
        /// The auto connector gets either a real connections array manager or the shared empty one,
        /// depending on what owns the diagram's data object.
        /// </summary>
        public HarnessWiringDiagramModelBuilder(HarnessWiringDiagram wiringDiagram)
            : base(wiringDiagram, new HarnessWiringDiagramAutoConnector(
                                  wiringDiagram,
                                  HarnessWiringDiagramConnectionsArrayManagerFactory.CreateManager(wiringDiagram)))
        {

        }

        /// <summary>
        /// With deleteExisting set, the old canvas object under this Id is removed first, so the
        /// add that follows acts as a replacement.
        /// </summary>
        public override void AddOrUpdateComponent(ISchDataHarnessComponent dataComponent, Layer2Id dataComponentId, bool deleteExisting)
        {
            if (deleteExisting)
            {
                DeleteObject<HarnessComponent>(dataComponentId);
            }

            // Pins are gathered from the data component before the canvas component is built, so
            // the new component starts with that pin list.
            var pins = HarnessDocumentModelBuilderUtils.CollectDataPinsFromCurrentPartAndDisplayMode(dataComponent);
            var harnessDiagramComponent = new HarnessComponent(dataComponentId, dataComponent, pins);
            // The add command is built from the factory's shared Instance and run straight away
            // through ExecuteCommand.
            ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance.GetAddObjectCommand(harnessDiagramComponent));
        }

        public void AddOrUpdateWire(ISchDataHarnessWire dataWire, Layer2Id dataWireId, bool deleteExisting)
        {
            if (deleteExisting)
            {
                DeleteObject<HarnessWire>(dataWireId);
            }

            // A wire is added only when junction points can be obtained. Otherwise nothing is
            // added, and with deleteExisting set the old wire stays deleted.
            if (TryGetPointsToCreateJunctionsFrom(dataWire, out IEnumerable<Point> junctionPoints))
            {
                var harnessDiagramWire = new HarnessWire(dataWireId, dataWire, junctionPoints.ToList());
                ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance.GetAddObjectCommand(harnessDiagramWire));
            }
        }

        public void AddOrUpdateSplice(ISchDataHarnessSplice dataSplice, Layer2Id dataSpliceId, bool deleteExisting)
        {
            if (deleteExisting)
            {
                // The old object is deleted without naming a type because the style picks between
                // two canvas types, and the stored one may be of either.
                DeleteObjectOfUnknownType(dataSpliceId);
            }

            HarnessSplice harnessDiagramSplice;
            var spliceStyle = dataSplice.Style;
            // Every style except inline becomes a HarnessSplice carrying that style. Inline gets
            // its own HarnessInlineSplice subtype, with no style argument.
            if (spliceStyle != THarnessSpliceStyle.eInline)
            {
                harnessDiagramSplice = new HarnessSplice(dataSpliceId, dataSplice, spliceStyle);
            }
            else
            {
                harnessDiagramSplice = new HarnessInlineSplice(dataSpliceId, dataSplice);
            }
            ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance.GetAddObjectCommand(harnessDiagramSplice));
        }

        public void AddOrUpdateLogicalSignal(ISchDataHarnessLogicalSignal dataLogicalSignal, Layer2Id dataLogicalSignalId, bool deleteExisting)
        {
            if (deleteExisting)
            {
                DeleteObject<HarnessLogicalSignal>(dataLogicalSignalId);
            }

            var harnessDiagramLogicalSignal = new HarnessLogicalSignal(dataLogicalSignalId, dataLogicalSignal);
            ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance.GetAddObjectCommand(harnessDiagramLogicalSignal));
        }

        public void AddOrUpdateWireLabel(ISchDataHarnessWireLabel dataWireLabel, Layer2Id dataWireLabelId, bool deleteExisting)
        {
            if (deleteExisting)
            {
                DeleteObject<HarnessWireLabel>(dataWireLabelId);
            }

            var harnessDiagramWireLabel = new HarnessWireLabel(dataWireLabelId, dataWireLabel);
            ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance.GetAddObjectCommand(harnessDiagramWireLabel));
        }

        public void AddOrUpdateShield(ISchDataHarnessShield dataShield, Layer2Id dataShieldId, bool deleteExisting)
        {
            if (deleteExisting)
            {
                // As with splices, the previous object may be either a HarnessShield or a
                // HarnessShieldWithConnection.
                DeleteObjectOfUnknownType(dataShieldId);
            }

            HarnessShield harnessDiagramShieldJunction;
            var shieldStyle = dataShield.Style;
            // Any style other than the with-connection one is passed into a plain HarnessShield.
            // The with-connection style gets HarnessShieldWithConnection instead.
            if (shieldStyle != THarnessShieldStyle.eShieldWithConnection)
            {
                harnessDiagramShieldJunction = new HarnessShield(dataShieldId, dataShield, shieldStyle);
            }
            else
            {
                harnessDiagramShieldJunction = new HarnessShieldWithConnection(dataShieldId, dataShield);
            }
            ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance.GetAddObjectCommand(harnessDiagramShieldJunction));
        }

        public void AddOrUpdateTwist(ISchDataHarnessTwist dataTwist, Layer2Id dataTwistId, bool deleteExisting)
        {
            if (deleteExisting)
            {
                DeleteObject<HarnessTwist>(dataTwistId);
            }

            var harnessDiagramTwistJunction = new HarnessTwist(dataTwistId, dataTwist);
            ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance.GetAddObjectCommand(harnessDiagramTwistJunction));
        }

        public void AddOrUpdateNoConnect(ISchDataHarnessNoConnect dataNoConnect, Layer2Id dataNoConnectId, bool deleteExisting)
        {
            if (deleteExisting)
            {
                DeleteObject<HarnessNoConnect>(dataNoConnectId);
            }

            var harnessDiagramNoConnectJunction = new HarnessNoConnect(dataNoConnectId, dataNoConnect);
            ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance.GetAddObjectCommand(harnessDiagramNoConnectJunction));
        }

        public void AddOrUpdateCable(ISchDataHarnessCable dataCable, Layer2Id dataCableId, bool deleteExisting)
        {
            if (deleteExisting)
            {
                DeleteObject<HarnessCable>(dataCableId);
            }

            var harnessDiagramCable = new HarnessCable(dataCableId, dataCable);
            ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance.GetAddObjectCommand(harnessDiagramCable));
        }

        public void AddOrUpdateWireBreak(ISchDataHarnessWireBreak dataWireBreak, Layer2Id dataWireBreakId, bool deleteExisting)
        {
            if (deleteExisting)
            {
                DeleteObject<HarnessWireBreak>(dataWireBreakId);
            }

            var harnessDiagramWireBreak = new HarnessWireBreak(dataWireBreakId, dataWireBreak);
            ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance.GetAddObjectCommand(harnessDiagramWireBreak));
        }

        public void AddOrUpdateTextFrame(ISchDataTextFrame dataTextFrame, Layer2Id dataTextFrameId, bool deleteExisting)
        {
            if (deleteExisting)
            {
                // Deletion goes by the HarnessTextFrameBase type, while the object added is a
                // HarnessTextFrame.
                DeleteObject<HarnessTextFrameBase>(dataTextFrameId);
            }

            var harnessDiagramTextFrame = new HarnessTextFrame(dataTextFrameId, dataTextFrame);
            ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance.GetAddObjectCommand(harnessDiagramTextFrame));
        }

        public void AddOrUpdateNote(ISchDataNote dataNote, Layer2Id dataNoteId, bool deleteExisting)
        {
            if (deleteExisting)
            {
                // As with text frames, deletion goes by the base note type and creation by
                // HarnessNote.
                DeleteObject<HarnessNoteBase>(dataNoteId);
            }

            var harnessDiagramNote = new HarnessNote(dataNoteId, dataNote);
            ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance.GetAddObjectCommand(harnessDiagramNote));
        }

        /// <summary>
        /// Disconnect and delete commands asked for by the base builder come from the wiring
        /// diagram commands factory, keyed by the runtime type and the Id.
        /// </summary>
        protected override DisconnectObjectCommand GetDisconnectObjectCommand(Type placeableObjectType, Layer2Id placeableObjectId)
        {
            return HarnessWiringDiagramCommandsFactory.Instance.GetDisconnectObjectCommand(placeableObjectType, placeableObjectId);
        }

        /// <summary>
        /// Unlike the type-keyed variant below, this builds the command from the generic type
        /// argument and runs it at once.
        /// </summary>
        public override void DeleteObject<T>(Layer2Id dataObjectId)
        {
            ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance.GetDeleteObjectCommand<T>(dataObjectId));
        }

        protected override DeleteObjectCommand GetDeleteObjectCommand(Type placeableObjectType, Layer2Id placeableObjectId)
        {
            return HarnessWiringDiagramCommandsFactory.Instance.GetDeleteObjectCommand(placeableObjectType, placeableObjectId);
        }

        /// <summary>
        /// Non-canvas objects are removed by Id alone, through their own delete command.
        /// </summary>
        public override void DeleteNonCanvasObject(Layer2Id dataObjectId)
        {
            ExecuteCommand(HarnessWiringDiagramCommandsFactory.Instance.GetDeleteNonCanvasObjectCommand(dataObjectId));
        }

        /// <summary>
        /// Each collector first takes in the changes of its kind and then drops its cached results.
        /// Wire-break changes drive the compound wires built from partial wires, and component
        /// changes drive the multipart components.
        /// </summary>
        protected override void CollectObjects()
        {
            PartialWiresDocumentScopeCollector partialWiresCollector = Document.PartialWiresCollector;
            partialWiresCollector.CollectChanges(CommandsExecutor.GetChanges<HarnessWireBreak>());
            partialWiresCollector.InvalidateCachedCompoundWires();

            MultipartComponentDocumentScopeCollector multipartComponentCollector = Document.MultipartComponentCollector;
            multipartComponentCollector.CollectChanges(CommandsExecutor.GetChanges<HarnessComponent>());
            multipartComponentCollector.InvalidateCachedMultipartComponents();
        }

        /// <summary>
        /// Only cables, shields and twists are reset here. Each one drops the combined Ids of
        /// connected wires held on its data object.
        /// </summary>
        protected override void ResetCachedLayer1Data()
        {
            IEnumerable<HarnessCable> cables = Document.GetPlaceableObjectsByType<HarnessCable>();
            foreach (HarnessCable cable in cables)
            {
                cable.DataObject.ResetCombinedConnectedWiresUniqueIds();
            }

            IEnumerable<HarnessShield> shields = Document.GetPlaceableObjectsByType<HarnessShield>();
            foreach (HarnessShield shield in shields)
            {
                shield.DataObject.ResetCombinedConnectedWiresUniqueIds();
            }

            IEnumerable<HarnessTwist> twists = Document.GetPlaceableObjectsByType<HarnessTwist>();
            foreach (HarnessTwist twist in twists)
            {
                twist.DataObject.ResetCombinedConnectedWiresUniqueIds();
            }
        }
    }
}
