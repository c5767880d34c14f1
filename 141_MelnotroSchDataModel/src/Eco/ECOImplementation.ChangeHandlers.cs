/*
 * Applies engineering change order (ECO) actions from the project data model to schematic objects.
 * Every handler takes a TECO_Mode. Check-support and validate calls mostly answer yes or no
 * without editing anything, and perform calls make the edit. A perform call resolves each
 * data-model object to its schematic object through its schematic handle. It wraps the edit in
 * BeginModify/EndModify broadcasts and writes a line to the ECO log. Handlers for rules, classes,
 * pin pairs and similar objects pass the work to the constraint manager's ECO handler. Shared
 * lists carry work between handlers: removed objects, labels created in this ECO, deferred
 * unique-id swaps, invalidated filter result sets and components to resize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Edp.Classes.Vault;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Compilation;
using RT_ClientServerInterface;
using RT_ComponentConfigurator;
using RT_ComponentSearch;
using Rt_EDMS;
using RT_Library;
using Rt_Schematic;
using RT_SchConstraintsECOHandler;
using RT_SchConstraintsManager;
using RT_SchDataModel;
using RT_Workspace;
using SCHInterfaces;
using ISchDocument = SCHInterfaces.ISchDocument;
using ISchPort = SCHInterfaces.ISchPort;
using IModelTypeManager = RT_IntegratedLibrary.IModelTypeManager;
using TLocation = rt_basic.TLocation;

namespace Melnotro.Sch.DataModel.Eco {
    public partial class ECOImplementation : CustomECOImplementation {
        /// <summary>
        /// These lazy properties prefer injected instances and fall back to the IoC container.
        /// Every one except ECOLog can still return null.
        /// </summary>
        protected IECOLog ECOLog => ecoLog ?? (ecoLog = new ECOLog());

        /// <summary>
        /// The cached field is filled only when resolution returns an instance. If ResolveOptional
        /// gives null, the container is asked again on every later read, so a service registered
        /// later is still picked up.
        /// </summary>
        protected Rt_Schematic.ISch_ServerInterface Server =>
            server ?? (server = IoCProvider.ResolveOptional<ISch_ServerInterface>());

        /// <summary>
        /// Cached the same way as Server. A null result is not stored, so callers must null-check
        /// each read, as the configurable-parameter handler does.
        /// </summary>
        protected IConfiguratorManager ConfiguratorManager =>
            configuratorManager ?? (configuratorManager = IoCProvider.ResolveOptional<IConfiguratorManager>());

        /// <summary>
        /// Read only through a null-conditional call in UpdatePartFromVault. If this is null, no
        /// reference component is loaded and that update is cancelled.
        /// </summary>
        protected ISchematicUtils SchematicUtilsImpl =>
            schematicUtils ?? (schematicUtils = IoCProvider.ResolveOptional<ISchematicUtils>());

        /// <summary>
        /// Used by the virtual-parameter code to match parameter names to model-type descriptions.
        /// When it is null, model-type parameters are neither applied nor checked.
        /// </summary>
        protected IModelTypeManager ModelTypeManager =>
            modelTypeManager ?? (modelTypeManager = IoCProvider.ResolveOptional<IModelTypeManager>());

        /// <summary>
        /// A command manager is created only when the new router is on, and only once per ECO.
        /// ECO_End stores it and clears it. When routing is off, this returns null, or whatever
        /// manager already exists.
        /// </summary>
        private ISchCommandManagerExt CmdManagerForPartUpdate() {
            // The null check makes the manager a single shared instance, so every full-part update
            // in one ECO joins the same transaction. With routing off the condition fails, and
            // callers receive whatever is stored, which may be null.
            if (routingEnabled && cmdManager is null) {
                // Creating the manager needs a project and a document name, so FindProject must
                // return a project at this point. The cast requires the created manager to
                // implement ISchCommandManagerExt.
                cmdManager = (ISchCommandManagerExt)IoCProvider.Resolve<ISchDynamicCompilatorExt>()
                    .CreateCommandManager(FindProject().DM_ProjectFullPath(),
                        DocumentObject().GetState_DocumentName(),
                        routingEnabled);
                // The modify transaction is opened once, when the manager is created, and not per
                // part. Later calls return the already-open manager.
                cmdManager.BeginTransaction(TSchCommandType.eModifyCommand);
            }

            return cmdManager;
        }

        /// <summary>
        /// Applies sub-part unique-id swaps that Modify_ChangeSubPartId deferred. The reference
        /// part loses the id only if it still holds it. The target gets the id only if it does not
        /// already have it, so running this twice changes nothing.
        /// </summary>
        private void SwapParts() {
            // A null list means no swaps were collected, so there is nothing to apply.
            if (partsToSwap == null) {
                return;
            }

            foreach (var swap in partsToSwap) {
                var partReference = swap.PartReference;
                // string.Equals tolerates a null unique id on either side. Example: the reference
                // holds "U7" and the swap id is "U7", so the reference is cleared. If it holds
                // "U8", it is left alone.
                if (partReference != null && string.Equals(partReference.GetState_UniqueId(), swap.UniqueIDReference)) {
                    BroadcastMessage(partReference, cMessage_BeginModify);
                    // The try/finally sends EndModify even if the setter throws, so listeners
                    // never stay inside an open modify bracket.
                    try {
                        partReference.SetState_UniqueId(string.Empty);
                    }
                    finally {
                        BroadcastMessage(partReference, cMessage_EndModify);
                    }
                }

                var partTarget = swap.PartTarget;
                // The target is written only when its id differs from the swap id. This is what
                // makes a second pass over the same list a no-op.
                if (partTarget != null && !string.Equals(partTarget.GetState_UniqueId(), swap.UniqueIDReference)) {
                    BroadcastMessage(partTarget, cMessage_BeginModify);
                    try {
                        partTarget.SetState_UniqueId(swap.UniqueIDReference);
                    }
                    finally {
                        BroadcastMessage(partTarget, cMessage_EndModify);
                    }
                }
            }

            // Clearing empties the list, so a later call applies nothing twice.
            partsToSwap.Clear();
        }

        private void BroadcastMessage(object source, ushort messageId) {
            // The field is copied to a local so the null test and the call use the same instance.
            // With no robot, every Begin/End/Cancel notification in this file is silently dropped.
            var robot = this.robot;
            if (robot == null) {
                return;
            }

            robot.BroadcastMessage(source, messageId, IntPtr.Zero);
        }

        /// <summary>
        /// Objects are compared by data-model address, not by reference.
        /// </summary>
        private bool HasEquivalentSchematicObjectBeenDestroyed(IDMObject dmObject) {
            if (destroyedObjects is null) {
                return false;
            }

            // Matches when DM_ObjectAdress values are equal under ==, so two different IDMObject
            // references for the same data-model item are treated as one. The scan is linear over
            // all recorded objects.
            return destroyedObjects.Any(objectInfo => objectInfo.DMObject.DM_ObjectAdress() == dmObject.DM_ObjectAdress());
        }

        /// <summary>
        /// Returns the first removed net item whose label text matches, ignoring case. The text is
        /// compared with DM_NetLabelText.
        /// </summary>
        private bool FindDestroyedObjectByNetLabelText(string netLabelText, ref DMObjectInfo destroyedObject) {
            if (destroyedObjects is null) {
                return false;
            }

            // Entries are scanned in the order they were recorded, so the earliest matching
            // removal wins. The ref argument is written only on a match, and the caller's value
            // stays as it was otherwise.
            foreach (var objectInfo in destroyedObjects) {
                // Entries whose DMObject is not an INetItem are skipped. Ports recorded by
                // Remove_Port are INetItems, so their label text can also match here.
                if (objectInfo.DMObject is INetItem pin &&
                    pin.DM_NetLabelText().EqualsIgnoreCase(netLabelText)) {
                    destroyedObject = objectInfo;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Matches the pin recorded when a subnet label was removed, compared by address. This lets
        /// the replacement label reuse the old label's placement.
        /// </summary>
        private bool FindDestroyedObjectByPin(INetItem pin, ref DMObjectInfo destroyedObject) {
            if (destroyedObjects is null) {
                return false;
            }

            foreach (var objectInfo in destroyedObjects) {
                // Entries recorded with a null Pin are skipped. Remove_Port records no pin, so
                // only entries from RemovePinFromNet can match this search.
                if (objectInfo.Pin is not null && objectInfo.Pin.DM_ObjectAdress() == pin.DM_ObjectAdress()) {
                    destroyedObject = objectInfo;
                    return true;
                }
            }

            return false;
        }

        private IParameter? FindDMObjectParameter(IDMObject dmObject, string parameterName) {
            // The parameters are scanned by index. The first name that matches, ignoring case, is
            // returned, and null means the object has no such parameter.
            int count = dmObject.DM_ParameterCount();
            for (int i = 0; i < count; i++) {
                IParameter parameter = dmObject.DM_Parameters(i);
                if (parameter.DM_Name().EqualsIgnoreCase(parameterName)) {
                    return parameter;
                }
            }

            return null;
        }

        /// <summary>
        /// Finds a parameter's variation, by name and ignoring case, inside a component variation
        /// of the named project variant. An error is reported only when the project, the variant or
        /// the component variation is missing. A parameter name that is not found returns false
        /// silently, with parameterIndex -1.
        /// </summary>
        private bool FindParameterVariation(string messageClass,
            string parameterName,
            string variantName,
            string variationUniqueID,
            out IComponentVariation? componentVariation,
            out IParameterVariation? parameterVariation,
            out int parameterIndex) {
            // All out values are reset first, so every early return leaves a null variation and an
            // index of -1.
            componentVariation = null;
            parameterVariation = null;
            parameterIndex = -1;

            IProject project = FindProject();
            if (project is null) {
                Message_Error(messageClass, "Project is not available");
                return false;
            }

            // The variant is matched by description, so variantName must hold the variant's
            // description text.
            IProjectVariant projectVariant = FindProjectVariant(project, variantName);
            if (projectVariant is null) {
                Message_Error(messageClass, $"Variant \"{variantName}\" not found");
                return false;
            }

            componentVariation = projectVariant.DM_FindComponentVariationByUniqueId(variationUniqueID);
            if (componentVariation is null) {
                Message_Error(messageClass, $"Component variation by ID \"{variationUniqueID}\" not found");
                return false;
            }

            int count = componentVariation.DM_VariationCount();
            // The index returned is the position within this component variation.
            // RemoveMember_Parameter passes it straight to DM_RemoveParameterVariation.
            for (int i = 0; i < count; i++) {
                IParameterVariation variation = componentVariation.DM_Variations(i);
                if (variation.DM_ParameterName().EqualsIgnoreCase(parameterName)) {
                    parameterIndex = i;
                    parameterVariation = variation;
                    return true;
                }
            }

            return false;
        }

        private static IProjectVariant? FindProjectVariant(IProject project, string variantDescription) {
            // A null project gives null and no error, so callers such as
            // Modify_UpdateImplementation just see a missing variant.
            if (project is null) {
                return null;
            }

            int count = project.DM_ProjectVariantCount();
            // The comparison is with DM_Description and ignores case. The first matching variant
            // is returned, so if two descriptions differ only in case the earlier one wins.
            for (int i = 0; i < count; i++) {
                IProjectVariant projectVariant = project.DM_ProjectVariants(i);
                if (projectVariant.DM_Description().EqualsIgnoreCase(variantDescription)) {
                    return projectVariant;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns true for a parameter owned by an inferred part whose unique id holds a variant
        /// suffix. In that case the parameter belongs to a variant alternate. An empty variation
        /// unique id is reported as an error, but the method still returns true.
        /// </summary>
        private bool IsAlternateParameter(string messageClass,
            IParameter parameter,
            out string variantName,
            out string variationUniqueID) {
            // The outs start empty, so a false return always leaves both as empty strings.
            variantName = string.Empty;
            variationUniqueID = string.Empty;

            // Only parameters whose original owner is a part can belong to an alternate.
            // Parameters on nets, documents and similar owners return false here.
            if (!(parameter.DM_OriginalOwner() is IPart part)) {
                return false;
            }

            // The plain unique id is discarded. Only the variant name, and whether a suffix
            // exists, matter here.
            if (!CopyPartUniqueIDAndVariantName(part, out _, out variantName)) {
                return false;
            }

            // If the part does not expose IPartProperties, the variation id stays empty. The error
            // below is then reported, and true is still returned.
            if (part is IPartProperties partProperties) {
                variationUniqueID = partProperties.DM_VariationUniqueID();
            }

            if (string.IsNullOrEmpty(variationUniqueID)) {
                Message_Error(messageClass, "Can't retrieve VariationUniqueID");
            }

            return true;
        }

        private static bool CopyPartUniqueIDAndVariantName(IPart part, out string uniqueID, out string variantName) {
            // Only inferred parts are split. For a non-inferred part the id is returned whole and
            // the result is false, even if the id contains '@'.
            if (part.DM_IsInferredObject()) {
                return CopyUniqueIDAndVariantName(part.DM_UniqueId(), out uniqueID, out variantName);
            }

            uniqueID = part.DM_UniqueId();
            variantName = string.Empty;
            return false;
        }

        /// <summary>
        /// Splits "id@variant" at the first '@'. For example, "ABC@V1" gives ("ABC", "V1"). A
        /// leading '@' (index 0), or no '@' at all, returns false and keeps the whole string as the
        /// id.
        /// </summary>
        private static bool CopyUniqueIDAndVariantName(string fullUniqueID, out string uniqueID, out string variantName) {
            // The comparison is ordinal, so '@' is found by its exact character code. Only the
            // first occurrence matters: "ABC@V1@X" gives ("ABC", "V1@X").
            int index = fullUniqueID.IndexOf("@", StringComparison.Ordinal);
            // A result of 0 is rejected as well as -1. "@V1" returns false and keeps "@V1" as the
            // id.
            if (index > 0) {
                uniqueID = fullUniqueID.Substring(0, index);
                variantName = fullUniqueID.Substring(index + "@".Length);
                return true;
            }

            uniqueID = fullUniqueID;
            variantName = string.Empty;
            return false;
        }

        /// <summary>
        /// Each document is invalidated at most once per ECO. RefreshFilterResultSets refreshes
        /// them in ECO_End.
        /// </summary>
        private void InvalidateFilterResultSet(IBasicContainer container) {
            // Containers with no owner document are skipped, and so are documents already handled
            // in this ECO. The check-then-add pairs with the Add below to keep the invalidation
            // once per document.
            ISchDocument document = container.GetOwnerDocumentExt();
            if (document is null || filterResultSetInvalidatedDocuments.Contains(document)) {
                return;
            }

            var filterResultSet =
                SchFilterResultSet.RetrieveFilterResultSet(document.ServerDocument().GetLocalWindowKind());
            // If the window kind has no filter result set, the document is not recorded, so a
            // later call for it looks the set up again.
            if (filterResultSet is null) {
                return;
            }

            filterResultSet.InvalidateDocument(document.ServerDocumentBasic());
            // The document is added only after a successful invalidation, and
            // RefreshFilterResultSets later re-resolves it.
            filterResultSetInvalidatedDocuments.Add(document);
        }

        /// <summary>
        /// Several documents can share one filter result set, so duplicates are removed and each
        /// set is refreshed once.
        /// </summary>
        private void RefreshFilterResultSets() {
            // A list with Contains is used to drop duplicates. Two documents that share one result
            // set, for example, cause one refresh, not two.
            var filterResultSets = new List<FilterResultSet>();
            foreach (var document in filterResultSetInvalidatedDocuments) {
                FilterResultSet filterResultSet =
                    SchFilterResultSet.RetrieveFilterResultSet(document.ServerDocument().GetLocalWindowKind());
                // The result set is looked up again from each document's window kind. A document
                // whose set has disappeared since it was invalidated is skipped.
                if ((filterResultSet != null) && !filterResultSets.Contains(filterResultSet)) {
                    filterResultSets.Add(filterResultSet);
                }
            }

            // The document set is emptied before any refresh runs, so it is already clear when the
            // refresh loop starts.
            filterResultSetInvalidatedDocuments.Clear();

            foreach (var filterResultSet in filterResultSets) {
                filterResultSet.Refresh(false);
            }
        }

        /// <summary>
        /// Returns false when the constraint-manager technology set is not supported. When Server
        /// is not IServerSecurity, no licence check is made.
        /// </summary>
        private bool TryGetConstraintsManager(out ISchConstraintsManager? constraintsManager) {
            // The licence test runs only when Server is non-null and implements IServerSecurity. A
            // null Server or a plain server skips straight to the lookup.
            if (Server is IServerSecurity security &&
                !security.IsTechnologySetSupported("Melnotro_Designer_Constraint_Manager")) {
                constraintsManager = null;
                return false;
            }

            // The null-conditional chain means no workspace, no project or no flattened document
            // all end in a null manager and a false result.
            var flattenedDocument = FindProject()?.DM_DocumentFlattened();
            constraintsManager = flattenedDocument?.DM_GetSchConstraintsManager();
            return constraintsManager is not null;
        }

        private bool TryGetConstraintsECOHandler(out ISchConstraintsECOHandler? constraintsECOHandler) {
            if (TryGetConstraintsManager(out var constraintsManager)) {
                // The ECO handler is cast to the ECO-handler interface. A null handler stays null
                // and gives false, so callers get either a usable handler or false.
                constraintsECOHandler = (ISchConstraintsECOHandler)constraintsManager.GetECOHandler();
                return constraintsECOHandler is not null;
            }

            constraintsECOHandler = null;
            return false;
        }

        private void Message_Error_UnsupportedRuleKind(string aMessageClass) {
            // Shared by Modify_Rule, Add_Rule and Remove_Rule, which differ only in the message
            // class they pass.
            Message_Error(aMessageClass, "Rule of unsupported kind");
        }

        #region Change

        private bool Modify_ComponentDesignator(TECO_Mode mode,
            IDMObject objectToChange,
            IDMObject? referenceObject) {
            // Check and validate accept unconditionally, so a component that cannot be mapped is
            // only found out during perform, as a false return.
            switch (mode) {
                case TECO_Mode.eECO_ValidateAction:
                    return true;
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_PerformAction:
                    var anyModification = false;
                    // The null-forgiving cast assumes the caller passes an IComponent reference. A
                    // null reference fails when DM_PhysicalDesignator is read inside the loop.
                    var dmReferenceComponent = (IComponent)referenceObject!;
                    var dmComponent = (IComponent)objectToChange;
                    var count = dmComponent.DM_SubPartCount();
                    for (var i = 0; i < count; i++) {
                        IPart dmComponentPart = dmComponent.DM_SubParts(i);
                        // Every sub-part of a multi-part component gets the same designator. The
                        // method returns true if at least one sub-part maps to a schematic
                        // component.
                        if (dmComponentPart != null && DataModelSupports(dmComponentPart, out ISchComponent schComponent)) {
                            WriteLog($"Change Component Designator: " +
                                     $"Old Designator={schComponent.GetState_Text()} " +
                                     $"New Designator={dmReferenceComponent.DM_PhysicalDesignator()}");
                            // The bracket is sent for the designator object itself, not the
                            // component, because only the designator's text changes.
                            BroadcastMessage(schComponent.GetState_Designator(), cMessage_BeginModify);
                            schComponent.GetState_Designator().SetState_Text(dmReferenceComponent.DM_PhysicalDesignator());
                            BroadcastMessage(schComponent.GetState_Designator(), cMessage_EndModify);
                            anyModification = true;
                        }
                    }

                    return anyModification;
                default:
                    // Every handler rejects modes outside the three known ones with the same
                    // exception type.
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Modify_ComponentFootprint(TECO_Mode mode,
            IDMObject objectToChange,
            IDMObject? referenceObject) {
            switch (mode) {
                case TECO_Mode.eECO_ValidateAction:
                    return true;
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_PerformAction:
                    var anyModification = false;
                    var dmReferenceComponent = (IComponent)referenceObject;
                    var dmComponent = (IComponent)objectToChange;
                    // Both footprint names are read once, before the loop, so every sub-part of a
                    // multi-part component gets the same old/new pair.
                    var newFootprint = dmReferenceComponent.DM_Footprint();
                    var oldFootprint = dmComponent.DM_Footprint();
                    var count = dmComponent.DM_SubPartCount();
                    for (var i = 0; i < count; i++) {
                        IPart dmComponentPart = dmComponent.DM_SubParts(i);
                        if (dmComponentPart != null && DataModelSupports(dmComponentPart, out ISchComponent schComponent)) {
                            WriteLog($"Change Component Footprint: " +
                                     $"Designator={schComponent.GetState_Text()} " +
                                     $"Old Footprint={oldFootprint} " +
                                     $"New Footprint={newFootprint}");
                            // Here the bracket goes to the whole component, because
                            // UpdateComponentFootprint changes its implementation list.
                            BroadcastMessage(schComponent, cMessage_BeginModify);
                            UpdateComponentFootprint(schComponent, newFootprint, oldFootprint);
                            BroadcastMessage(schComponent, cMessage_EndModify);
                            anyModification = true;
                        }
                    }

                    return anyModification;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool DataModelSupports<T>(IDMObject? obj, out T schComponent) {
            // The data-model object's schematic handle is the key for the lookup. The handle is
            // read without a null check.
            return DataModelSupports(obj.DM_SchHandle(), out schComponent);
        }

        private bool DataModelSupports<T>(string schHandle, out T schComponent) {
            // Uses the dataModel field that GetDataModel fills from the current project. All
            // handle lookups without an explicit model go through it.
            return DataModelSupports(dataModel, schHandle, out schComponent);
        }

        /// <summary>
        /// The caller must know the concrete type. The cast to T throws when the handle resolves to
        /// an object of a different type.
        /// </summary>
        private bool DataModelSupports<T>(IUnifiedDataModel model, string schHandle, out T schComponent) {
            // SupportsInterface both tells whether the handle maps to a live schematic object and
            // returns that object. On failure, the out value is default(T), which is null for
            // interfaces.
            if (!model.SupportsInterface(schHandle, out object? component)) {
                schComponent = default;
                return false;
            }

            schComponent = (T)component;
            return true;
        }

        private bool Modify_ComponentComment(TECO_Mode mode,
            IDMObject objectToChange,
            IDMObject? referenceObject) {
            switch (mode) {
                case TECO_Mode.eECO_ValidateAction:
                    return true;
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_PerformAction:
                    var anyModification = false;
                    IComponent? dmReferenceComponent = (IComponent)referenceObject!;
                    var dmComponent = (IComponent)objectToChange;
                    var count = dmComponent.DM_SubPartCount();
                    for (var i = 0; i < count; i++) {
                        IPart dmComponentPart = dmComponent.DM_SubParts(i);
                        if (dmComponentPart != null && DataModelSupports(dmComponentPart, out ISchComponent schComponent)) {
                            BroadcastMessage(schComponent, cMessage_BeginModify);
                            // The old comment is read before the set so the log can show both
                            // values. The log is written after the change, while the bracket is
                            // still open.
                            var oldComment = schComponent.GetState_Comment().GetState_Text();
                            schComponent.GetState_Comment()
                                .SetState_Text(dmReferenceComponent.DM_Comment());
                            WriteLog($"Change Component Comment: Designator={schComponent.GetState_Text()} " +
                                     $"Old Comment={oldComment} " +
                                     $"New Comment={dmReferenceComponent.DM_Comment()}");
                            BroadcastMessage(schComponent, cMessage_EndModify);
                            anyModification = true;
                        }
                    }

                    return anyModification;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private void WriteLog(string logMessage) {
            // The ECOLog property creates its log on first use, so this never sees a null log.
            var ecoLog = this.ECOLog;
            ecoLog.WriteLine(logMessage);
        }

        private bool Modify_AnnotateComponent(TECO_Mode mode,
            IDMObject objectToChange,
            IDMObject? referenceObject) {
            // The part's designator and part id are taken from its DM_New* values, so
            // referenceObject is not used. The component is resized and redrawn after EndModify,
            // so the new designator text affects its bounds.
            bool AnnotateSchComponent(IPart part) {
                if (part is null) {
                    return false;
                }

                // GetSchComponent returns null when the part has no schematic component, and this
                // path then reports false.
                ISchComponent schComponent = GetSchComponent(part);
                if (schComponent is null) {
                    return false;
                }

                BroadcastMessage(schComponent, cMessage_BeginModify);
                // The log line is written only when the designator text really differs. The text
                // is set every time, even when it is unchanged.
                if (!String.Equals(schComponent.GetState_Designator().GetState_Text(),
                    part.DM_NewDesignator())) {
                    WriteLog($"Change Component Designator: " +
                             $"Old Designator={schComponent.GetState_Text()} " +
                             $"New Designator={part.DM_NewDesignator()}");
                }

                schComponent.GetState_Designator().SetState_Text(part.DM_NewDesignator());
                // The part id is written only when it differs, and logged only then.
                if (schComponent.GetState_CurrentPartID() != part.DM_NewPartId()) {
                    WriteLog($"Change Component Part ID : Designator={schComponent.GetState_Designator().GetState_Text()} " +
                             $"Old Part ID ={schComponent.GetState_CurrentPartID()} " +
                             $"New Part ID ={part.DM_NewPartId()}");
                    schComponent.SetState_CurrentPartID(part.DM_NewPartId());
                }

                BroadcastMessage(schComponent, cMessage_EndModify);
                // Size and redraw come after EndModify, so listeners have already seen the final
                // designator and part id when the bounds are recomputed.
                schComponent.SetState_xSizeySize();
                schComponent.GraphicallyInvalidate();

                return true;
            }

            ISchComponent GetSchComponent(IPart aPart) {
                // The bool result is ignored. The out value is null when the part does not map,
                // and the callers test for that.
                DataModelSupports(aPart, out ISchComponent result);
                return result;
            }

            // Unlike most handlers here, check and validate also require a schematic component. A
            // part that does not map is rejected before perform. objectToChange must be an IPart
            // in every mode, or the cast throws.
            return mode switch
            {
                TECO_Mode.eECO_PerformAction => AnnotateSchComponent((IPart)objectToChange),
                TECO_Mode.eECO_ValidateAction => GetSchComponent((IPart)objectToChange) is not null,
                TECO_Mode.eECO_CheckSupportForAction => GetSchComponent((IPart)objectToChange) is not null,
                _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null)
            };
        }

        private bool Modify_ComponentKind(TECO_Mode mode,
            IDMObject objectToChange,
            IDMObject? referenceObject) {
            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    return true;
                case TECO_Mode.eECO_PerformAction:
                    var anyModification = false;
                    var dmReferenceobject = (IComponent)referenceObject;
                    var dmComponent = (IComponent)objectToChange;
                    var count = dmComponent.DM_SubPartCount();
                    for (var i = 0; i < count; i++) {
                        IPart dmComponentPart = dmComponent.DM_SubParts(i);
                        if (dmComponentPart != null && DataModelSupports(dmComponentPart, out ISchComponent schComponent)) {
                            // Both kinds are turned into display text through the cComponentKinds
                            // table, looked up by kind value, for the log only.
                            WriteLog($"Change Component Kind : Designator={schComponent.GetState_Text()} " +
                                     $"Old Kind={RT_Workspace.Consts.cComponentKinds[schComponent.GetState_ComponentKind()]} " +
                                     $"New Kind={RT_Workspace.Consts.cComponentKinds[dmReferenceobject.DM_ComponentKind()]}");
                            // The kind is taken from the reference component, so all sub-parts end
                            // with the same kind.
                            schComponent.SetState_ComponentKind(dmReferenceobject.DM_ComponentKind());
                            anyModification = true;
                        }
                    }

                    return anyModification;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Modify_ComponentConfigurableParameters(TECO_Mode mode,
            IDMObject objectToChange,
            IDMObject? referenceObject) {
            // The casts and null checks run before the mode switch, so a null object or reference
            // makes even the check-support call return false.
            var dmComponent = (IComponent)objectToChange;
            var dmReferenceComponent = (IComponent)referenceObject!;
            if (dmComponent is null) {
                return false;
            }

            if (dmReferenceComponent is null) {
                return false;
            }

            // The schematic lookup runs for every mode, but only perform reads it. schComponent is
            // null when the object does not map.
            DataModelSupports(objectToChange, out ISchComponent schComponent);
            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    // A missing configurator manager fails validation, so perform is not reached
                    // without one.
                    if (ConfiguratorManager is null) {
                        return false;
                    }

                    // Validate succeeds only when the configurations differ, so an equivalent
                    // configuration gives no change. A configurator name with no registered
                    // configurator ends in a NullReferenceException here.
                    return !ConfiguratorManager.GetConfigurator(dmReferenceComponent.DM_ConfiguratorName())
                        .AreConfigurableParametersEquivalent(dmComponent.DM_ConfigurationParameters(),
                            dmReferenceComponent.DM_ConfigurationParameters());
                case TECO_Mode.eECO_PerformAction:
                    if (schComponent is null) {
                        return false;
                    }

                    if (ConfiguratorManager is null) {
                        return false;
                    }

                    // Configuration parameters are set before the symbol is regenerated, so
                    // UpdateSymbol reads the new values.
                    schComponent.SetState_ConfigurationParameters(dmReferenceComponent.DM_ConfigurationParameters());
                    // The configurator is chosen by the reference component's configurator name,
                    // the same one validation compared against.
                    IComponentConfigurator configurator =
                        ConfiguratorManager.GetConfigurator(dmReferenceComponent.DM_ConfiguratorName());
                    BroadcastMessage(schComponent, cMessage_BeginModify);
                    // The return value is whatever UpdateSymbol reports, so setting the parameters
                    // alone does not count as a change.
                    var anyModification = configurator.UpdateSymbol((ISch_Component)schComponent);
                    BroadcastMessage(schComponent, cMessage_EndModify);
                    return anyModification;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Modify_ParameterValue(TECO_Mode mode,
            IDMObject objectToChange,
            IDMObject? referenceObject,
            IUpdateParameterOptions updateParameterOptions = null) {
            bool anyModification = false;
            ISchParameter schParameter = null;
            IBasicContainer parameterOwner = null;
            ISchComponent component = null;
            var dmParameter = (IParameter)objectToChange;
            // Resolving the parameter's owner happens before the mode switch. A parameter that
            // cannot be resolved therefore fails check-support too.
            if (!GetOwnerObjectsFromParameter(dmParameter,
                ref schParameter,
                ref parameterOwner,
                ref component)) {
                return false;
            }

            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    // Validation needs an owner. When that owner is a component, model-type
                    // parameters must also carry a non-blank new value (see
                    // CheckVirtualParameterValue).
                    return parameterOwner is not null &&
                           (component is null || CheckVirtualParameterValue(component, dmParameter));
                case TECO_Mode.eECO_PerformAction:
                    // Virtual parameters, such as Description or the model types, change component
                    // state directly. A plain schematic parameter is written only when no virtual
                    // update happened.
                    if (component is not null) {
                        // useNewValue selects DM_NewValue over DM_Value, so a perform writes the
                        // value the ECO proposes.
                        anyModification = UpdateVirtualParameter(component,
                            dmParameter,
                            parameterOwner,
                            updateParameterOptions,
                            useNewValue: true);
                    }

                    // Returns false when no virtual update happened and there is no schematic
                    // parameter to write. A component parameter that GetOwnerObjectsFromParameter
                    // found only by owner can arrive here with a null schParameter.
                    if (anyModification || parameterOwner is null || schParameter is null) {
                        return anyModification;
                    }

                    BroadcastMessage(schParameter, cMessage_BeginModify);
                    // The as-cast tolerates a null or non-parameter reference, which sends control
                    // to the DM_NewValue branch.
                    IParameter dmReferenceParameter = referenceObject as IParameter;
                    // A reference parameter's value takes priority. DM_NewValue is used only when
                    // the reference is missing or not a parameter.
                    if (dmReferenceParameter is not null) {
                        schParameter.SetState_Text(dmReferenceParameter.DM_Value());
                    } else {
                        schParameter.SetState_Text(dmParameter.DM_NewValue());
                    }

                    WriteLog($"Change Value of Parameter {schParameter.GetState_Name()} " +
                             $"in {Rt_Schematic.Consts.cStringForObjectId[parameterOwner.GetState_ObjectId()]} {parameterOwner.GetState_Text()} " +
                             $"Old={dmParameter.DM_Value()} " +
                             $"New={dmParameter.DM_NewValue()}");
                    BroadcastMessage(schParameter, cMessage_EndModify);
                    return true;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Modify_DesignItemID(TECO_Mode mode,
            IDMObject objectToChange,
            IDMObject? referenceObject) {
            // prev receives the old value from UpdateVirtualParameterValue and is used only in the
            // log.
            string? prev = null;
            ISchParameter? schParameter = null;
            IBasicContainer? parameterOwner = null;
            ISchComponent? component = null;
            var dmParameter = (IParameter)objectToChange;
            if (!GetOwnerObjectsFromParameter(dmParameter,
                ref schParameter,
                ref parameterOwner,
                ref component)) {
                return false;
            }

            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    return parameterOwner is not null &&
                           (component is null || CheckVirtualParameterValue(component, dmParameter));
                case TECO_Mode.eECO_PerformAction:
                    // Only component-owned parameters are handled. A parameter on a sheet or
                    // document reaches here with a null component and returns false.
                    if (component is null) {
                        return false;
                    }

                    BroadcastMessage(component, cMessage_BeginModify);
                    // The virtual value is written directly, without UpdateVirtualParameter. A
                    // "Library Reference" change made here does not reload the component from its
                    // library.
                    var anyModification =
                        UpdateVirtualParameterValue(component, dmParameter.DM_Name(), dmParameter.DM_NewValue(), ref prev);
                    if (anyModification) {
                        WriteLog($"Change Component Parameter {dmParameter.DM_Name()} in {parameterOwner.GetState_Text()} " +
                                 $"Old={prev} " +
                                 $"New={dmParameter.DM_NewValue()}");
                    }

                    BroadcastMessage(component, cMessage_EndModify);
                    return anyModification;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Modify_ParameterName(TECO_Mode mode, IDMObject objectToChange, IDMObject? referenceObject) {
            ISchParameter schParameter = null;
            IBasicContainer parameterOwner = null;
            var dmParameter = (IParameter)objectToChange;
            // Only parameters that map directly to a schematic parameter are handled. There is no
            // fallback through the original owner, unlike GetOwnerObjectsFromParameter.
            if (dmParameter != null && DataModelSupports(dmParameter, out schParameter)) {
                parameterOwner = schParameter.GetState_Container();
            }

            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    var hasParameterOwner = parameterOwner != null;
                    if (hasParameterOwner) {
                        // System parameters cannot be renamed, so validation fails for them.
                        hasParameterOwner = !schParameter.GetState_IsSystemParameter();
                    }

                    return hasParameterOwner;
                case TECO_Mode.eECO_PerformAction:
                    // No owner means the parameter did not map, so perform returns false.
                    if (parameterOwner is null) {
                        return false;
                    }

                    BroadcastMessage(schParameter, cMessage_BeginModify);
                    // The parameter takes the data model's proposed new name. The log is written
                    // after the rename, so GetState_Name already shows the new name.
                    schParameter.SetState_Name(dmParameter.DM_NewName());
                    WriteLog($"Change Value of Parameter {schParameter.GetState_Name()} " +
                             $"in {Rt_Schematic.Consts.cStringForObjectId[parameterOwner.GetState_ObjectId()]} {parameterOwner.GetState_Text()} " +
                             $"Old={dmParameter.DM_Name()} " +
                             $"New={dmParameter.DM_NewName()}");
                    BroadcastMessage(schParameter, cMessage_EndModify);
                    return true;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Modify_FullPartUpdate(TECO_Mode mode,
            IDMObject objectToChange,
            IDMObject? referenceObject,
            IUpdateParameterOptions updateParameterOptions = null) {
            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    return true;
                case TECO_Mode.eECO_PerformAction:
                    // Parts that carry vault GUIDs on both sides are reloaded from the vault, and
                    // the local reference component is not used.
                    if (IsUpdatePartFromVault(objectToChange, referenceObject)) {
                        return UpdatePartFromVault(objectToChange, referenceObject, updateParameterOptions);
                    }

                    // Both sides must map to schematic components. The reference is a component,
                    // typically from a library, whose content is copied onto the target.
                    if (!DataModelSupports(objectToChange, out ISchComponent schComponent) ||
                        !DataModelSupports(referenceObject, out ISchComponent referenceComponent)) {
                        return false;
                    }

                    // The command manager is null when routing is off, so
                    // UpdatePartFromReferenceFull must accept a null manager.
                    var anyModification = schComponent.UpdatePartFromReferenceFull(
                        referenceComponent,
                        updateParameterOptions,
                        CmdManagerForPartUpdate()
                    );

                    // A component with no owner document is updated but not logged.
                    var schDocument = schComponent.GetOwnerDocumentExt();
                    if (schDocument == null) {
                        return anyModification;
                    }

                    if (anyModification) {
                        WriteLog($"Replace Part {schComponent.GetState_Designator().GetState_Text()} {schComponent.GetState_LibReference()} " +
                                 $"in {schDocument.GetState_DocumentName()} " +
                                 $"with {referenceComponent.GetState_LibReference()} from {referenceComponent.GetState_SourceLibraryName()}");
                    }

                    return anyModification;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Modify_FullDeviceSheetUpdate(TECO_Mode mode, IDMObject objectToChange, IDMObject? referenceObject) {
            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    return true;
                case TECO_Mode.eECO_PerformAction:
                    // Sheet symbols have a single update path, and UpdateSheetSymbol decides
                    // between vault and unmanaged updates.
                    return UpdateSheetSymbol(objectToChange, referenceObject);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode));
            }
        }

        private bool Modify_UpdatePartSymbol(TECO_Mode mode,
            IDMObject objectToChange,
            IDMObject? referenceObject,
            IUpdateParameterOptions updateParameterOptions = null) {
            bool Modify_UpdatePartSymbol_Perform() {
                Boolean anyModification = false;
                if (DataModelSupports(objectToChange, out ISchComponent schComponent) &&
                    DataModelSupports(referenceObject, out ISchComponent referenceComponent)) {
                    // The symbol is replaced from the reference component. Example: with
                    // preserve-virtual-parameters on and a "Component Kind" parameter present,
                    // updateComponentKind is false and the current kind is kept.
                    anyModification = UpdatePartFromReference_Symbol(
                        schComponent,
                        referenceComponent,
                        updateComponentKind: !HasVirtualParameter("Component Kind"),
                        updateParameterOptions);
                }

                return anyModification;

                bool HasVirtualParameter(string parameterName) {
                    // Without options, or with preservation off, no parameter counts as preserved,
                    // and the component kind is always updated.
                    if (updateParameterOptions == null || !updateParameterOptions.GetPreserveVirtualParameters()) {
                        return false;
                    }

                    return FindDMObjectParameter(objectToChange, parameterName) != null;
                }
            }

            return mode switch
            {
                TECO_Mode.eECO_PerformAction => Modify_UpdatePartSymbol_Perform(),
                TECO_Mode.eECO_ValidateAction => true,
                TECO_Mode.eECO_CheckSupportForAction => true,
                _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null)
            };
        }

        private static IImplementation FindImplementation(ISchComponent aSchComponent, string aModelName) {
            // Only direct children are searched. string.Equals here is ordinal and case-sensitive,
            // unlike most name matches in this file, and the first match wins.
            return SchIterator
                .GetObjects<IImplementation>(aSchComponent, TLookupDepth.eLookupFirstLevel, TObjectId.eImplementation)
                .FirstOrDefault(imp => imp.GetState_ModelName().Equals(aModelName));
        }

        private bool Modify_UpdateImplementation(TECO_Mode mode, IDMObject objectToChange, IDMObject referenceObject) {
            IImplementation schImplementation;
            IImplementation schReferenceImplementation;

            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    // Validation accepts a target that does not map yet, as long as it is an
                    // IComponentImplementation. Perform then looks it up by model name on its
                    // component.
                    return DataModelSupports(referenceObject, out schReferenceImplementation) &&
                           (DataModelSupports(objectToChange, out schImplementation) ||
                            objectToChange is IComponentImplementation);
                case TECO_Mode.eECO_PerformAction:
                    if (!DataModelSupports(referenceObject, out schReferenceImplementation)) {
                        return false;
                    }

                    // A direct mapping is tried first. The fallback below is used only when the
                    // target implementation has no schematic handle of its own.
                    if (!DataModelSupports(objectToChange, out schImplementation)) {
                        if (objectToChange is not IComponentImplementation doSchComponentImplementation) {
                            return false;
                        }

                        var dmReferencePart = doSchComponentImplementation.DM_Part();
                        if (dmReferencePart == null) {
                            return false;
                        }

                        var project = FindProject();
                        if (project == null) {
                            return false;
                        }

                        ISchComponent? schComponent;
                        // A plain part resolves through the project data model. A variant
                        // alternate ("id@variant") resolves through the project's "Variants"
                        // schematic library, via the variation's alternate library link.
                        if (!CopyUniqueIDAndVariantName(dmReferencePart.DM_UniqueId(), out var uniqueID,
                                out var variantName) || string.IsNullOrEmpty(variantName)) {
                            // The bool result is ignored here. A failed lookup leaves schComponent
                            // null, and the null check below catches it.
                            DataModelSupports(project.DM_DataModel(), dmReferencePart.DM_SchHandle(), out schComponent);
                        } else {
                            var componentVariation =
                                FindProjectVariant(project, variantName)?.DM_FindComponentVariationByUniqueId(uniqueID);
                            if (componentVariation == null) {
                                return false;
                            }

                            // The library path is the project's full path with "Variants" appended
                            // directly, with no separator.
                            var schLib = GetVariantSchLibrary(project.DM_ProjectFullPath() + "Variants");
                            if (schLib == null) {
                                return false;
                            }

                            schComponent =
                                GetSchComponentFromLibraryLink(schLib, componentVariation.DM_AlternateLibraryLink());
                        }

                        if (schComponent == null) {
                            return false;
                        }

                        // The implementation is found on the resolved component by the data
                        // model's model name, using the exact-case match in FindImplementation.
                        schImplementation = FindImplementation(schComponent, doSchComponentImplementation.DM_ModelName());
                        if (schImplementation == null) {
                            return false;
                        }
                    }

                    return UpdateImplementation(schImplementation, schReferenceImplementation);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Modify_UpdateCurrentImplementation(TECO_Mode mode,
            IDMObject objectToChange,
            IDMObject referenceObject) {
            // The conditions short-circuit, so in perform the implementation is made current only
            // after both objects have mapped.
            return mode switch
            {
                TECO_Mode.eECO_CheckSupportForAction => true,
                TECO_Mode.eECO_ValidateAction =>
                    DataModelSupports(objectToChange, out ISchComponent _) &&
                    DataModelSupports(referenceObject, out IImplementation _),
                TECO_Mode.eECO_PerformAction =>
                    DataModelSupports(objectToChange, out ISchComponent schComponent) &&
                    DataModelSupports(referenceObject, out IImplementation schImplementation) &&
                    UpdateCurrentImplementation(schComponent, schImplementation),
                _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null)
            };
        }

        /// <summary>
        /// The designator is changed at once. The unique-id swap is left to ECO_End, so that two
        /// parts exchanging ids do not hold the same id while the ECO runs.
        /// </summary>
        private bool Modify_ChangeSubPartId(TECO_Mode mode, IDMObject objectToChange, IDMObject referenceObject) {
            // Check-support accepts any input. Validate and perform run the type checks and
            // schematic lookups below.
            if (mode == TECO_Mode.eECO_CheckSupportForAction) {
                return true;
            }

            if (!(objectToChange is IPart referencePart)) {
                return false;
            }

            if (!(referenceObject is IPart targetPart)) {
                return false;
            }

            if (!DataModelSupports(referencePart, out ISchComponent referenceComponent)) {
                return false;
            }

            if (!DataModelSupports(targetPart, out ISchComponent targetComponent)) {
                return false;
            }

            // Validate stops here and returns true once both parts map. Nothing is changed or
            // queued.
            if (mode != TECO_Mode.eECO_PerformAction) {
                return true;
            }

            WriteLog($"Change Sub-Part ID:  " +
                     $"From={referencePart.DM_FullLogicalDesignator()}   " +
                     $"To={targetPart.DM_FullLogicalDesignator()}");
            // The path prefix is dropped from the unique id. See ExtractBasicUniqueID.
            var subPartUniqueID = ExtractBasicUniqueID(targetPart.DM_UniqueId());
            // The reference component takes the target's part id at once. The unique id is not
            // changed here; it is queued for SwapParts.
            var partId = targetPart.DM_PartID();
            BroadcastMessage(referenceComponent, cMessage_BeginModify);
            referenceComponent.SetState_CurrentPartID(partId);
            BroadcastMessage(referenceComponent, cMessage_EndModify);
            // The swap entry records the reference, the target and the target's basic unique id.
            // Example: a target id "\S1\U4" queues "U4"; SwapParts clears the reference only if it
            // holds "U4" and gives "U4" to the target if it lacks it.
            partsToSwap.Add(new SwapPart(referenceComponent, targetComponent, subPartUniqueID));
            return true;
        }

        private bool Modify_ChangePinName(TECO_Mode mode, IDMObject objectToChange, IDMObject referenceObject) {
            // Check-support returns true first. The other modes then require both objects to be
            // pins that map to schematic pins.
            if (mode == TECO_Mode.eECO_CheckSupportForAction) {
                return true;
            }

            if (!(objectToChange is INetItem reference)) {
                return false;
            }

            if (!(referenceObject is INetItem target)) {
                return false;
            }

            if (!DataModelSupports(reference, out ISchPin schReference)) {
                return false;
            }

            if (!DataModelSupports(target, out ISchPin schTarget)) {
                return false;
            }

            // Validate succeeds once both pins resolve, so a validated rename always has a
            // schematic pin to write.
            if (mode != TECO_Mode.eECO_PerformAction) {
                return true;
            }

            WriteLog($"Change Pin Designator/Name:  " +
                     $"Old Designator={schReference.FullDesignator()} " +
                     $"Old Name={schReference.GetState_Name()} " +
                     $"New Designator ={target.DM_PinName()} New Name={target.DM_PinNumber()}");
            BroadcastMessage(schReference, cMessage_BeginModify);
            // The pin's name takes DM_PinName and its designator takes DM_PinNumber.
            schReference.SetState_Name(target.DM_PinName());
            schReference.SetState_Designator(target.DM_PinNumber());
            BroadcastMessage(schReference, cMessage_EndModify);
            return true;
        }

        private bool Modify_ChangePinElectrical(TECO_Mode mode, IDMObject objectToChange, IDMObject referenceObject) {
            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    return true;
                case TECO_Mode.eECO_PerformAction:
                    // objectToChange is read as the component that owns the pins, and
                    // referenceObject supplies the pin and its new electrical type.
                    if (!(referenceObject is INetItem referencePin)) {
                        return false;
                    }

                    if (!(objectToChange is IComponent referenceComponent)) {
                        return false;
                    }

                    var count = referenceComponent.DM_SubPartCount();
                    for (int partIndex = 0; partIndex < count; partIndex++) {
                        var referenceComponentPart = referenceComponent.DM_SubParts(partIndex);
                        // The matching pin is found on each sub-part by pin number, ignoring case.
                        // Sub-parts with no such pin are skipped.
                        var schPin = FindMatchingPin(referenceComponentPart, referencePin);
                        if (schPin is not null) {
                            BroadcastMessage(schPin, cMessage_BeginModify);
                            var oldElectrical = Rt_Schematic.Consts.ElectricalStrings[schPin.GetState_Electrical()];
                            schPin.SetState_Electrical(referencePin.DM_Electrical());
                            WriteLog($"Change Pin Electrical: Pin={schPin.FullDesignator()} " +
                                     $"Old Type={oldElectrical} " +
                                     $"New Type={Rt_Schematic.Consts.ElectricalStrings[schPin.GetState_Electrical()]}");
                            BroadcastMessage(schPin, cMessage_EndModify);
                        }
                    }

                    // True is returned even when no sub-part had a matching pin.
                    return true;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Modify_ChangePinPackageLength(TECO_Mode mode,
            IDMObject objectToChange,
            IDMObject? referenceObject) {
            // Validation needs both objects to be net items and the target to map to a schematic
            // pin. Check-support accepts anything.
            return mode switch
            {
                TECO_Mode.eECO_CheckSupportForAction => true,
                TECO_Mode.eECO_ValidateAction =>
                    referenceObject is INetItem &&
                    objectToChange is INetItem referencePin &&
                    DataModelSupports(referencePin, out ISchPin _),
                TECO_Mode.eECO_PerformAction => Modify_ChangePinPackageLength_Perform(),
                _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null)
            };

            bool Modify_ChangePinPackageLength_Perform() {
                if (referenceObject is not INetItem referencePin) {
                    return false;
                }

                if (objectToChange is not INetItem pin || !DataModelSupports(pin, out ISchPin schPin)) {
                    return false;
                }

                BroadcastMessage(schPin, cMessage_BeginModify);
                // The try/finally sends EndModify even if setting the length or building the log
                // throws.
                try {
                    var oldLength = schPin.GetState_PinPackageLength();
                    schPin.SetState_PinPackageLength(referencePin.DM_PinPackageLength());
                    // The document unit is used only to format both lengths for the log. The
                    // stored length is copied unchanged.
                    var unit = DocumentObject().GetState_Unit();
                    WriteLog($"Change Pin Package Length: Pin={schPin.FullDesignator()} " +
                             $"Old Length={UnitConverter.CoordUnitToString(oldLength, unit.ToUnitSystem())} " +
                             $"New Length={UnitConverter.CoordUnitToString(schPin.GetState_PinPackageLength(), unit.ToUnitSystem())}");
                    return true;
                }
                finally {
                    BroadcastMessage(schPin, cMessage_EndModify);
                }
            }
        }

        private bool Modify_ChangePortElectrical(TECO_Mode mode, IDMObject objectToChange, IDMObject? referenceObject) {
            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    return true;
                case TECO_Mode.eECO_PerformAction:
                    if (!(referenceObject is INetItem reference)) {
                        return false;
                    }

                    if (!(objectToChange is INetItem target)) {
                        return false;
                    }

                    // Only first-level ports of the document being changed are searched, whatever
                    // document the data-model objects come from.
                    var iterator = new SchIterator(DocumentObject(), TLookupDepth.eLookupFirstLevel, TObjectId.ePort);
                    var schPort = iterator.FirstSchObject() as ISchPort;
                    while (schPort != null) {
                        // Only the first port whose name matches the reference id, ignoring case,
                        // is changed. The method returns false if none matches.
                        if (reference.DM_Id().EqualsIgnoreCase(schPort.GetState_Name())) {
                            BroadcastMessage(schPort, cMessage_BeginModify);
                            // Data-model electrical types map to port IO types. Anything other
                            // than input, output or input-output becomes unspecified.
                            if (reference.DM_Electric() == TPinElectrical.eElectricInput) {
                                schPort.SetState_IOType(TPortIO.ePortInput);
                            } else if (reference.DM_Electric() == TPinElectrical.eElectricOutput) {
                                schPort.SetState_IOType(TPortIO.ePortOutput);
                            } else if (reference.DM_Electric() == TPinElectrical.eElectricIO) {
                                schPort.SetState_IOType(TPortIO.ePortBidirectional);
                            } else {
                                schPort.SetState_IOType(TPortIO.ePortUnspecified);
                            }

                            WriteLog($"Change Port Electrical: Port={schPort.GetState_Name()} " +
                                     $"Old Type={target.DM_ElectricalString()} " +
                                     $"New Type={reference.DM_ElectricalString()}");
                            BroadcastMessage(schPort, cMessage_EndModify);
                            return true;
                        }

                        // The as-cast makes the loop end at the first object that is not a port,
                        // as well as at the end of the iteration.
                        schPort = iterator.NextSchObject() as ISchPort;
                    }

                    return false;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Modify_ChangePortName(TECO_Mode mode, IDMObject objectToChange, IDMObject? referenceObject) {
            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    return true;
                case TECO_Mode.eECO_PerformAction:
                    if (!(referenceObject is INetItem reference)) {
                        return false;
                    }

                    if (!(objectToChange is INetItem target)) {
                        return false;
                    }

                    var iterator = new SchIterator(DocumentObject(), TLookupDepth.eLookupFirstLevel, TObjectId.ePort);
                    var schPort = iterator.FirstSchObject() as ISchPort;
                    while (schPort != null) {
                        // Here the target's id is the current port name and the reference's id is
                        // the new one. Example: target "CLK", reference "CLK_IN" renames the first
                        // port named "clk" in any case to "CLK_IN".
                        if (target.DM_Id().EqualsIgnoreCase(schPort.GetState_Name())) {
                            BroadcastMessage(schPort, cMessage_BeginModify);
                            schPort.SetState_Name(reference.DM_Id());
                            WriteLog($"Change Port Name: Port={target.DM_Id()} " +
                                     $"Old Name={target.DM_Id()} " +
                                     $"New Name={reference.DM_Id()}");
                            BroadcastMessage(schPort, cMessage_EndModify);
                            // Only the first matching port is renamed. Further ports with the same
                            // name are left as they are.
                            return true;
                        }

                        schPort = iterator.NextSchObject() as ISchPort;
                    }

                    return false;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Modify_SwapPin(TECO_Mode mode, IDMObject objectToChange, IDMObject? referenceObject) {
            ISchNetLabel? removedSchNetLabel = null;

            // Check-support returns before any type test, so a non-pin target is only rejected in
            // validate and perform.
            if (mode == TECO_Mode.eECO_CheckSupportForAction) {
                return true;
            }

            if (!(objectToChange is INetItem target)) {
                return false;
            }

            // A net as the reference means moving the pin to that net. The pin's label is removed
            // first, so its placement can be reused for the label on the new net.
            if (referenceObject is INet net) {
                // The pin is first taken off its current logical net. In validate mode, both calls
                // below only check that the pin's subnet can move, and nothing is edited.
                if (!RemovePinFromNet(mode, target, target.DM_OwnerNetLogical(), ref removedSchNetLabel)) {
                    return false;
                }

                // The label removed just above is passed in, so AddPinToNet can copy its placement
                // to the new label.
                if (!AddPinToNet(mode, target, net, removedSchNetLabel)) {
                    return false;
                }

                return true;
            }

            // A pin as the reference means the old component-local swap.
            if (referenceObject is INetItem referenceNetItem && referenceNetItem.DM_Part() is IComponent) {
                return Modify_SwapPin_Old(mode, objectToChange, referenceObject);
            }

            return false;
        }

        private bool Modify_SystemDesignPinSwap(TECO_Mode mode, IDMObject objectToChange, IDMObject? referenceObject) {
            // Returns null for any object that is not a net item or that has no schematic pin.
            ISchPin GetSchPin(IDMObject dmObject) {
                ISchPin? schPin = null;
                if (dmObject is INetItem pin) {
                    DataModelSupports(pin, out schPin);
                }

                return schPin;
            }

            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    // Validation needs both pins to map. Perform repeats the lookup because the
                    // objects may have changed since validation.
                    return GetSchPin(objectToChange) is not null && GetSchPin(referenceObject) is not null;
                case TECO_Mode.eECO_PerformAction:
                    var schPin1 = GetSchPin(objectToChange);
                    var schPin2 = GetSchPin(referenceObject);
                    if (schPin1 is null || schPin2 is null) {
                        return false;
                    }

                    WriteLog($"Swap Pins: Pin1={schPin1.FullDesignator()}; Pin2={schPin2.FullDesignator()}");
                    BroadcastMessage(schPin1, cMessage_BeginModify);
                    BroadcastMessage(schPin2, cMessage_BeginModify);
                    // If the swap throws partway, CancelModify is broadcast for both pins instead
                    // of EndModify, and the exception is rethrown.
                    try {
                        // Pin 1's geometry is saved in locals before it is overwritten with pin
                        // 2's, so pin 2 can receive the original values.
                        TLocation location1 = schPin1.GetState_Location();
                        int length1 = schPin1.GetState_PinLength();
                        TRotationBy90 orientation1 = schPin1.GetState_Orientation();
                        schPin1.SetState_Location(schPin2.GetState_Location());
                        schPin1.SetState_PinLength(schPin2.GetState_PinLength());
                        schPin1.SetState_Orientation(schPin2.GetState_Orientation());
                        schPin2.SetState_Location(location1);
                        schPin2.SetState_PinLength(length1);
                        schPin2.SetState_Orientation(orientation1);
                    }
                    catch {
                        BroadcastMessage(schPin1, cMessage_CancelModify);
                        BroadcastMessage(schPin2, cMessage_CancelModify);
                        throw;
                    }

                    // EndModify is sent only after both pins have been fully updated, so listeners
                    // never see half of the swap committed.
                    BroadcastMessage(schPin1, cMessage_EndModify);
                    BroadcastMessage(schPin2, cMessage_EndModify);
                    return true;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Modify_SystemDesignPinNetName(TECO_Mode mode, IDMObject objectToChange, IDMObject referenceObject) {
            string GetReferenceNetName() {
                if (!(referenceObject is INetItem referencePin)) {
                    return string.Empty;
                }

                // The new net name comes from the reference pin's "ExternalNetName" parameter,
                // matched ignoring case. A missing parameter gives an empty name.
                var netName = FindDMObjectParameter(referencePin, "ExternalNetName");
                if (netName == null) {
                    return string.Empty;
                }

                return netName.DM_Value();
            }

            // Labels created earlier in this ECO are searched first, because the data-model net
            // does not list them yet.
            ISchNetLabel? FindNetLabelByPin(INetItem pin) {
                // The search is limited to the pin's logical net and to its subnet index, so
                // labels on other subnets of the same net are ignored.
                var net = pin.DM_OwnerNetLogical();

                foreach (var createdNetLabel in createdNetLabels) {
                    // A label created earlier in this ECO for a pin on the same net and subnet is
                    // reused. A second pin on that subnet then edits that label instead of adding
                    // another.
                    if (createdNetLabel.Item1.DM_OwnerNetLogical() == net &&
                        createdNetLabel.Item1.DM_NetIndex_SubNet() == pin.DM_NetIndex_SubNet()) {
                        return createdNetLabel.Item2;
                    }
                }

                for (var index = 0; index < net.DM_NetLabelCount(); ++index) {
                    var netLabel = net.DM_NetLabels(index);
                    if (netLabel.DM_NetIndex_SubNet() == pin.DM_NetIndex_SubNet()) {
                        // The first label in the pin's subnet is returned even if it does not map
                        // to a schematic net label. The as-cast then gives null, and a new label
                        // is created.
                        dataModel.SupportsInterface(netLabel.DM_SchHandle(), out var result);
                        return result as ISchNetLabel;
                    }
                }

                return null;
            }

            if (mode == TECO_Mode.eECO_CheckSupportForAction) {
                return true;
            }

            var referenceNetName = GetReferenceNetName();
            // A reference pin with no non-empty external net name parameter means nothing to
            // apply.
            if (string.Equals(referenceNetName, string.Empty)) {
                return false;
            }

            if (objectToChange is not INetItem targetPin) {
                return false;
            }

            // A target pin with no schematic pin cannot be labelled. This check runs in validate
            // as well as perform.
            if (!DataModelSupports(targetPin, out ISchPin schPin)) {
                return false;
            }

            // Validation ends here, after the net name and the pin have been checked. Nothing is
            // searched or created.
            if (mode != TECO_Mode.eECO_PerformAction) {
                return true;
            }

            var targetNetLabel = FindNetLabelByPin(targetPin);
            if (targetNetLabel != null) {
                // An unchanged name is a success but is not logged.
                if (string.Equals(targetNetLabel.GetState_Text(), referenceNetName)) {
                    return true;
                }

                BroadcastMessage(targetNetLabel, cMessage_BeginModify);
                // Only the label's text changes. Its position and its attachment to the subnet
                // stay as they were.
                targetNetLabel.SetState_Text(referenceNetName);
                BroadcastMessage(targetNetLabel, cMessage_EndModify);
                WriteLog($"Change Pin NetName: " +
                         $"Pin Designator = {schPin.FullDesignator()} " +
                         $"Pin Name = {schPin.GetState_Name()} " +
                         $"Old NetName = {targetPin.DM_FlattenedNetName()} " +
                         $"New NetName = {referenceNetName}");
            }
            else {
                var schNetLabel = Server?.SchObjectFactory(TObjectId.eNetLabel) as ISchNetLabel;
                if (schNetLabel == null) {
                    // NOTE: This is kind of arbitrary: not all nets have NetLabels and some Pins may not belong to Nets.
                    // Let's just pretend that the operation was successful.
                    return true;
                }

                // The text is set before placement. Passing null as the last argument means no old
                // label's placement is copied.
                schNetLabel.SetState_Text(referenceNetName);
                PlaceNetLabel(schPin.GetOwnerDocumentExt(), schPin, schNetLabel, null);
                // The new label is recorded so that FindNetLabelByPin finds it for later pins on
                // the same subnet within this ECO.
                createdNetLabels.Add(new Tuple<INetItem, ISchNetLabel>(targetPin, schNetLabel));
                WriteLog($"NetLabel was created for Pin: " +
                         $"Pin Designator = {schPin.FullDesignator()} " +
                         $"Pin Name = {schPin.GetState_Name()} " +
                         $"NetName = {referenceNetName}");
            }

            return true;
        }

        private bool Modify_SwapPin_Old(TECO_Mode mode, IDMObject objectToChange, IDMObject referenceObject) {
            // Both parameter sets are collected across every sub-part in the loop below. The last
            // sub-part that owns the matching pin decides the value.
            IParameterSet targetParameterSet = null;
            IParameterSet referenceParameterSet = null;
            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    return true;
                case TECO_Mode.eECO_PerformAction:
                    if (!(referenceObject is INetItem reference)) {
                        return false;
                    }

                    if (!(objectToChange is INetItem target)) {
                        return false;
                    }

                    // The reference pin's part must be a component. Its sub-parts are used both to
                    // find the reference pin on the right sub-part and to walk the target pins.
                    if (!(reference.DM_Part() is IComponent referenceComponent)) {
                        return false;
                    }

                    // Replaces reference with the matching pin on the sub-part whose part id
                    // equals the pin's part id. If no sub-part matches, the original reference is
                    // kept. FindMatchingDMPin can return null, and then this throws.
                    var componentPartCount = referenceComponent.DM_SubPartCount();
                    for (var componentPartIndex = 0; componentPartIndex < componentPartCount; componentPartIndex++) {
                        var subPart = referenceComponent.DM_SubParts(componentPartIndex);
                        var subPin = FindMatchingDMPin(subPart, reference);
                        // The match needs the sub-pin's part id to equal that sub-part's id, so
                        // the reference becomes the copy of the pin that its own sub-part owns.
                        if (subPin.DM_PartID() == referenceComponent.DM_SubParts(componentPartIndex).DM_PartID()) {
                            reference = subPin;
                            break;
                        }
                    }

                    INetItem referenceNetLabel = null;
                    INetItem targetNetLabel = null;
                    ISchPin targetSchPin = null;
                    // The loop runs over the reference component's sub-parts, and each is searched
                    // for the target pin's number. Target and reference pins are therefore
                    // expected to belong to the same component.
                    var targetComponentPartCount = referenceComponent.DM_SubPartCount();
                    for (var componentPartIndex = 0; componentPartIndex < targetComponentPartCount; componentPartIndex++) {
                        var refDMPart = referenceComponent.DM_SubParts(componentPartIndex);
                        var targetSchPinOnCurPart = FindMatchingPin(refDMPart, target);
                        // The electrical type is set on the matching pin of every sub-part.
                        // Parameters are copied only onto the pin owned by this sub-part; they
                        // replace all existing ones and are hidden.
                        BroadcastMessage(targetSchPinOnCurPart, cMessage_BeginModify);
                        targetSchPinOnCurPart.SetState_Electrical(reference.DM_Electrical());
                        if (targetSchPinOnCurPart.GetState_OwnerPartId() == refDMPart.DM_PartID()) {
                            targetSchPin = targetSchPinOnCurPart;
                            // All pin parameters are cleared before the reference's parameters are
                            // copied, so no old parameter survives on the owning pin.
                            targetSchPin.RemoveAllParameters();
                            for (var parameterIndex = 0; parameterIndex < reference.DM_ParameterCount(); parameterIndex++) {
                                // A null Server or factory result skips that parameter. The pin
                                // then ends with fewer parameters than the reference.
                                var schPinParameter = Server?.SchObjectFactory(TObjectId.eParameter) as ISchParameter;
                                if (schPinParameter != null) {
                                    schPinParameter.SetState_IsHidden(true);
                                    schPinParameter.SetState_Name(reference.DM_Parameters(parameterIndex).DM_Name());
                                    schPinParameter.SetState_Text(reference.DM_Parameters(parameterIndex).DM_Value());
                                    targetSchPin.AddContainedObject(schPinParameter);
                                }
                            }
                        }

                        BroadcastMessage(targetSchPinOnCurPart, cMessage_EndModify);
                        // These lookups succeed only for the sub-part that owns the matching pin.
                        // Sub-parts that do not own it leave the found label or set unchanged.
                        FindNetLabel(refDMPart, target, ref targetNetLabel);
                        FindNetLabel(refDMPart, reference, ref referenceNetLabel);
                        FindParameterSet(refDMPart, target, ref targetParameterSet);
                        FindParameterSet(refDMPart, reference, ref referenceParameterSet);
                    }

                    // A missing label gives an empty name in the log rather than a null.
                    var refNetName = referenceNetLabel is not null ? referenceNetLabel.DM_Id() : "";
                    var targetNetName = targetNetLabel is not null ? targetNetLabel.DM_Id() : "";
                    // The reference net's parameter set is handed to MoveParameterSet with the
                    // target's schematic pin, inside a bracket on the set.
                    if (referenceParameterSet is not null) {
                        BroadcastMessage(referenceParameterSet, cMessage_BeginModify);
                        MoveParameterSet(targetSchPin, referenceParameterSet);
                        BroadcastMessage(referenceParameterSet, cMessage_EndModify);
                    }

                    // Three cases. Only the reference net has a label: add a label and remove the
                    // no-ERC marker. Only the target has one: remove it and add a no-ERC marker.
                    // Both have one: copy the label text.
                    if (referenceNetLabel is not null && targetNetLabel is null) {
                        var newNetLabel = Server?.SchObjectFactory(TObjectId.eNetLabel) as ISchNetLabel;
                        if (newNetLabel != null) {
                            newNetLabel.SetState_Text(referenceNetLabel.DM_Id());
                            PlaceNetLabel(targetSchPin.GetOwnerDocumentExt(), targetSchPin, newNetLabel, null);
                        }

                        // The no-ERC marker at the target pin is removed only when the target's
                        // net suppresses ERC.
                        if (target.DM_OwnerNetLogical() != null && target.DM_OwnerNetLogical().DM_SuppressERC()) {
                            var noERC = FindNoERC(target);
                            if (noERC != null) {
                                var document = noERC.GetState_Container() as ISchDocument;
                                if (document != null) {
                                    document.I_UnRegisterFromDocument(noERC);
                                }
                            }
                        }
                    } else if (referenceNetLabel is null && targetNetLabel is not null) {
                        ISchDocument document = null;
                        // The label is unregistered only when it maps and sits directly on a
                        // document. That same document is where the new no-ERC marker is placed.
                        if (DataModelSupports(targetNetLabel, out ISchNetLabel schNetlabel)) {
                            document = schNetlabel.GetState_Container() as ISchDocument;
                            if (document is not null) {
                                document.I_UnRegisterFromDocument(schNetlabel);
                            }
                        }

                        var noERC = Server?.SchObjectFactory(TObjectId.eNoERC) as INoERC;
                        // No marker is placed when the removed label did not resolve to a
                        // document.
                        if (noERC is not null && document is not null) {
                            PlaceGraphicalObject(document, targetSchPin, noERC);
                        }
                    } else {
                        // This branch also covers the case where neither side has a label. The
                        // reference test makes that case change nothing.
                        if (referenceNetLabel is not null &&
                            DataModelSupports(targetNetLabel, out ISchNetLabel schNetLabel)) {
                            BroadcastMessage(schNetLabel, cMessage_BeginModify);
                            schNetLabel.SetState_Text(referenceNetLabel.DM_Id());
                            BroadcastMessage(schNetLabel, cMessage_EndModify);
                        }
                    }

                    WriteLog($"Swap Pin : " +
                             $"Pin={targetSchPin.FullDesignator()} " +
                             $"Old Net={targetNetName} " +
                             $"New Net={refNetName}");
                    return true;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Modify_ChangePinSwapId_Pin(TECO_Mode mode,
            IDMObject objectToChange,
            IDMObject referenceObject) {
            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    return true;
                case TECO_Mode.eECO_PerformAction:
                    if (!(referenceObject is INetItem reference)) {
                        return false;
                    }

                    if (!(objectToChange is IComponent target)) {
                        return false;
                    }

                    // objectToChange is the component, and the reference pin's number selects the
                    // pin on each sub-part.
                    var partCount = target.DM_SubPartCount();
                    for (var partIndex = 0; partIndex < partCount; partIndex++) {
                        var targetSchPart = target.DM_SubParts(partIndex);
                        var targetSchPin = FindMatchingPin(targetSchPart, reference);
                        if (targetSchPin is not null) {
                            BroadcastMessage(targetSchPin, cMessage_BeginModify);
                            var oldId = targetSchPin.GetState_SwapIdPin();
                            // Every sub-part pin with this number gets the same pin swap id.
                            targetSchPin.SetState_SwapIdPin(reference.DM_PinSwapId());
                            WriteLog($"Change Pin Swap Id: " +
                                     $"Pin={targetSchPin.FullDesignator()} " +
                                     $"Old ID={oldId} " +
                                     $"New ID={targetSchPin.GetState_SwapIdPin()}");
                            BroadcastMessage(targetSchPin, cMessage_EndModify);
                        }
                    }

                    // Returns true even when no sub-part had a pin with this number.
                    return true;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Modify_Pin(TECO_Mode mode, IDMObject objectToChange, IDMObject referenceObject) {
            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    return true;
                case TECO_Mode.eECO_PerformAction:
                    ISchPin schTPin;
                    if (!DataModelSupports(objectToChange, out schTPin)) {
                        return false;
                    }

                    if (!(referenceObject is INetItem dmReferenceNetItem)) {
                        return false;
                    }

                    BroadcastMessage(schTPin, cMessage_BeginModify);
                    // The four current values are read before any write, so each comparison below
                    // uses the pin's original state.
                    var oldName = schTPin.GetState_Designator();
                    var oldPadSwapID = schTPin.GetState_SwapIdPin();
                    var oldPartSwapID = schTPin.GetState_SwapIdPart();
                    var oldOwnerPartID = schTPin.GetState_OwnerPartId();
                    // Each attribute is compared on its own and written only when it differs.
                    // Example: a reference id "5" and a designator "5" produce no log line and no
                    // write for the name.
                    if (!string.Equals(dmReferenceNetItem.DM_Id(), oldName)) {
                        WriteLog($"Change Pin Name: " +
                                 $"Old Name={oldName} " +
                                 $"New Name={dmReferenceNetItem.DM_Id()}");
                        schTPin.SetState_Designator(dmReferenceNetItem.DM_Id());
                    }

                    if (!string.Equals(dmReferenceNetItem.DM_PinSwapId(), oldPadSwapID)) {
                        WriteLog($"Change Pin Swap ID: " +
                                 $"Old Pad Swap ID={oldPadSwapID} " +
                                 $"New Pad Swap ID={dmReferenceNetItem.DM_PinSwapId()}");
                        schTPin.SetState_SwapIdPin(dmReferenceNetItem.DM_PinSwapId());
                    }

                    if (!string.Equals(dmReferenceNetItem.DM_PartSwapId(), oldPartSwapID)) {
                        WriteLog($"Change Pin Swap Part ID " +
                                 $"Old Swap Part ID={oldPartSwapID} " +
                                 $"New Swap Part ID={dmReferenceNetItem.DM_PartSwapId()}");
                        schTPin.SetState_SwapIdPart(dmReferenceNetItem.DM_PartSwapId());
                    }

                    // The owner part id is compared as a number. This moves the pin to another
                    // sub-part of a multi-part component when it differs.
                    if (dmReferenceNetItem.DM_PartID() != oldOwnerPartID) {
                        WriteLog($"Change Pin Owner Part ID: " +
                                 $"Old Owner Part ID={oldOwnerPartID} " +
                                 $"New Owner Part ID={dmReferenceNetItem.DM_PartID()}");
                        schTPin.SetState_OwnerPartId(dmReferenceNetItem.DM_PartID());
                    }

                    BroadcastMessage(schTPin, cMessage_EndModify);
                    return true;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Modify_NoERC(TECO_Mode mode, IDMObject objectToChange, IDMObject referenceObject) {
            string StringFromErrorKindSet(TErrorKindSet errorKindSet) {
                // Each error kind is turned into its display text and the results are joined with
                // commas. Example: a set holding two kinds logs as "KindA,KindB".
                return string.Join(",", errorKindSet.GetValues().Select(errorKind => RT_Workspace.Consts.cErrorKindStrings[errorKind]));
            }

            string StringFromLocation(TLocation aLocation) {
                return $"({aLocation.X},{aLocation.Y})";
            }

            // Both objects must map to no-ERC markers before the mode switch, so check-support
            // also returns false when they do not.
            if (!DataModelSupports(objectToChange, out INoERC changeNoERC)) {
                return false;
            }

            if (!DataModelSupports(referenceObject, out INoERC referenceNoERC)) {
                return false;
            }

            // This is read before the mode switch, because Validate also needs it.
            TErrorKindSet errorKindSetToSuppress = referenceNoERC.GetErrorKindSetToSuppress();
            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    // A no-ERC marker that suppresses neither error kinds nor connection pairs
                    // fails validation. A warning is posted to the messages panel.
                    var validate = errorKindSetToSuppress.GetValues().Any() ||
                                   referenceNoERC.GetConnectionPairsToSuppress().ConnectedCount() != 0;
                    if (!validate) {
                        var workspace = Workspace;
                        if (workspace is not null) {
                            workspace.DM_MessagesManager().AddMessage(
                                "[Warning]",
                                "No violation types or connection pairs selected",
                                "ECO",
                                objectToChange.DM_OwnerDocumentName(),
                                string.Empty,
                                string.Empty,
                                72,
                                false,
                                string.Empty,
                                string.Empty);
                        }
                    }

                    return validate;
                case TECO_Mode.eECO_PerformAction:
                    BroadcastMessage(changeNoERC, cMessage_BeginModify);
                    // Each property below follows the same rule: compare, and only if it differs,
                    // log the old and new values and copy the reference value. Unchanged
                    // properties leave no log line.
                    if (changeNoERC.GetSuppressAll() != referenceNoERC.GetSuppressAll()) {
                        WriteLog($"Change NoERC SuppressAll Flag: " +
                                 $"Old Value={changeNoERC.GetSuppressAll()} " +
                                 $"New Value={referenceNoERC.GetSuppressAll()}");
                        changeNoERC.SetSuppressAll(referenceNoERC.GetSuppressAll());
                    }

                    // The set is compared with the set type's own != operator. The copy is passed
                    // by ref, as the setter requires.
                    if (changeNoERC.GetErrorKindSetToSuppress() != errorKindSetToSuppress) {
                        WriteLog($"Change NoERC ErrorKindSetToSuppress: " +
                                 $"Old Set={StringFromErrorKindSet(changeNoERC.GetErrorKindSetToSuppress())} " +
                                 $"New Set={StringFromErrorKindSet(errorKindSetToSuppress)}");
                        changeNoERC.SetErrorKindSetToSuppress(ref errorKindSetToSuppress);
                    }

                    // Connection pairs are compared with Equals. Each side's ExportToString is
                    // used only for the log text.
                    if (!changeNoERC.GetConnectionPairsToSuppress().Equals(referenceNoERC.GetConnectionPairsToSuppress())) {
                        WriteLog($"Change NoERC ConnectionPairsToSuppress: " +
                                 $"Old Set={changeNoERC.GetConnectionPairsToSuppress().ExportToString()} " +
                                 $"New Set={referenceNoERC.GetConnectionPairsToSuppress().ExportToString()}");
                        changeNoERC.SetConnectionPairsToSuppress(referenceNoERC.GetConnectionPairsToSuppress());
                    }

                    if (changeNoERC.GetState_Color() != referenceNoERC.GetState_Color()) {
                        // Colours are logged in hexadecimal with the :X format. Example: a colour
                        // value of 255 logs as "FF".
                        WriteLog($"Change NoERC Color: " +
                                 $"Old Color={changeNoERC.GetState_Color():X} " +
                                 $"New Color={referenceNoERC.GetState_Color():X}");
                        changeNoERC.SetState_Color(referenceNoERC.GetState_Color());
                    }

                    // X and Y are compared separately, so a move along a single axis still counts
                    // as a change.
                    if (changeNoERC.GetState_Location().X != referenceNoERC.GetState_Location().X ||
                        changeNoERC.GetState_Location().Y != referenceNoERC.GetState_Location().Y) {
                        WriteLog($"Change NoERC Location: " +
                                 $"Old Location={StringFromLocation(changeNoERC.GetState_Location())} " +
                                 $"New Location={StringFromLocation(referenceNoERC.GetState_Location())}");
                        changeNoERC.SetState_Location(referenceNoERC.GetState_Location());
                    }

                    if (changeNoERC.GetIsActive() != referenceNoERC.GetIsActive()) {
                        WriteLog($"Change NoERC Active: " +
                                 $"Old Active={changeNoERC.GetIsActive()} " +
                                 $"New Active={referenceNoERC.GetIsActive()}");
                        changeNoERC.SetIsActive(referenceNoERC.GetIsActive());
                    }

                    if (changeNoERC.GetSymbol() != referenceNoERC.GetSymbol()) {
                        WriteLog($"Change NoERC Symbol: " +
                                 $"Old Symbol={Rt_Schematic.Consts.cNoERCSymbolStrings[changeNoERC.GetSymbol()]} " +
                                 $"New Symbol={Rt_Schematic.Consts.cNoERCSymbolStrings[referenceNoERC.GetSymbol()]}");
                        changeNoERC.SetSymbol(referenceNoERC.GetSymbol());
                    }

                    if (changeNoERC.GetOrientation() != referenceNoERC.GetOrientation()) {
                        WriteLog($"Change NoERC Orientation: " +
                                 $"Old Orientation={Melnotro.Edp.Interfaces.SchematicUtils.RotationBy90ToString(changeNoERC.GetOrientation())} " +
                                 $"New Orientation={Melnotro.Edp.Interfaces.SchematicUtils.RotationBy90ToString(referenceNoERC.GetOrientation())}");
                        changeNoERC.SetOrientation(referenceNoERC.GetOrientation());
                    }

                    BroadcastMessage(changeNoERC, cMessage_EndModify);
                    return true;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Modify_NetColor(TECO_Mode mode, IDMObject objectToChange, IDMObject referenceObject) {
            // The stored uint is turned into a colour value and then into its text form, for the
            // log only.
            string ColorToString(uint u) {
                return ColorUtils.ToColorAsString(ColorUtils.FromColorAsUint(u), out _);
            }

            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    if (!(referenceObject is INet)) {
                        return false;
                    }

                    if (!(objectToChange is INet)) {
                        return false;
                    }

                    // Validation needs a project, because perform sets the colour through the
                    // project.
                    var project = FindProject();
                    return project is not null;
                case TECO_Mode.eECO_PerformAction:
                    if (!(referenceObject is INet net)) {
                        return false;
                    }

                    if (!(objectToChange is INet targetNet)) {
                        return false;
                    }

                    // The project variable declared in the validate section shares the switch's
                    // scope and is assigned again here.
                    project = FindProject();
                    if (project is null) {
                        return false;
                    }

                    var oldColor = targetNet.DM_NetColor();
                    // The colour is set on the net and on the nets connected to it, through the
                    // project. The log reads the new colour back from the target net.
                    project.DM_SetConnectedNetsColor(targetNet, net.DM_NetColor());
                    WriteLog($"Change Net Color : " +
                             $"Net Name= {targetNet.DM_FullNetName()} " +
                             $"Old Net Color={ColorToString(oldColor)} " +
                             $"New Net Color={ColorToString(targetNet.DM_NetColor())}");

                    return true;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Modify_ChangePinPropagationDelay(TECO_Mode mode,
            IDMObject objectToChange,
            IDMObject? referenceObject) {
            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    // Validation needs both objects to be net items and the target to map to a
                    // schematic pin.
                    return referenceObject is INetItem && objectToChange is INetItem reference &&
                           DataModelSupports(reference, out ISchPin _);
                case TECO_Mode.eECO_PerformAction:
                    if (!(referenceObject is INetItem referencePin)) {
                        return false;
                    }

                    if (!(objectToChange is INetItem pin)) {
                        return false;
                    }

                    if (!DataModelSupports(pin, out ISchPin schPin)) {
                        return false;
                    }

                    BroadcastMessage(schPin, cMessage_BeginModify);
                    // The return inside the try still runs the finally, so EndModify is sent after
                    // a successful change or an exception.
                    try {
                        var oldPropDelay = schPin.GetState_PropagationDelay();
                        schPin.SetState_PropagationDelay(referencePin.DM_PinPropagationDelay());
                        WriteLog($"Change Pin Propagation Delay: " +
                                 $"Pin={schPin.FullDesignator()} " +
                                 $"Old Delay={RtSchematicExt.DelayToString(oldPropDelay)} " +
                                 $"New Delay={RtSchematicExt.DelayToString(schPin.GetState_PropagationDelay())}");
                        return true;
                    }
                    finally {
                        BroadcastMessage(schPin, cMessage_EndModify);
                    }

                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Modify_ClearancesMatrix(TECO_Mode mode, IDMObject objectToChange, IDMObject referenceObject) {
            string modificationDescription = null;
            // The constraint handler is looked up before the type checks. Without a licence or a
            // manager, the call returns false whatever objects are passed in.
            if (!TryGetConstraintsECOHandler(out var constraintsECOHandler)) {
                return false;
            }

            var referenceClearancesMatrix = referenceObject as IClearancesMatrix;
            if (referenceClearancesMatrix is null) {
                return false;
            }

            var targetClearancesMatrix = objectToChange as IClearancesMatrix;
            if (targetClearancesMatrix is null) {
                return false;
            }

            // The handler fills modificationDescription through ref. Its value decides below
            // whether the result is logged, reported as an error or left silent.
            bool modify = constraintsECOHandler.HandleModifyClearancesMatrixCommand(mode,
                referenceClearancesMatrix,
                targetClearancesMatrix,
                ref modificationDescription);
            // Only an exact empty string skips logging here. A null description falls through;
            // then, if modify is false, an error with a null message is reported.
            if (string.Equals(modificationDescription, string.Empty)) {
                return modify;
            }

            if (modify) {
                WriteLog(modificationDescription);
            } else {
                Message_Error("Modify ClearancesMatrix", modificationDescription);
            }

            return modify;
        }

        private bool Modify_PinPairName(TECO_Mode mode, IDMObject objectToChange, IDMObject referenceObject) {
            // Here the type checks come before the handler lookup, so wrong types return false
            // without resolving the constraint manager.
            var referencePinPair = referenceObject as IPinPair;
            if (referencePinPair is null) {
                return false;
            }

            var targetPinPair = objectToChange as IPinPair;
            if (targetPinPair is null) {
                return false;
            }

            if (!TryGetConstraintsECOHandler(out var constraintsECOHandler)) {
                return false;
            }

            // Everything, including mode handling, is left to the constraint handler, and no log
            // line is written here.
            return constraintsECOHandler.HandleModifyPinPairNameCommand(mode, referencePinPair, targetPinPair);
        }

        private bool Modify_ObjectClassName(TECO_Mode mode, IDMObject objectToChange, IDMObject referenceObject) {
            var referenceObjectClass = referenceObject as IObjectClass;
            if (referenceObjectClass is null) {
                return false;
            }

            var targetObjectClass = objectToChange as IObjectClass;
            if (targetObjectClass is null) {
                return false;
            }
            // Short-circuit: with no handler available, the rename is never attempted.
            return TryGetConstraintsECOHandler(out var constraintsECOHandler) &&
                   constraintsECOHandler.HandleModifyObjectClassNameCommand(mode, referenceObjectClass, targetObjectClass);
        }

        private bool Modify_Rule(TECO_Mode mode, IDMObject objectToChange, IDMObject referenceObject) {
            var referenceRule = referenceObject as IRule;
            if (referenceRule is null) {
                return false;
            }

            var targetRule = objectToChange as IRule;
            if (targetRule is null) {
                return false;
            }

            if (!TryGetConstraintsECOHandler(out var constraintsECOHandler)) {
                return false;
            }

            // An unsupported rule is reported as an error in every mode, check-support included,
            // because the mode is not looked at before this test.
            if (!referenceRule.IsSupportedByConstraintManager()) {
                Message_Error_UnsupportedRuleKind("Modify Rule");
                return false;
            }

            string modificationDescription = null;

            bool modify = constraintsECOHandler.HandleModifyRuleCommand(mode,
                referenceRule,
                targetRule,
                ref modificationDescription);
            // Both null and empty descriptions skip logging here, unlike the clearances-matrix
            // handler, which tests only for empty.
            if (string.IsNullOrEmpty(modificationDescription)) {
                return modify;
            }

            if (modify) {
                WriteLog(modificationDescription);
            } else {
                Message_Error("Modify Rule", modificationDescription);
            }

            return modify;
        }

        private bool Modify_PinFunctions(TECO_Mode mode, IDMObject objectToChange, IDMObject referenceObject) {
            List<string>? GetFunctionsAndSymbolicName(out string? symbolicName) {
                symbolicName = null;
                // A reference that is not a pin configuration gives a null list and a null
                // symbolic name. Perform then returns false.
                var pinConfiguration = referenceObject as IPinConfiguration;
                if (pinConfiguration == null) {
                    return null;
                }

                var functions = new List<string>();
                var functionsCount = pinConfiguration.DM_FunctionsCount();
                for (int index = 0; index < functionsCount; index++) {
                    functions.Add(pinConfiguration.DM_Function(index));
                }

                symbolicName = pinConfiguration.DM_SymbolicName();

                return functions;
            }

            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    // Validation checks only that both objects exist. The schematic pin is looked
                    // up in perform.
                    return objectToChange != null && referenceObject != null;
                case TECO_Mode.eECO_PerformAction:
                    if (!DataModelSupports(objectToChange, out ISchPin schPin)) {
                        return false;
                    }

                    var functions = GetFunctionsAndSymbolicName(out var symbolicName);
                    if (functions == null) {
                        return false;
                    }

                    // The pin's defined functions are read once, before any change, by splitting
                    // its text on commas and trimming each part. Example: "GPIO, UART_TX" gives
                    // ["GPIO", "UART_TX"].
                    var currentFunctions = schPin.GetDefinedFunctionsAsString().Split(',')
                        .Select(s => s.Trim()).ToList();
                    WriteLog($"Change Selected Functions For Pin \"{schPin.GetState_Description()}\": " +
                             $"Old Value = \"{schPin.GetSelectedFunctionsAsString()}\", " +
                             $"New Value = \"{string.Join(",", functions)}\"");
                    WriteLog($"Change Symbolic Name For Pin \"{schPin.GetState_Description()}\": " +
                             $"Old Value = \"{schPin.GetState_SymbolicName()}\", " +
                             $"New Value = \"{symbolicName}\"");
                    BroadcastMessage(schPin, cMessage_BeginModify);
                    // The pin name is hidden and its function text is shown instead. Selected
                    // functions are cleared first, so the new list replaces the old one.
                    schPin.SetState_HidePinNameAsFunction(true);
                    schPin.ClearSelectedFunctions();
                    foreach (var function in functions) {
                        // Functions not yet defined are added as defined, ignoring case. Every
                        // function is then selected. Example: defined ["GPIO","UART_TX"] and new
                        // ["uart_tx","SPI"] adds "SPI" and selects both.
                        if (!currentFunctions.Contains(function, StringComparer.OrdinalIgnoreCase)) {
                            schPin.AddDefinedFunction(function);
                        }
                        
                        schPin.AddSelectedFunction(function);
                    }

                    schPin.SetState_SymbolicName(symbolicName);

                    var schComponent = schPin.OwnerComponent();
                    // Components are kept by unique id, so a component is recorded once however
                    // many of its pins change in this ECO.
                    if (!componentsToResize.ContainsKey(schComponent.GetState_UniqueId())) {
                        componentsToResize.Add(schComponent.GetState_UniqueId(), schComponent);
                    }

                    BroadcastMessage(schPin, cMessage_EndModify);

                    return true;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Modify_ConstraintManagerData(TECO_Mode aMode, IDMObject objectToChange, IDMObject referenceObject) {
            string modificationDescription = null;
            if (!TryGetConstraintsECOHandler(out var constraintsECOHandler)) {
                return false;
            }

            // Both objects are cast straight to IConstraintManagerData, so other types throw
            // instead of returning false.
            bool modify = constraintsECOHandler.HandleModifyConstraintManagerDataCommand(aMode,
                (IConstraintManagerData)referenceObject,
                (IConstraintManagerData)objectToChange,
                ref modificationDescription);
            if (string.IsNullOrEmpty(modificationDescription)) {
                return modify;
            }

            if (modify) {
                WriteLog(modificationDescription);
            } else {
                Message_Error("Modify Constraint Manager Data", modificationDescription);
            }

            return modify;
        }

        #endregion

        #region Add

        private bool Add_Port(TECO_Mode mode, IDMObject referenceObject) {
            // Port width per unit system, indexed by (int)GetState_UnitSystem(), so only two unit
            // systems are expected. A larger index throws.
            int[] cUsedPortSizePerUnit = { 12000000, 11811024 };
            // The location is filled field by field from the free net item below.
            var portLocation = new TLocation();
            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    return true;
                case TECO_Mode.eECO_PerformAction:
                    // The reference must be a free net item, whose id, position and electrical
                    // type describe the new port.
                    if (!(referenceObject is INetItem dmFreeNetItem)) {
                        return false;
                    }

                    // The target document is looked up by the net item's own document path, not
                    // the document this ECO object is bound to.
                    var schDocument = Server?.GetSchDocumentByPath(dmFreeNetItem.DM_OwnerDocumentFullPath()) as ISchDocument;
                    if (schDocument == null) {
                        return false;
                    }

                    var schPort = Server?.SchObjectFactory(TObjectId.ePort) as ISchPort;
                    if (schPort == null) {
                        // If the factory returns no port, control breaks out of the switch to the
                        // final false, and no Begin/End messages are sent.
                        break;
                    }

                    BroadcastMessage(schDocument, cMessage_BeginModify);
                    schPort.SetState_Name(dmFreeNetItem.DM_Id());
                    // The width is picked from the array by the document's unit system. The value
                    // is used as it stands.
                    schPort.SetState_Width(cUsedPortSizePerUnit[(int)schDocument.GetState_UnitSystem()]);
                    // The port is placed at the data-model coordinates of the free net item.
                    portLocation.X = dmFreeNetItem.DM_LocationX();
                    portLocation.Y = dmFreeNetItem.DM_LocationY();
                    schPort.SetState_Location(portLocation);
                    // The same electrical-to-IO mapping as in Modify_ChangePortElectrical. Any
                    // type other than input, output or input-output becomes unspecified.
                    if (dmFreeNetItem.DM_Electric() == TPinElectrical.eElectricInput) {
                        schPort.SetState_IOType(TPortIO.ePortInput);
                    } else if (dmFreeNetItem.DM_Electric() == TPinElectrical.eElectricOutput) {
                        schPort.SetState_IOType(TPortIO.ePortOutput);
                    } else if (dmFreeNetItem.DM_Electric() == TPinElectrical.eElectricIO) {
                        schPort.SetState_IOType(TPortIO.ePortBidirectional);
                    } else {
                        schPort.SetState_IOType(TPortIO.ePortUnspecified);
                    }

                    // The port is attached to the document inside the document's modify bracket,
                    // so listeners see the addition as one document change.
                    schDocument.AddContainedObject(schPort);
                    WriteLog("Add Port: Port=" + dmFreeNetItem.DM_Id());
                    BroadcastMessage(schDocument, cMessage_EndModify);
                    return true;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }

            // Reached only through the break above when the factory gave no port.
            return false;
        }

        private bool Add_PinPair(TECO_Mode mode, IPinPair pinPair) {
            if (!TryGetConstraintsECOHandler(out var constraintsECOHandler)) {
                return false;
            }

            string modificationDescription = null;
            // The handler does the work for every mode. This method only turns the returned
            // description into a log line or an error.
            bool add = constraintsECOHandler.HandleAddPinPairCommand(mode, pinPair, ref modificationDescription);
            if (string.IsNullOrEmpty(modificationDescription)) {
                return add;
            }

            if (add) {
                WriteLog(modificationDescription);
            } else {
                // The error is reported under the "Add xSignal" message class.
                Message_Error("Add xSignal", modificationDescription);
            }

            return add;
        }

        private bool Add_ObjectClass(TECO_Mode mode, IObjectClass referenceObjectClass) {
            if (!TryGetConstraintsECOHandler(out var constraintsECOHandler)) {
                return false;
            }

            string modificationDescription = null;
            // Same pattern: an empty or null description is silent, otherwise success is logged
            // and failure is reported.
            bool add = constraintsECOHandler.HandleAddObjectClassCommand(mode, referenceObjectClass, ref modificationDescription);
            if (string.IsNullOrEmpty(modificationDescription)) {
                return add;
            }

            if (add) {
                WriteLog(modificationDescription);
            } else {
                Message_Error("Add Class", modificationDescription);
            }

            return add;
        }

        private bool Add_DifferentialPair(TECO_Mode mode, IDifferentialPair referenceDiffPair) {
            if (!TryGetConstraintsECOHandler(out var constraintsECOHandler)) {
                return false;
            }

            string modificationDescription = null;
            // Differential pairs follow the same description-driven logging.
            bool add = constraintsECOHandler.HandleAddDifferentialPairCommand(mode, referenceDiffPair, ref modificationDescription);
            if (string.IsNullOrEmpty(modificationDescription)) {
                return add;
            }

            if (add) {
                WriteLog(modificationDescription);
            } else {
                Message_Error("Add Differential Pair", modificationDescription);
            }

            return add;
        }

        private bool Add_Rule(TECO_Mode mode, IRule rule) {
            if (!TryGetConstraintsECOHandler(out var constraintsECOHandler)) {
                return false;
            }

            // The clearance keep-out rule is let through even when the constraint manager would
            // not support it.
            if (!IsClearanceKeepOutRule(rule) && !rule.IsSupportedByConstraintManager()) {
                Message_Error_UnsupportedRuleKind("Add Rule");
                return false;
            }

            string modificationDescription = null;
            // The rule goes to the constraint handler as given, and its description decides
            // logging as in the other Add handlers.
            bool add = constraintsECOHandler.HandleAddRuleCommand(mode, rule, ref modificationDescription);
            if (string.IsNullOrEmpty(modificationDescription)) {
                return add;
            }

            if (add) {
                WriteLog(modificationDescription);
            } else {
                Message_Error("Add Rule", modificationDescription);
            }

            return add;
        }

        private static bool IsClearanceKeepOutRule(IRule rule) {
            // Both the clearance kind and the exact, case-sensitive name "Clearance_KeepOut" are
            // needed. A clearance rule with any other name is not treated as keep-out.
            return rule.DM_RuleKind() == (int)RT_PCB.TRuleKind.eRule_Clearance &&
                   string.Equals(rule.DM_RuleName(), "Clearance_KeepOut");
        }

        private bool Add_ConstraintManagerData(TECO_Mode mode, IConstraintManagerData referenceObject) {
            string modificationDescription = null;
            if (!TryGetConstraintsECOHandler(out var constraintsECOHandler)) {
                return false;
            }

            // Same pattern as the other Add handlers. The handler's description drives logging.
            bool add = constraintsECOHandler.HandleAddConstraintManagerDataCommand(mode, referenceObject, ref modificationDescription);
            if (string.IsNullOrEmpty(modificationDescription)) {
                return add;
            }

            if (add) {
                WriteLog(modificationDescription);
            } else {
                Message_Error("Add Constraint Manager Data", modificationDescription);
            }

            return add;
        }

        #endregion

        #region Remove

        private bool Remove_Port(TECO_Mode mode, IDMObject objectToRemove) {
            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    return true;
                case TECO_Mode.eECO_PerformAction:
                    if (!(objectToRemove is INetItem dmFreeNetItem)) {
                        return false;
                    }

                    // The schematic port is resolved first, because the data-model item alone
                    // cannot be unregistered.
                    if (!DataModelSupports(dmFreeNetItem, out ISchPort schPort)) {
                        return false;
                    }

                    // Ports that are not directly on a document, for example inside some other
                    // container, are not removed.
                    if (!(schPort.GetState_Container() is ISchDocument schDocument)) {
                        return false;
                    }

                    // The port is unregistered and recorded as removed, so later additions in this
                    // ECO can find it.
                    schDocument.I_UnRegisterFromDocument(schPort);
                    // Only the data-model item is recorded. Net, pin and schematic object are
                    // null, so FindDestroyedObjectByPin never matches a port.
                    RememberDestroyedObject(dmFreeNetItem, null, null, null);
                    WriteLog("Remove Port: Port=" + dmFreeNetItem.DM_Id());
                    return true;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Remove_PinPair(TECO_Mode mode, IPinPair pinPair) {
            // Short-circuit: no handler means false, otherwise the handler's answer is returned as
            // is, with no logging here.
            return TryGetConstraintsECOHandler(out var constraintsECOHandler) &&
                   constraintsECOHandler.HandleRemovePinPairCommand(mode, pinPair);
        }

        private bool Remove_ObjectClass(TECO_Mode mode, IObjectClass objectToRemove) {
            return TryGetConstraintsECOHandler(out var constraintsECOHandler) &&
                   constraintsECOHandler.HandleRemoveObjectClassCommand(mode, objectToRemove);
        }

        private bool Remove_DifferentialPair(TECO_Mode mode, IDifferentialPair referenceDiffPair) {
            return TryGetConstraintsECOHandler(out var constraintsECOHandler) &&
                   constraintsECOHandler.HandleRemoveDifferentialPairCommand(mode, referenceDiffPair);
        }

        private bool Remove_Rule(TECO_Mode mode, IRule rule) {
            if (!TryGetConstraintsECOHandler(out var constraintsECOHandler)) {
                return false;
            }

            // Unsupported rules are rejected with an error before the handler sees them, in every
            // mode.
            if (!rule.IsSupportedByConstraintManager()) {
                Message_Error_UnsupportedRuleKind("Remove Rule");
                return false;
            }

            string modificationDescription = null;
            // As in Add_Rule, the description decides between a log line and an error.
            bool remove = constraintsECOHandler.HandleRemoveRuleCommand(mode, rule, ref modificationDescription);
            if (string.IsNullOrEmpty(modificationDescription)) {
                return remove;
            }

            if (remove) {
                WriteLog(modificationDescription);
            } else {
                Message_Error("Remove Rule", modificationDescription);
            }

            return remove;
        }

        private bool Remove_ConstraintManagerData(TECO_Mode mode, IConstraintManagerData dataToRemove) {
            string modificationDescription = null;
            if (!TryGetConstraintsECOHandler(out var constraintsECOHandler)) {
                return false;
            }

            // Same description-driven logging as the other constraint handlers.
            bool remove = constraintsECOHandler.HandleRemoveConstraintManagerDataCommand(mode, dataToRemove, ref modificationDescription);
            if (string.IsNullOrEmpty(modificationDescription)) {
                return remove;
            }

            if (remove) {
                WriteLog(modificationDescription);
            } else {
                Message_Error("Remove Constraint Manager Data", modificationDescription);
            }

            return remove;
        }

        #endregion

        private IParameterSet GetParameterSetOnNet(INet net) {
            IParameterSet parameterSet = null;
            var count = net.DM_DirectiveCount();
            for (int i = 0; i < count; i++) {
                // The first directive that maps to a parameter set wins. When none does, the last
                // failed lookup leaves parameterSet null, and that is returned.
                if (DataModelSupports(net.DM_Directives(i), out parameterSet)) {
                    return parameterSet;
                }
            }

            return parameterSet;
        }

        /// <summary>
        /// Pin numbers are compared ignoring case. The first match wins, and null means no match.
        /// </summary>
        private static INetItem FindMatchingDMPin(IPart part, INetItem pin) {
            int count = part.DM_PinCount();
            for (int pinIndex = 0; pinIndex < count; pinIndex++) {
                // Pins are scanned in index order, and the pin number, not the pin name, is the
                // key.
                if (pin.DM_PinNumber().EqualsIgnoreCase(part.DM_Pins(pinIndex).DM_PinNumber())) {
                    return part.DM_Pins(pinIndex);
                }
            }

            return null;
        }

        private ISchPin? FindMatchingPin(IPart part, INetItem pin) {
            ISchPin result = null;
            int count = part.DM_PinCount();
            for (int pinIndex = 0; pinIndex < count; pinIndex++) {
                if (pin.DM_PinNumber().EqualsIgnoreCase(part.DM_Pins(pinIndex).DM_PinNumber())) {
                    // The loop stops at the first pin with a matching number even if it fails to
                    // map. A later pin with the same number is not tried, and null is returned.
                    DataModelSupports(part.DM_Pins(pinIndex), out result);
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Finds a no-ERC marker between the pin's location and a point past its outer end. The end
        /// point uses the same pin length + 3000000 offset as MoveParameterSet. The search
        /// container is the pin's grandparent, normally the document.
        /// </summary>
        private INoERC? FindNoERC(INetItem pin) {
            if (!DataModelSupports(pin, out Rt_Schematic.ISch_Pin? rtPin)) {
                return null;
            }

            // The search container is two levels up from the pin. A null there means the pin is
            // not placed in a document hierarchy, and no search is made.
            ISch_BasicContainer container = rtPin.GetState_SchBasicContainer().GetState_SchBasicContainer();
            if (container is null) {
                return null;
            }

            ISch_Iterator iterator = container.SchIterator_Create();
            // The iterator is filtered to no-ERC objects first and to the search area below.
            TObjectSet noERCObjectSet = new TObjectSet(TObjectId.eNoERC);
            iterator.AddFilter_ObjectSet(ref noERCObjectSet);

            TLocation location = rtPin.GetState_Location();
            // The end point is moved outward along the pin's orientation. Example: a pin at (1000,
            // 0) with rotation 0 and length L gives an end point at (1000 + L + 3000000, 0).
            if (rtPin.GetState_Orientation() == TRotationBy90.eRotate0) {
                location.X = location.X + rtPin.GetState_PinLength() + 3000000;
            } else if (rtPin.GetState_Orientation() == TRotationBy90.eRotate90) {
                location.Y = location.Y + rtPin.GetState_PinLength() + 3000000;
            } else if (rtPin.GetState_Orientation() == TRotationBy90.eRotate180) {
                location.X = location.X - rtPin.GetState_PinLength() - 3000000;
            } else {
                location.Y = location.Y - rtPin.GetState_PinLength() - 3000000;
            }

            // The area runs from the pin's own location to the end point computed above, so it
            // covers the pin and the space past its outer end.
            iterator.AddFilter_Area(rtPin.GetState_Location().X, rtPin.GetState_Location().Y,
                location.X,
                location.Y);
            // Only the first no-ERC found in the area is returned. Others in the same area are
            // ignored.
            INoERC noERC = iterator.FirstSchObject() as INoERC;
            // The iterator is destroyed by the container that created it, after the first object
            // has been read.
            container.SchIterator_Destroy(ref iterator);
            return noERC;
        }

        private static void FindNetLabel(IPart part, INetItem pin, ref INetItem netLabel) {
            var dmPin = FindMatchingDMPin(part, pin);
            // Only the sub-part that owns the matching pin contributes. For other sub-parts,
            // netLabel keeps whatever it already held.
            if (dmPin is null || dmPin.DM_PartID() != part.DM_PartID()) {
                return;
            }

            var net = dmPin.DM_OwnerNetLogical();
            var count = net.DM_NetLabelCount();
            for (int netLabelIndex = 0; netLabelIndex < count; netLabelIndex++) {
                var netLabelCandidate = net.DM_NetLabels(netLabelIndex);
                // The first label in the pin's subnet wins. If none matches, netLabel is not
                // written.
                if (netLabelCandidate.DM_NetIndex_SubNet() == dmPin.DM_NetIndex_SubNet()) {
                    netLabel = netLabelCandidate;
                    break;
                }
            }
        }

        private void FindParameterSet(IPart part, INetItem pin, ref IParameterSet parameterSet) {
            var dmPin = FindMatchingDMPin(part, pin);
            // As in FindNetLabel, only the owning sub-part is used.
            if (dmPin is null || dmPin.DM_PartID() != part.DM_PartID()) {
                return;
            }

            var net = dmPin.DM_OwnerNetLogical();
            // Unlike FindNetLabel, a found pin always overwrites parameterSet, with null when the
            // net has no parameter-set directive.
            parameterSet = GetParameterSetOnNet(net);
        }

        private bool AddMember_ParameterToObject(TECO_Mode mode,
            IParameter parameter,
            IDMObject? referenceParent,
            IDMObject targetParent) {
            bool anyModification = false;
            IBasicContainer parameterOwner;
            IImplementation implementation = null;
            // Check-support returns before the owner is resolved, so any parameter is accepted at
            // that stage.
            if (mode == TECO_Mode.eECO_CheckSupportForAction) {
                return true;
            }

            // The parameter owner depends on the target. A document uses this document. A net uses
            // its parameter-set directive. Otherwise the owner is the schematic object, or, if the
            // target is an implementation, that implementation's component.
            if (targetParent is IDocument) {
                parameterOwner = DocumentObject();
            } else if (targetParent is INet targetNetParent) {
                parameterOwner = GetParameterSetOnNet(targetNetParent);
            } else if (!DataModelSupports(targetParent, out parameterOwner) &&
                       DataModelSupports(targetParent, out implementation)) {
                parameterOwner = implementation.GetState_Container();
            }

            if (parameterOwner is null) {
                return false;
            }

            if (implementation is not null) {
                // A parameter that already exists, matched by name, is not added again. Both
                // Validate and Perform then report false.
                if (implementation.GetState_ParameterByName(parameter.DM_Name()) is not null) {
                    return false;
                }
            } else {
                if (parameterOwner.GetState_ParameterByName(parameter.DM_Name()) is not null) {
                    return false;
                }
            }

            // Validation passes once an owner exists and the parameter is not already present.
            // Nothing is written in that mode.
            if (mode == TECO_Mode.eECO_ValidateAction) {
                return true;
            }

            // Document-level parameters are added without the modify and ECO begin/end broadcasts.
            // Other owners receive them nested: BeginModify, then ECOBegin, and in reverse order
            // at the end.
            if (!(parameterOwner is ISchDocument)) {
                BroadcastMessage(parameterOwner, cMessage_BeginModify);
                BroadcastMessage(IntPtr.Zero, cMessage_ECOBegin);
            }

            // On a component, a name that matches a virtual parameter, such as Description or a
            // model type, sets that state and creates no schematic parameter. Its current DM_Value
            // is used.
            if (parameterOwner is ISchComponent component) {
                anyModification = UpdateVirtualParameter(component, parameter, parameterOwner, updateParameterOptions: null, useNewValue: false);
            }

            if (!anyModification) {
                // The data-model kind is turned into a schematic kind through the map, indexed by
                // the kind's integer value.
                var schNewParameter = parameterOwner.AddParameter(
                    cWorkspaceToSchematicParameterKindMap[(int)parameter.DM_Kind()],
                    parameter.DM_Name(),
                    parameter.DM_Value());
                if (schNewParameter != null) {
                    // Visibility is inverted into the hidden flag. A visible parameter is stored
                    // with IsHidden false.
                    schNewParameter.SetState_IsHidden(!parameter.DM_Visible());
                    anyModification = true;
                    string message;
                    // Parameters added through an implementation are logged with the model name
                    // and type. All others are logged with the owner's object type and text.
                    if (implementation is not null) {
                        message =
                            $"Model of component {parameterOwner.GetState_Text()} {implementation.GetState_ModelName()}:{implementation.GetState_ModelType()}";
                    } else {
                        message = Rt_Schematic.Consts.cStringForObjectId[parameterOwner.GetState_ObjectId()] +
                                  " " + parameterOwner.GetState_Text();
                    }

                    WriteLog(
                        $"Added Parameter {schNewParameter.GetState_Name()}={schNewParameter.GetState_Text()} to {message}");
                }
            }

            // The closing messages mirror the opening ones in reverse order, ECOEnd and then
            // EndModify, and are skipped for documents just as the opening ones were.
            if (!(parameterOwner is ISchDocument)) {
                BroadcastMessage(IntPtr.Zero, cMessage_ECOEnd);
                BroadcastMessage(parameterOwner, cMessage_EndModify);
            }

            return anyModification;
        }

        private bool RemoveMember_Parameter(TECO_Mode mode, IDMObject memberObject, IDMObject parentObject) {
            bool RemoveMember_Parameter_Perform(IParameter parameter) {
                if (parameter is null) {
                    return false;
                }

                // A parameter on a variant alternate is removed from its variation, not from the
                // schematic.
                if (IsAlternateParameter(cMessageClass_RemoveParameter,
                    parameter,
                    out var variantName,
                    out var variationUniqueID)) {
                    // For an alternate, the variation is removed by its index in the component
                    // variation. The schematic is not touched.
                    var found = FindParameterVariation(cMessageClass_RemoveParameter,
                        parameter.DM_Name(),
                        variantName,
                        variationUniqueID,
                        out var componentVariation,
                        out _,
                        out var variationIndex);
                    if (found) {
                        componentVariation.DM_RemoveParameterVariation(variationIndex);
                    }

                    return found;
                }

                // A non-alternate parameter must map to a schematic parameter, directly or by name
                // on its owning component.
                var schParameter = GetSchObjectFromParameter(parameter);
                var parameterOwner = schParameter != null ? schParameter.GetState_Container() : null;
                if (parameterOwner == null) {
                    return false;
                }

                // The log line is written before the removal, while the parameter's name and text
                // can still be read.
                LogECO("Removed Parameter {0}:{1} from {2} {3}", schParameter!.GetState_Name(),
                    schParameter.GetState_Text(),
                    Rt_Schematic.Consts.cStringForObjectId[parameterOwner!.GetState_ObjectId()],
                    parameterOwner!.GetState_Text());

                // As in AddMember_ParameterToObject, only owners that are not documents get the
                // Begin/ECOBegin ... ECOEnd/End messages.
                if (!(parameterOwner is ISchDocument)) {
                    BroadcastMessage(parameterOwner, cMessage_BeginModify);
                    BroadcastMessage(IntPtr.Zero, cMessage_ECOBegin);
                }

                parameterOwner.RemoveParameter(schParameter);
                if (!(parameterOwner is ISchDocument)) {
                    BroadcastMessage(IntPtr.Zero, cMessage_ECOEnd);
                    BroadcastMessage(parameterOwner, cMessage_EndModify);
                }

                return true;
            }

            bool RemoveMember_Parameter_Validate(IParameter parameter) {
                if (parameter is null) {
                    Message_Error(cMessageClass_RemoveParameter, "Parameter is not available");
                    return false;
                }

                // Alternate parameters are valid when their variation entry exists. The
                // virtual-parameter test below does not apply to them.
                if (IsAlternateParameter(cMessageClass_RemoveParameter,
                    parameter,
                    out var variantName,
                    out var variationUniqueID)) {
                    var found = FindParameterVariation(cMessageClass_RemoveParameter,
                        parameter.DM_Name(),
                        variantName,
                        variationUniqueID,
                        out _,
                        out _,
                        out _);
                    return found;
                }

                // Virtual (system) parameters are rejected at validation, but Perform does not
                // check this again.
                if (parameter.DM_IsVirtual()) {
                    Message_Error(cMessageClass_RemoveParameter, "Can't remove system parameter");
                    return false;
                }

                // An error is reported when the schematic parameter cannot be found, so the
                // failure shows in the messages with a reason.
                var result = GetSchObjectFromParameter(parameter) != null;
                if (!result) {
                    Message_Error(cMessageClass_RemoveParameter, "Schematic parameter is not available");
                }

                return result;
            }

            switch (mode) {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_ValidateAction:
                    // memberObject is cast to IParameter, so a member of any other type throws
                    // instead of returning false.
                    return RemoveMember_Parameter_Validate((IParameter)memberObject);
                case TECO_Mode.eECO_PerformAction:
                    return RemoveMember_Parameter_Perform((IParameter)memberObject);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool AddMember_PinToNet(TECO_Mode mode, INetItem referencePin, IDMObject referenceParent,
            INet targetNet) {
            // The target pin is found in the target net's document by the reference part's basic
            // unique id and the pin number.
            var targetPin = GetTargetPinFromReferencePin(referencePin, targetNet);
            if (targetPin == null) {
                return false;
            }

            // Passing null means no removed label is given, and AddPinToNet may still find one
            // among the objects removed earlier.
            return AddPinToNet(mode, targetPin, targetNet, null);
        }

        private bool RemoveMember_PinFromNet(TECO_Mode mode, IDMObject memberObject, IDMObject parentObject) {
            ISchNetLabel removedSchNetLabel = null;
            // The parent must be a net in every mode, check-support included, before anything else
            // is tried.
            if (!(parentObject is INet parentNet)) {
                return false;
            }

            bool anyModification = false;
            // A member that is not a net item leaves the result false.
            if (memberObject is INetItem pin) {
                anyModification = RemovePinFromNet(mode, pin, parentNet, ref removedSchNetLabel);
            }

            return anyModification;
        }

        private bool AddMember_ImplementationToComponent(TECO_Mode mode,
            IDMObject referenceMember,
            IDMObject referenceParent,
            IDMObject targetParent) {
            // Check and validate both accept unconditionally. Only perform resolves the objects.
            bool isCheckOrValidate = mode == TECO_Mode.eECO_CheckSupportForAction || mode == TECO_Mode.eECO_ValidateAction;
            if (isCheckOrValidate) {
                return true;
            }

            // The reference implementation must map to a schematic implementation, because it is
            // the source of the copy.
            if (!DataModelSupports(referenceMember, out IImplementation referenceImplementation)) {
                return false;
            }

            ISchComponent targetComponent;
            // A part target resolves directly. A component-variation target resolves to the
            // alternate component in the project's "Variants" library.
            if (targetParent is IPart) {
                if (!DataModelSupports(targetParent, out targetComponent)) {
                    return false;
                }
            } else if (targetParent is IComponentVariation componentVariation) {
                var project = FindProject();
                if (project is null) {
                    return false;
                }
                
                var schLib = GetVariantSchLibrary(project.DM_ProjectFullPath() + "Variants");
                if (schLib == null) {
                    return false;
                }
                targetComponent = GetSchComponentFromLibraryLink(schLib, componentVariation.DM_AlternateLibraryLink());
                if (targetComponent == null) {
                    return false;
                }

                // The implementation already exists on the variant alternate, so adding it counts
                // as done.
                if (FindImplementation(targetComponent, referenceImplementation.GetState_ModelName()) is not null) {
                    return true;
                }
            } else {
                return false;
            }
            
            BroadcastMessage(targetComponent, cMessage_BeginModify);
            // The reference's container is cast to a component. It is used only for the document
            // and library checks below.
            ISchComponent referenceComponent = (ISchComponent)referenceImplementation.GetState_Container();
            // An empty implementation is added first. The copy then fills it from the reference.
            IImplementation newImplementation = targetComponent.AddImplementation();
            // The copy is made with the original link dropped, so the new implementation does not
            // stay tied to the reference object.
            referenceImplementation.I_CopyTo_ForgetOriginal(newImplementation);
            ISchDocument schDocument;
            if (referenceComponent != null) {
                // The reference's document is preferred. The target's document is used only when
                // the reference has none.
                schDocument = referenceComponent.GetOwnerDocumentExt() ?? targetComponent.GetOwnerDocumentExt();
            } else {
                schDocument = null;
            }

            // In a library context the implementation is locked only when the reference is the
            // same integrated-library component, matched by library name and lib reference,
            // ignoring case.
            if (schDocument is null || schDocument!.GetState_ObjectId() == TObjectId.eSchLib) {
                // All four conditions must hold: the reference is integrated, and its library name
                // and lib reference match the target's, ignoring case.
                if (referenceComponent is not null && referenceComponent.IsIntegratedComponent() &&
                    referenceComponent.GetState_SourceLibraryName().EqualsIgnoreCase(targetComponent.GetState_SourceLibraryName()) &&
                    referenceComponent.GetState_LibReference().EqualsIgnoreCase(targetComponent.GetState_LibReference())) {
                    newImplementation.LockImplementation();
                }
            }

            BroadcastMessage(targetComponent, cMessage_EndModify);
            return true;
        }

        private bool RemoveMember_Implementation(TECO_Mode mode, IDMObject memberObject, IDMObject parentObject) {
            // Check and validate accept unconditionally. Only perform resolves the component and
            // the implementation.
            bool isCheckOrValidate = mode == TECO_Mode.eECO_CheckSupportForAction || mode == TECO_Mode.eECO_ValidateAction;
            if (isCheckOrValidate) {
                return true;
            }

            ISchComponent component;
            // The owning component is found the same way as in
            // AddMember_ImplementationToComponent: directly for a part, or through the Variants
            // library for a component variation.
            if (parentObject is IPart) {
                if (!DataModelSupports(parentObject, out component)) {
                    return false;
                }
            } else if (parentObject is IComponentVariation componentVariation) {
                var project = FindProject();
                if (project is null) {
                    return false;
                }
                
                var schLib = GetVariantSchLibrary(project.DM_ProjectFullPath() + "Variants");
                if (schLib == null) {
                    return false;
                }
                
                component = GetSchComponentFromLibraryLink(schLib, componentVariation.DM_AlternateLibraryLink());
                if (component == null) {
                    return false;
                }
            } else {
                return false;
            }

            IImplementation impl;
            if (!DataModelSupports(memberObject, out impl)) {
                // A member with no schematic handle is looked up on the component by model name.
                if (memberObject is IComponentImplementation componentImplementation) {
                    impl = component.GetState_ImplementationByModelName(componentImplementation.DM_ModelName());
                    if (impl == null) {
                        // NOTE: if the implementation is already missing, let's assume that this will be handled by another command and move on
                        return true;
                    }
                } else {
                    return false;
                }
            }

            BroadcastMessage(component, cMessage_BeginModify);
            // The implementation is removed inside the component's modify bracket.
            component.RemoveImplementation(impl);
            BroadcastMessage(component, cMessage_EndModify);
            return true;
        }

        private bool AddMember_Component(TECO_Mode mode,
            IDMObject referenceMember,
            IDMObject referenceParent,
            IDMObject targetParent) {
            // Adding or removing components, and pins on components, is not handled here. Only
            // Check accepts it, so Validate and Perform return false.
            return mode == TECO_Mode.eECO_CheckSupportForAction;
        }

        private bool RemoveMember_Component(TECO_Mode mode, IDMObject memberObject, IDMObject parentObject) {
            // Only check-support answers true, so validate and perform decline component removal.
            return mode == TECO_Mode.eECO_CheckSupportForAction;
        }

        #region AddMemberToObject

        private bool AddMember_ObjectClass(TECO_Mode mode,
            IDMObject referenceMember,
            IObjectClass referenceParent,
            IObjectClass targetParent) {
            if (!TryGetConstraintsECOHandler(out var constraintsECOHandler)) {
                return false;
            }

            string modificationDescription = null;
            // The handler fills the description. Logging below uses LogECO, not WriteLog as most
            // other handlers here do.
            bool add = constraintsECOHandler.HandleAddMemberObjectClassCommand(mode,
                referenceMember,
                referenceParent,
                targetParent,
                ref modificationDescription);
            if (string.IsNullOrEmpty(modificationDescription)) {
                return add;
            }

            if (add) {
                LogECO(modificationDescription);
            } else {
                Message_Error("Add Class Member", modificationDescription);
            }

            return add;
        }

        private bool AddMember_PinToComponent(TECO_Mode mode,
            IDMObject referenceMember,
            IDMObject referenceParent,
            IDMObject targetParent) {
            // Check-support alone is accepted. Validate and perform return false.
            return mode == TECO_Mode.eECO_CheckSupportForAction;
        }

        #endregion

        #region RemoveMemberFromObject

        private bool RemoveMember_PinFromComponent(TECO_Mode mode, IDMObject memberObject, IDMObject parentObject) {
            // Same as AddMember_PinToComponent: only check-support answers true.
            return mode == TECO_Mode.eECO_CheckSupportForAction;
        }

        private bool RemoveMember_ObjectClass(TECO_Mode mode, IDMObject memberObject, IObjectClass parentObject) {
            // Short-circuit: without a handler, removal returns false. The handler's answer is
            // passed on unchanged, with no log line.
            return TryGetConstraintsECOHandler(out var constraintsECOHandler) &&
                   constraintsECOHandler.HandleRemoveMemberObjectClassCommand(mode, memberObject, parentObject);
        }

        #endregion

        private bool UpdatePartFromReference_Symbol(ISchComponent partToChange,
            ISchComponent referencePart,
            bool updateComponentKind,
            IUpdateParameterOptions updateParameterOptions) {
            if (partToChange is null) {
                return false;
            }

            if (referencePart is null) {
                return false;
            }

            // The symbol swap and its result come from the component's own update method. This
            // method only adds the null checks and the log.
            var anyModification =
                partToChange.UpdatePartFromReferenceSymbol(referencePart, updateComponentKind, updateParameterOptions);

            // The log line is written whenever the component has a document, even if nothing
            // changed.
            var schDocument = partToChange.GetOwnerDocumentExt();
            if (schDocument is not null) {
                WriteLog($"Replace Symbol from {partToChange.GetState_Designator().GetState_Text()} {partToChange.GetState_LibReference()} " +
                         $"in {schDocument.GetState_DocumentName()} " +
                         $"with {referencePart.GetState_LibReference()} from {referencePart.GetState_SourceLibraryName()}");
            }

            return anyModification;
        }

        /// <summary>
        /// At most one PCB footprint model is marked current. The old one is cleared and the new
        /// one is added if it is missing. An empty old or new name still results in a lookup.
        /// </summary>
        private static void UpdateComponentFootprint(ISchComponent schComponent, string newFootprint, string oldFootprint) {
            IImplementation footprintImplementation =
                schComponent.GetState_ImplementationByModelNameAndType(oldFootprint, "PCBLIB");
            if (footprintImplementation != null) {
                footprintImplementation.SetState_IsCurrent(false);
            }

            footprintImplementation = schComponent.GetState_ImplementationByModelNameAndType(newFootprint, "PCBLIB");
            if (footprintImplementation == null) {
                // A missing footprint is added with an empty third argument, then made current.
                footprintImplementation = schComponent.AddImplementation(newFootprint, "PCBLIB", string.Empty);
            }

            if (footprintImplementation != null) {
                footprintImplementation.SetState_IsCurrent(true);
            }

            // The component's own check of its current implementations runs last, after both flags
            // have been set.
            schComponent.ValidateImplementationsCurrentState();
        }

        private bool UpdateImplementation(IImplementation implementation, IImplementation referenceImplementation) {
            if (implementation is null) {
                return false;
            }

            if (referenceImplementation is null) {
                return false;
            }

            // Both implementations must sit on components, because the lock test and the rebuild
            // below need component state.
            if (implementation.GetState_Container() is not ISchComponent schComponent) {
                return false;
            }

            if (referenceImplementation.GetState_Container() is not ISchComponent schReferenceComponent) {
                return false;
            }

            BroadcastMessage(schComponent, cMessage_BeginModify);
            // The reference's document is preferred, and the target's document is used when the
            // reference has none. A null or library document allows the lock test.
            var schDocument = schReferenceComponent.GetOwnerDocumentExt() ?? schComponent.GetOwnerDocumentExt();
            if (schDocument is null || schDocument!.GetState_ObjectId() == TObjectId.eSchLib) {
                // Here it is the reference implementation that is locked, under the same
                // integrated-component match as in AddMember_ImplementationToComponent.
                if (schReferenceComponent.IsIntegratedComponent() &&
                    schReferenceComponent.GetState_SourceLibraryName().EqualsIgnoreCase(schComponent.GetState_SourceLibraryName()) &&
                    schReferenceComponent.GetState_LibReference().EqualsIgnoreCase(schComponent.GetState_LibReference())) {
                    referenceImplementation.LockImplementation();
                }
            }

            // The implementation's document filter results are marked stale once per ECO, and
            // refreshed later in one pass.
            InvalidateFilterResultSet(implementation);

            // The current flag is kept, because copying from the reference would otherwise
            // overwrite it.
            var isCurrent = implementation.GetState_IsCurrent();
            referenceImplementation.I_CopyTo_ForgetOriginal(implementation);
            implementation.SetState_IsCurrent(isCurrent);
            // The component's current-implementation list is rebuilt from the flags after the
            // copy.
            schComponent.RebuildCurrentImplementationsList();
            BroadcastMessage(schComponent, cMessage_EndModify);

            return true;
        }

        private bool UpdateSheetSymbol(IDMObject objectToChange, IDMObject? referenceObject) {
            if (!(objectToChange is ISheetSymbol dmTargetSheetSymbol)) {
                return false;
            }

            if (!(referenceObject is ISheetSymbol dmReferenceSheetSymbol)) {
                return false;
            }

            var dmDocument = dmTargetSheetSymbol.DM_OwnerDocument();
            if (dmDocument is null) {
                return false;
            }

            if (!DataModelSupports(dmTargetSheetSymbol, out ISchSheetSymbol schTargetSheetSymbol)) {
                return false;
            }
            
            bool anyModification;
            BroadcastMessage(schTargetSheetSymbol, cMessage_BeginModify);
            // A target with a revision GUID is treated as managed and updated from the reference's
            // vault and revision GUIDs. Any other target gets the unmanaged update.
            if (!string.IsNullOrEmpty(dmTargetSheetSymbol.DM_RevisionGUID())) {
                anyModification = SheetSymbolUtils.UpdateSheetSymbolFromVault(schTargetSheetSymbol,
                                            dmReferenceSheetSymbol.DM_VaultGUID(), dmReferenceSheetSymbol.DM_RevisionGUID());
            } else {
                // The unmanaged path needs the runtime sheet-symbol interface, so the schematic
                // symbol is cast to it.
                anyModification = SheetSymbolUtils.UpdateUnmanagedSheetSymbol((ISch_SheetSymbol)schTargetSheetSymbol, dmReferenceSheetSymbol);
            }

            // EndModify is sent only when something changed. Otherwise CancelModify closes the
            // modify bracket without committing.
            if (anyModification) {
                BroadcastMessage(schTargetSheetSymbol, cMessage_EndModify);
                WriteLog($"Update Managed Sheet {dmTargetSheetSymbol.DM_LogicalDesignator()} " +
                         $"From {dmTargetSheetSymbol.DM_DesignItemID()}[{dmTargetSheetSymbol.DM_SheetSymbolFileName()}] " +
                         $"To {dmReferenceSheetSymbol.DM_DesignItemID()}[{dmReferenceSheetSymbol.DM_SheetSymbolFileName()}] in {dmDocument.DM_FileName()}");
            } else {
                BroadcastMessage(schTargetSheetSymbol, cMessage_CancelModify);
            }
            
            return anyModification;
        }

        private bool UpdatePartFromVault(IDMObject objectToChange,
            IDMObject? referenceObject,
            IUpdateParameterOptions updateParameterOptions = null) {
            // The target and the reference must both be IPart and IPartProperties. Any mismatch
            // returns false before anything is loaded.
            if (!(objectToChange is IPart dmPartTarget)) {
                return false;
            }

            if (!(referenceObject is IPart dmPartReference)) {
                return false;
            }

            if (!(objectToChange is IPartProperties dmPartTargetProperties)) {
                return false;
            }

            if (!(referenceObject is IPartProperties dmPartReferenceProperties)) {
                return false;
            }

            var dmDocument = dmPartTarget.DM_OwnerDocument();
            if (dmDocument is null) {
                return false;
            }
            
            // The reference component is loaded by GUID from the vault. A missing schematic utils
            // service or load helper gives null, and nothing is copied.
            var referenceComponent = SchematicUtilsImpl?.SaveLoadUtils()
                ?.CreateAndLoadComponent(TLibIdentifierKind.eIdentifierByGUID,
                    dmPartReferenceProperties.DM_VaultGUID(),
                    dmPartReferenceProperties.DM_RevisionGUID(),
                    string.Empty);

            if (referenceComponent is not null) {
                // The loaded component's design item id is replaced by the revision's HRID.
                // GetRevisionHRID gives an empty string when the revision cannot be found.
                referenceComponent.SetState_DesignItemId(GetRevisionHRID(dmPartReferenceProperties.DM_VaultGUID(), dmPartReferenceProperties.DM_RevisionGUID()));
                CheckSelectComponentFootprint(referenceComponent, dmPartReferenceProperties);
            }

            // Inferred parts with a variant suffix go to the alternate path, which applies the
            // loaded component to the variation instead of the schematic part.
            if (CopyPartUniqueIDAndVariantName(dmPartTarget, out _, out var variantName)) {
                return UpdatePartFromVault_Alternate(dmPartTarget, dmPartTargetProperties, variantName,
                    referenceComponent);
            }

            if (!DataModelSupports(dmPartTarget, out ISchComponent schComponent)) {
                return false;
            }

            // The bracket opens before the copy is known to happen. A null reference component
            // ends it below with CancelModify.
            BroadcastMessage(schComponent, cMessage_BeginModify);
            bool anyModification = false;
            if (referenceComponent is not null) {
                // When options ask to override preservation outside update-parameter mode,
                // preservation is switched on for parameter locations, visibility and values. This
                // changes the caller's options object.
                if (updateParameterOptions != null && !updateParameterOptions.GetUpdateParameterMode() &&
                    updateParameterOptions.GetOverridePreserveParameters()) {
                    updateParameterOptions.SetPreserveParameterLocations(true);
                    updateParameterOptions.SetPreserveParameterVisibility(true);
                    updateParameterOptions.SetPreserveAllParameters(true);
                }

                schComponent.UpdatePartFromReferenceFull(referenceComponent, updateParameterOptions,
                    CmdManagerForPartUpdate());
                // The temporary reference component loaded from the vault is destroyed after use.
                referenceComponent.DestroyObject();
                anyModification = true;
            }

            // Only a real copy commits with EndModify. A failed load sends CancelModify and
            // returns false.
            if (anyModification) {
                BroadcastMessage(schComponent, cMessage_EndModify);
            } else {
                BroadcastMessage(schComponent, cMessage_CancelModify);
            }

            if (anyModification) {
                WriteLog($"Update Managed Component {dmPartTarget.DM_LogicalDesignator()} " +
                         $"From {dmPartTargetProperties.DM_DesignItemID()}[{dmPartTarget.DM_Comment()}] " +
                         $"To {dmPartReferenceProperties.DM_DesignItemID()}[{dmPartReference.DM_Comment()}] in {dmDocument.DM_FileName()}");   
            }

            return anyModification;
        }

        private bool UpdatePartFromVault_Alternate(IPart partToChange,
            IPartProperties partToChangeProperties,
            string variantName,
            ISchComponent referenceComponent) {
            // Without a variation unique id, the alternate cannot be found, and false is returned
            // before the project is looked up.
            var variationUniqueID = partToChangeProperties.DM_VariationUniqueID();
            if (String.IsNullOrEmpty(variationUniqueID)) {
                return false;
            }

            var project = FindProject();
            if (project is null) {
                return false;
            }

            var variant = FindProjectVariant(project, variantName);
            if (variant is null) {
                return false;
            }

            var componentVariation = variant.DM_FindComponentVariationByUniqueId(variationUniqueID);
            // Only alternate variations can take a new component. Variations of any other kind
            // return false.
            if (componentVariation is null || componentVariation.DM_VariationKind() != TVariationKind.eVariation_Alternate) {
                return false;
            }

            if (!componentVariation.DM_TryApplyAlternateComponent(referenceComponent, false, true)) {
                return false;
            }

            // Logged with LogECO and format arguments, naming the project file rather than a
            // document.
            LogECO("Update Alternate Component {0} From {1} To {2} in {3}",
                partToChange.DM_LogicalDesignator(),
                partToChangeProperties.DM_DesignItemID(),
                referenceComponent.GetState_DesignItemId(),
                project.DM_ProjectFileName());
            return true;
        }

        private bool IsUpdatePartFromVault(IDMObject objectToChange, IDMObject referenceObject) {
            // Only the reference's GUIDs are tested. The target just has to expose
            // IPartProperties, and its own GUIDs are not read.
            if (!(objectToChange is IPartProperties dmPartProperties)) {
                return false;
            }

            if (!(referenceObject is IPartProperties dmReferenceProperties)) {
                return false;
            }

            return
                !string.IsNullOrEmpty(dmReferenceProperties.DM_VaultGUID()) &&
                !string.IsNullOrEmpty(dmReferenceProperties.DM_RevisionGUID());
        }

        private bool UpdateCurrentImplementation(ISchComponent partToChange, IImplementation referenceImplementation) {
            if (referenceImplementation is null) {
                return false;
            }

            if (partToChange is null) {
                return false;
            }

            var referenceModelType = referenceImplementation.GetState_ModelType();
            var modelName = referenceImplementation.GetState_ModelName();
            // The current model of this type and the model with this name and type are looked up
            // separately. They are compared below to find a no-op.
            var modelToChangeCurrent = partToChange.GetState_ImplementationCurrentByModelType(referenceModelType);
            var modelToChange = partToChange.GetState_ImplementationByModelNameAndType(modelName, referenceModelType);
            // The named model must already exist on the part. This method only switches which
            // model is current and never adds one.
            if (modelToChange is null) {
                return false;
            }

            // The model is already current, so there is nothing to change.
            if (modelToChange == modelToChangeCurrent) {
                return true;
            }

            BroadcastMessage(partToChange, cMessage_BeginModify);
            // Only one model of a type is current: the old one is cleared before the new one is
            // set.
            if (modelToChangeCurrent != null) {
                modelToChangeCurrent.SetState_IsCurrent(false);
            }

            modelToChange.SetState_IsCurrent(true);
            partToChange.RebuildCurrentImplementationsList();
            BroadcastMessage(partToChange, cMessage_EndModify);

            return true;
        }

        /// <summary>
        /// Sets a virtual parameter directly on the component. Names are compared ignoring case.
        /// Model-type names add the implementation if it is missing and make it current; every
        /// matching model type is handled. prev gets the old value; the Comment case leaves it
        /// unchanged.
        /// </summary>
        private bool UpdateVirtualParameterValue(ISchComponent component,
            string name,
            string value,
            ref string prev) {
            // Names are matched in a fixed order, and the first match returns. Example: "library
            // reference" in any case sets the design item id and reports its old value.
            if (name.EqualsIgnoreCase("Description")) {
                prev = component.GetState_ComponentDescription();
                component.SetState_ComponentDescription(value);
                return true;
            }

            if (name.EqualsIgnoreCase("Library Reference")) {
                prev = component.GetState_DesignItemId();
                component.SetState_DesignItemId(value);
                return true;
            }

            if (name.EqualsIgnoreCase("Library Name")) {
                prev = component.GetState_SourceLibraryName();
                component.SetState_SourceLibraryName(value);
                return true;
            }

            if (name.EqualsIgnoreCase("Database Table Name")) {
                prev = component.GetState_DatabaseTableName();
                component.SetState_DatabaseTableName(value);
                return true;
            }

            if (name.EqualsIgnoreCase("Component Kind")) {
                // prev is set before the kind is searched. An unmatched value returns false, with
                // prev already holding the old kind's text.
                prev = RT_Workspace.Consts.cComponentKinds[component.GetState_ComponentKind()];
                // The new kind is found by comparing the value with each kind's display text,
                // ignoring case.
                foreach (KeyValuePair<TComponentKind, string> componentKind in RT_Workspace.Consts.cComponentKinds) {
                    if (componentKind.Value.EqualsIgnoreCase(value)) {
                        component.SetState_ComponentKind(componentKind.Key);
                        return true;
                    }
                }

                return false;
            }

            if (name.EqualsIgnoreCase("Comment")) {
                component.GetState_Comment().SetState_Text(value);
                return true;
            }

            // No model-type manager means no model-type names can match, so everything else is
            // reported as not handled.
            if (ModelTypeManager is null) {
                return false;
            }

            var result = false;
            var modelTypeCount = ModelTypeManager.ModelTypeCount();
            for (int modelTypeIndex = 0; modelTypeIndex < modelTypeCount; modelTypeIndex++) {
                // The parameter name is matched against model-type descriptions, while
                // implementations are looked up by model-type name. Every matching type is
                // updated, not only the first.
                if (name.EqualsIgnoreCase(ModelTypeManager.ModelTypeAt(modelTypeIndex).DescriptionW())) {
                    var currentImp =
                        component.GetState_ImplementationCurrentByModelType(ModelTypeManager.ModelTypeAt(modelTypeIndex)
                            .NameW());
                    var newImp = component.GetState_ImplementationByModelNameAndType(value,
                        ModelTypeManager.ModelTypeAt(modelTypeIndex).NameW());
                    if (newImp is null) {
                        // A missing model is added with the value as both its name and its third
                        // argument, then made current.
                        newImp = component.AddImplementation(value,
                            ModelTypeManager.ModelTypeAt(modelTypeIndex).NameW(), value);
                    }

                    // prev is reset for each matching model type, so it ends with the last type's
                    // old model name, or empty if that type had no current model.
                    prev = string.Empty;
                    if (currentImp is not null) {
                        currentImp.SetState_IsCurrent(false);
                        prev = currentImp.GetState_ModelName();
                    }

                    newImp.SetState_IsCurrent(true);
                    component.RebuildCurrentImplementationsList();
                    result = true;
                }
            }

            return result;
        }

        private bool UpdateVirtualParameter(ISchComponent component,
            IParameter parameter,
            IBasicContainer parameterOwner,
            IUpdateParameterOptions? updateParameterOptions,
            bool useNewValue) {
            string? prev = null;
            // The bracket is sent whether or not the name matches a virtual parameter.
            BroadcastMessage(component, cMessage_BeginModify);
            // Modify_ParameterValue passes useNewValue true, and AddMember_ParameterToObject
            // passes false to apply the existing value.
            var value = useNewValue ? parameter.DM_NewValue() : parameter.DM_Value();
            var anyModification = UpdateVirtualParameterValue(component, parameter.DM_Name(), value, ref prev);
            if (anyModification) {
                WriteLog($"Change Component Parameter {parameter.DM_Name()} in {parameterOwner.GetState_Text()} " +
                         $"Old={prev} " +
                         $"New={parameter.DM_NewValue()}");
                // When the library reference really changed, the component is reloaded from the
                // library. A comment that simply repeated the old reference is updated to follow
                // the new one.
                if (parameter.DM_Name().EqualsIgnoreCase("Library Reference")) {
                    // The reload runs only when the design item id really changed from prev,
                    // ignoring case. Re-applying the same reference does not reload.
                    if (!component.GetState_DesignItemId().EqualsIgnoreCase(prev)) {
                        component.UpdateComponentFromLibrary(prev, true, updateParameterOptions);
                        if (component.GetState_Comment().GetState_Text().EqualsIgnoreCase(prev)) {
                            component.GetState_Comment().SetState_Text(component.GetState_DesignItemId());
                        }
                    }
                }
            }

            BroadcastMessage(component, cMessage_EndModify);
            return anyModification;
        }

        /// <summary>
        /// Resolves a parameter either directly to a schematic parameter, or through its original
        /// owner when that owner is a component. In the second case schParameter can be null when
        /// the component has no parameter of that name, but the method still returns true.
        /// </summary>
        private bool GetOwnerObjectsFromParameter(IParameter? parameter,
            ref ISchParameter schParameter,
            ref IBasicContainer parameterOwner,
            ref ISchComponent component) {
            // All three outs are reset first, so every false return leaves them null.
            schParameter = null;
            parameterOwner = null;
            component = null;
            if (parameter == null) {
                return false;
            }

            // A direct mapping wins. The container becomes the owner, and it becomes the component
            // too when it is one.
            if (DataModelSupports(parameter, out schParameter)) {
                parameterOwner = schParameter.GetState_Container();
                component = parameterOwner as ISchComponent;
                return true;
            }

            if (parameter.DM_OriginalOwner() == null) {
                return false;
            }

            // The bool result is ignored. parameterOwner is null or the mapped container, and only
            // a component owner is accepted below.
            DataModelSupports(parameter.DM_OriginalOwner(), out parameterOwner);
            if (parameterOwner is ISchComponent doSchComponent) {
                component = doSchComponent;
                schParameter = component.GetState_ParameterByName(parameter.DM_Name());
                return true;
            }

            // An owner that maps but is not a component is discarded, so a false return never
            // leaves a half-filled result.
            parameterOwner = null;
            return false;
        }

        private ISchParameter? GetSchObjectFromParameter(IParameter? dmParameter) {
            if (dmParameter == null) {
                return null;
            }

            // Resolution order matches GetOwnerObjectsFromParameter: a direct mapping first, then
            // a lookup by name on the owning component.
            if (DataModelSupports(dmParameter, out ISchParameter schObject)) {
                return schObject;
            }

            if (dmParameter.DM_OriginalOwner() != null) {
                DataModelSupports(dmParameter.DM_OriginalOwner(), out IBasicContainer schBasicContainer);
                if (schBasicContainer is ISchComponent schBasicContainerAsComponent) {
                    return schBasicContainerAsComponent.GetState_ParameterByName(dmParameter.DM_Name());
                }
            }

            // Reached only when both lookups failed. schObject still holds the default from the
            // failed direct lookup, which is null.
            return schObject;
        }

        private bool CheckVirtualParameterValue(ISchComponent component, IParameter aParameter) {
            // Without a model-type manager no name can be a model type, so validation passes.
            if (ModelTypeManager is null) {
                return true;
            }

            var modelTypeCount = ModelTypeManager.ModelTypeCount();
            for (int modelTypeIndex = 0; modelTypeIndex < modelTypeCount; modelTypeIndex++) {
                var parameterName = aParameter.DM_Name();
                var modelDescription = ModelTypeManager.ModelTypeAt(modelTypeIndex).DescriptionW();
                if (parameterName.EqualsIgnoreCase(modelDescription)) {
                    // A blank value for a model-type parameter would mean removing a model, which
                    // is not supported. A warning is posted.
                    var validate = !string.IsNullOrWhiteSpace(aParameter.DM_NewValue());
                    if (!validate) {
                        var workspace = Workspace;
                        if (workspace is not null) {
                            workspace.DM_MessagesManager().AddMessage(
                                "[Warning]",
                                "Parameter manager does not support removing models",
                                "ECO",
                                aParameter.DM_OwnerDocumentName(),
                                string.Empty,
                                string.Empty,
                                72,
                                false,
                                string.Empty,
                                string.Empty);
                        }
                    }

                    return validate;
                }
            }

            return true;
        }

        private void GetDataModel() {
            // The field is null when there is no workspace or project. DataModelSupports overloads
            // without an explicit model read this field.
            dataModel = FindProject()?.DM_DataModel();
        }

        private ISchLib? GetVariantSchLibrary(string aFileName) {
            // The as-cast gives null when the path is not open or the document is not a schematic
            // library.
            return Server?.GetSchDocumentByPath(aFileName) as ISchLib;
        }

        private ISchComponent? GetSchComponentFromLibraryLink(ISchLib schLib, IComponentLibraryLink compLibraryLink) {
            var iterator = new SchLibraryIterator(schLib.GetSchDataObject(), TLookupDepth.eLookupSheet, TObjectId.eSchComponent);
            var schComponent = (ISchComponent)iterator.FirstOrDefault();
            while (schComponent != null) {
                bool isMatching;
                // Vault-linked links match by vault, item and revision GUIDs. Other links match by
                // design item id, library name and table name. Both ignore case.
                if (compLibraryLink.DM_IsLinkedToVault()) {
                    isMatching = schComponent.GetState_VaultGUID().EqualsIgnoreCase(compLibraryLink.DM_VaultGUID()) &&
                                 schComponent.GetState_ItemGUID().EqualsIgnoreCase(compLibraryLink.DM_ItemGUID()) &&
                                 schComponent.GetState_RevisionGUID().EqualsIgnoreCase(compLibraryLink.DM_RevisionGUID());
                } else {
                    isMatching = schComponent.GetState_DesignItemId().EqualsIgnoreCase(compLibraryLink.DM_DesignItemID()) &&
                                 schComponent.GetState_SourceLibraryName().EqualsIgnoreCase(compLibraryLink.DM_SourceLibraryName()) &&
                                 schComponent.GetState_DatabaseTableName().EqualsIgnoreCase(compLibraryLink.DM_DatabaseTableName());
                }

                // The first component that matches is returned. Later matches in the library are
                // not seen.
                if (isMatching) {
                    return schComponent;
                }

                schComponent = (ISchComponent)iterator.NextSchObject();
            }

            return null;
        }

        protected bool CheckSelectComponentFootprint(ISchComponent component, IPartProperties partProperties) {
            bool anyModification = false;
            // Without a footprint revision GUID the selection is left alone and false is returned.
            if (string.IsNullOrEmpty(partProperties.DM_FootprintRevisionGUID())) {
                return false;
            }

            var implementations = new SafeInterfaceList(new List<object>());
            component.GetState_ImplementationsByModelType(implementations, "PCBLIB");
            int count = implementations.GetCount_ISafeInterfaceList();
            for (int i = 0; i < count; i++) {
                if (implementations.Get_ISafeInterfaceList(i) is IImplementation implementation) {
                    // The comparison is exact. Example: with a required revision R, the footprint
                    // whose model revision is R becomes current and every other "PCBLIB" footprint
                    // is cleared.
                    bool isCurrent = string.Equals(implementation.GetState_ModelRevisionGUID(),
                        partProperties.DM_FootprintRevisionGUID());
                    // Flags are written only when they change, so the result is true only if at
                    // least one flag was changed.
                    if (implementation.GetState_IsCurrent() != isCurrent) {
                        implementation.SetState_IsCurrent(isCurrent);
                        anyModification = true;
                    }
                }
            }

            return anyModification;
        }

        protected IProject? FindProject() {
            // Returns null when there is no workspace. A document path the workspace does not know
            // makes DM_GetDocumentFromPath's result null, which then throws here.
            return Workspace?.DM_GetDocumentFromPath(DocumentObject().GetState_DocumentName()).DM_Project();
        }

        protected void RememberDestroyedObject(IDMObject dmObject, INet? net, INetItem? pin, IBasicContainer? schObject) {
            // A null list turns recording off. All the destroyed-object searches then return
            // false.
            if (destroyedObjects == null) {
                return;
            }

            var objectInfo = new DMObjectInfo {
                DMObject = dmObject,
                Net = net,
                Pin = pin,
                SCHObject = schObject
            };
            destroyedObjects.Add(objectInfo);
        }

        private static string GetRevisionHRID(string vaultGUID, string revisionGUID) {
            string hrid = string.Empty;
            IULB_ItemRevision? itemRevision = null;
            // Offline vault mode reads the revision from the component search cache. Otherwise the
            // installed vault is found by GUID through the vault manager.
            if (VaultUtils.IsOfflineVaultMode(vaultGUID)) {
                IComponentSearchCache? componentSearchCache = EDP.Utils.GetComponentSearchCache();
                if (componentSearchCache != null) {
                    itemRevision = componentSearchCache.GetItemRevision(vaultGUID, revisionGUID);
                }
            } else {
                IEDMS_Vault? vault = IoCProvider.ResolveOptional<IEDMS_VaultManager>()?.GetInstalledVaultByGUID(vaultGUID);
                if (vault != null) {
                    itemRevision = vault.ItemRevisionByGUID(revisionGUID);
                }
            }

            // A revision that cannot be found gives an empty HRID, not null.
            if (itemRevision == null) {
                return hrid;
            }

            hrid = itemRevision.GetHRID();
            return hrid;
        }

        #region PinBuried

        private INetItem GetTargetPinFromReferencePin(INetItem referencePin, INet targetNet) {
            // A reference pin with no part cannot be matched and gives null.
            IPart part = referencePin.DM_Part();
            if (part is null) {
                return null;
            }

            IDocument document = targetNet.DM_OwnerDocument();
            // The component is matched by its basic unique id, with any path prefix removed, so
            // the same component is found in a different sheet context.
            INetItem matchingPin = FindMatchingPinInDocument(ExtractBasicUniqueID(part.DM_UniqueId()),
                referencePin.DM_PinNumber(),
                document);
            return matchingPin;
        }

        private bool AddPinToNet(TECO_Mode mode, INetItem targetPin, INet targetNet, ISchNetLabel? removedSchNetLabel) {
            INetItem pinSubNetLabel = null;
            INetItem referenceNetLabel = null;
            DMObjectInfo destroyedPinSubnetLabelInfo = default;

            if (mode == TECO_Mode.eECO_CheckSupportForAction) {
                return true;
            }

            targetPin.DM_OwnerDocument();
            ISchNetLabel schNetLabelToPlace = null;
            // The target pin must map to a schematic pin that has an owner document, because the
            // new label is placed in that document.
            if (!DataModelSupports(targetPin, out ISchPin pinToMoveOnNewNet)) {
                return false;
            }

            if (pinToMoveOnNewNet.GetOwnerDocumentExt() is null) {
                return false;
            }

            var pinDocument = pinToMoveOnNewNet.GetOwnerDocumentExt();

            // The pin's subnet must hold only this pin and at most one label. pinSubNetLabel
            // receives that label, or null.
            if (!PinSubnetCanBeMovedToAnotherNet(targetPin, ref pinSubNetLabel)) {
                return false;
            }

            // A reference label supplies the new net's name. It is taken from the target document
            // when one exists there, and otherwise from any document.
            if (!FindReferenceNetLabelOnTargetNet(targetNet, targetPin.DM_OwnerDocument(), ref referenceNetLabel)) {
                return false;
            }

            if (referenceNetLabel is null) {
                return false;
            }
                
            bool anyModification = false;
            // A new label is needed when the subnet has none, or, in perform, when its label was
            // removed earlier in this ECO.
            if (pinSubNetLabel is null || (mode == TECO_Mode.eECO_PerformAction && HasEquivalentSchematicObjectBeenDestroyed(pinSubNetLabel))) {
                anyModification = true;
                if (mode == TECO_Mode.eECO_PerformAction) {
                    if (Server?.SchObjectFactory(TObjectId.eNetLabel) is ISchNetLabel netLabel) {
                        schNetLabelToPlace = netLabel;

                        // If no removed label was passed in, the one recorded for this pin by
                        // RemovePinFromNet is used, so the new label takes the old one's
                        // placement.
                        if (removedSchNetLabel is null && FindDestroyedObjectByPin(targetPin, ref destroyedPinSubnetLabelInfo)) {
                            removedSchNetLabel = destroyedPinSubnetLabelInfo.SCHObject as ISchNetLabel;
                        }

                        PlaceNetLabel(pinDocument, pinToMoveOnNewNet, schNetLabelToPlace, removedSchNetLabel);
                    }
                }
            } else if (DataModelSupports(pinSubNetLabel, out schNetLabelToPlace) || (mode != TECO_Mode.eECO_PerformAction && HasEquivalentSchematicObjectBeenDestroyed(pinSubNetLabel))) {
                anyModification = true;
            }

            // If nothing can be placed, for example because the factory gave no label, the flag
            // computed above is returned.
            if (schNetLabelToPlace is null) {
                return anyModification;
            }

            if (mode != TECO_Mode.eECO_PerformAction) {
                return true;
            }

            BroadcastMessage(schNetLabelToPlace, cMessage_BeginModify);
            
            // A removed label whose text matches the reference name, ignoring case, supplies the
            // text as typed. Example: reference "VCC" and removed label text "vcc" gives a label
            // reading "vcc".
            if (FindDestroyedObjectByNetLabelText(referenceNetLabel.DM_Id(), ref destroyedPinSubnetLabelInfo)) {
                schNetLabelToPlace.SetState_Text(((INetItem)destroyedPinSubnetLabelInfo.DMObject).DM_NetLabelText());
            } else {
                schNetLabelToPlace.SetState_Text(referenceNetLabel.DM_Id());
            }

            BroadcastMessage(schNetLabelToPlace, cMessage_EndModify);
            
            // The no-ERC marker at the pin is removed now that the pin is connected again.
            INoERC foundNoERCOnTargetPin = FindNoERC(targetPin);

            if (foundNoERCOnTargetPin != null) {
                ISchDocument document = foundNoERCOnTargetPin.GetState_Container() as ISchDocument;
                if (document is not null) {
                    document.I_UnRegisterFromDocument(foundNoERCOnTargetPin);
                }
            }

            WriteLog($"Add Pin To Net: Pin={pinToMoveOnNewNet.FullDesignator()} " +
                     $"Old Net={targetPin.DM_NetName()} " +
                     $"New Net={referenceNetLabel.DM_Id()}");
            return true;
        }

        private bool RemovePinFromNet(TECO_Mode mode, INetItem targetPin, INet targetNet, ref ISchNetLabel removedSchNetLabel) {
            INetItem pinSubNetLabel = null;
            // removedSchNetLabel is reset at once, so callers see null on every path that does not
            // remove a label.
            removedSchNetLabel = null;

            if (mode == TECO_Mode.eECO_CheckSupportForAction) {
                return true;
            }
            
            if (!DataModelSupports(targetPin, out ISchPin targetSchPin)) {
                return false;
            }

            // NOTE: make sure that pin's subnet is "buried" in an ECO function.
            if (!PinSubnetCanBeMovedToAnotherNet(targetPin, ref pinSubNetLabel)) {
                return false;
            }

            // A subnet with no label has nothing to remove, so this returns false.
            if (pinSubNetLabel is null) {
                return false;
            }

            if (!DataModelSupports(pinSubNetLabel, out ISchNetLabel schNetLabelOnPinSubnet)) {
                return false;
            }

            // Validation stops once the label maps, and nothing is unregistered.
            if (mode != TECO_Mode.eECO_PerformAction) {
                return true;
            }

            ISchDocument document = schNetLabelOnPinSubnet.GetState_Container() as ISchDocument;
            if (document is null) {
                // A label that is not directly on a document counts as success, but it is not
                // removed or recorded.
                return true;
            }

            removedSchNetLabel = schNetLabelOnPinSubnet;
            document.I_UnRegisterFromDocument(removedSchNetLabel);
            // The record keeps the net, the pin and the removed schematic label, so AddPinToNet
            // can find it by pin and reuse the label's placement.
            RememberDestroyedObject(pinSubNetLabel, targetNet, targetPin, removedSchNetLabel);

            // No second no-ERC marker is placed if one is already at the pin.
            var foundNoERCOnTargetPin = FindNoERC(targetPin);
            if (foundNoERCOnTargetPin is not null) {
                return true;
            }

            INoERC newNoERC = Server?.SchObjectFactory(TObjectId.eNoERC) as INoERC;
            if (newNoERC is null) {
                return true;
            }

            PlaceGraphicalObject(document, targetSchPin, newNoERC);

            // The log line is reached only when a new no-ERC marker was placed.
            WriteLog("Remove Pin=" + targetSchPin.FullDesignator() + " From Net=" + targetPin.DM_NetName());
            return true;
        }

        // Checks whether this pin is the only pin of its subnet and the subnet has at most one net label placed.
        // netLabel is a net label placed on this subnet.
        // It's true also when a pin subnet has no net label placed at all.
        private static bool PinSubnetCanBeMovedToAnotherNet(INetItem pin, ref INetItem netLabel) {
            netLabel = null;

            INet net = pin != null ? pin.DM_OwnerNetLogical() : null;
            if (net == null) {
                return false;
            }

            // Three counts are kept for the pin's subnet: all items, labels and pins. They are
            // compared at the end.
            int pinSubnetItemCount = 0;
            int netLabelCount = 0;
            int pinCount = 0;
            int targetPinSubnetIndex = pin.DM_NetIndex_SubNet();

            int netItemCount = net.DM_AllNetItemCount();
            for (int netItemIndex = 0; netItemIndex < netItemCount; netItemIndex++) {
                if (net.DM_AllNetItems(netItemIndex).DM_NetIndex_SubNet() == targetPinSubnetIndex) {
                    pinSubnetItemCount++;
                }
            }

            int netLabelsCount = net.DM_NetLabelCount();
            for (int netLabelIndex = 0; netLabelIndex < netLabelsCount; netLabelIndex++) {
                if (net.DM_NetLabels(netLabelIndex).DM_NetIndex_SubNet() == targetPinSubnetIndex) {
                    netLabelCount++;
                    // If more than one label is found, the last one is kept, but the count check
                    // below rejects that case anyway.
                    netLabel = net.DM_NetLabels(netLabelIndex);
                }
            }

            int pinsCount = net.DM_PinCount();
            for (int pinIndex = 0; pinIndex < pinsCount; pinIndex++) {
                if (net.DM_Pins(pinIndex).DM_NetIndex_SubNet() == targetPinSubnetIndex) {
                    pinCount++;
                }
            }

            if (pinCount != 1) {
                return false;
            }

            if (netLabelCount > 1) {
                return false;
            }

            // Every item in the subnet must be the pin or a label. Example: pin plus one label
            // gives 2 items, 1 label and 1 pin, so 1 + 1 = 2 is true. Any extra item makes it
            // false.
            return ((netLabelCount + pinCount) == pinSubnetItemCount);
        }

        /// <summary>
        /// Prefers a label of the target net on the target document. Otherwise it falls back to the
        /// last label of the net on any document. It returns false only when the net has no labels.
        /// </summary>
        private static bool FindReferenceNetLabelOnTargetNet(INet targetNet,
            IDocument targetDocument,
            ref INetItem netLabel) {
            netLabel = null;
            INetItem anyNetLabel = null;
            if (targetNet is null) {
                return false;
            }

            if (targetDocument is null) {
                return false;
            }

            var count = targetNet.DM_NetLabelCount();
            for (int netLabelIndex = 0; netLabelIndex < count; netLabelIndex++) {
                // anyNetLabel keeps the last label visited, which is the fallback when no label is
                // on the target document.
                anyNetLabel = targetNet.DM_NetLabels(netLabelIndex);
                // Documents are compared with ==, so the same data-model document object is
                // required.
                if (anyNetLabel.DM_OwnerDocument() == targetDocument) {
                    netLabel = anyNetLabel;
                    return true;
                }
            }

            if (anyNetLabel is null) {
                return false;
            }

            netLabel = anyNetLabel;
            return true;
        }

        private static INetItem FindMatchingPinInDocument(string componentUniqueID,
            string pinNumber,
            IDocument document) {
            var componentsCount = document.DM_ComponentCount();
            for (int componentIndex = 0; componentIndex < componentsCount; componentIndex++) {
                var dmComponent = document.DM_Components(componentIndex);
                // Components are compared by basic unique id, ignoring case. If one matching
                // component lacks the pin number, the search goes on to further components.
                if (ExtractBasicUniqueID(dmComponent.DM_UniqueId()).EqualsIgnoreCase(componentUniqueID)) {
                    var pinsCount = dmComponent.DM_PinCount();
                    for (int pinIndex = 0; pinIndex < pinsCount; pinIndex++) {
                        var dmPin = dmComponent.DM_Pins(pinIndex);
                        if (pinNumber.EqualsIgnoreCase(dmPin.DM_PinNumber())) {
                            return dmPin;
                        }
                    }
                }
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Keeps the text after the last backslash. For example, "\A\B\C" gives "C", and a string
        /// with no backslash is returned unchanged.
        /// </summary>
        private static string ExtractBasicUniqueID(string s) {
            // Each pass drops everything up to and including the first backslash. Example: "\A\"
            // becomes "A\" and then "", so a trailing backslash gives an empty id.
            while (s.Contains('\\')) {
                var index = s.IndexOf('\\');
                s = s.Substring(index + 1);
            }

            return s;
        }
    }
}
