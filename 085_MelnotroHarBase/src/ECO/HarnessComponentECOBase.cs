/*
 * Carries out change-order edits on harness schematic components. It adds or removes parameters
 * and implementations, and changes a component by annotating it, doing a full or vault-backed part
 * update, importing it from system design, updating its symbol or switching its current
 * implementation. Each public entry takes a TECO_Mode: check-support and validate answer without
 * editing, while perform makes the change. Perform paths resolve a part's handle to a live
 * schematic object through the data model from GetUnifiedDataModelWrapper, wrap most edits in
 * RobotManager begin/end (or cancel) modify broadcasts, and report hints through AddMessage.
 * Library and vault updates first load a temporary component, set its design item id and current
 * footprint, then copy from it into the target.
 */
using System;

using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Edp.Classes.Vault;
using Melnotro.Edp.Interfaces;

using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Utils.Harness;

using RT_ClientServerInterface;
using RT_Workspace;
using RT_Library;
using Rt_UnifiedDataModel;
using RT_ComponentSearch;
using Rt_EDMS;
using RT_SafeInterfaceList;

using SCHInterfaces;

namespace Melnotro.Har.Base.ECO
{
    /// <summary>
    /// Abstract base for harness component change orders. Derived classes can override the three
    /// virtual ChangeHarnessComponent_* mode handlers to widen or narrow which modification kinds
    /// are supported.
    /// </summary>
    public abstract class HarnessComponentECOBase : HarnessObjectECOBase
    {
        /// <summary>
        /// Passes the document, robot manager and message sink to the base, which exposes them here
        /// as Document, RobotManager and AddMessage.
        /// </summary>
        protected HarnessComponentECOBase(ISchDocument document, IRobotManager robotManager, Action<string, TErrorLevel> addMessage) : base(document, robotManager, addMessage) { }

        #region AddMemberToObject
        /// <summary>
        /// Dispatches on the runtime type of referenceMember. IParameter is tested first, so an
        /// object that is both a parameter and an implementation takes the parameter path. Returns
        /// false when no data model is available for targetParentPart, or when the member is
        /// neither type.
        /// </summary>
        public bool AddMemberToObject(TECO_Mode mode, IDMObject referenceMember, IDMObject targetParentPart)
        {
            using (ComWrapperExt<IUnifiedDataModel> dataModelWrapper = GetUnifiedDataModelWrapper(targetParentPart))
            {
                IUnifiedDataModel unifiedDataModel = dataModelWrapper.Value;
                if (unifiedDataModel == null)
                {
                    return false;
                }
                // The read section spans the whole dispatch. EndRead in the finally block releases
                // it on every return or exception.
                unifiedDataModel.BeginRead();
                try
                {
                    switch (referenceMember)
                    {
                        case IParameter parameter:
                            return AddParameterToObject(mode, parameter, targetParentPart, unifiedDataModel);
                        case IComponentImplementation implementation:
                            return AddImplementationToObject(mode, implementation, targetParentPart, unifiedDataModel);
                    }
                }
                finally
                {
                    unifiedDataModel.EndRead();
                }
            }

            // Reached only when the member matched neither case of the switch.
            return false;
        }

        /// <summary>
        /// Check-support and validate accept any implementation without inspecting it. Only perform
        /// touches the model, and a mode outside the three enum cases throws.
        /// </summary>
        private bool AddImplementationToObject(TECO_Mode mode, IComponentImplementation referenceMemberImplementation, IDMObject targetParentPart, IUnifiedDataModel unifiedDataModel)
        {
            switch (mode)
            {
                case TECO_Mode.TECO_PERFORM:
                    return AddImplementationToObject_Perform(referenceMemberImplementation, targetParentPart, unifiedDataModel);
                case TECO_Mode.TECO_VALIDATE:
                case TECO_Mode.TECO_CHECK_SUPPORT:
                    return true;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// Both handles must resolve in the same data model: the source to an IImplementation and
        /// the target to an ISchComponent. Otherwise the method returns false before any broadcast.
        /// On success it adds a new implementation to the target, copies the source into it, and
        /// calls the locking helper. The end-modify broadcast sits in a finally block so listeners
        /// are closed out even if the copy throws.
        /// </summary>
        private bool AddImplementationToObject_Perform(IComponentImplementation referenceMemberImplementation, IDMObject targetParentPart, IUnifiedDataModel unifiedDataModel)
        {
            if (!unifiedDataModel.SupportsInterface(referenceMemberImplementation.DM_SchHandle(), out var sourceImplementationInterface)
             || sourceImplementationInterface is not IImplementation sourceImplementation
             || !unifiedDataModel.SupportsInterface(targetParentPart.DM_SchHandle(), out var targetParentComponentInterface)
             || targetParentComponentInterface is not ISchComponent targetParentComponent)
            {
                return false;
            }

            RobotManager.BroadcastBeginModifyMessage(targetParentComponent);

            try
            {
                // Captured before the copy so the locking helper can compare the original owner
                // with the target. The value is null when the source's container is not a
                // schematic component.
                var sourceParent = sourceImplementation.GetState_Container() as ISchComponent;
                // The new implementation belongs to the target component before anything is copied
                // into it. A failure in the copy therefore still leaves an added, unfilled
                // implementation on the target.
                var destinationImplementation = targetParentComponent.AddImplementation();

                sourceImplementation.I_CopyTo_ForgetOriginal(destinationImplementation);

                LockSchImplementationIfRequired(destinationImplementation, sourceParent, targetParentComponent);
            }
            finally
            {
                RobotManager.BroadcastEndModifyMessage(targetParentComponent);
            }

            return true;
        }
        #endregion AddMemberToObject

        #region RemoveMemberFromObject
        /// <summary>
        /// Mirror of AddMemberToObject under the same read section. The parameter path receives
        /// only the data model; parentPart is used only for implementations.
        /// </summary>
        public bool RemoveMemberFromObject(TECO_Mode mode, IDMObject memberObject, IDMObject parentPart)
        {
            using (ComWrapperExt<IUnifiedDataModel> dataModelWrapper = GetUnifiedDataModelWrapper(parentPart))
            {
                IUnifiedDataModel unifiedDataModel = dataModelWrapper.Value;
                if (unifiedDataModel == null)
                {
                    return false;
                }
                unifiedDataModel.BeginRead();
                try
                {
                    switch (memberObject)
                    {
                        case IParameter parameter:
                            return RemoveParameterFromObject(mode, parameter, unifiedDataModel);
                        case IComponentImplementation implementation:
                            return RemoveImplementationFromObject(mode, implementation, parentPart, unifiedDataModel);
                    }
                }
                finally
                {
                    unifiedDataModel.EndRead();
                }
            }

            return false;
        }

        /// <summary>
        /// Same mode contract as the add path: only perform edits, the other two modes return true,
        /// and an unknown mode throws.
        /// </summary>
        private bool RemoveImplementationFromObject(TECO_Mode mode, IComponentImplementation memberImplementation, IDMObject parentPart, IUnifiedDataModel unifiedDataModel)
        {
            switch (mode)
            {
                case TECO_Mode.TECO_PERFORM:
                    return RemoveImplementationFromObject_Perform(memberImplementation, parentPart, unifiedDataModel);
                case TECO_Mode.TECO_VALIDATE:
                case TECO_Mode.TECO_CHECK_SUPPORT:
                    return true;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// The parent must resolve to an ISchComponent. If the member's handle does not resolve to
        /// an IImplementation, the implementation is looked up on the component by the member's
        /// model name instead. Finding none there returns true, so a member already gone counts as
        /// removed.
        /// </summary>
        private bool RemoveImplementationFromObject_Perform(IComponentImplementation memberImplementation, IDMObject parentPart, IUnifiedDataModel unifiedDataModel)
        {
            if (!unifiedDataModel.SupportsInterface(parentPart.DM_SchHandle(), out var parentComponentInterface)
             || parentComponentInterface is not ISchComponent component)
            {
                return false;
            }

            if (!unifiedDataModel.SupportsInterface(memberImplementation.DM_SchHandle(), out var memberImplementationInterface)
             || memberImplementationInterface is not IImplementation implementation)
            {
                implementation = component.GetState_ImplementationByModelName(memberImplementation.DM_ModelName());
                if (implementation is null) return true;
            }

            RobotManager.BroadcastBeginModifyMessage(component);

            try
            {
                component.RemoveImplementation(implementation);
            }
            finally
            {
                RobotManager.BroadcastEndModifyMessage(component);
            }

            return true;
        }
        #endregion

        #region ChangeObject
        /// <summary>
        /// Routes each mode to its own virtual handler. The three handlers decide per modification
        /// kind, and an unknown mode throws.
        /// </summary>
        public bool ChangeObject(TECO_Mode mode, TModificationKind kind, IPart partToChange, IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
        {
            switch (mode)
            {
                case TECO_Mode.TECO_CHECK_SUPPORT:
                    return ChangeHarnessComponent_CheckSupport(kind, partToChange, referenceObject, updateParameterOptions);
                case TECO_Mode.TECO_VALIDATE:
                    return ChangeHarnessComponent_Validate(kind, partToChange, referenceObject, updateParameterOptions);
                case TECO_Mode.TECO_PERFORM:
                    return ChangeHarnessComponent_Perform(kind, partToChange, referenceObject, updateParameterOptions);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// Annotate needs a part to be supported. The other four listed kinds are always supported,
        /// and every other kind returns false, including REPLACE_PART, which the perform handler
        /// does process.
        /// </summary>
        protected virtual bool ChangeHarnessComponent_CheckSupport(TModificationKind kind, IPart partToChange, IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
        {
            switch (kind)
            {
                case TModificationKind.MODIFICATION_KIND_ANNOTATE:
                    return partToChange != null;
                case TModificationKind.MODIFICATION_KIND_FPUPDATE:
                case TModificationKind.MODIFICATION_KIND_SYMBOLUPDATE:
                case TModificationKind.MODIFICATION_KIND_UPDATE_CURRENT_IMPLEMENTATION:
                case TModificationKind.MODIFICATION_KIND_IMPORT_FROM_SYSTEM_DESIGN:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Matches the check-support answers except UPDATE_CURRENT_IMPLEMENTATION, which here also
        /// checks that the handles resolve to the right object types.
        /// </summary>
        protected virtual bool ChangeHarnessComponent_Validate(TModificationKind kind, IPart partToChange, IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
        {
            switch (kind)
            {
                case TModificationKind.MODIFICATION_KIND_ANNOTATE:
                    return partToChange != null;
                case TModificationKind.MODIFICATION_KIND_FPUPDATE:
                case TModificationKind.MODIFICATION_KIND_SYMBOLUPDATE:
                case TModificationKind.MODIFICATION_KIND_IMPORT_FROM_SYSTEM_DESIGN:
                    return true;
                case TModificationKind.MODIFICATION_KIND_UPDATE_CURRENT_IMPLEMENTATION:
                    return ChangeHarnessComponent_Validate_UpdateCurrentImplementation(partToChange, referenceObject);
                default:
                    return false;
            }
        }

        /// <summary>
        /// True only when a data model exists, the part resolves to an ISchComponent and the
        /// reference resolves to an IImplementation. It does not check that the component holds an
        /// implementation of the same name and type, so perform can still return false.
        /// </summary>
        private bool ChangeHarnessComponent_Validate_UpdateCurrentImplementation(IPart partToChange, IDMObject referenceObject)
        {
            using (ComWrapperExt<IUnifiedDataModel> dataModelWrapper = GetUnifiedDataModelWrapper(partToChange))
            {
                return dataModelWrapper.Value is
                    { } unifiedDataModel &&
                    unifiedDataModel.SupportsInterface(partToChange.DM_SchHandle(), out var partInterface) &&
                    partInterface is ISchComponent &&
                    unifiedDataModel.SupportsInterface(referenceObject.DM_SchHandle(), out var referenceObjectInterface) &&
                    referenceObjectInterface is IImplementation;
            }
        }

        /// <summary>
        /// FPUPDATE and REPLACE_PART share the full-part-update path. Kinds without a case return
        /// false and change nothing.
        /// </summary>
        protected virtual bool ChangeHarnessComponent_Perform(TModificationKind kind, IPart partToChange, IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
        {
            switch (kind)
            {
                case TModificationKind.MODIFICATION_KIND_ANNOTATE:
                    return ChangeHarnessComponent_Perform_AnnotateComponent(partToChange);
                case TModificationKind.MODIFICATION_KIND_FPUPDATE:
                case TModificationKind.MODIFICATION_KIND_REPLACE_PART:
                    return ChangeHarnessComponent_Perform_FullPartUpdate(partToChange, referenceObject, updateParameterOptions);
                case TModificationKind.MODIFICATION_KIND_IMPORT_FROM_SYSTEM_DESIGN:
                    return ChangeHarnessComponent_Perform_ImportFromSystemDesign(partToChange, referenceObject, updateParameterOptions);
                case TModificationKind.MODIFICATION_KIND_SYMBOLUPDATE:
                    return ChangeHarnessComponent_Perform_UpdatePartSymbol(partToChange, referenceObject, updateParameterOptions);
                case TModificationKind.MODIFICATION_KIND_UPDATE_CURRENT_IMPLEMENTATION:
                    return ChangeHarnessComponent_Perform_UpdateCurrentImplementation(partToChange, referenceObject);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Writes the part's new designator and new part id onto the resolved schematic component.
        /// Returns false only when the component cannot be resolved.
        /// </summary>
        private bool ChangeHarnessComponent_Perform_AnnotateComponent(IPart partToChange)
        {
            using (ComWrapperExt<IUnifiedDataModel> dataModelWrapper = GetUnifiedDataModelWrapper(partToChange))
            {
                if (dataModelWrapper.Value is not { } unifiedDataModel
                 || !unifiedDataModel.SupportsInterface(partToChange.DM_SchHandle(), out var partInterface)
                 || partInterface is not ISchComponent component)
                {
                    return false;
                }

                RobotManager.BroadcastBeginModifyMessage(component);

                try
                {
                    // The comparison ignores case, so a designator change that alters only letter
                    // case is written below but produces no hint.
                    if (!string.Equals(component.GetState_Designator().GetState_Text(), partToChange.DM_NewDesignator(), StringComparison.OrdinalIgnoreCase))
                    {
                        AddMessage.Invoke($"Change Component Designator: Old Designator={component.GetState_Text()} New Designator={partToChange.DM_NewDesignator()}", TErrorLevel.ERROR_LEVEL_HINT);
                    }

                    // The designator is written even when it already matches.
                    component.GetState_Designator().SetState_Text(partToChange.DM_NewDesignator());

                    // The part id is written, with a hint, only when it differs from the
                    // component's current one.
                    if (component.GetState_CurrentPartID() != partToChange.DM_NewPartId())
                    {
                        AddMessage.Invoke($"Change Component Part ID : Designator={component.GetState_Designator().GetState_Text()} Old Part ID ={component.GetState_CurrentPartID()} New Part ID ={partToChange.DM_NewPartId()}", TErrorLevel.ERROR_LEVEL_HINT);
                        component.SetState_CurrentPartID(partToChange.DM_NewPartId());
                    }
                }
                finally
                {
                    RobotManager.BroadcastEndModifyMessage(component);
                }

                // These run after the end-modify broadcast and only when the block finished
                // without throwing. They recompute the component's size and queue a repaint with
                // the new text.
                component.SetState_xSizeySize();
                component.GraphicallyInvalidate();
            }

            return true;
        }

        /// <summary>
        /// Requires the reference to be an IPart, and both parts to expose IPartProperties, before
        /// any model access. It then loads a temporary component from the reference part's library
        /// data and fully updates the target from it. No modify broadcast is sent in this path.
        /// </summary>
        private bool ChangeHarnessComponent_Perform_ImportFromSystemDesign(IPart partToChange, IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
        {
            if (referenceObject is not IPart referencePart
             || referencePart is not IPartProperties referencePartProperties
             || partToChange is not IPartProperties partToChangeProperties)
            {
                return false;
            }

            using (ComWrapperExt<IUnifiedDataModel> dataModelWrapper = GetUnifiedDataModelWrapper(partToChange))
            {
                if (dataModelWrapper.Value is not { } unifiedDataModel
                || !unifiedDataModel.SupportsInterface(partToChange.DM_SchHandle(), out var partInterface)
                || partInterface is not ISchComponent schComponent)
                {
                    return false;
                }

                // Both names start null and are filled through the ref parameters. A false return
                // means the reference named no usable library or item.
                TLibIdentifierKind libIdKind = default; string componentLibraryName = null, componentLibraryRef = null;
                if (!GetComponentLibraryData(referencePart, ref libIdKind, ref componentLibraryName, ref componentLibraryRef))
                {
                    return false;
                }

                var temporaryComponent = HarnessSaveLoadUtils.Instance.CreateAndLoadComponent(libIdKind, componentLibraryName, componentLibraryRef, "");
                if (temporaryComponent is null)
                {
                    return false;
                }

                // Options are forced to preserve parameter locations, visibility and all
                // parameters only when they exist, are not in update-parameter mode and ask to
                // override preservation. The caller's options object is changed, and it stays
                // changed after this call.
                if (updateParameterOptions is not null && !updateParameterOptions.GetUpdateParameterMode() && updateParameterOptions.GetOverridePreserveParameters())
                {
                    updateParameterOptions.SetPreserveParameterLocations(true);
                    updateParameterOptions.SetPreserveParameterVisibility(true);
                    updateParameterOptions.SetPreserveAllParameters(true);
                }

                var partToChangeVaultGuid = partToChangeProperties.DM_VaultGUID();
                // The label comes from the vault when the part has an item GUID, else it falls
                // back to the design item id. For example, an empty ItemGUID with DesignItemID "X"
                // gives "X". The label feeds only the hint message, and a failed vault lookup
                // yields an empty string.
                var partToChangeRevisionHRID = !string.IsNullOrEmpty(partToChangeProperties.DM_ItemGUID())
                                                   ? GetRevisionHRID(partToChangeVaultGuid, partToChangeProperties.DM_RevisionGUID())
                                                   : partToChangeProperties.DM_DesignItemID();

                var referencePartVaultGuid = referencePartProperties.DM_VaultGUID();
                var referencePartRevisionHRID = !string.IsNullOrEmpty(referencePartProperties.DM_ItemGUID())
                                                    ? GetRevisionHRID(referencePartVaultGuid, referencePartProperties.DM_RevisionGUID())
                                                    : referencePartProperties.DM_DesignItemID();

                // The temporary component is stamped with the reference's revision label only when
                // the reference comes from a vault. Non-vault references keep whatever id the load
                // gave it.
                if (!string.IsNullOrEmpty(referencePartVaultGuid))
                {
                    temporaryComponent.SetState_DesignItemId(referencePartRevisionHRID);
                }

                SetCorrectCurrentFootprintOnComponent(temporaryComponent, referencePartProperties);

                // A failed full update returns false before the comment is copied or any hint is
                // logged.
                if (!schComponent.UpdatePartFromReferenceFull(temporaryComponent, updateParameterOptions, null))
                {
                    return false;
                }

                // The comment text is copied explicitly after the full update succeeds.
                schComponent.GetState_Comment().SetState_Text(temporaryComponent.GetState_Comment().GetState_Text());

                var ownerDocument = schComponent.GetOwnerDocumentExt();
                if (ownerDocument is not null)
                {
                    AddMessage.Invoke(
                        $"Update Managed Component {partToChange.DM_LogicalDesignator()} " +
                        $"From {partToChangeRevisionHRID}[{partToChange.DM_Comment()}] " +
                        $"To {referencePartRevisionHRID}[{referencePart.DM_Comment()}] " +
                        $"in {ownerDocument.GetState_DocumentName()}",
                        TErrorLevel.ERROR_LEVEL_HINT);
                }

                return true;
            }
        }

        /// <summary>
        /// Vault-backed pairs, as decided by IsComponentToBeUpdatedFromVault, go to
        /// UpdateComponentFromVault. Otherwise both parts must resolve to ISchComponent in the
        /// target's data model, and the target is fully updated from the reference component. A
        /// hint is logged only on success and only when an owner document is found.
        /// </summary>
        private bool ChangeHarnessComponent_Perform_FullPartUpdate(IPart partToChange, IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
        {
            if (referenceObject is not IPart referencePart)
            {
                return false;
            }

            if (IsComponentToBeUpdatedFromVault(partToChange, referencePart))
            {
                return UpdateComponentFromVault(partToChange, referencePart, updateParameterOptions);
            }

            using (ComWrapperExt<IUnifiedDataModel> dataModelWrapper = GetUnifiedDataModelWrapper(partToChange))
            {
                if (dataModelWrapper.Value is not { } unifiedDataModel
                 || !unifiedDataModel.SupportsInterface(partToChange.DM_SchHandle(), out var partInterface) || partInterface is not ISchComponent schComponent
                 || !unifiedDataModel.SupportsInterface(referencePart.DM_SchHandle(), out var referenceObjectInterface) || referenceObjectInterface is not ISchComponent referenceComponent)
                {
                    return false;
                }

                var request = schComponent.UpdatePartFromReferenceFull(referenceComponent, updateParameterOptions, null);
                if (request)
                {
                    var ownerDocument = schComponent.GetOwnerDocumentExt();
                    if (ownerDocument is not null)
                    {
                        AddMessage.Invoke(
                            $"Replace Part {schComponent.GetState_Designator().GetState_Text()} {schComponent.GetState_LibReference()} " +
                            $"in {ownerDocument.GetState_DocumentName()} " +
                            $"with {referenceComponent.GetState_LibReference()} from {referenceComponent.GetState_SourceLibraryName()}", TErrorLevel.ERROR_LEVEL_HINT);
                    }
                }

                return request;
            }
        }

        /// <summary>
        /// Null GUIDs are treated as empty. The result is true when both parts carry vault and
        /// revision GUIDs, or when the target has neither and the reference has both. For example,
        /// a target with a vault GUID but no revision GUID gives false, and so does a reference
        /// missing either GUID.
        /// </summary>
        private bool IsComponentToBeUpdatedFromVault(IPart partToChange, IPart referencePart)
        {
            if (partToChange is not IPartProperties partToChangeProperties
             || referencePart is not IPartProperties referencePartProperties)
            {
                return false;
            }

            var partToChangeVaultGuid = partToChangeProperties.DM_VaultGUID() ?? string.Empty;
            var partToChangeRevisionGuid = partToChangeProperties.DM_RevisionGUID() ?? string.Empty;
            var referencePartVaultGuid = referencePartProperties.DM_VaultGUID() ?? string.Empty;
            var referencePartRevisionGuid = referencePartProperties.DM_RevisionGUID() ?? string.Empty;

            return (partToChangeVaultGuid.Length != 0 &&
                    partToChangeRevisionGuid.Length != 0 &&
                    referencePartVaultGuid.Length != 0 &&
                    referencePartRevisionGuid.Length != 0) ||
                   (partToChangeVaultGuid.Length == 0 &&
                    partToChangeRevisionGuid.Length == 0 &&
                    referencePartVaultGuid.Length != 0 &&
                    referencePartRevisionGuid.Length != 0);
        }

        /// <summary>
        /// Loads a temporary harness component by the reference's vault and revision GUIDs. When
        /// the load returns null, it is still passed on, and the overload then cancels the modify
        /// and returns false.
        /// </summary>
        private bool UpdateComponentFromVault(IPart partToChange, IPart referencePart, IUpdateParameterOptions updateParameterOptions)
        {
            if (partToChange is not IPartProperties partToChangeProperties
             || referencePart is not IPartProperties referencePartProperties)
            {
                return false;
            }

            var ownerDocument = partToChange.DM_OwnerDocument();
            if (ownerDocument is null)
            {
                return false;
            }

            var vaultGuid = referencePartProperties.DM_VaultGUID() ?? string.Empty;
            var revisionGuid = referencePartProperties.DM_RevisionGUID() ?? string.Empty;

            var temporaryComponent = HarnessSaveLoadUtils.Instance.CreateAndLoadHarnessComponent(TLibIdentifierKind.eLIBID_VaultRevision, vaultGuid, revisionGuid, string.Empty);

            if (temporaryComponent is not null)
            {
                // The label can be an empty string when the revision is not found in the vault,
                // and it is still written.
                temporaryComponent.SetState_DesignItemId(GetRevisionHRID(vaultGuid, revisionGuid));
                SetCorrectCurrentFootprintOnComponent(temporaryComponent, referencePartProperties);
            }

            return UpdateComponentFromVault(partToChange, partToChangeProperties, referencePart, referencePartProperties, ownerDocument, temporaryComponent, updateParameterOptions);
        }

        /// <summary>
        /// Accepts targets that resolve to a component, harness wire, layout label or layout
        /// covering. The begin-modify broadcast is always matched by exactly one end or cancel. End
        /// and the hint follow a true result. Cancel follows a false result, a null temporary
        /// component or a thrown exception, because result is still false when the finally block
        /// runs.
        /// </summary>
        private bool UpdateComponentFromVault(
            IPart partToChange,
            IPartProperties partToChangeProperties,
            IPart referencePart,
            IPartProperties referencePartProperties,
            IDocument ownerDocument,
            ISchComponent? tempLibrarySchComponent,
            IUpdateParameterOptions updateParameterOptions)
        {
            // Splits on backslash and, when there are at least two segments, replaces the first
            // with this document's unique id. For example, "A\B\C" becomes "<id>\B\C". A
            // single-segment handle is returned unchanged. It is used only as a second lookup
            // after the raw handle fails to resolve.
            string AdjustSchHandleForAssociatedPart(string handle)
            {
                var items = handle.Split(new[] { "\\" }, StringSplitOptions.None);
                if (items.Length < 2)
                    return handle;

                items[0] = Document.GetState_UniqueId();
                return string.Join("\\", items);
            }

            using (ComWrapperExt<IUnifiedDataModel> dataModelWrapper = GetUnifiedDataModelWrapper(partToChange))
            {
                var unifiedDataModel = dataModelWrapper.Value;
                if (unifiedDataModel == null ||
                    (!unifiedDataModel.SupportsInterface(partToChange.DM_SchHandle(), out var schObject)
                        && !unifiedDataModel.SupportsInterface(AdjustSchHandleForAssociatedPart(partToChange.DM_SchHandle()), out schObject)) ||
                    (schObject is not (ISchComponent or ISchHarnessWire or ISchHarnessLayoutLabel or ISchHarnessLayoutCovering)))

                {
                    return false;
                }

                var result = false;
                RobotManager.BroadcastBeginModifyMessage(schObject);
                try
                {
                    if (tempLibrarySchComponent is not null)
                    {
                        // Same preservation override as the import path, again changing the
                        // caller's options object.
                        if (updateParameterOptions is not null && !updateParameterOptions.GetUpdateParameterMode() && updateParameterOptions.GetOverridePreserveParameters())
                        {
                            updateParameterOptions.SetPreserveParameterLocations(true);
                            updateParameterOptions.SetPreserveParameterVisibility(true);
                            updateParameterOptions.SetPreserveAllParameters(true);
                        }

                        // Components take the full update with the parameter options. Wires,
                        // coverings and labels update from the library component without the
                        // options.
                        result = schObject switch
                        {
                            ISchComponent schComponent => schComponent.UpdatePartFromReferenceFull(tempLibrarySchComponent, updateParameterOptions, null),
                            ISchHarnessWire schWire => schWire.UpdateFromLibrary(tempLibrarySchComponent),
                            ISchHarnessLayoutCovering schCovering => schCovering.UpdateFromLibrary(tempLibrarySchComponent),
                            ISchHarnessLayoutLabel schLayoutLabel => schLayoutLabel.UpdateFromLibrary(tempLibrarySchComponent),
                            _ => false
                        };
                    }
                }
                finally
                {
                    if (result)
                    {

                        RobotManager.BroadcastEndModifyMessage(schObject);

                        AddMessage.Invoke(
                            $"Update Managed Component {partToChange.DM_LogicalDesignator()} " +
                            $"From {partToChangeProperties.DM_DesignItemID()}[{partToChange.DM_Comment()}] " +
                            $"To {referencePartProperties.DM_DesignItemID()}[{referencePart.DM_Comment()}] " +
                            $"in {ownerDocument.DM_FileName()}",
                            TErrorLevel.ERROR_LEVEL_HINT);
                    }
                    else
                    {
                        RobotManager.BroadcastCancelModifyMessage(schObject);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// The library a reference part's component loads from: its vault and revision GUIDs when it
        /// comes from a vault, else its library kind, identifier and design item id. False when
        /// the part names no library or item.
        /// </summary>
        protected bool GetComponentLibraryData(IPart referencePart, ref TLibIdentifierKind libIdKind, ref string libraryIdentifier, ref string designItemId)
        {
            // When the part lacks IPartProperties, the ref arguments are left exactly as the
            // caller passed them.
            if (referencePart is not IPartProperties properties)
            {
                return false;
            }

            // Both GUIDs must be present for the managed kind. A part with only one of them falls
            // back to its own library kind and identifiers.
            if (!string.IsNullOrEmpty(properties.DM_VaultGUID()) && !string.IsNullOrEmpty(properties.DM_RevisionGUID()))
            {
                libIdKind = TLibIdentifierKind.cLibIdentifierKindManaged;
                libraryIdentifier = properties.DM_VaultGUID();
                designItemId = properties.DM_RevisionGUID();
            }
            else
            {
                libIdKind = properties.DM_LibIdentifierKind();
                libraryIdentifier = properties.DM_LibraryIdentifier();
                designItemId = properties.DM_DesignItemID();
            }

            return !string.IsNullOrEmpty(libraryIdentifier) && !string.IsNullOrEmpty(designItemId);
        }

        /// <summary>
        /// Resolves a revision's label from the component search cache in offline vault mode, or
        /// from the installed vault with that GUID otherwise. Returns an empty string when the
        /// service, vault or revision cannot be found.
        /// </summary>
        protected string GetRevisionHRID(string vaultGuid, string revisionGuid)
        {
            IULB_ItemRevision? revision = null;

            if (VaultUtils.IsOfflineVaultMode(vaultGuid))
            {
                var service = EDP.Utils.GetComponentSearchCache();
                if (service is not null)
                {
                    revision = service.GetItemRevision(vaultGuid, revisionGuid);
                }
            }
            else
            {
                var vaultManager = IoCProvider.Resolve<IEDMS_VaultManager>();

                // A null vault manager yields a null vault through the ?. operator. The wrapper
                // disposes of whatever it holds when the block ends.
                using (var vaultWrapper = new ComWrapperExt<IEDMS_Vault>(vaultManager?.GetInstalledVaultByGUID(vaultGuid), vaultManager, false))
                {
                    revision = vaultWrapper.Value?.ItemRevisionByGUID(revisionGuid);
                }
            }

            return revision?.GetHRID() ?? string.Empty;
        }

        /// <summary>
        /// Makes exactly the PCBLIB implementations whose model revision GUID matches the part's
        /// footprint revision GUID current, using an ordinal, case-sensitive compare, and the rest
        /// non-current. For example, R1 and R2 with R2 expected leaves only R2 current. If none
        /// match, all become non-current. An empty expected GUID changes nothing.
        /// </summary>
        private void SetCorrectCurrentFootprintOnComponent(ISchComponent schComponent, IPartProperties partProperties)
        {
            var expectedFootprintRevisionGuid = partProperties.DM_FootprintRevisionGUID();

            if (string.IsNullOrEmpty(expectedFootprintRevisionGuid))
            {
                return;
            }

            var implementations = new SafeInterfaceList(null);
            schComponent.GetState_ImplementationsByModelType(implementations, "PCBLIB");

            foreach (var implementation in SafeInterfaceList.GetItems<IImplementation>(implementations))
            {
                var shouldBeCurrent = string.Equals(implementation.GetState_ModelRevisionGUID(), expectedFootprintRevisionGuid);

                // The flag is written only when it differs, so implementations already in the
                // right state are left untouched.
                if (shouldBeCurrent != implementation.GetState_IsCurrent())
                {
                    implementation.SetState_IsCurrent(shouldBeCurrent);
                }
            }
        }

        /// <summary>
        /// Both handles must resolve to ISchComponent. The hint is logged whenever an owner
        /// document exists, even if the symbol update returned false.
        /// </summary>
        private bool ChangeHarnessComponent_Perform_UpdatePartSymbol(IPart partToChange, IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
        {
            using (ComWrapperExt<IUnifiedDataModel> dataModelWrapper = GetUnifiedDataModelWrapper(partToChange))
            {
                if (dataModelWrapper.Value is not { } unifiedDataModel
                 || !unifiedDataModel.SupportsInterface(partToChange.DM_SchHandle(), out var partInterface) || partInterface is not ISchComponent component
                 || !unifiedDataModel.SupportsInterface(referenceObject.DM_SchHandle(), out var referenceObjectInterface) || referenceObjectInterface is not ISchComponent referenceComponent)
                {
                    return false;
                }
                // Parameters are preserved when there are no options, when options do not preserve
                // virtual parameters, or when the part has no "Component Kind" parameter. The
                // value is false only when virtual parameters are to be preserved and that
                // parameter exists.
                var preserveParameters = updateParameterOptions == null || !updateParameterOptions.GetPreserveVirtualParameters() || partToChange.DM_GetParameterByName("Component Kind") == null;
                var request = component.UpdatePartFromReferenceSymbol(referenceComponent, preserveParameters, updateParameterOptions);
                var ownerDocument = component.GetOwnerDocumentExt();

                if (ownerDocument is not null)
                {
                    AddMessage.Invoke(
                        $"Replace Symbol from {component.GetState_Designator().GetState_Text()} {component.GetState_LibReference()} " +
                        $"in {ownerDocument.GetState_DocumentName()} " +
                        $"with {referenceComponent.GetState_LibReference()} from {referenceComponent.GetState_SourceLibraryName()}", TErrorLevel.ERROR_LEVEL_HINT);
                }

                return request;
            }
        }

        /// <summary>
        /// Makes the target component's implementation that matches the reference's model name and
        /// type the current one of that type. Returns false when the target has no such
        /// implementation. Returns true without broadcasting when it is already current.
        /// </summary>
        private bool ChangeHarnessComponent_Perform_UpdateCurrentImplementation(IPart partToChange, IDMObject referenceObject)
        {
            using (ComWrapperExt<IUnifiedDataModel> dataModelWrapper = GetUnifiedDataModelWrapper(partToChange))
            {
                if (dataModelWrapper.Value is not { } unifiedDataModel
                 || !unifiedDataModel.SupportsInterface(partToChange.DM_SchHandle(), out var partInterface) || partInterface is not ISchComponent component
                 || !unifiedDataModel.SupportsInterface(referenceObject.DM_SchHandle(), out var referenceObjectInterface) || referenceObjectInterface is not IImplementation referenceImplementation)
                {
                    return false;
                }

                var referenceTypeName = referenceImplementation.GetState_ModelName();
                var referenceType = referenceImplementation.GetState_ModelType();

                // Lookups are done on the target component, so the reference implementation only
                // supplies the name and type, and the target's own matching instance is the one
                // switched.
                var currentImplementation = component.GetState_ImplementationCurrentByModelType(referenceType);
                var referencedImplementation = component.GetState_ImplementationByModelNameAndType(referenceTypeName, referenceType);

                if (referencedImplementation is null)
                {
                    return false;
                }

                if (currentImplementation != referencedImplementation)
                {
                    RobotManager.BroadcastBeginModifyMessage(component);
                    try
                    {
                        // A type with no current implementation just skips clearing the old one.
                        if (currentImplementation != null)
                        {
                            currentImplementation.SetState_IsCurrent(false);
                        }

                        referencedImplementation.SetState_IsCurrent(true);
                        // Called after the flags change so the component's list of current
                        // implementations reflects the switch before the end-modify broadcast.
                        component.RebuildCurrentImplementationsList();
                    }
                    finally
                    {
                        RobotManager.BroadcastEndModifyMessage(component);
                    }
                }
            }

            return true;
        }
        #endregion
    }
}
