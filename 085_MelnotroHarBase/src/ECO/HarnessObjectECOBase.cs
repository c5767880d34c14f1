/*
 * Shared base for harness ECO handlers. It holds the document, an optional robot manager and a
 * callback that receives report texts. It adds and removes parameters through the three ECO modes,
 * and it maps objects from the data model to schematic objects through the project's unified data
 * model, holding a read lock during the work. Names such as Description, Library Reference or a
 * model type's description are virtual parameters: they are written to component properties or
 * implementations rather than stored as parameter objects. Changes on non-document containers sit
 * between begin and end modify broadcasts.
 */
using System;
using System.Linq;
using System.Text;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Extensions;
using EDPInterfaces;
using RT_ClientServerInterface;
using RT_IntegratedLibrary;
using RT_SchDataModel;
using Rt_UnifiedDataModel;
using RT_Workspace;
using SCHInterfaces;
using static Rt_Schematic.Consts;
using static RT_Workspace.TECO_Mode;
using static SCHInterfaces.TSchParameterKind;

namespace Melnotro.Har.Base.ECO
{
    public abstract class HarnessObjectECOBase
    {
        /// <summary>
        /// Broadcast after the begin-modify message of a parameter change; see
        /// BroadcastBeginModifyMessage.
        /// </summary>
        private const ushort NeedInvalidateCachedPinsListMessage = 13;
        /// <summary>
        /// Broadcast before the end-modify message; see BroadcastEndModifyMessage.
        /// </summary>
        private const ushort EndModifyNotificationMessage = 14;

        /// <summary>
        /// RobotManager may be null; every use in this class goes through ?., so a null manager
        /// only skips broadcasts. Every report text goes to addMessage.
        /// </summary>
        protected HarnessObjectECOBase(ISchDocument document, IRobotManager robotManager, Action<string, RT_ClientServerInterface.TErrorLevel> addMessage)
        {
            Document = document;
            RobotManager = robotManager;
            AddMessage = addMessage;
        }

        protected ISchDocument Document { get; }

        protected IRobotManager RobotManager { get; }

        protected Action<string, RT_ClientServerInterface.TErrorLevel> AddMessage { get; }

        /// <summary>
        /// The project is reached through the object's owner document; if either is null, the
        /// wrapper is built around nulls and Value is null, which callers treat as failure. Callers
        /// dispose the wrapper in using blocks.
        /// </summary>
        protected static ComWrapperExt<IUnifiedDataModel> GetUnifiedDataModelWrapper(IDMObject objectToChange)
        {
            IProject project = objectToChange.DM_OwnerDocument()?.DM_Project();
            return new ComWrapperExt<IUnifiedDataModel>(project?.DM_DataModel(), project, false);
        }

        /// <summary>
        /// The value written comes from DM_NewValue when useNewValue is true (a change) and from
        /// DM_Value when it is false (an add). The end broadcast in finally is sent even if the
        /// update throws.
        /// </summary>
        protected bool UpdateVirtualParameter(
            IParameter parameterToChange,
            IBasicContainer ownerSchContainer,
            ISchComponent ownerSchComponent,
            IUpdateParameterOptions updateParameterOptions,
            bool useNewValue)
        {
            RobotManager?.BroadcastBeginModifyMessage(ownerSchComponent);
            try
            {
                string name = parameterToChange.DM_Name();
                bool processed = UpdateVirtualParameterValue(
                    ownerSchComponent,
                    name,
                    useNewValue ? parameterToChange.DM_NewValue() : parameterToChange.DM_Value(),
                    out string previousValue);
                if (processed)
                {
                    AddMessage(
                        $"Change Component Parameter {name} " +
                        $"in {ownerSchContainer.GetState_Text()} " +
                        $"Old={previousValue} " +
                        $"New={parameterToChange.DM_NewValue()}",
                        TErrorLevel.ieInformation);

                    // Runs only after a Library Reference change that really moved the design
                    // item. The component is refreshed from the library with the old reference
                    // passed in. The comment follows the reference only if it still equals the old
                    // one. Example: old "R1K", new "R2K": comment "R1K" becomes "R2K", but comment
                    // "Pull-up" is kept.
                    if (string.Equals(name, "Library Reference", StringComparison.OrdinalIgnoreCase)
                        && !string.Equals(ownerSchComponent.GetState_DesignItemId(), previousValue, StringComparison.OrdinalIgnoreCase))
                    {
                        ownerSchComponent.UpdateComponentFromLibrary(previousValue, true, updateParameterOptions);
                        if (string.Equals(ownerSchComponent.GetState_Comment().GetState_Text(), previousValue, StringComparison.OrdinalIgnoreCase))
                        {
                            ownerSchComponent.GetState_Comment().SetState_Text(ownerSchComponent.GetState_DesignItemId());
                        }
                    }
                }

                return processed;
            }
            finally
            {
                RobotManager?.BroadcastEndModifyMessage(ownerSchComponent);
            }
        }

        /// <summary>
        /// Known names are matched ignoring case and written straight to component properties. The
        /// old value goes out, and true means something was written. Any other name is tried
        /// against model types when an IModelTypeManager resolves; otherwise the result is false
        /// and the previous value is null.
        /// </summary>
        protected bool UpdateVirtualParameterValue(ISchComponent ownerSchComponent, string parameterToChangeName, string parameterToChangeValue, out string parameterToChangePreviousValue)
        {
            bool processed = false;
            parameterToChangePreviousValue = null;

            if (string.Equals(parameterToChangeName, "Description", StringComparison.OrdinalIgnoreCase))
            {
                parameterToChangePreviousValue = ownerSchComponent.GetState_ComponentDescription();
                ownerSchComponent.SetState_ComponentDescription(parameterToChangeValue);
                processed = true;
            }
            else if (string.Equals(parameterToChangeName, "Library Reference", StringComparison.OrdinalIgnoreCase))
            {
                parameterToChangePreviousValue = ownerSchComponent.GetState_DesignItemId();
                ownerSchComponent.SetState_DesignItemId(parameterToChangeValue);
                processed = true;
            }
            else if (string.Equals(parameterToChangeName, "Library Name", StringComparison.OrdinalIgnoreCase))
            {
                parameterToChangePreviousValue = ownerSchComponent.GetState_SourceLibraryName();
                ownerSchComponent.SetState_SourceLibraryName(parameterToChangeValue);
                processed = true;
            }
            else if (string.Equals(parameterToChangeName, "Database Table Name", StringComparison.OrdinalIgnoreCase))
            {
                parameterToChangePreviousValue = ownerSchComponent.GetState_DatabaseTableName();
                ownerSchComponent.SetState_DatabaseTableName(parameterToChangeValue);
                processed = true;
            }
            else if (string.Equals(parameterToChangeName, "Component Kind", StringComparison.OrdinalIgnoreCase))
            {
                // The previous value is the display string of the current kind. The new value is
                // matched against the display strings ignoring case; when nothing matches, the
                // kind stays unchanged and the result is false, although the previous value has
                // already been set.
                parameterToChangePreviousValue = RT_Workspace.Consts.cComponentKinds[ownerSchComponent.GetState_ComponentKind()];
                foreach (var kvp in RT_Workspace.Consts.cComponentKinds)
                {
                    if (kvp.Value.Equals(parameterToChangeValue, StringComparison.OrdinalIgnoreCase))
                    {
                        ownerSchComponent.SetState_ComponentKind(kvp.Key);
                        processed = true;
                    }
                }
            }
            else if (string.Equals(parameterToChangeName, "Comment", StringComparison.OrdinalIgnoreCase))
            {
                // No previous value is captured for Comment, so it stays null in the caller's
                // report.
                ownerSchComponent.GetState_Comment().SetState_Text(parameterToChangeValue);
                processed = true;
            }
            else if (IoCProvider.ResolveOptional<IModelTypeManager>() is { } modelTypeManager)
            {
                processed = UpdateVirtualParameterValue(ownerSchComponent, parameterToChangeName, parameterToChangeValue, modelTypeManager, out parameterToChangePreviousValue);
            }

            return processed;
        }

        /// <summary>
        /// A parameter named after a model type's description chooses which implementation of that
        /// type is current. The implementation named by the value is reused or, if the component
        /// lacks it, added. The previous value is the model name of the prior current
        /// implementation, or null if there was none. The loop does not stop at a match, so every
        /// model type with a matching description is processed.
        /// </summary>
        private bool UpdateVirtualParameterValue(
            ISchComponent ownerSchComponent,
            string parameterToChangeName,
            string parameterToChangeValue,
            IModelTypeManager modelTypeManager,
            out string parameterToChangePreviousValue)
        {
            bool processed = false;
            parameterToChangePreviousValue = null;
            foreach (IModelType modelType in ListUtils.GetObjectsRelease<IModelType>(
                modelTypeManager.ModelTypeCount(),
                modelTypeManager.ModelTypeAt,
                modelTypeManager))
            {
                if (string.Equals(parameterToChangeName, modelType.DescriptionW(), StringComparison.OrdinalIgnoreCase))
                {
                    string modelTypeName = modelType.NameW();
                    IImplementation previousImplementation = ownerSchComponent.GetState_ImplementationCurrentByModelType(modelTypeName);
                    IImplementation newImplementation = ownerSchComponent.GetState_ImplementationByModelNameAndType(parameterToChangeValue, modelTypeName)
                                                        ?? ownerSchComponent.AddImplementation(parameterToChangeValue, modelTypeName, parameterToChangeValue);
                    if (previousImplementation != null)
                    {
                        // The old implementation is cleared before the new one is set; when both
                        // are the same object, it still ends up current.
                        previousImplementation.SetState_IsCurrent(false);
                        parameterToChangePreviousValue = previousImplementation.GetState_ModelName();
                    }

                    newImplementation.SetState_IsCurrent(true);
                    // The rebuild runs after the flags change, so the component's list of current
                    // implementations reflects the switch.
                    ownerSchComponent.RebuildCurrentImplementationsList();

                    processed = true;
                }
            }

            return processed;
        }

        // Lock the implementation if it's possible. It's lockable when it's owner is Standalone component that declared in a Library
        protected void LockSchImplementationIfRequired(IImplementation schImplementation, ISchComponent referenceMemberOwnerSchComponent, ISchComponent ownerSchComponent)
        {
            // The document comes from the reference owner, or from the target owner if the
            // reference owner has none. When no reference owner is given, lDoc stays null.
            ISchDocument lDoc = null;
            if (referenceMemberOwnerSchComponent != null)
            {
                lDoc = referenceMemberOwnerSchComponent.GetOwnerDocumentExt();
                if (lDoc == null)
                {
                    lDoc = ownerSchComponent.GetOwnerDocumentExt();
                }
            }

            // Locking is considered only when no document was found or the document is a schematic
            // library. It then also needs an integrated reference owner whose source library name
            // and library reference match the target owner's, ignoring case.
            if (lDoc == null || lDoc.GetState_ObjectId() == Rt_Schematic.TObjectId.eSchLib)
            {
                if (referenceMemberOwnerSchComponent != null
                    && referenceMemberOwnerSchComponent.IsIntegratedComponent()
                    && string.Equals(referenceMemberOwnerSchComponent.GetState_SourceLibraryName(), ownerSchComponent.GetState_SourceLibraryName(), StringComparison.OrdinalIgnoreCase)
                    && string.Equals(referenceMemberOwnerSchComponent.GetState_LibReference(), ownerSchComponent.GetState_LibReference(), StringComparison.OrdinalIgnoreCase))
                {
                    schImplementation.LockImplementation();
                }
            }
        }

        /// <summary>
        /// Returns false when no data model is available. Otherwise the read lock covers the whole
        /// mode step and is released in finally, even on exceptions.
        /// </summary>
        protected bool AddParameterToObject(TECO_Mode mode, IParameter referenceMemberParameter, IDMObject targetParentObject)
        {
            using (ComWrapperExt<IUnifiedDataModel> wrapper = GetUnifiedDataModelWrapper(targetParentObject))
            {
                IUnifiedDataModel unifiedDataModel = wrapper.Value;
                if (unifiedDataModel == null)
                {
                    return false;
                }

                unifiedDataModel.BeginRead();
                try
                {
                    return AddParameterToObject(mode, referenceMemberParameter, targetParentObject, unifiedDataModel);
                }
                finally
                {
                    unifiedDataModel.EndRead();
                }
            }
        }

        /// <summary>
        /// Check-support always succeeds; an unknown mode throws ArgumentOutOfRangeException.
        /// </summary>
        protected bool AddParameterToObject(TECO_Mode mode, IParameter referenceMemberParameter, IDMObject targetParentObject, IUnifiedDataModel unifiedDataModel)
        {
            switch (mode)
            {
                case eCO_CheckSupport:
                    return true;
                case eCO_Validate:
                    return AddParameterToObject_Validate(referenceMemberParameter, targetParentObject, unifiedDataModel);
                case eCO_Perform:
                    return AddParameterToObject_Perform(referenceMemberParameter, targetParentObject, unifiedDataModel);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// Valid only when the target resolves to a container that has no parameter with the same
        /// name; a duplicate name fails validation.
        /// </summary>
        protected bool AddParameterToObject_Validate(IParameter referenceMemberParameter, IDMObject targetParentObject, IUnifiedDataModel unifiedDataModel)
        {
            if (!TryGetBasicContainer(targetParentObject, unifiedDataModel, out var basicContainer))
            {
                return false;
            }

            return basicContainer.GetState_ParameterByName(referenceMemberParameter.DM_Name()) == null;
        }

        /// <summary>
        /// Perform repeats the duplicate check, because the container may have changed since
        /// validation.
        /// </summary>
        protected bool AddParameterToObject_Perform(IParameter referenceMemberParameter, IDMObject targetParentObject, IUnifiedDataModel unifiedDataModel)
        {
            if (!TryGetBasicContainer(targetParentObject, unifiedDataModel, out var basicContainer))
            {
                return false;
            }

            string name = referenceMemberParameter.DM_Name();
            if (basicContainer.GetState_ParameterByName(name) != null)
            {
                return false;
            }

            bool processed = false;
            BroadcastBeginModifyMessage(basicContainer);
            try
            {
                if (basicContainer is ISchComponent schComponent)
                {
                    // On a component, the name is tried as a virtual parameter first, using
                    // DM_Value and no update options. Only when no virtual name matched is a real
                    // parameter added.
                    processed = UpdateVirtualParameter(referenceMemberParameter, basicContainer, schComponent, null, false);
                }

                if (!processed)
                {
                    ISchParameter parameter = basicContainer.AddParameter(SchParameterUtils.Convert(referenceMemberParameter.DM_Kind()), name, referenceMemberParameter.DM_Value());
                    if (parameter != null)
                    {
                        // The parameter is hidden exactly when the reference parameter is not
                        // visible.
                        parameter.SetState_IsHidden(!referenceMemberParameter.DM_Visible());

                        AddMessage(
                            $"Added Parameter {parameter.GetState_Name()}={parameter.GetState_Text()} " + 
                            $"to {cStringForObjectId[basicContainer.GetState_ObjectId()]} {basicContainer.GetState_Text()}",
                            TErrorLevel.ieInformation);

                        processed = true;
                    }
                }
            }
            finally
            {
                BroadcastEndModifyMessage(basicContainer);
            }

            return processed;
        }

        /// <summary>
        /// Same read-lock pattern as AddParameterToObject: false without a data model, and the lock
        /// is released in finally.
        /// </summary>
        protected bool RemoveParameterFromObject(TECO_Mode mode, IParameter memberParameter, IDMObject parentObject)
        {
            using (ComWrapperExt<IUnifiedDataModel> wrapper = GetUnifiedDataModelWrapper(parentObject))
            {
                IUnifiedDataModel unifiedDataModel = wrapper.Value;
                if (unifiedDataModel == null)
                {
                    return false;
                }

                unifiedDataModel.BeginRead();
                try
                {
                    return RemoveParameterFromObject(mode, memberParameter, unifiedDataModel);
                }
                finally
                {
                    unifiedDataModel.EndRead();
                }
            }
        }

        protected bool RemoveParameterFromObject(TECO_Mode mode, IParameter memberParameter, IUnifiedDataModel unifiedDataModel)
        {
            switch (mode)
            {
                case eCO_CheckSupport:
                    return true;
                case eCO_Validate:
                    return RemoveParameterFromObject_Validate(memberParameter, unifiedDataModel);
                case eCO_Perform:
                    return RemoveParameterFromObject_Perform(memberParameter, unifiedDataModel);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// A virtual parameter is refused with an error report, because no schematic parameter
        /// object holds it. Otherwise the result is true only when a schematic parameter can be
        /// resolved.
        /// </summary>
        protected bool RemoveParameterFromObject_Validate(IParameter memberParameter, IUnifiedDataModel unifiedDataModel)
        {
            ISchParameter parameter = null;
            if (memberParameter.DM_IsVirtual())
            {
                AddMessage("Can't remove system parameter", TErrorLevel.ieError);
            }
            else if (!TryGetSchParameter(memberParameter, unifiedDataModel, out parameter))
            {
                AddMessage("Schematic parameter is not available", TErrorLevel.ieError);
            }

            return parameter != null;
        }

        /// <summary>
        /// The object interface is tried first and the document interface second, so a whole
        /// document can also serve as the parameter container.
        /// </summary>
        private bool TryGetBasicContainer(IDMObject dmObject, IUnifiedDataModel unifiedDataModel, out IBasicContainer basicContainer)
        {
            if (unifiedDataModel.SupportsInterface(dmObject.DM_SchHandle(), out var schObject)
                && schObject is IBasicContainer schBasicContainer)
            {
                basicContainer = schBasicContainer;
                return true;
            }
            
            if (unifiedDataModel.SupportsDocumentInterface(dmObject.DM_SchHandle(), out var schObject2)
                && schObject2 is ISchDocument schDocument)
            {
                basicContainer = schDocument;
                return true;
            }

            basicContainer = null;
            return false;
        }

        /// <summary>
        /// When the handle does not resolve to a schematic parameter, the parameter is looked up by
        /// name on its original owner's container. A missing owner or container gives false.
        /// </summary>
        private bool TryGetSchParameter(IParameter memberParameter, IUnifiedDataModel unifiedDataModel, out ISchParameter memberSchParameter)
        {
            memberSchParameter = null;
            if (!unifiedDataModel.SupportsInterface(memberParameter.DM_SchHandle(), out var schObject) ||
                (memberSchParameter = schObject as ISchParameter) == null)
            {
                IDMObject ownerObject = memberParameter.DM_OriginalOwner();
                if (ownerObject != null && TryGetBasicContainer(ownerObject, unifiedDataModel, out var basicContainer))
                {
                    memberSchParameter = basicContainer.GetState_ParameterByName(memberParameter.DM_Name());
                }
            }

            return memberSchParameter != null;
        }

        protected bool RemoveParameterFromObject_Perform(IParameter memberParameter, IUnifiedDataModel unifiedDataModel)
        {
            if (!TryGetSchParameter(memberParameter, unifiedDataModel, out var parameter))
            {
                return false;
            }

            var owner = parameter.GetState_Container();
            if (owner == null)
            {
                return false;
            }

            // The report is built from the parameter and its owner before the removal.
            AddMessage(
                $"Removed Parameter {parameter.GetState_Name()}:{parameter.GetState_Text()} " + 
                $"from {cStringForObjectId[owner.GetState_ObjectId()]} {owner.GetState_Text()}",
                TErrorLevel.ieInformation);

            BroadcastBeginModifyMessage(owner);
            try
            {
                owner.RemoveParameter(parameter);
            }
            finally
            {
                BroadcastEndModifyMessage(owner);
            }

            return true;
        }

        /// <summary>
        /// Documents get no broadcasts. For other containers, begin-modify goes out before the
        /// invalidation message, and the end method sends its two messages in reverse order, so the
        /// pairs nest.
        /// </summary>
        private void BroadcastBeginModifyMessage(IBasicContainer container)
        {
            if (container is not ISchDocument)
            {
                RobotManager?.BroadcastBeginModifyMessage(container);
                RobotManager?.BroadcastMessage(NeedInvalidateCachedPinsListMessage);
            }
        }

        private void BroadcastEndModifyMessage(IBasicContainer container)
        {
            if (container is not ISchDocument)
            {
                RobotManager?.BroadcastMessage(EndModifyNotificationMessage);
                RobotManager?.BroadcastEndModifyMessage(container);
            }
        }
    }
}
