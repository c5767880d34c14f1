/*
 * Implements engineering change orders for project variants: adding, removing and changing
 * parameter variations on a component variation, and refreshing a component variation from an
 * alternate part. Every ECO_ method answers three modes: support check, validation of object
 * types, then the change itself. Each performed change ends in
 * UpdateVariantLibraryFromComponentVariation, which rebuilds the matching component in the
 * project's variant schematic library from the alternate library link and marks the project
 * modified. Between ECO_Begin and ECO_End that marking is deferred and done once the outermost End
 * is reached. ECO_ChangeObject also holds a data model read lock around its dispatch.
 */
using static Melnotro.WorkspaceManager.Core.DMObjectHelper;
using DXP;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.WorkspaceManager.ProjectServices
{
    internal class ProjectECO : CustomECOImplementation
    {
        /// <summary>
        /// Footprint may always vary and survives a parameter reset, along with Comment and
        /// Description.
        /// </summary>
        const string ParamNameFootprint = "Footprint";

        IProject project;
        /// <summary>
        /// Nesting depth of ECO_Begin/ECO_End pairs; while it is above zero, marking the project
        /// modified is deferred.
        /// </summary>
        int suspendProjectUpdateNotification;
        /// <summary>
        /// Set when a change happens inside a Begin/End block; cleared once DM_SetModified has been
        /// called at depth zero.
        /// </summary>
        bool needToCallSetModified;

        /// <summary>
        /// The server document comes from the project, or is null when project is null, in which
        /// case messages carry no file name.
        /// </summary>
        public ProjectECO(IProject project) : base(project?.DM_ServerDocument(), "WorkspaceManager") 
        {
            this.project = project;
            suspendProjectUpdateNotification = 0;
            needToCallSetModified = false;
        }

        /// <summary>
        /// Copies every link field one by one, including the vault, item and revision GUIDs and the
        /// footprint, so the destination identifies the same library component as the source.
        /// </summary>
        private static void ComponentLibraryLinkCopyTo(IComponentLibraryLink source, IComponentLibraryLink destination)
        {
            destination.DM_SetLibIdentifierKind(source.DM_LibIdentifierKind());
            destination.DM_SetLibraryIdentifier(source.DM_LibraryIdentifier());
            destination.DM_SetSymbolReference(source.DM_SymbolReference());
            destination.DM_SetDesignItemID(source.DM_DesignItemID());
            destination.DM_SetUseLibraryName(source.DM_UseLibraryName());
            destination.DM_SetSourceLibraryName(source.DM_SourceLibraryName());
            destination.DM_SetUseDBTableName(source.DM_UseDBTableName());
            destination.DM_SetDatabaseTableName(source.DM_DatabaseTableName());
            destination.DM_SetVaultGUID(source.DM_VaultGUID());
            destination.DM_SetItemGUID(source.DM_ItemGUID());
            destination.DM_SetRevisionGUID(source.DM_RevisionGUID());
            destination.DM_SetFootprint(source.DM_Footprint());
            destination.DM_SetIsSameFootprint(source.DM_IsSameFootprint());
     } 

        private static ISch_Component GetSchComponentFromLibrary(ISch_Lib aVariantSchLibrary, IComponentLibraryLink aCompLibraryLink)
        {
            // The iterator is destroyed in the finally block, so it is released on the early
            // return of a match as well as after a full scan.
            ISch_Iterator variantComponentIterator = aVariantSchLibrary.SchLibIterator_Create();
            try
            {
                TObjectSet objectSet = new TObjectSet(TObjectId.eSchComponent);
                variantComponentIterator.AddFilter_ObjectSet(ref objectSet);

                ISch_Component variantComponent = variantComponentIterator.FirstSchObject() as ISch_Component;
                while (variantComponent != null)
                {
                    bool isSameComp;
                    // Vault-linked components must match on all three of vault, item and revision
                    // GUIDs; other components must match on design item ID, source library name
                    // and database table name. The first component that matches is returned.
                    if (aCompLibraryLink.DM_IsLinkedToVault())
                    {
                        isSameComp =
                            variantComponent.GetState_VaultGUID().SameText(aCompLibraryLink.DM_VaultGUID()) &&
                            variantComponent.GetState_ItemGUID().SameText(aCompLibraryLink.DM_ItemGUID()) &&
                            variantComponent.GetState_RevisionGUID().SameText(aCompLibraryLink.DM_RevisionGUID());
                    }
                    else
                    {
                        isSameComp =
                            variantComponent.GetState_DesignItemId().SameText(aCompLibraryLink.DM_DesignItemID()) &&
                            variantComponent.GetState_SourceLibraryName().SameText(aCompLibraryLink.DM_SourceLibraryName()) &&
                            variantComponent.GetState_DatabaseTableName().SameText(aCompLibraryLink.DM_DatabaseTableName());
                    }

                    if (isSameComp)
                        return variantComponent;
                    variantComponent = variantComponentIterator.NextSchObject() as ISch_Component;
                }
            }
            finally
            {
                aVariantSchLibrary.SchIterator_Destroy(ref variantComponentIterator);
            }

            // No match, or a library with no components, gives null.
            return null;
        }

        private static ISch_Component CreateVariantComponentFromLibLink(IProject aProject, IComponentLibraryLink aCompLibraryLink)
        {
            // Marks the project's "Variants" document modified only if the client finds a document
            // at that path; the component is added either way.
            void AddToVariantsLibrary(ISch_Component aSchComponent)
            {
                aProject.GetVariantSchLibrary().AddSchComponent(aSchComponent);
                GlobalVars.Client.GetDocumentByPath(System.IO.Path.Combine(aProject.DM_ProjectFullPath(), "Variants"))?.SetModified(true);
            }

            var schServer = SCH.GlobalVars.SchServer;
            // Without a schematic server nothing is loaded or added, and null is returned.
            if (schServer == null)
                return null;

            // Loads by identifier kind, library identifier and design item ID only; the vault
            // GUIDs in the link play no part here.
            var schComponent = schServer.LoadComponent(
                aCompLibraryLink.DM_LibIdentifierKind(),
                aCompLibraryLink.DM_LibraryIdentifier(),
                aCompLibraryLink.DM_DesignItemID());

            // Only a successfully loaded component is added to the variant library; a failed load
            // returns null with no side effects.
            if (schComponent != null)
            {
                AddToVariantsLibrary(schComponent);
            }

            return schComponent;
        }

        /// <summary>
        /// Reuses a component already in the variant library when one matches the link, and
        /// otherwise loads and adds one. With no variant library it goes straight to creation.
        /// </summary>
        private static ISch_Component GetCreateVariantComponentFromLibLink(IProject aProject, IComponentLibraryLink aCompLibraryLink)
        {
            var variantSchLibrary = aProject.GetVariantSchLibrary();
            if (variantSchLibrary == null)
            {
                return CreateVariantComponentFromLibLink(aProject, aCompLibraryLink);
            }
            else
            {
                return GetSchComponentFromLibrary(variantSchLibrary, aCompLibraryLink) ??
                       CreateVariantComponentFromLibLink(aProject, aCompLibraryLink);
            }
        }

        /// <summary>
        /// Replaces the variant library's copy of the linked component with a freshly loaded one.
        /// The link is first copied into a link created by the project's variant manager, and that
        /// copy is used both to find the old component and to load the new one.
        /// </summary>
        private static void UpdateVariantLibraryFromLibLink(IProject aProject, IComponentLibraryLink aCompLibraryLink)
        {
            IComponentLibraryLink underlyingCompLibraryLink = aProject.DM_VariantManager().DM_CreateComponentLibraryLink();
            ComponentLibraryLinkCopyTo(aCompLibraryLink, underlyingCompLibraryLink);

            ISch_Lib variantSchLibrary = aProject.GetVariantSchLibrary();
            // With no variant library, nothing is removed and nothing is re-created.
            if (variantSchLibrary == null)
                return;

            ISch_Component variantComponent = GetSchComponentFromLibrary(variantSchLibrary, underlyingCompLibraryLink);
            if (variantComponent != null)
            {
                // The old component is taken out of the library before the schematic server
                // destroys it, so the library never holds a destroyed object.
                variantSchLibrary.RemoveSchComponent(variantComponent);

                ISch_BasicContainer variantComponentBasic = variantComponent;
                if (variantComponentBasic != null)
                {
                    variantComponent = null;
                    SCH.GlobalVars.SchServer.DestroySchObject(ref variantComponentBasic);
                }
            }


            // This call always occurs so that the current variant component gets re-created.
            CreateVariantComponentFromLibLink(aProject, underlyingCompLibraryLink);
        }

        /// <summary>
        /// Compares the name against each system parameter name from CurrentTime through
        /// SystemDesignComponentTerminationType, walking the enum as integers between those two
        /// members.
        /// </summary>
        private static bool IsStringSystemParameter(string s)
        {
            for (var paramKind = (int)TSystemParameterKind.eSystemParameter_CurrentTime; paramKind <= (int)TSystemParameterKind.eSystemParameter_SystemDesignComponentTerminationType; paramKind++)
            {
                if (s.SameText(RT_Workspace.Consts.cSystemParameterNames[(TSystemParameterKind)paramKind]))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Any non-system parameter may vary; of the system parameters, only Comment, Description
        /// and Footprint may.
        /// </summary>
        private static bool CanParameterBeVaried(string paramName)
        {
            return !IsStringSystemParameter(paramName) 
                || paramName.SameText("Comment") 
                || paramName.SameText("Description")
                || paramName.SameText(ParamNameFootprint);
        }

        /// <summary>
        /// Runs three passes. First, existing variations are marked used or, on reset, not used
        /// unless they are kept names or "&lt;no parameter&gt;". Second, each variable part
        /// parameter gets a variation and is marked used. Third, on reset, unused variations are
        /// removed. Example with reset and overwrite: given Comment, Tolerance and Voltage against
        /// a part holding only Voltage (neither a system name), Comment stays, Voltage takes the
        /// part's text, and Tolerance is removed.
        /// </summary>
        private static void InternalUpdateComponentVariationFromAltPart(IComponentVariation aCompVariation, IPart aRefPart, bool aResetParameters, bool aResetParameterValues)
        {
            if (aCompVariation == null)
                return;

            // Sort out the component variation alterations first
            int variationCount = aCompVariation.DM_VariationCount();
            for (int i = 0; i < variationCount; ++i)
            {
                var variation = aCompVariation.DM_Variations(i);
                var name = variation.DM_ParameterName();
                // Don't change comment, description or footprint.
                if (!aResetParameters || name.SameText("Comment") || name.SameText("Description") || name.SameText(ParamNameFootprint) || variation.DM_VariedValue().SameText("<no parameter>"))
                {
                    // When aResetParameters is false every variation is marked used here, and no
                    // removal follows.
                    variation.DM_SetState_Used();
                }
                else
                {
                    variation.DM_SetState_NotUsed();
                }
            }

            // A null part skips this pass; with reset on, only the kept names and "<no parameter>"
            // entries then survive.
            if (aRefPart != null)
            {
                // Now add all the parameters from part and set these as used
                int paramCount = aRefPart.DM_ParameterCount();
                for (int i = 0; i < paramCount; ++i)
                {
                    var param = aRefPart.DM_Parameters(i);
                    var paramName = param.DM_Name();

                    if (CanParameterBeVaried(paramName))
                    {

                        var variation = aCompVariation.DM_FindParameterVariation(paramName);
                        if (variation == null)
                        {
                            // A new variation starts with the part's raw parameter text whether or
                            // not values are being reset; existing ones are overwritten only when
                            // aResetParameterValues is set.
                            variation = aCompVariation.DM_AddVariation(paramName, param.DM_RawText());
                        }
                        else if (aResetParameterValues)
                        {
                            variation.DM_SetVariedValue(param.DM_RawText());
                        }

                        variation.DM_SetState_Used();
                    }
                }
            }

            // If we're performing a complete reset then remove any of the unused variations
            if (aResetParameters)
            {
                // Iterates backwards so that removing an entry does not shift the indices still to
                // be visited.
                for (int i = aCompVariation.DM_VariationCount() - 1; i >= 0; --i)
                {
                    var paramVariation = aCompVariation.DM_Variations(i);
                    if (!paramVariation.DM_Used())
                        aCompVariation.DM_RemoveParameterVariationByName(paramVariation.DM_ParameterName());
                }
            }

            // Only a vault-linked alternate link is pointed at the reference part, which is passed
            // even when null.
            if (aCompVariation.DM_AlternateLibraryLink().DM_IsLinkedToVault())
                aCompVariation.DM_AlternateLibraryLink().DM_SetState_Component(aRefPart);

            // The needs-update flag is cleared even when aRefPart was null.
            aCompVariation.DM_SetNeedsUpdate(false);
        }

        private static void UpdateComponentVariationFromAltPart(IComponentVariation aCompVariation, IPart aRefPart, bool aResetParameters, bool aResetParameterValues)
        {
            InternalUpdateComponentVariationFromAltPart(aCompVariation, aRefPart, aResetParameters, aResetParameterValues);
        }

        /// <summary>
        /// Each Begin must be matched by an End for a deferred modified notification to be
        /// delivered.
        /// </summary>
        protected override void ECO_Begin()
        {
            suspendProjectUpdateNotification++;
        }

        protected override void ECO_End()
        {
            suspendProjectUpdateNotification--;
            // Only the outermost End delivers the deferred notification, and only if a change
            // happened; with a null project the flag stays set.
            if (needToCallSetModified && suspendProjectUpdateNotification == 0 && project != null)
            {
                project.DM_SetModified();
                needToCallSetModified = false;
            }
        }

        protected override bool ECO_AddMemberToObject(TECO_Mode mode, IDMObject referenceMember, IDMObject referenceParent, IDMObject targetParent)
        {
            // The support check always succeeds. Validation requires a parameter variation member
            // and a component variation parent. The perform step re-checks both casts on its own,
            // and targetParent is not read.
            switch (mode)
            {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;

                case TECO_Mode.eECO_ValidateAction:
                    return ((referenceMember as IParameterVariation) != null) && ((referenceParent as IComponentVariation) != null);

                case TECO_Mode.eECO_PerformAction:
                    var newParamVariation = referenceMember as IParameterVariation;
                    if (newParamVariation == null)
                        return false;

                    var compVariation = referenceParent as IComponentVariation;
                    if (compVariation == null)
                        return false;

                    // Creates a new variation on the component variation and copies the name and
                    // varied value into it; the reference member object itself is not attached.
                    IParameterVariation resultVariation = compVariation.DM_AddParameterVariation();
                    resultVariation.DM_SetParameterName(newParamVariation.DM_ParameterName());
                    resultVariation.DM_SetVariedValue(newParamVariation.DM_VariedValue());

                    UpdateVariantLibraryFromComponentVariation(compVariation);
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Rebuilds the variant library of the project reached through the variation's project
        /// variant, not of the project field. Inside a Begin/End block it only sets the deferred
        /// flag; outside one it calls DM_SetModified on that project at once.
        /// </summary>
        private void UpdateVariantLibraryFromComponentVariation(IComponentVariation aComponentVariation)
        {
            UpdateVariantLibraryFromLibLink(
                     aComponentVariation.DM_ProjectVariant().DM_Project(),
                     aComponentVariation.DM_AlternateLibraryLink());

            if (suspendProjectUpdateNotification > 0)
            {
                needToCallSetModified = true;
            }
            else
            {
                aComponentVariation.DM_ProjectVariant().DM_Project()?.DM_SetModified();
            }
        }

        protected override bool ECO_RemoveMemberFromObject(TECO_Mode mode, IDMObject memberObject, IDMObject parentObject)
        {
            switch (mode)
            {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;

                case TECO_Mode.eECO_ValidateAction:
                    return ((memberObject as IParameterVariation) != null) && ((parentObject as IComponentVariation) != null);

                case TECO_Mode.eECO_PerformAction:
                    var paramVariation = memberObject as IParameterVariation;
                    if (paramVariation == null)
                        return false;

                    IComponentVariation compVariation = parentObject as IComponentVariation;
                    if (compVariation == null)
                        return false;

                    int variationCount = compVariation.DM_VariationCount();
                    // Finds the member by reference equality and removes it by index; a variation
                    // not found in the parent returns false and triggers no library update.
                    for (int i = 0; i < variationCount; ++i)
                    {
                        if (compVariation.DM_Variations(i) != paramVariation)
                            continue;

                        compVariation.DM_RemoveParameterVariation(i);
                        UpdateVariantLibraryFromComponentVariation(compVariation);

                        // Returns on the first match, so the count taken before the loop stays
                        // valid after the removal.
                        return true;
                    }

                    return false;

                default:
                    return false;
            }
        }

        protected override bool ECO_ChangeObject(
            TECO_Mode mode, 
            TModificationKind kind, 
            IDMObject objectToChange, 
            IDMObject referenceObject, 
            IUpdateParameterOptions updateParameterOptions)
        {
            // project must not be null here; a null project throws, and DM_ChangeObject catches
            // and reports the exception.
            var dataModel = project.DM_DataModel();
            // The read lock covers the whole dispatch, library rebuild included, and EndRead in
            // finally releases it even when a Modify_ method throws.
            dataModel.BeginRead();
            try
            {
                switch (kind)
                {
                    case TModificationKind.eModification_ChangeParameterName:
                        return Modify_ParameterName(mode, objectToChange, referenceObject); 
                    
                    case TModificationKind.eModification_ChangeParameterValue:
                        return Modify_ParameterValue(mode, objectToChange, referenceObject);
                    
                    case TModificationKind.eModification_FullPartUpdate:
                        return Modify_FullPartUpdate(mode, objectToChange, referenceObject, updateParameterOptions);
                }

                // Any other modification kind is refused in every mode, the support check
                // included.
                return false;
            }
            finally
            {
                dataModel.EndRead();
            }
        }

        private bool Modify_ParameterName(TECO_Mode mode, IDMObject objectToChange, IDMObject referenceObject)
        {
            switch (mode)
            {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;

                case TECO_Mode.eECO_ValidateAction:
                    return objectToChange as IParameterVariation != null;

                case TECO_Mode.eECO_PerformAction:
                    IParameterVariation variation = objectToChange as IParameterVariation;
                    if (variation == null)
                        return false;

                    // The variation's pending new name becomes its name.
                    variation.DM_SetParameterName(variation.DM_NewParameterName());

                    // referenceObject is optional: without a component variation the name still
                    // changes, but neither the variant library nor the modified state is updated.
                    IComponentVariation compVariation = referenceObject as IComponentVariation;
                    if (compVariation != null)
                    {
                        UpdateVariantLibraryFromComponentVariation(compVariation);
                    }
                    return true;

                default:
                    return false;
            }
        }

        private bool Modify_ParameterValue(TECO_Mode mode, IDMObject objectToChange, IDMObject referenceObject)
        {
            switch (mode)
            {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;

                case TECO_Mode.eECO_ValidateAction:
                    return objectToChange as IParameterVariation != null;

                case TECO_Mode.eECO_PerformAction:
                    IParameterVariation variation = objectToChange as IParameterVariation;
                    if (variation == null)
                        return false;

                    variation.DM_SetVariedValue(variation.DM_VariedValue());

                    // As with renaming, the library rebuild and modified marking happen only when
                    // referenceObject is a component variation.
                    IComponentVariation compVariation = referenceObject as IComponentVariation;
                    if (compVariation != null)
                    {
                        UpdateVariantLibraryFromComponentVariation(compVariation);
                    }
                    return true;

                default:
                    return false;
            }
        }

        private bool Modify_FullPartUpdate(TECO_Mode mode, IDMObject objectToChange, IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions = null)
        {
            switch (mode)
            {
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;

                // Validation accepts any objects; types are checked only when performing, where a
                // wrong type returns false.
                case TECO_Mode.eECO_ValidateAction:
                    return true;

                case TECO_Mode.eECO_PerformAction:
                    IComponentVariation compVariation = objectToChange as IComponentVariation;
                    if (compVariation == null)
                        return false;

                    IPart refPart = referenceObject as IPart;
                    if (refPart == null)
                        return false;

                    // Default is to reset and also overwrite
                    UpdateComponentVariationFromAltPart(compVariation, refPart, true, true);
                    // After the reset, the library component is rebuilt from the alternate link,
                    // and the project is either marked modified or the marking is deferred.
                    UpdateVariantLibraryFromComponentVariation(compVariation);

                    return true;

                default:
                    return false;
            }
        }
    }
}
