/*
 * Carries out engineering change orders against one schematic document, whose name and data are
 * read through the controller passed in at construction. ECO_Begin starts a session: it picks a
 * time-stamped log file, creates fresh per-session collections, opens a constraints-manager
 * transaction when one is available, and then calls the ECOBegin hook. Each ECO_AddObject,
 * ECO_RemoveObject, ECO_AddMemberToObject, ECO_RemoveMemberFromObject and ECO_ChangeObject call
 * holds a read on the unified data model while it routes the request, by object type or
 * modification kind, to an Add_, Remove_, AddMember_, RemoveMember_ or Modify_ handler. ECO_End
 * resizes the queued components, swaps parts, stores pending command changes, refreshes filter
 * result sets and closes the transaction, so it relies on ECO_Begin having run first. Static
 * helpers place net labels, graphical objects and parameter sets relative to a pin's single hot
 * spot.
 */
using Melnotro.Sch.DataModel.EngineObjects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.DataModel.Utils;
using RT_ClientServerInterface;
using RT_ComponentConfigurator;
using RT_ProductFeatureInterfaces;
using Rt_Schematic;
using RT_SchConstraintsManager;
using RT_Workspace;
using ISchDocument = SCHInterfaces.ISchDocument;
using IModelTypeManager = RT_IntegratedLibrary.IModelTypeManager;
using TLocation = rt_basic.TLocation;

namespace Melnotro.Sch.DataModel.Eco {
    using Rt_UnifiedDataModel;
    using SCHInterfaces;

    public partial class ECOImplementation : CustomECOImplementation {
        /// <summary>
        /// Message class text for parameter removal entries.
        /// </summary>
        private const string cMessageClass_RemoveParameter = "Remove Parameter";

        /// <summary>
        /// Message codes passed to BroadcastMessage. In this part, only BeginModify and EndModify
        /// are sent, as a pair around each component resize in ECOEnd.
        /// </summary>
        private const ushort cMessage_BeginModify = 2;
        private const ushort cMessage_EndModify = 3;
        private const ushort cMessage_CancelModify = 5;
        private const ushort cMessage_ECOBegin = 13;
        private const ushort cMessage_ECOEnd = 14;

        /// <summary>
        /// Optional service, so this field may be null when nothing is registered for
        /// IRobotManager.
        /// </summary>
        private readonly IRobotManager robot = IoCProvider.ResolveOptional<IRobotManager>();

        private IECOLog? ecoLog;
        /// <summary>
        /// Per-session lists. ECO_Begin replaces each one with a new empty instance, so nothing
        /// carries over from an earlier session.
        /// </summary>
        private List<SwapPart>? partsToSwap;
        private List<DMObjectInfo>? destroyedObjects;
        /// <summary>
        /// Pairs a net item with the schematic net label that was created for it during the
        /// session.
        /// </summary>
        private List<Tuple<INetItem, ISchNetLabel>> createdNetLabels;
        private List<ISchDocument> filterResultSetInvalidatedDocuments;
        /// <summary>
        /// Components whose size must be adjusted at ECOEnd. Because entries are keyed by string,
        /// adding a second entry under the same key replaces the first, and each key is resized
        /// only once.
        /// </summary>
        private Dictionary<string, ISchComponent> componentsToResize;
        /// <summary>
        /// When set, ECO_End flushes this manager with UpdateSchData and then StoreChanges, and
        /// clears it, so each session flushes it at most once.
        /// </summary>
        private ISchCommandManagerExt? cmdManager;
        /// <summary>
        /// Refreshed at every ECO_Begin from the schematic feature's UseNewRouter flag.
        /// </summary>
        private bool routingEnabled;
        private ISch_ServerInterface? server;
        private IUnifiedDataModel? dataModel;
        private IConfiguratorManager? configuratorManager;
        private ISchematicUtils? schematicUtils;
        private IModelTypeManager? modelTypeManager;

        /// <summary>
        /// The controller type check below is what lets DocumentFilename and DocumentObject cast
        /// Controller to ISCH_DocumentInterface without testing it. Note that the base constructor
        /// has already received the controller before that check runs.
        /// </summary>
        public ECOImplementation(object controller,
            string serverModuleName,
            IWorkspace? workspace = null,
            IConfiguratorManager? configuratorManager = null,
            ISchematicUtils? schematicUtils = null,
            ISch_ServerInterface? server = null,
            IECOLog? ecoLog = null,
            IModelTypeManager? modelTypeManager = null) :
            base(controller,
                serverModuleName,
                workspace) {
            if (!(controller is ISCH_DocumentInterface)) {
                throw new ArgumentException("Invalid controller should be instance of ISCH_DocumentInterface");
            }

            this.configuratorManager = configuratorManager;
            this.schematicUtils = schematicUtils;
            this.server = server;
            this.ecoLog = ecoLog;
            this.modelTypeManager = modelTypeManager;
        }

        /// <summary>
        /// Lookup by position: index 0 gives String, 1 Boolean, 2 Integer and 3 Float. Any index
        /// outside 0..3 would throw.
        /// </summary>
        private static readonly TParameterType[] cWorkspaceToSchematicParameterKindMap = new[] {
            TParameterType.eParameterType_String,
            TParameterType.eParameterType_Boolean,
            TParameterType.eParameterType_Integer,
            TParameterType.eParameterType_Float
        };

        protected override String DocumentFilename() {
            return ((ISCH_DocumentInterface)Controller).GetDocumentName();
        }

        protected ISchDocument DocumentObject() {
            return ((ISCH_DocumentInterface)Controller).GetData();
        }

        /// <summary>
        /// Finds the wire segment that lies under a pin's hot spot. Both outputs are reset before
        /// anything else, so a false return never leaves a stale wire or segment from a previous
        /// call.
        /// </summary>
        private bool GetWireSegment(ISchDocument document, TLocation pinHotSpot, ref IWire? wire, ref Int32 segment) {
            wire = null;
            segment = 0;

            var gatedTypes = new TObjectSet(TObjectId.eWire);
            var none = new TObjectSet {};

            // The hit test is limited to wires. If SchematicUtilsImpl is null, the
            // null-conditional calls make candidate null, and the method returns false.
            ISchHitTest hitTest = SchematicUtilsImpl?.CreateAccessibleObjectsHitTest_Filtered(document,
                pinHotSpot,
                ref gatedTypes,
                ref none);
            IWire? candidate = hitTest?.GetTopObject() as IWire;
            if (candidate == null) {
                return false;
            }

            Int32 candidateSegment = candidate.GetState_HitSegment(pinHotSpot,
                document.GetState_InternalTolerance());
            // Only segments from 1 to VerticesCount-1 are accepted, which keeps segment+1 a valid
            // vertex for callers. For example, a wire with 3 vertices accepts segments 1 and 2,
            // and rejects 0 and 3.
            if ((candidateSegment <= 0) || (candidateSegment >= candidate.GetState_VerticesCount())) {
                return false;
            }

            wire = candidate;
            segment = candidateSegment;
            return true;
        }

        /// <summary>
        /// Succeeds only when the pin yields exactly one hot spot. In that case, entry 1 is that
        /// single hot spot. Zero or several hot spots return false and leave hotSpotLocation
        /// unchanged.
        /// </summary>
        private static Boolean GetPinHotSpot(ISchPin schPin, ref TLocation hotSpotLocation) {
            IHotSpotArray hotSpotArray = HotSpotArrayFactory.Instance.CreateHotSpotArray();
            hotSpotArray.AddObjectHotSpots(schPin);
            if (hotSpotArray.GetState_Count() != 1) {
                return false;
            }

            hotSpotLocation = hotSpotArray.GetState_HotSpot(1);
            return true;
        }

        /// <summary>
        /// Positions a net label for a pin and registers it in the document. There are three cases,
        /// tried in order: copy the placement of a removed label; put it at the midpoint of the
        /// wire segment on the pin's hot spot; or put it at the hot spot itself.
        /// </summary>
        private void PlaceNetLabel(ISchDocument document,
            ISchPin pin,
            ISchNetLabel netLabelToPlace,
            ISchNetLabel? removedNetLabel) {
            TLocation pinHotSpot = new TLocation();
            IWire? wire = null;
            Int32 segment = 0;
            TLocation netLabelLocation = new TLocation();

            // A null pin or document returns before registration, so in that case the label is
            // never added to the document.
            if (pin == null) {
                return;
            }

            if (document == null) {
                return;
            }

            // When a label is being replaced, the new one takes the old label's location,
            // orientation, justification, font and color. Neither the pin nor the wire is
            // consulted in this case.
            if (removedNetLabel != null) {
                netLabelToPlace.SetState_Location(removedNetLabel.GetState_Location());
                netLabelToPlace.RotateBy90(netLabelToPlace.GetState_Location(), removedNetLabel.GetState_Orientation());
                netLabelToPlace.SetState_Justification(removedNetLabel.GetState_Justification());
                netLabelToPlace.SetState_FontId(removedNetLabel.GetState_FontId());
                netLabelToPlace.SetState_Color(removedNetLabel.GetState_Color());
            } else if (GetPinHotSpot(pin, ref pinHotSpot) && GetWireSegment(document, pinHotSpot, ref wire, ref segment)) {
                // The label goes at the segment's midpoint. For example, vertices (100,0) and
                // (100,400) give (100,200), and since both X values are equal the segment is
                // vertical, so the label is turned 90 degrees.
                netLabelLocation.X = (wire.GetState_Vertex(segment).X + wire.GetState_Vertex(segment + 1).X) / 2;
                netLabelLocation.Y = (wire.GetState_Vertex(segment).Y + wire.GetState_Vertex(segment + 1).Y) / 2;
                TRotationBy90 rotationBy90 = TRotationBy90.eRotate0;
                if (wire.GetState_Vertex(segment).X == wire.GetState_Vertex(segment + 1).X) {
                    rotationBy90 = TRotationBy90.eRotate90;
                }

                netLabelToPlace.SetState_Location(netLabelLocation);
                netLabelToPlace.RotateBy90(netLabelLocation, rotationBy90);
            } else if (GetPinHotSpot(pin, ref pinHotSpot)) {
                netLabelToPlace.SetState_Location(pinHotSpot);
                netLabelToPlace.RotateBy90(pinHotSpot, pin.GetState_Orientation());
            }

            document.I_RegisterInDocument(netLabelToPlace);
        }

        /// <summary>
        /// Puts a graphical object on a pin's hot spot with the pin's orientation. The object is
        /// registered only if a single hot spot exists; otherwise nothing is added.
        /// </summary>
        private static void PlaceGraphicalObject(ISchDocument document,
            ISchPin schPin,
            IGraphicalObject graphicalObject) {
            TLocation pinHotSpot = new TLocation();

            if (schPin == null) {
                return;
            }

            if (!GetPinHotSpot(schPin, ref pinHotSpot)) {
                return;
            }

            graphicalObject.SetState_Location(pinHotSpot);
            graphicalObject.RotateBy90(pinHotSpot, schPin.GetState_Orientation());
            document.I_RegisterInDocument(graphicalObject);
        }

        /// <summary>
        /// Moves a parameter set beyond the outer end of a pin, along the pin's direction, by the
        /// pin length plus a fixed 3000000 units, and then rotates it to match the pin. The
        /// parameter set is not registered in any document here.
        /// </summary>
        private static void MoveParameterSet(ISchPin schPin, IParameterSet parameterSet) {
            if (schPin == null) {
                return;
            }

            TLocation pinHotSpot = schPin.GetState_Location();
            // For example, a pin at (1000000,0) with orientation 0 and length 2000000 puts the set
            // at X = 1000000 + 2000000 + 3000000 = 6000000. Any orientation other than 0, 90 or
            // 180 falls through to the final branch, which moves the set down in Y.
            if (schPin.GetState_Orientation() == TRotationBy90.eRotate0) {
                pinHotSpot.X = pinHotSpot.X + schPin.GetState_PinLength() + 3000000;
            } else if (schPin.GetState_Orientation() == TRotationBy90.eRotate90) {
                pinHotSpot.Y = pinHotSpot.Y + schPin.GetState_PinLength() + 3000000;
            } else if (schPin.GetState_Orientation() == TRotationBy90.eRotate180) {
                pinHotSpot.X = pinHotSpot.X - schPin.GetState_PinLength() - 3000000;
            } else {
                pinHotSpot.Y = pinHotSpot.Y - schPin.GetState_PinLength() - 3000000;
            }

            parameterSet.SetState_Location(pinHotSpot);
            parameterSet.RotateBy90(pinHotSpot, schPin.GetState_Orientation());
        }

        /// <summary>
        /// Empty hook that ECO_Begin calls last, after the session collections and the transaction
        /// have been set up.
        /// </summary>
        protected virtual void ECOBegin() {
        }

        /// <summary>
        /// Called first in ECO_End. It iterates over a snapshot taken with ToArray, so the
        /// dictionary can change during AdjustSizeForPinFunctions without breaking the loop. Each
        /// resize is wrapped in BeginModify and EndModify messages.
        /// </summary>
        protected virtual void ECOEnd() {
            foreach (var schComponent in componentsToResize.Values.ToArray()) {
                BroadcastMessage(schComponent, cMessage_BeginModify);
                schComponent.AdjustSizeForPinFunctions();
                BroadcastMessage(schComponent, cMessage_EndModify);
            }
        }

        /// <summary>
        /// Picks a handler from the runtime type of the object. Cases are tested top to bottom, so
        /// an object that implements several of these interfaces goes to the first match. Any other
        /// type returns false.
        /// </summary>
        protected virtual bool AddObject(TECO_Mode mode, IDMObject referenceObject) {
            switch (referenceObject) {
                case INetItem _:
                    return Add_Port(mode, referenceObject);

                case IPinPair pinPair:
                    return Add_PinPair(mode, pinPair);

                case IDifferentialPair differentialPair:
                    return Add_DifferentialPair(mode, differentialPair);

                case IObjectClass objectClass:
                    return Add_ObjectClass(mode, objectClass);

                case IRule rule:
                    return Add_Rule(mode, rule);

                case IConstraintManagerData constraintManagerData:
                    return Add_ConstraintManagerData(mode, constraintManagerData);

                default:
                    return false;
            }
        }

        /// <summary>
        /// Mirrors AddObject with the matching Remove_ handlers and the same case order. Types that
        /// are not handled return false.
        /// </summary>
        protected virtual bool RemoveObject(TECO_Mode mode, IDMObject objectToRemove) {
            switch (objectToRemove) {
                case INetItem _:
                    return Remove_Port(mode, objectToRemove);

                case IPinPair pinPair:
                    return Remove_PinPair(mode, pinPair);

                case IDifferentialPair differentialPair:
                    return Remove_DifferentialPair(mode, differentialPair);

                case IObjectClass objectClass:
                    return Remove_ObjectClass(mode, objectClass);

                case IRule rule:
                    return Remove_Rule(mode, rule);

                case IConstraintManagerData constraintManagerData:
                    return Remove_ConstraintManagerData(mode, constraintManagerData);

                default:
                    return false;
            }
        }

        /// <summary>
        /// The order of the cases matters. An INetItem goes to the pin-to-net handler when the
        /// target is an INet, and to the pin-to-component handler when the target is an IComponent.
        /// An INetItem under any other target, and any type not listed, drops out of the switch to
        /// the object-class check below.
        /// </summary>
        protected virtual bool AddMemberToObject(TECO_Mode mode,
            IDMObject referenceMember,
            IDMObject referenceParent,
            IDMObject targetParent) {
            switch (referenceMember) {
                case IParameter parameter:
                    return AddMember_ParameterToObject(mode, parameter, referenceParent, targetParent);
                case IComponentImplementation _:
                    return AddMember_ImplementationToComponent(mode, referenceMember, referenceParent, targetParent);
                case INetItem netlabelOrNetDefinition when targetParent is INet netParent:
                    return AddMember_PinToNet(mode, netlabelOrNetDefinition, referenceParent, netParent);
                case IComponent _:
                    return AddMember_Component(mode, referenceMember, referenceParent, targetParent);
                case INetItem _ when targetParent is IComponent:
                    return AddMember_PinToComponent(mode, referenceMember, referenceParent, targetParent);
            }

            // Used for any member when both parents are object classes. Note that the target
            // parent is passed before the reference parent.
            if ((targetParent is IObjectClass parent) &&
                (referenceParent is IObjectClass reference)) {
                return AddMember_ObjectClass(mode, referenceMember, parent, reference);
            }

            return false;
        }

        /// <summary>
        /// Same routing as AddMemberToObject, but based on the member's parent only. When nothing
        /// matches, the result comes from the object-class handler if the parent is an
        /// IObjectClass, and is false otherwise.
        /// </summary>
        protected virtual bool RemoveMemberFromObject(TECO_Mode mode,
            IDMObject memberObject,
            IDMObject parentObject) {
            switch (memberObject) {
                case IParameter _:
                    return RemoveMember_Parameter(mode, memberObject, parentObject);
                case IComponentImplementation _:
                    return RemoveMember_Implementation(mode, memberObject, parentObject);
                case INetItem _ when parentObject is INet:
                    return RemoveMember_PinFromNet(mode, memberObject, parentObject);
                case IComponent _:
                    return RemoveMember_Component(mode, memberObject, parentObject);
                case INetItem _ when parentObject is IComponent:
                    return RemoveMember_PinFromComponent(mode, memberObject, parentObject);
            }

            return parentObject is IObjectClass parent && RemoveMember_ObjectClass(mode, memberObject, parent);
        }

        /// <summary>
        /// Maps each modification kind to one handler. All five class-rename kinds share
        /// Modify_ObjectClassName. Only the parameter-value, full-part-update and part-symbol
        /// handlers receive updateParameterOptions. Any kind not listed returns false.
        /// </summary>
        protected virtual bool ChangeObject(TECO_Mode mode,
            TModificationKind kind,
            IDMObject objectToChange,
            IDMObject? referenceObject,
            IUpdateParameterOptions? updateParameterOptions) {
            switch (kind) {
                case TModificationKind.eModification_AnnotateComponent:
                    return Modify_AnnotateComponent(mode, objectToChange, referenceObject);

                case TModificationKind.eModification_ChangeComponentDesignator:
                    return Modify_ComponentDesignator(mode, objectToChange, referenceObject);

                case TModificationKind.eModification_ChangeComponentFootPrint:
                    return Modify_ComponentFootprint(mode, objectToChange, referenceObject);

                case TModificationKind.eModification_ChangeComponentComment:
                    return Modify_ComponentComment(mode, objectToChange, referenceObject);

                case TModificationKind.eModification_ChangeComponentConfigurableParameters:
                    return Modify_ComponentConfigurableParameters(mode, objectToChange, referenceObject);

                case TModificationKind.eModification_ChangeComponentKind:
                    return Modify_ComponentKind(mode, objectToChange, referenceObject);

                case TModificationKind.eModification_ChangeParameterValue:
                    return Modify_ParameterValue(mode, objectToChange, referenceObject, updateParameterOptions);

                case TModificationKind.eModification_ChangeComponentLibRef:
                    return Modify_DesignItemID(mode, objectToChange, referenceObject);

                case TModificationKind.eModification_ChangeParameterName:
                    return Modify_ParameterName(mode, objectToChange, referenceObject);

                case TModificationKind.eModification_FullPartUpdate:
                    return Modify_FullPartUpdate(mode, objectToChange, referenceObject, updateParameterOptions);

                case TModificationKind.eModification_FullDeviceSheetUpdate:
                    return Modify_FullDeviceSheetUpdate(mode, objectToChange, referenceObject);

                case TModificationKind.eModification_UpdatePartSymbol:
                    return Modify_UpdatePartSymbol(mode, objectToChange, referenceObject, updateParameterOptions);

                case TModificationKind.eModification_UpdateImplementationValues:
                    return Modify_UpdateImplementation(mode, objectToChange, referenceObject);

                case TModificationKind.eModification_UpdateCurrentImplementation:
                    return Modify_UpdateCurrentImplementation(mode, objectToChange, referenceObject);

                case TModificationKind.eModification_ChangePinName:
                    return Modify_ChangePinName(mode, objectToChange, referenceObject);

                case TModificationKind.eModification_ChangeSubPartID:
                    return Modify_ChangeSubPartId(mode, objectToChange, referenceObject);

                case TModificationKind.eModification_ChangePinElectrical:
                    return Modify_ChangePinElectrical(mode, objectToChange, referenceObject);

                case TModificationKind.eModification_ChangePortElectrical:
                    return Modify_ChangePortElectrical(mode, objectToChange, referenceObject);

                case TModificationKind.eModification_SwapPin:
                    return Modify_SwapPin(mode, objectToChange, referenceObject);

                case TModificationKind.eModification_ChangePinSwapId_Pin:
                    return Modify_ChangePinSwapId_Pin(mode, objectToChange, referenceObject);
                case TModificationKind.eModification_ChangePortName:
                    return Modify_ChangePortName(mode, objectToChange, referenceObject);
                case TModificationKind.eModification_ChangePin:
                    return Modify_Pin(mode, objectToChange, referenceObject);
                case TModificationKind.eModification_ChangeNoERC:
                    return Modify_NoERC(mode, objectToChange, referenceObject);
                case TModificationKind.eModification_ChangePinPackageLength:
                    return Modify_ChangePinPackageLength(mode, objectToChange, referenceObject);
                case TModificationKind.eModification_ChangeNetColor:
                    return Modify_NetColor(mode, objectToChange, referenceObject);
                case TModificationKind.eModification_SystemDesignPinSwap:
                    return Modify_SystemDesignPinSwap(mode, objectToChange, referenceObject);
                case TModificationKind.eModification_ChangeSystemDesignPinNetName:
                    return Modify_SystemDesignPinNetName(mode, objectToChange, referenceObject);
                case TModificationKind.eModification_ChangePinPropagationDelay:
                    return Modify_ChangePinPropagationDelay(mode, objectToChange, referenceObject);
                case TModificationKind.eModification_ClearancesMatrix:
                    return Modify_ClearancesMatrix(mode, objectToChange, referenceObject);
                case TModificationKind.eModification_ChangePinPairName:
                    return Modify_PinPairName(mode, objectToChange, referenceObject);
                case TModificationKind.eModification_ChangeNetClassName:
                    return Modify_ObjectClassName(mode, objectToChange, referenceObject);
                case TModificationKind.eModification_ChangeComponentClassName:
                    return Modify_ObjectClassName(mode, objectToChange, referenceObject);
                case TModificationKind.eModification_DifferentialPairClassChangeName:
                    return Modify_ObjectClassName(mode, objectToChange, referenceObject);
                case TModificationKind.eModification_ChangePinClassName:
                    return Modify_ObjectClassName(mode, objectToChange, referenceObject);
                case TModificationKind.eModification_ChangeHarnessConnectorClassName:
                    return Modify_ObjectClassName(mode, objectToChange, referenceObject);
                case TModificationKind.eModification_ChangeRule:
                    return Modify_Rule(mode, objectToChange, referenceObject);
                case TModificationKind.eModification_PinFunctions:
                    return Modify_PinFunctions(mode, objectToChange, referenceObject);
                case TModificationKind.eModification_ChangeConstraintManagerData:
                    return Modify_ConstraintManagerData(mode, objectToChange, referenceObject);
                default:
                    return false;
            }
        }

        protected void LogECO(string message) {
            WriteLog(message);
        }

        /// <summary>
        /// The message passes through string.Format, so literal braces in messageFormat must be
        /// doubled. The single-argument overload writes its text without formatting.
        /// </summary>
        protected void LogECO(string messageFormat, params object[] args) {
            LogECO(string.Format(messageFormat, args));
        }

        /// <summary>
        /// Each ECO_* change override follows the same pattern: call GetDataModel, return false
        /// when dataModel is still null, and otherwise dispatch inside BeginRead and EndRead. The
        /// finally block releases the read even if a handler throws.
        /// </summary>
        protected override bool ECO_AddObject(TECO_Mode mode, IDMObject referenceObject) {
            GetDataModel();
            if (dataModel == null) {
                return false;
            }

            dataModel.BeginRead();
            try {
                return AddObject(mode, referenceObject);
            }
            finally {
                dataModel.EndRead();
            }
        }

        /// <summary>
        /// Same read-guarded pattern, routed through RemoveObject.
        /// </summary>
        protected override bool ECO_RemoveObject(TECO_Mode mode, IDMObject objectToRemove) {
            GetDataModel();
            if (dataModel == null) {
                return false;
            }

            dataModel.BeginRead();
            try {
                return RemoveObject(mode, objectToRemove);
            }
            finally {
                dataModel.EndRead();
            }
        }

        /// <summary>
        /// Same read-guarded pattern, routed through AddMemberToObject.
        /// </summary>
        protected override bool ECO_AddMemberToObject(TECO_Mode mode,
            IDMObject referenceMember,
            IDMObject referenceParent,
            IDMObject targetParent) {
            GetDataModel();
            if (dataModel == null) {
                return false;
            }

            dataModel.BeginRead();
            try {
                return AddMemberToObject(mode, referenceMember, referenceParent, targetParent);
            }
            finally {
                dataModel.EndRead();
            }
        }

        /// <summary>
        /// Same read-guarded pattern, routed through RemoveMemberFromObject.
        /// </summary>
        protected override bool ECO_RemoveMemberFromObject(TECO_Mode mode,
            IDMObject memberObject,
            IDMObject parentObject) {
            GetDataModel();
            if (dataModel == null) {
                return false;
            }

            dataModel.BeginRead();
            try {
                return RemoveMemberFromObject(mode, memberObject, parentObject);
            }
            finally {
                dataModel.EndRead();
            }
        }

        /// <summary>
        /// Same read-guarded pattern, routed through ChangeObject with the modification kind and
        /// the options.
        /// </summary>
        protected override bool ECO_ChangeObject(TECO_Mode mode,
            TModificationKind kind,
            IDMObject objectToChange,
            IDMObject? referenceObject,
            IUpdateParameterOptions? updateParameterOptions) {
            GetDataModel();
            if (dataModel == null) {
                return false;
            }

            dataModel.BeginRead();
            try {
                return ChangeObject(mode, kind, objectToChange, referenceObject, updateParameterOptions);
            }
            finally {
                dataModel.EndRead();
            }
        }

        /// <summary>
        /// Opens a session. The order is: router flag, log file, new collections, constraints
        /// transaction, PreProcess, and last the ECOBegin hook, so the hook can rely on everything
        /// before it.
        /// </summary>
        protected override void ECO_Begin() {
            routingEnabled = IoCProvider.Resolve<ISchematicFeatures>().UseNewRouter();
            // Takes the document name, drops the extension and appends a fixed suffix. For
            // example, "Board.SchDoc" becomes "Board SCH ECO.LOG".
            string logFileName = Path.ChangeExtension(DocumentFilename(), null) + " SCH ECO.LOG";
            IProject? project = FindProject();
            // For a real project, meaning any project other than the free-documents project, only
            // the file name is kept and the log moves into the project's log folder.
            if (project != null && project != Workspace?.DM_FreeDocumentsProject()) {
                logFileName = FileUtils.PathAddBackslash(((IProjectProperties)project).DM_InitializeLogFolderPath()) +
                              Path.GetFileName(logFileName);
            }

            logFileName = MakeDateAndTimeStampedFileName(logFileName);
            ECOLog.Init(logFileName);
            partsToSwap = new List<SwapPart>();
            destroyedObjects = new List<DMObjectInfo>();
            createdNetLabels = new List<Tuple<INetItem, ISchNetLabel>>();
            filterResultSetInvalidatedDocuments = new List<ISchDocument>();
            componentsToResize = new Dictionary<string, ISchComponent>();
            // This transaction is closed by the matching FinishTransaction call in ECO_End.
            if (TryGetConstraintsManager(out var constraintsManager)) {
                constraintsManager.StartTransaction(false);
            }

            IoCProvider.ResolveOptional<IServerModule>()?.GetProcessControl().PreProcess(null, null);
            ECOBegin();
        }

        /// <summary>
        /// Inserts a date and time stamp between the name and the extension, so "Board SCH ECO.LOG"
        /// becomes "Board SCH ECO &lt;stamp&gt;.LOG". Only the stamp is stripped of characters that
        /// are not allowed in file names. When the input has no directory part, the bare file name
        /// is returned.
        /// </summary>
        private string MakeDateAndTimeStampedFileName(string filename) {
            string? directory = Path.GetDirectoryName(filename);
            string name = Path.GetFileNameWithoutExtension(filename);
            string extension = Path.GetExtension(filename);
            string stamp = FileUtils.RemoveBadCharactersFromFileName(
                DXP.RtUtils.GetCurrentDateString() + " " + DXP.RtUtils.GetCurrentTimeString());
            string stampedFileName = name + " " + stamp + extension;
            if (!string.IsNullOrEmpty(directory)) {
                return Path.Combine(directory, stampedFileName);
            }

            return stampedFileName;
        }

        /// <summary>
        /// Closes a session in a fixed order. Resizing runs first, then part swaps, then the
        /// command manager flush, and only after that PostProcess, the log close, the filter result
        /// refresh and the constraints transaction close.
        /// </summary>
        protected override void ECO_End() {
            ECOEnd();
            SwapParts();
            // Clearing after the swaps leaves the list empty until the next ECO_Begin replaces it.
            partsToSwap?.Clear();
            if (cmdManager != null) {
                cmdManager.UpdateSchData();
                cmdManager.StoreChanges();
                cmdManager = null;
            }

            IoCProvider.ResolveOptional<IServerModule>()?.GetProcessControl().PostProcess(null, null);
            ECOLog.Finish();
            RefreshFilterResultSets();
            // The constraints manager is looked up again here rather than kept from ECO_Begin. The
            // transaction is finished only when this lookup succeeds.
            if (TryGetConstraintsManager(out var constraintsManager)) {
                constraintsManager.FinishTransaction();
            }
        }
    }
}
