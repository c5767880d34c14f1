/*
 * Resolves component variations and builds variant library parts for a project. Variation lookups
 * strip the variant part of a unique id where needed and fall back to a lookup by unique id name
 * for components whose unique id path is "$$$". Library parts are produced by finding or loading a
 * schematic component in the project's variant schematic library, marking the implementation that
 * matches the link's footprint as current, and copying its data, parameters and implementations
 * into a new data-model part. Parameter helpers merge a part's own parameters with a variation's
 * overrides and additions and pass each pair to a callback.
 */
using RT_Melnotro = Melnotro.Edp.Classes;
using RT_UnifiedDataModel = RT_Workspace;
using RT_Schematic = Rt_Schematic;
using RT_Sch = Rt_Schematic;
using Rt_Schematic;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal static class VariantsUtils
    {

        /// <summary>
        /// For inferred components the id is passed through CopyUniqueIdWithoutVariant before
        /// lookup; other components are looked up by their unique id as is. A null component or
        /// project variant gives null.
        /// </summary>
        public static RT_Workspace.IComponentVariation FindComponentVariant(RT_Workspace.IProjectVariant aProjectVariant, RT_Workspace.IPart aComponent)
        {
            if (aComponent == null || aProjectVariant == null)
            {
                return null;
            }
            string compUniqueId;
            if (aComponent.DM_IsInferredObject())
            {
                compUniqueId = RT_Workspace.Functions.CopyUniqueIdWithoutVariant(aComponent.DM_UniqueId());
            }
            else
            {
                compUniqueId = aComponent.DM_UniqueId();
            }
            RT_Workspace.IComponentVariation result = aProjectVariant.DM_FindComponentVariationByUniqueId(compUniqueId);
            // The fallback lookup by unique id name runs only when the id lookup fails and the
            // unique id path is exactly "$$$".
            if (result == null && string.Equals(aComponent.DM_UniqueIdPath(), "$$$"))
            {
                result = aProjectVariant.DM_FindComponentVariationByUniqueIdName(compUniqueId);
            }
            return result;
        }
        /// <summary>
        /// Returns null when the project has no variant schematic library, or when the component
        /// can neither be found there nor loaded. A found or loaded component then has its current
        /// footprint set from the link: PCBLIB implementations are tried first, and PCADLIB ones
        /// only if no PCBLIB model name matches the link's footprint.
        /// </summary>
        public static RT_Sch.ISch_Component GetOrCreateLibraryComponent(RT_Workspace.IProject aProject, RT_Workspace.IComponentLibraryLink aCompLibraryLink)
        {
            void SetCurrentFootprint(RT_Sch.ISch_Component aSchComponent)
            {

                RT_InterfaceListAdapter.IInterfaceListAdapter implementations = EDP.RtSchUtils.GetState_AllImplementations(aSchComponent);
                try
                {
                    if (!ProcessImplementations(implementations, "PCBLIB"))
                    {
                        ProcessImplementations(implementations, "PCADLIB");
                    }
                }
                finally
                {
                    implementations = null;
                }
            }
            // Sets IsCurrent on every implementation of the given model type, true only where the
            // model name matches the link's footprint, so non-matching ones of that type are
            // cleared even when nothing matches. Returns whether any matched.
            bool ProcessImplementations(RT_InterfaceListAdapter.IInterfaceListAdapter aImplementations, string aModelType)
            {
                bool found = false;
                for (int i = 0, n = aImplementations.GetCount(); i < n; i++)
                {
                    RT_Sch.ISch_Implementation implementation = (RT_Sch.ISch_Implementation)aImplementations.Get(i);
                    if (DXP.StringUtils.SameText(implementation.GetState_ModelType(), aModelType))
                    {
                        bool isFootprint = DXP.StringUtils.SameText(implementation.GetState_ModelName(), aCompLibraryLink.DM_Footprint());
                        implementation.SetState_IsCurrent(isFootprint);
                        if (isFootprint)
                        {
                            found = true;
                        }
                    }
                }
                return found;
            }

            // The cast requires the project to implement IWSM_Project; otherwise it throws
            // InvalidCastException.
            RT_Sch.ISch_Lib variantSchLibrary = ((WS_Interfaces.IWSM_Project)aProject).VariantSchLibrary();
            if (variantSchLibrary == null)
            {
                return null;
            }
            RT_Sch.ISch_Component result = GetSchComponentFromLibrary(variantSchLibrary, aCompLibraryLink);
            if (result == null)
            {
                result = CreateVariantComponentFromLibLink((WS_Interfaces.IWSM_Project)aProject, aCompLibraryLink);
            }
            if (result != null)
            {
                SetCurrentFootprint(result);
            }
            return result;
        }

        /// <summary>
        /// Scans only component objects in the library and returns the first that matches the link.
        /// Vault-linked links match on vault, item and revision GUIDs; other links match on design
        /// item id, source library name and database table name, each compared with SameText. No
        /// match gives null.
        /// </summary>
        public static RT_Sch.ISch_Component GetSchComponentFromLibrary(RT_Sch.ISch_Lib aVariantSchLibrary, RT_Workspace.IComponentLibraryLink aCompLibraryLink)
        {
            var iter = aVariantSchLibrary.SchLibIterator_Create();
            try
            {
                var objectSet = new RT_Schematic.TObjectSet(RT_Schematic.TObjectId.eSchComponent);
                iter.AddFilter_ObjectSet(ref objectSet);

                for (RT_Sch.ISch_Component comp = (RT_Sch.ISch_Component)iter.FirstSchObject(); comp != null; comp = (RT_Sch.ISch_Component)iter.NextSchObject())
                {
                    bool success;
                    if (aCompLibraryLink.DM_IsLinkedToVault())
                    {
                        success = DXP.StringUtils.SameText(comp.GetState_VaultGUID(), aCompLibraryLink.DM_VaultGUID()) &&
                                  DXP.StringUtils.SameText(comp.GetState_ItemGUID(), aCompLibraryLink.DM_ItemGUID()) &&
                                  DXP.StringUtils.SameText(comp.GetState_RevisionGUID(), aCompLibraryLink.DM_RevisionGUID());
                    }
                    else
                    {
                        success = DXP.StringUtils.SameText(comp.GetState_DesignItemId(), aCompLibraryLink.DM_DesignItemID()) &&
                                  DXP.StringUtils.SameText(comp.GetState_SourceLibraryName(), aCompLibraryLink.DM_SourceLibraryName()) &&
                                  DXP.StringUtils.SameText(comp.GetState_DatabaseTableName(), aCompLibraryLink.DM_DatabaseTableName());
                    }
                    if (success)
                    {
                        return comp;
                    }
                }
            }
            finally
            {
                // The iterator is destroyed in finally, so it is released on the early return of a
                // match as well.
                aVariantSchLibrary.SchIterator_Destroy(ref iter);
                iter = null;
            }
            return null;
        }
        /// <summary>
        /// Loads the component from the server using the link's library identifier kind, library
        /// identifier and design item id, and adds it to the project's variant schematic library.
        /// It then marks the document at the project path plus "Variants" as modified when the
        /// client returns one. Returns null when no schematic server exists or loading fails.
        /// </summary>
        public static RT_Sch.ISch_Component CreateVariantComponentFromLibLink(WS_Interfaces.IWSM_Project aProject, RT_Workspace.IComponentLibraryLink aCompLibraryLink)
        {
            void AddToVariantsLibrary(RT_Sch.ISch_Component aSchComponent)
            {
                aProject.VariantSchLibrary().AddSchComponent(aSchComponent);
                RT_ClientServerInterface.IServerDocument variantDoc = DXP.GlobalVars.Client.GetDocumentByPath(aProject.DM_ProjectFullPath() + "Variants");
                if (variantDoc != null)
                {
                    variantDoc.SetModified(true);
                }
            }
            var server = SCH.GlobalVars.SchServer;
            if(server == null)
            {
                return null;
            }
            RT_Sch.ISch_Component result = server.LoadComponent(aCompLibraryLink.DM_LibIdentifierKind(), aCompLibraryLink.DM_LibraryIdentifier(), aCompLibraryLink.DM_DesignItemID());
            if (result != null)
            {
                AddToVariantsLibrary(result);
            }
            return result;
        }

        /// <summary>
        /// Unlike FindComponentVariant, this starts from the flat component's unique id and always
        /// strips the variant part; the "$$$" fallback is the same.
        /// </summary>
        public static RT_Workspace.IComponentVariation FindComponentVariantByFlatUniqueId(RT_Workspace.IProjectVariant aProjectVariant, RT_Workspace.IComponent aComponent)
        {
            if (aComponent == null || aProjectVariant == null)
            {
                return null;
            }
            string compUniqueId = RT_Workspace.Functions.CopyUniqueIdWithoutVariant(aComponent.DM_UniqueIdFromFlatComponent());
            RT_Workspace.IComponentVariation result = aProjectVariant.DM_FindComponentVariationByUniqueId(compUniqueId);
            if (result == null && string.Equals(aComponent.DM_UniqueIdPath(), "$$$"))
            {
                result = aProjectVariant.DM_FindComponentVariationByUniqueIdName(compUniqueId);
            }
            return result;
        }

        /// <summary>
        /// Invokes the callback once per entry of GetState_AllVariantParameters, in list order: the
        /// part's own parameters first, then parameters present only in the variation.
        /// </summary>
        public static void ProcessAllVariantParameters(RT_Workspace.IPart aPart, RT_Workspace.IComponentVariation aComponentVariation, WS_Interfaces.IWSM_VariantParameterCallback aCallback)
        {
            var parameterVariations = GetState_AllVariantParameters(aPart, aComponentVariation);
            try
            {
                for (int i = 0, n = parameterVariations.Count; i < n; i++)
                {
                    aCallback.Invoke(parameterVariations[i].ParameterName, parameterVariations[i].VariantValue);
                }
            }
            finally
            {
                parameterVariations = null;
            }
        }

        /// <summary>
        /// Builds one wrapper per part parameter. When the variation has a parameter variation of
        /// that name, the wrapper takes the varied value and IsVaried is set. Variation entries
        /// whose name matches no wrapper are then appended. Example: part A=1, B=2 with a variation
        /// setting B=3 and C=4 gives A=1 (not varied), B=3 (varied), C=4 (varied). A null variation
        /// leaves just the part's values.
        /// </summary>
        public static System.Collections.Generic.List<ParameterVariationWrapper_Part> GetState_AllVariantParameters(RT_Workspace.IPart aPart, RT_Workspace.IComponentVariation aComponentVariation)
        {
            System.Collections.Generic.List<ParameterVariationWrapper_Part> result = new System.Collections.Generic.List<ParameterVariationWrapper_Part>();
            for (int i = 0, n = aPart.DM_ParameterCount(); i < n; i++)
            {
                RT_Workspace.IParameter param = aPart.DM_Parameters(i);
                ParameterVariationWrapper_Part pvw = new ParameterVariationWrapper_Part(DXP.StringUtils.Unnull(param.DM_Name()), DXP.StringUtils.Unnull(param.DM_Value()), param, false);
                result.Add(pvw);
                if (aComponentVariation != null)
                {
                    RT_Workspace.IParameterVariation pv = aComponentVariation.DM_FindParameterVariation(DXP.StringUtils.Unnull(param.DM_Name()));
                    if (pv != null)
                    {
                        pvw.VariantValue = pv.DM_VariedValue();
                        pvw.IsVaried = true;
                    }
                }
            }
            if (aComponentVariation != null)
            {
                for (int i = 0, n = aComponentVariation.DM_VariationCount(); i < n; i++)
                {
                    RT_Workspace.IParameterVariation pv = aComponentVariation.DM_Variations(i);
                    // The search also covers wrappers appended in this loop, so when the variation
                    // lists one name twice, only its first value is added.
                    ParameterVariationWrapper_Part pvw = FindWrapperByName(result, pv.DM_ParameterName());
                    if (pvw == null)
                    {
                        pvw = new ParameterVariationWrapper_Part(pv.DM_ParameterName(), pv.DM_VariedValue(), null, true);
                        result.Add(pvw);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Names are compared with SameText, and the first matching wrapper is returned; null if
        /// none matches.
        /// </summary>
        private static ParameterVariationWrapper_Part FindWrapperByName(System.Collections.Generic.List<ParameterVariationWrapper_Part> aList, string aName)
        {
            for (int i = 0, n = aList.Count; i < n; i++)
            {
                if (DXP.StringUtils.SameText(aList[i].ParameterName, aName))
                {
                    return aList[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null when no schematic component is available. Otherwise the part is built with
        /// the link's library settings, design item id, symbol reference and footprint, and
        /// aReferencePart supplies the lock states.
        /// </summary>
        public static RT_Workspace.IPart GetOrCreateLibraryPart(RT_Workspace.IProject aProject, RT_Workspace.IComponentLibraryLink aCompLibraryLink, RT_Workspace.IPart aReferencePart)
        {
            RT_Sch.ISch_Component schComp = GetOrCreateLibraryComponent(aProject, aCompLibraryLink);
            if (schComp == null)
            {
                return null;
            }
            return CreatePartFromSchComponent(schComp, aProject.DM_DataModel(), aCompLibraryLink.DM_LibIdentifierKind(), aCompLibraryLink.DM_LibraryIdentifier(), aCompLibraryLink.DM_UseLibraryName(), aCompLibraryLink.DM_UseDBTableName(), aCompLibraryLink.DM_DesignItemID(), aCompLibraryLink.DM_SymbolReference(), aCompLibraryLink.DM_Footprint(), aReferencePart);
        }
        /// <summary>
        /// The schematic component is made global in the data model when a data model is given,
        /// then wrapped in a new part. The part's type comes from the component's comment text, and
        /// its library, description, kind and GUID fields are copied from the component; the
        /// library-usage flags, design item id and symbol reference come from the arguments.
        /// </summary>
        public static RT_Workspace.IPart CreatePartFromSchComponent(RT_Schematic.ISch_Component aSchComponent, RT_UnifiedDataModel.IUnifiedDataModel aDataModel, RT_Library.TLibIdentifierKind aLibIdentifierKind, string aLibFullIdentifier, bool aUseLibraryName, bool aUseDBTableName, string aDesignItemID, string aSymbolReference, string aFootprint, RT_Workspace.IPart aReferencePart)
        {
            if (aDataModel != null)
            {
                aDataModel.MakeGlobal(aSchComponent);
            }
            var part = DataModelObjectFactory.Instance.CreatePart(null);
            WS_Interfaces.IWSM_DMObject obj = (WS_Interfaces.IWSM_DMObject)part;
            obj.CreateSCHEntity(aSchComponent, true);
            part.SetPartType(aSchComponent.GetState_SchComment().GetState_Text());
            part.SetUseLibraryName(aUseLibraryName);
            part.SetUseDBTableName(aUseDBTableName);
            part.SetLibIdentifierKind(aSchComponent.GetState_LibIdentifierKind());
            part.SetLibraryIdentifier(aSchComponent.GetState_LibraryIdentifier());
            part.SetDesignItemID(aDesignItemID);
            part.SetSymbolReference(aSymbolReference);
            part.SetSourceLibraryName(aSchComponent.GetState_SourceLibraryName());
            part.SetDescription(aSchComponent.GetState_ComponentDescription());
            part.SetComponentKind(aSchComponent.GetState_ComponentKind());
            part.SetDatabaseTableName(aSchComponent.GetState_DatabaseTableName());
            part.SetVaultGUID(aSchComponent.GetState_VaultGUID());
            part.SetItemGUID(aSchComponent.GetState_ItemGUID());
            part.SetRevisionGUID(aSchComponent.GetState_RevisionGUID());
            part.SetSymbolVaultGUID(aSchComponent.GetState_SymbolVaultGUID());
            part.SetSymbolItemGUID(aSchComponent.GetState_SymbolItemGUID());
            part.SetSymbolRevisionGUID(aSchComponent.GetState_SymbolRevisionGUID());

            // Designator and part id locks are copied from the reference part only where its
            // library update options do not say to update that lock.
            if (aReferencePart != null)
            {
                RT_Workspace.ILibraryUpdatePartOptions updatePartOptions = DMObjectHelper.GetLibraryUpdatePartOptions(aReferencePart);
                if (!updatePartOptions.GetUpdateDesignatorLock())
                {
                    part.SetDesignatorLocked(aReferencePart.DM_DesignatorLocked());
                }
                if (!updatePartOptions.GetUpdatePartIDLock())
                {
                    part.SetPartIdLocked(aReferencePart.DM_PartIdLocked());
                }
            }

            // Only entries of the component's parameter list that are ISch_Parameter are added to
            // the part.
            RT_InterfaceListAdapter.IInterfaceListAdapter parameters = EDP.RtSchUtils.GetState_AllParameters(aSchComponent);
            for (int i = 0, n = parameters.GetCount(); i < n; i++)
            {
                RT_Schematic.ISch_Parameter comp = parameters.Get(i) as RT_Schematic.ISch_Parameter;
                if (comp != null)
                {
                    obj.AddParameter(comp);
                }
            }

            RT_InterfaceListAdapter.IInterfaceListAdapter implementations = EDP.RtSchUtils.GetState_AllImplementations(aSchComponent);
            for (int j = 0, m = implementations.GetCount(); j < m; j++)
            {
                RT_Schematic.ISch_Implementation implement = implementations.Get(j) as RT_Schematic.ISch_Implementation;
                if (implement != null)
                {
                    // With a non-empty footprint, every PCBLIB or PCADLIB implementation is marked
                    // current exactly when its model name matches; an empty footprint leaves these
                    // flags as they are. Each implementation is added to the part either way.
                    if (!string.IsNullOrEmpty(aFootprint))
                    {
                        if (DXP.StringUtils.SameText(implement.GetState_ModelType(), "PCBLIB") ||
                        DXP.StringUtils.SameText(implement.GetState_ModelType(), "PCADLIB"))
                        {
                            implement.SetState_IsCurrent(DXP.StringUtils.SameText(implement.GetState_ModelName(), aFootprint));
                        }
                    }
                    part.AddImplementationFrom(implement);
                }
            }
            part.AddVirtualParameters(true);

            return part;
        }
    }
}
