/*
 * Moves schematic components to a new library or vault source and lets the user pick replacement
 * parts through the component search service. The public ChangeComponentsToLibrary and
 * ChangeComponentsToVault entry points first settle on an action, either the caller's preferred
 * one or the answer from the source-changed dialog. They then either rewrite the source fields in
 * place or run a search and apply the chosen part to every component. Each component edit is
 * wrapped in paired pre/post processing calls, and the owning documents get a full view refresh
 * afterwards. The vault path sorts components into generic, content vault and enterprise vault
 * groups, and each group uses its own search and apply routine.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes.DevKit;
using Melnotro.Edp.Classes.Implementation;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Edp.Classes.Vault;
using Melnotro.Sch.Base.EdpUtils;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.ObjectSystem;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Rt_EDesignData;
using Rt_EDMS;
using Rt_Schematic;
using RT_Library;
using RT_SchDataModel;
using RT_ComponentSearch;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    public static partial class ComponentLibraryUtils
    {
        #region ISchDataModelHelper
        /// <summary>
        /// Null names become empty strings. The result is either scacCancel or the action that was
        /// actually carried out. If an action has no case in the switch, or its handler reports
        /// false, the caller gets scacCancel.
        /// </summary>
        public static TSourceChangeAction ChangeComponentsToLibrary(IList<SchComponent> schComponents, string libraryName, string tableName, bool allowSelectNew, TSourceChangeAction changeAction = TSourceChangeAction.scacNone)
        {
            libraryName = libraryName ?? string.Empty;
            tableName = tableName ?? string.Empty;

            // A preferred action other than scacNone skips the dialog. Otherwise the dialog's
            // choice is used, and it may itself be scacCancel.
            changeAction = ChooseChangeAction(changeAction, allowSelectNew);

            if (changeAction != TSourceChangeAction.scacCancel)
            {
                var result = false;

                switch (changeAction)
                {
                    case TSourceChangeAction.scacUpdateToSource:
                        // Passing false clears DesignItemId on every changed component.
                        // scacSelectNewSymbols below passes true and keeps it.
                        result = UpdateComponentLibraryData(schComponents, libraryName, tableName, false);
                        break;
                    case TSourceChangeAction.scacSelectNewSymbols:
                        result = UpdateComponentLibraryData(schComponents, libraryName, tableName, true);
                        break;
                    case TSourceChangeAction.scacSelectNewComponents:
                        result = SelectComponentLibraryData(schComponents, libraryName, tableName);
                        break;
                }

                if (!result)
                {
                    changeAction = TSourceChangeAction.scacCancel;
                }
            }

            return changeAction;
        }

        /// <summary>
        /// Works like ChangeComponentsToLibrary, but the target is a vault GUID instead of a
        /// library name and table. A null GUID becomes an empty string.
        /// </summary>
        public static TSourceChangeAction ChangeComponentsToVault(IList<SchComponent> schComponents, string vaultGuid, bool allowSelectNew, TSourceChangeAction changeAction = TSourceChangeAction.scacNone)
        {
            vaultGuid = vaultGuid ?? string.Empty;

            changeAction = ChooseChangeAction(changeAction, allowSelectNew);

            if (changeAction != TSourceChangeAction.scacCancel)
            {
                var result = false;

                switch (changeAction)
                {
                    case TSourceChangeAction.scacUpdateToSource:
                        result = UpdateComponentVaultData(schComponents, vaultGuid, false);
                        break;
                    case TSourceChangeAction.scacSelectNewSymbols:
                        result = UpdateComponentVaultData(schComponents, vaultGuid, true);
                        break;
                    case TSourceChangeAction.scacSelectNewComponents:
                        result = SelectComponentVaultData(schComponents, vaultGuid);
                        break;
                    default:
                        break;
                }

                if (!result)
                {
                    changeAction = TSourceChangeAction.scacCancel;
                }
            }

            return changeAction;
        }
        #endregion

        #region ISchDataModelHelper Implementation
        /// <summary>
        /// Opens the replace dialog for a single component and returns whether the user picked
        /// something. componentSearchResult is always assigned, even when the search service is
        /// missing and false is returned.
        /// </summary>
        public static bool ChooseComponentFromLibrary(ISchLibraryComponent libraryComponent, out TComponentSearchResult componentSearchResult)
        {
            var result = false;
            componentSearchResult = new TComponentSearchResult();

            IComponentSearch componentSearch = EDP.Utils.GetComponentSearch();

            if(componentSearch != null)
            {
                string libraryPath;
                string dbTableName;

                // A component counts as library-based only when it has no ItemGUID and its library
                // can be located. In every other case, including a missing library interface, the
                // managed vault identifier path is taken.
                if(IsUnmanaged(libraryComponent, out libraryPath, out dbTableName))
                {
                    // The located library path and table are turned back into a full-path
                    // identifier, so the search starts from the component's current library.
                    var managedComponentIdentifier = new LibraryComponentIdentifier()
                    {
                        LibraryIdentifier = RtLibraryExt.CalculateLibraryIdentifier(TLibIdentifierKind.eLibIdentifierKind_FullPath, libraryPath, dbTableName),
                        DesignItemID = libraryComponent.GetState_DesignItemId()
                    };
                    result = componentSearch.TrySelectLibraryComponentToReplace(managedComponentIdentifier, out componentSearchResult);
                }
                else
                {
                    var managedComponentIdentifier = new ManagedComponentIdentifier()
                    {
                        ItemGUID = libraryComponent.GetState_ItemGUID(),
                        RevisionGUID = libraryComponent.GetState_RevisionGUID(),
                        VaultGUID = libraryComponent.GetState_VaultGUID(),
                    };
                    result = componentSearch.TrySelectComponentToReplace(managedComponentIdentifier, out componentSearchResult);
                }
            }

            return result;
        }


        #region SelectComponentFromLibrary
        /// <summary>
        /// The generic search is seeded with an empty keyword, plus the component type and
        /// parameter filters that FillGenericComponentSearchInfo takes from this component.
        /// </summary>
        public static bool ChooseGenericComponentFromVault(SchComponent schComponent, out TComponentSearchResult componentSearchResult)
        {
            componentSearchResult = new TComponentSearchResult();

            var componentSearch = EDP.Utils.GetComponentSearch();
            if (componentSearch == null)
            {
                return false;
            }

            var genericComponentSearchInfo = new TGenericComponentSearchInfo { Keyword = string.Empty };
            FillGenericComponentSearchInfo(schComponent, ref genericComponentSearchInfo);

            var result = componentSearch.TrySelectGenericComponentToReplace(genericComponentSearchInfo, out componentSearchResult);

            return result;
        }

        /// <summary>
        /// Starts a connector selection with a default argument and no component context. False
        /// means no search service or no selection.
        /// </summary>
        public static bool BrowseSymbol(out TComponentSearchResult componentSearchResult)
        {
            componentSearchResult = new TComponentSearchResult();

            var componentSearch = EDP.Utils.GetComponentSearch();
            if (componentSearch == null)
            {
                return false;
            }

            return componentSearch.TrySelectConnector(default, out componentSearchResult);
        }

        /// <summary>
        /// Any GUID can be empty. The content and enterprise vault selectors pass empty item and
        /// revision GUIDs, so only the vault is fixed.
        /// </summary>
        public static bool ChooseComponentFromEnterpriseVault(string vaultGuid, string itemGuid, string revisionGuid, out TComponentSearchResult componentSearchResult)
        {
            componentSearchResult = new TComponentSearchResult();

            var componentSearch = EDP.Utils.GetComponentSearch();
            if (componentSearch == null)
            {
                return false;
            }

            var managedComponentIdentifier = new ManagedComponentIdentifier()
            {
                VaultGUID = vaultGuid,
                ItemGUID = itemGuid,
                RevisionGUID = revisionGuid,
            };
            var result = componentSearch.TrySelectComponentToReplace(managedComponentIdentifier, out componentSearchResult);

            return result;
        }

        /// <summary>
        /// The component search over the content vault: the chosen part's revision, with the
        /// installed vault it came from and the vault manager that owns that vault.
        /// </summary>
        public static bool ChooseComponentFromContentVault(string vaultGuid, string itemGuid, string revisionGuid,
            out IEDMS_VaultManager vaultManager, out IEDMS_Vault vault, out IULB_ItemRevision itemRevision)
        {
            vaultManager = null;
            vault = null;
            itemRevision = null;

            // Fails unless the user chose a managed part that has an item revision. A library
            // result or a result without a revision gives false with all three outputs still null.
            if (!ChooseComponentFromEnterpriseVault(vaultGuid, itemGuid, revisionGuid, out var componentSearchResult)
                || !componentSearchResult.IsManaged || componentSearchResult.ManagedComponent.ItemRevision == null)
            {
                return false;
            }

            vaultManager = EDP.Utils.GetVaultManager();
            // The vault is looked up by the GUID in the search result, not by the vaultGuid
            // argument. When the lookup fails, vaultManager and itemRevision are still assigned
            // even though false is returned.
            vault = vaultManager?.GetInstalledVaultByGUID(componentSearchResult.ManagedComponent.VaultGUID);
            itemRevision = componentSearchResult.ManagedComponent.ItemRevision;
            return vault != null;
        }

        /// <summary>
        /// The item revision's HRID serves as both the design item id and the library reference,
        /// and the vault's HRID becomes the source library name. UseLibraryName is switched on so
        /// that name is used. vault and itemRevision must be non-null.
        /// </summary>
        public static void SetContentVaultData(SchComponent schComponent, IEDMS_Vault vault, IULB_ItemRevision itemRevision)
        {
            schComponent.DataObject.SetVaultGUID(vault.GetVaultGUID());
            schComponent.DataObject.SetItemGUID(itemRevision.GetItemGUID());
            schComponent.DataObject.SetRevisionGUID(itemRevision.GetGUID());
            schComponent.DataObject.SetDesignItemId(itemRevision.GetHRID());

            schComponent.DataObject.SetLibReference(itemRevision.GetHRID());
            schComponent.DataObject.SetSourceLibraryName(vault.GetHRID());
            schComponent.DataObject.SetUseLibraryName(true);
        }

        public static void ShowInVaultExplorer(ISchLibraryComponent libraryComponent)
        {
            // Both VaultGUID and RevisionGUID must be non-empty. The ItemGUID is passed on as it
            // is, even if it is empty.
            if (!string.IsNullOrEmpty(libraryComponent.GetState_VaultGUID()) && !string.IsNullOrEmpty(libraryComponent.GetState_RevisionGUID()))
            {
                // A missing client, EDesignData module or release manager ends the call silently.
                // Only a component without vault GUIDs gets the info message.
                var client = IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>();
                if (client == null)
                {
                    return;
                }

                // The module is held in a ComWrapperExt inside using, so the wrapper is disposed
                // when the call returns, on early returns too.
                using (var eDesignDataInterface = new ComWrapperExt<IEDesignDataInterface>(client.GetServerModuleByName("EDesignData") as IEDesignDataInterface, client))
                {
                    var edData = eDesignDataInterface.Value;
                    if (edData == null)
                    {
                        return;
                    }

                    var edData_ReleaseManager = edData.GetState_ReleaseManager();
                    if (edData_ReleaseManager == null)
                    {
                        return;
                    }

                    edData_ReleaseManager.ShowInVaultExplorer(libraryComponent.GetState_VaultGUID(), string.Empty, libraryComponent.GetState_ItemGUID(), libraryComponent.GetState_RevisionGUID());
                }
            }
            else
            {
                DXP.Utils.ShowInfo("Component not found in libraries", string.Empty);
            }
        }

        /// <summary>
        /// Writes the chosen part's identity onto libraryComponent and returns its footprint name,
        /// or an empty string. It throws if a managed result has no ItemRevision or if the library
        /// interface is unavailable.
        /// </summary>
        public static string ApplyChosenComponent(TComponentSearchResult destComponent, ISchDataLibraryComponent libraryComponent, ISchParameter comment)
        {
            if (destComponent.IsManaged)
            {
                var managedComponent = destComponent.ManagedComponent;

                if (managedComponent.ItemRevision == null)
                {
                    throw new ArgumentNullException("destComponent", "ItemRevision is not assigned");
                }

                libraryComponent.SetVaultGUID(managedComponent.VaultGUID);
                libraryComponent.SetItemGUID(managedComponent.ItemRevision.GetItemGUID());
                libraryComponent.SetRevisionGUID(managedComponent.ItemRevision.GetGUID());
                libraryComponent.SetDesignItemId(managedComponent.ItemRevision.GetHRID());

                libraryComponent.SetLibReference(managedComponent.ItemRevision.GetHRID());
                libraryComponent.SetSourceLibraryName(managedComponent.VaultHRID);
                libraryComponent.SetUseLibraryName(true);

                if (comment != null)
                {
                    // For a managed part the comment takes the revision name, or an empty string
                    // if that is null.
                    comment.SetState_Text(managedComponent.ItemRevision.GetName() ?? string.Empty);
                }

                return managedComponent.FootprintName ?? string.Empty;
            }
            else
            {
                var libraryInterface = EDP.Utils.GetLibraryInterface();
                if (libraryInterface == null)
                {
                    throw new Exception("Cannot get LibraryInterface");
                }

                var libraryComponentIdentifier = destComponent.LibraryComponent;

                string libraryFilePath;
                string databaseTableName;

                // The chosen identifier is resolved to a library file path and database table. If
                // this fails, nothing is written and an empty footprint name comes back.
                if (libraryInterface.FindLibraryInformation(TLibIdentifierKind.eLibIdentifierKind_FullPath, libraryComponentIdentifier.LibraryIdentifier, libraryComponentIdentifier.DesignItemID,
                    out libraryFilePath, out databaseTableName))
                {
                    // A library-based part keeps no vault link, so all three vault GUIDs are
                    // cleared before the library fields are set.
                    libraryComponent.SetVaultGUID(string.Empty);
                    libraryComponent.SetItemGUID(string.Empty);
                    libraryComponent.SetRevisionGUID(string.Empty);

                    libraryComponent.SetDesignItemId(libraryComponentIdentifier.DesignItemID);
                    // Only the file name of the library path is stored as the source library name.
                    libraryComponent.SetSourceLibraryName(PathHelper.GetFileName(libraryFilePath));
                    libraryComponent.SetDatabaseTableName(databaseTableName);

                    if (comment != null)
                    {
                        // Library parts leave the comment empty instead of copying a name.
                        comment.SetState_Text(string.Empty);
                    }

                    return libraryComponentIdentifier.FootprintName ?? string.Empty;
                }

                return string.Empty;
            }
        }

        public static void ValidateLink(ISchLibraryComponent libraryComponent)
        {
            // Hands the check to the shared routine, together with a resolver for the vault
            // manager and a factory that wraps each COM value with its owner in ComWrapperExt.
            CommonLibraryUtils.ValidateLink(libraryComponent, IoCProvider.Resolve<IEDMS_VaultManager>, (value, owner) => new ComWrapperExt<object>(value, owner));
        }
        #endregion
        #endregion

        #region ChangeTo(Library/Vault)
        /// <summary>
        /// Changes only the components whose computed library identifier differs from their current
        /// one. It always returns true, even when nothing matched.
        /// </summary>
        private static bool UpdateComponentLibraryData(IList<SchComponent> schComponents, string libraryName, string tableName, bool skipUpdateDesignItemId)
        {
            var componentsChanged = new List<ISchDocument>();

            foreach (var schComponent in schComponents)
            {
                if (ComponentNeedsLibraryUpdate(schComponent, libraryName, tableName))
                {
                    try
                    {
                        // The post-process call sits in finally, so every component that entered
                        // pre-processing is closed again and its document listed, even if a setter
                        // throws.
                        schComponent.UpdatePart_PreProcess();

                        // Cleaning first removes any vault, item, revision and model GUIDs, so the
                        // component is left pointing only at the new library.
                        CleanSourceInfo(schComponent);
                        SetSourceInfo(schComponent, libraryName, tableName);

                        if (!skipUpdateDesignItemId)
                        {
                            schComponent.SetState_DesignItemId(string.Empty);
                        }
                    }
                    finally
                    {
                        schComponent.UpdatePart_PostProcess();

                        // One entry is added per changed component, so a document with several
                        // changed components gets Notify_FullUpdate several times.
                        componentsChanged.Add(schComponent.GetOwnerDocumentExt());
                    }
                }
            }

            componentsChanged.ForEach(d => d.GetState_ViewNotifier().Notify_FullUpdate());

            return true;
        }

        /// <summary>
        /// Works like UpdateComponentLibraryData, but the test is a case-insensitive compare of the
        /// vault GUID and only the vault GUID is written after cleaning.
        /// </summary>
        private static bool UpdateComponentVaultData(IList<SchComponent> schComponents, string vaultGuid, bool skipUpdateDesignItemId)
        {
            var componentsChanged = new List<ISchDocument>();

            foreach (var schComponent in schComponents)
            {
                if (ComponentNeedsVaultUpdate(schComponent, vaultGuid))
                {
                    try
                    {
                        schComponent.UpdatePart_PreProcess();

                        CleanSourceInfo(schComponent);
                        schComponent.SetState_VaultGUID(vaultGuid);

                        if (!skipUpdateDesignItemId)
                        {
                            schComponent.SetState_DesignItemId(string.Empty);
                        }
                    }
                    finally
                    {
                        schComponent.UpdatePart_PostProcess();

                        componentsChanged.Add(schComponent.GetOwnerDocumentExt());
                    }
                }
            }

            componentsChanged.ForEach(d => d.GetState_ViewNotifier().Notify_FullUpdate());

            return true;
        }
        #endregion

        #region Select(New)Components
        /// <summary>
        /// An empty list returns false, which the caller turns into scacCancel.
        /// </summary>
        private static bool SelectComponentLibraryData(IList<SchComponent> schComponents, string libraryName, string tableName)
        {
            if (!schComponents.Any())
            {
                return false;
            }

            var result = false;
            var documentsToRefresh = new List<SCHInterfaces.ISchDocument>();

            // The search runs on a detached copy of the first component, retargeted to the new
            // library. Its source fields can be changed for the dialog without touching the real
            // components.
            var schComponentModel = (SchComponent)schComponents[0].I_Replicate_ForgetOriginal();

            CleanSourceInfo(schComponentModel);
            SetSourceInfo(schComponentModel, libraryName, tableName);

            // If the user cancels the search, no component is changed, documentsToRefresh stays
            // empty and false is returned.
            if(ChooseComponentFromLibrary(schComponentModel, out var componentSearchResult))
            {
                result = true;

                // The result's IsManaged flag decides whether a progress indicator is shown and
                // whether the timing is recorded as Server or Local.
                InvokeOperation(() =>
                {
                    foreach (var schComponent in schComponents)
                    {
                        // Components already on the target library identifier are skipped, even
                        // though a new part was chosen for them.
                        if (ComponentNeedsLibraryUpdate(schComponent, libraryName, tableName))
                        {
                            try
                            {
                                schComponent.UpdatePart_PreProcess();

                                CleanSourceInfo(schComponent);
                                SetSourceInfo(schComponent, libraryName, tableName);

                                // The import pre/post calls are nested inside the part-update
                                // calls and close in reverse order in finally.
                                schComponent.PreProcess_Import_FromUser();
                                schComponent.ApplyChosenComponent(componentSearchResult);
                            }
                            finally
                            {
                                schComponent.PostProcess_Import_FromUser();
                                schComponent.UpdatePart_PostProcess();

                                documentsToRefresh.Add(schComponent.GetOwnerDocumentExt());
                            }
                        }
                    }
                }, 
                componentSearchResult.IsManaged);
            }

            documentsToRefresh.ForEach(d => d.GetState_ViewNotifier().Notify_FullUpdate());

            return result;
        }

        /// <summary>
        /// Each kind of component gets its own search dialog. result is reassigned for every group,
        /// so the returned value comes from whichever group is handled last.
        /// </summary>
        private static bool SelectComponentVaultData(IList<SchComponent> schComponents, string vaultGuid)
        {
            var result = false;

            var vaultTypeToComponents = GroupVaultComponents(schComponents, vaultGuid);

            foreach (var vaultToComponentsPair in vaultTypeToComponents)
            {
                switch (vaultToComponentsPair.Key)
                {
                    case VaultComponentType.Generic:
                        result = SelectComponentGenericData(vaultToComponentsPair.Value, vaultGuid);
                        break;
                    case VaultComponentType.ContentVault:
                        result = SelectComponentContentVaultData(vaultToComponentsPair.Value, vaultGuid);
                        break;
                    case VaultComponentType.EnterpriseVault:
                        result = SelectComponentEnterpriseVaultData(vaultToComponentsPair.Value, vaultGuid);
                        break;
                    default:
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// The first generic component is used directly as the search model, and its parameters
        /// become the filters. An empty list returns false.
        /// </summary>
        private static bool SelectComponentGenericData(IList<SchComponent> genericComponents, string vaultGuid)
        {
            if (!genericComponents.Any())
            {
                return false;
            }

            var result = false;

            var schComponentModel = genericComponents[0];

            if (ChooseGenericComponentFromVault(schComponentModel, out var componentSearchResult))
            {
                result = true;

                InvokeOperation(() =>
                {
                    foreach (var schComponent in genericComponents)
                    {
                        try
                        {
                            schComponent.UpdatePart_PreProcess();
                            schComponent.PreProcess_Import_FromUser();

                            CleanSourceInfo(schComponent);
                            schComponent.SetState_VaultGUID(vaultGuid);
                            // Clearing the template GUID comes before ApplyChosenComponent, which
                            // then writes the chosen part's data onto the component.
                            schComponent.SetState_GenericComponentTemplateGuid(string.Empty);

                            schComponent.ApplyChosenComponent(componentSearchResult);
                        }
                        finally
                        {
                            schComponent.PostProcess_Import_FromUser();
                            schComponent.UpdatePart_PostProcess();
                        }
                    }
                },
                true, true);
            }

            return result;
        }

        /// <summary>
        /// No part-specific model is used. The search is opened for the vault with empty item and
        /// revision GUIDs.
        /// </summary>
        private static bool SelectComponentContentVaultData(IList<SchComponent> contentVaultComponents, string vaultGuid)
        {
            var result = false;

            if (ChooseComponentFromContentVault(vaultGuid, string.Empty, string.Empty, out var vaultManager, out var vault, out var itemRevision))
            {
                result = true;

                InvokeOperation(() =>
                {
                    // The vault and item revision are wrapped only inside the operation, so the
                    // wrappers are disposed after the last component is written. A failed choice
                    // leaves them unwrapped.
                    using (new ComWrapperExt<IEDMS_Vault>(vault, vaultManager))
                    using (new ComWrapperExt<IULB_ItemRevision>(itemRevision, vault))
                    {
                        foreach (var schComponent in contentVaultComponents)
                        {
                            try
                            {
                                schComponent.UpdatePart_PreProcess();
                                schComponent.PreProcess_Import_FromUser();

                                CleanSourceInfo(schComponent);
                                // The same vault and revision data are written onto every
                                // component in the group.
                                SetContentVaultData(schComponent, vault, itemRevision);
                            }
                            finally
                            {
                                schComponent.PostProcess_Import_FromUser();
                                schComponent.UpdatePart_PostProcess();
                            }
                        }
                    }
                },
                true);
            }

            return result;
        }

        /// <summary>
        /// Like the content vault routine, but the search result is applied through the component's
        /// own ApplyChosenComponent rather than by setting fields directly.
        /// </summary>
        private static bool SelectComponentEnterpriseVaultData(IList<SchComponent> enterpriseVaultComponents, string vaultGuid)
        {
            var result = false;

            if (ChooseComponentFromEnterpriseVault(vaultGuid, string.Empty, string.Empty, out var componentSearchResult))
            {
                result = true;

                InvokeOperation(() =>
                {
                    foreach (var schComponent in enterpriseVaultComponents)
                    {
                        try
                        {
                            schComponent.UpdatePart_PreProcess();
                            schComponent.PreProcess_Import_FromUser();

                            CleanSourceInfo(schComponent);
                            schComponent.SetState_VaultGUID(vaultGuid);

                            schComponent.ApplyChosenComponent(componentSearchResult);
                        }
                        finally
                        {
                            schComponent.PostProcess_Import_FromUser();
                            schComponent.UpdatePart_PostProcess();
                        }
                    }
                },
                true);
            }

            return result;
        }
        #endregion

        #region PrivateMethods
        /// <summary>
        /// Only scacNone opens the dialog, and allowSelectNew is passed on to it. Any other value
        /// is returned unchanged, scacCancel included.
        /// </summary>
        private static TSourceChangeAction ChooseChangeAction(TSourceChangeAction preferredAction, bool allowSelectNew)
        {
            if(preferredAction != TSourceChangeAction.scacNone)
            {
                return preferredAction;
            }

            return SchDataModel.Instance.Helper.Component_RunComponentSourceChangedDialog(allowSelectNew);
        }

        private enum VaultComponentType
        {
            Generic,
            ContentVault,
            EnterpriseVault
        }

        /// <summary>
        /// Groups are created only when a component falls into them. Example: three components, one
        /// of them generic, with a vault GUID that is not a content vault, give Generic:[c1] and
        /// EnterpriseVault:[c2, c3].
        /// </summary>
        private static IReadOnlyDictionary<VaultComponentType, IList<SchComponent>> GroupVaultComponents(IList<SchComponent> schComponents, string vaultGuid)
        {
            var result = new Dictionary<VaultComponentType, IList<SchComponent>>();

            foreach (var schComponent in schComponents)
            {
                var groupType = VaultComponentType.EnterpriseVault;
                // The generic check comes first, so a generic component is never put into the
                // content vault group, whatever the vault is.
                if (schComponent.IsGenericComponent())
                {
                    groupType = VaultComponentType.Generic;
                }
                else if (VaultUtils.IsContentVault(vaultGuid))
                {
                    groupType = VaultComponentType.ContentVault;
                }

                if (!result.TryGetValue(groupType, out var components))
                {
                    result.Add(groupType, components = new List<SchComponent>());
                }

                components.Add(schComponent);
            }

            return result;
        }

        /// <summary>
        /// Builds AppliedFilters as name=value pairs joined by '|'. Example: footprint R0603 and
        /// one parameter Value=10k give "FootprintName1=R0603|Value=10k".
        /// </summary>
        private static void FillGenericComponentSearchInfo(SchComponent schComponent, ref TGenericComponentSearchInfo searchInfo)
        {
            // Parameters are collected at sheet lookup depth under the component's data object.
            var parameters = SchIterator.GetObjects<ISchParameter>(schComponent.DataObject, TLookupDepth.eLookupSheet, TObjectId.eParameter);
            var stringParameters = new StringBuilder();

            // The "Component Type" parameter is matched without regard to case. It sets
            // ComponentType and is left out of the filter pairs.
            var componentType = parameters.FirstOrDefault(p => string.Equals(p.GetState_Name(), "Component Type", StringComparison.InvariantCultureIgnoreCase));

            if(componentType != null)
            {
                searchInfo.ComponentType = componentType.GetState_Text();
            }

            var model = schComponent.DataObject.FindCurrentImplementationByModelType("PCBLIB");

            if(model != null)
            {
                var footprintName = model.GetModelName();
                if(!string.IsNullOrEmpty(footprintName))
                {
                    // '|' is removed from the footprint pair but '=' is not, unlike the parameter
                    // pairs below.
                    stringParameters.Append($"FootprintName1={footprintName}".Replace("|", string.Empty));
                }
            }

            foreach(var param in parameters)
            {
                if(param == componentType)
                {
                    continue;
                }

                // '=' is removed from names and values, and '|' from the whole pair. This keeps
                // the separators unambiguous when the string is parsed.
                var paramName = param.GetState_Name().Replace("=", string.Empty);
                // The name is changed to the typed filter name only when a component type is
                // known, so the order of these steps matters.
                paramName = GetParameterizedNameForParameter(paramName, searchInfo.ComponentType);
                var paramValue = param.GetState_Text().Replace("=", string.Empty);

                // The separator is added only when text is already present, so without a footprint
                // the first parameter pair has no leading '|'.
                if(stringParameters.Length > 0)
                {
                    stringParameters.Append("|");
                }

                stringParameters.Append($"{paramName}={paramValue}".Replace("|", string.Empty));
            }

            searchInfo.AppliedFilters = stringParameters.ToString();
        }

        /// <summary>
        /// Looks for a filter whose name matches once a trailing parenthesised part is removed.
        /// Example: if the provider lists "Tolerance (%)" for the type, a parameter named
        /// "tolerance" becomes "Tolerance (%)". With no match, the name is returned unchanged.
        /// </summary>
        private static string GetParameterizedNameForParameter(string parameterName, string componentType)
        {
            if(!string.IsNullOrEmpty(componentType))
            {
                var filterProvider = new GenericComponentParametersProvider();
                var typedFilter = filterProvider[componentType].FirstOrDefault(p => string.Equals(RemoveTrailingParenthesis(p.Name), parameterName, StringComparison.InvariantCultureIgnoreCase));

                if(typedFilter != null)
                {
                    return typedFilter.Name;
                }
            }

            return parameterName;
        }

        /// <summary>
        /// Both outputs start empty and are filled only by a successful lookup. A non-empty
        /// ItemGUID gives false without any lookup.
        /// </summary>
        private static bool IsUnmanaged(ISchLibraryComponent libraryComponent, out string libraryPath, out string dbTableName)
        {
            libraryPath = string.Empty;
            dbTableName = string.Empty;

            var libraryInterface = EDP.Utils.GetLibraryInterface();
            if(libraryInterface == null)
            {
                return false;
            }

            return string.IsNullOrEmpty(libraryComponent.GetState_ItemGUID()) &&
                   libraryInterface.FindLibraryInformation(libraryComponent.GetState_LibIdentifierKind(), libraryComponent.GetState_LibraryIdentifier(), libraryComponent.GetState_DesignItemId(),
                                                           out libraryPath, out dbTableName);
        }

        /// <summary>
        /// Computes the identifier the component would have in the target library and compares it
        /// with the current one, ignoring case. Any difference means the component needs updating.
        /// </summary>
        private static bool ComponentNeedsLibraryUpdate(SchComponent schComponent, string libraryName, string tableName)
        {
            return !string.Equals(RtLibraryExt.CalculateLibraryIdentifier(GetLibraryIdentifier(schComponent.GetState_UseLibraryName(), libraryName), libraryName, tableName),
                                  schComponent.GetState_LibraryIdentifier(),
                                  StringComparison.OrdinalIgnoreCase);
        }

        private static bool ComponentNeedsVaultUpdate(SchComponent schComponent, string vaultGuid)
        {
            return !string.Equals(vaultGuid, schComponent.GetState_VaultGUID(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// An empty table name only switches off table use. The stored table name is written only
        /// when a name is given.
        /// </summary>
        private static void SetSourceInfo(SchComponent schComponent, string libraryName, string tableName)
        {
            schComponent.SetState_SourceLibraryName(libraryName);

            if (string.IsNullOrEmpty(tableName))
            {
                schComponent.SetState_UseDBTableName(false);
            }
            else
            {
                schComponent.SetState_DatabaseTableName(tableName);
                schComponent.SetState_UseDBTableName(true);
            }
        }

        /// <summary>
        /// Clears every source link: library name, table, vault, item and revision GUIDs on the
        /// component, and the model GUIDs on each implementation.
        /// </summary>
        private static void CleanSourceInfo(SchComponent schComponent)
        {
            schComponent.SetState_SourceLibraryName(string.Empty);
            schComponent.SetState_DatabaseTableName(string.Empty);
            schComponent.SetState_UseDBTableName(false);
            schComponent.SetState_VaultGUID(string.Empty);
            schComponent.SetState_ItemGUID(string.Empty);
            schComponent.SetState_RevisionGUID(string.Empty);
            schComponent.SetState_SymbolVaultGUID(string.Empty);
            schComponent.SetState_SymbolItemGUID(string.Empty);
            schComponent.SetState_RevisionGUID(string.Empty);

            foreach (var implementation in SchIterator.GetObjects<IImplementation>(schComponent.DataObject, TLookupDepth.eLookupSheet, TObjectId.eImplementation))
            {
                // Each implementation is locked before its model GUIDs are cleared.
                implementation.LockDatabaseImplementation();
                implementation.SetState_ModelVaultGUID(string.Empty);
                implementation.SetState_ModelItemGUID(string.Empty);
                implementation.SetState_ModelRevisionGUID(string.Empty);
            }
        }

        /// <summary>
        /// A library name that is unused, empty or exactly "*" gives an anonymous identifier kind.
        /// Any other name has its kind derived from the name itself.
        /// </summary>
        private static TLibIdentifierKind GetLibraryIdentifier(bool useLibraryName, string libName)
        {
            return !useLibraryName || string.IsNullOrEmpty(libName) || string.Equals(libName, "*")
                ? TLibIdentifierKind.eLibIdentifierKind_Anonymous
                : RtLibraryExt.GetLibIdentifierKindFromIdentifier(libName);
        }

        /// <summary>
        /// Runs the action and always records its duration, even when it throws. The progress
        /// indicator appears only when Managed or generic is true, and it is stopped in finally.
        /// </summary>
        private static void InvokeOperation(Action action, bool Managed, bool generic = false)
        {
            bool bManagedOperation = Managed || generic;
            if (bManagedOperation)
            {
                IoCProvider.Resolve<Melnotro.DotNetSupport.IDotNetTools>().StartLoadingProgress("Replacing component", "Please wait...");
            }

            var sw = System.Diagnostics.Stopwatch.StartNew();

            try
            {
                action.Invoke();
            }
            finally
            {
                sw.Stop();
                int milliseconds = (int)sw.ElapsedMilliseconds;
                // The metric name depends only on Managed. Example: Managed false and generic
                // false records SCH.Component.Replace.Local with no progress shown.
                var operationFeature = Managed ? "Server" : "Local"; 
                PerformanceAnalytics.TrackServerPerformanceScopeFeatureValue($"SCH.Component.Replace.{operationFeature}", milliseconds);
                if (generic)
                {
                    AnalyticsMonitorUtils.AnalyticsTrackFeature("GenericComponent", "Action.Replacement.IPP");
                }

                if (bManagedOperation)
                {
                    IoCProvider.Resolve<Melnotro.DotNetSupport.IDotNetTools>().StopLoadingProgress();
                }
            }
        }
        #endregion

        /// <summary>
        /// Copies the identity fields and all parameters from newComponent onto component and
        /// returns true. A null newComponent returns false and changes nothing.
        /// </summary>
        public static bool UpdateComponent(Rt_Schematic.ISch_LibraryComponent component, ISchComponent newComponent, ParametrizedGroupImplementation parametrizedImplementation)
        {
            if (newComponent == null)
            {
                return false;
            }

            component.SetState_DesignItemId(newComponent.GetState_DesignItemId());
            component.SetState_ItemGUID(newComponent.GetState_ItemGUID());
            component.SetState_RevisionGUID(newComponent.GetState_RevisionGUID());
            component.SetState_VaultGUID(newComponent.GetState_VaultGUID());
            component.SetState_SourceLibraryName(newComponent.GetState_SourceLibraryName());
            component.SetState_UseLibraryName(newComponent.GetState_UseLibraryName());

            // Existing parameters are removed before copying, so the implementation ends up with
            // only newComponent's parameters.
            parametrizedImplementation.RemoveAllParameters();
            parametrizedImplementation.CopyParametersFrom(newComponent);

            // Harness designator and comment owners also get their comment text set to the new
            // design item id.
            if (component is ISch_HarnessDesignatorAndCommentOwner commentOwner)
            {
                commentOwner.GetState_SchComment().SetState_Text(newComponent.GetState_DesignItemId());
            }

            return true;
        }

        /// <summary>
        /// Uses the first '(' and the first ')'. Example: "Tolerance (%)" has '(' at 10 and ')' at
        /// 12 in a string of length 13, so it becomes "Tolerance". "A(b)c" is returned unchanged
        /// because ')' is not the last character.
        /// </summary>
        internal static string RemoveTrailingParenthesis(string name)
        {
            int startIndex = name.IndexOf('(');
            int endIndex = name.IndexOf(')');

            if (startIndex > -1 && endIndex > -1 && endIndex > startIndex && endIndex == name.Length - 1)
            {
                return name.Remove(startIndex).Trim();
            }
            return name;
        }
    }
}
