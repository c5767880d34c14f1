/*
 * Holds one alternative library link for a component: library identifier and its kind, symbol
 * reference, design item ID, source library and database table names with their use flags, vault,
 * item and revision GUIDs, a footprint, and a same-footprint flag. The state is filled from a
 * project part (DM_SetState_Component), from a schematic component object
 * (DM_SetState_SchComponent), from a parameter string (Import_FromParameters), or field by field
 * through the DM_Set methods, and DM_SetState_Default clears it. Export_ToParameters writes the
 * fields into a string map under the same AltLibLink_ keys that the import reads. The other
 * methods compare two links, build display text, test footprint compatibility and replace a stored
 * vault name when the vault found by vaultGuid now reports a different one.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Classes.Vault;
using BelviMex.VariantManager.Utils;
using RT_Library;
using RT_Workspace;
using SCHInterfaces;
using Melnotro.Edp.Classes.Utils;
using RT_SafeInterfaceList;
using Rt_Schematic;

namespace BelviMex.VariantManager
{
    public class ComponentLibraryLink : IComponentLibraryLink
    {
        /// <summary>
        /// Stored same-footprint flag, set by DM_SetIsSameFootprint or by import.
        /// DM_IsSameFootprint combines it with OverwritePcbFootprintFunc, while export and the
        /// comparison between two ComponentLibraryLink objects use only this raw value.
        /// </summary>
        public bool IsSameFootprintRaw { get; set; }

        /// <summary>
        /// Optional callback. When it returns false, DM_IsSameFootprint reports true even if
        /// IsSameFootprintRaw is false.
        /// </summary>
        public Func<bool> OverwritePcbFootprintFunc { get; set; }

        public ComponentLibraryLink() { }

        /// <summary>
        /// Field copying is done entirely by VariantsUtils.ComponentLibraryLinkCopyTo, so
        /// DM_CreateCopy produces whatever that helper copies.
        /// </summary>
        public ComponentLibraryLink(IComponentLibraryLink copy)
        {
            VariantsUtils.ComponentLibraryLinkCopyTo(copy, this);
        }

        public TLibIdentifierKind DM_LibIdentifierKind()
        {
            return libIdentifierKind;
        }

        public string DM_LibraryIdentifier()
        {
            return libraryIdentifier;
        }

        public string DM_SymbolReference()
        {
            return symbolReference;
        }

        public string DM_DesignItemID()
        {
            return designItemId;
        }

        public bool DM_UseLibraryName()
        {
            return useLibraryName;
        }

        public string DM_SourceLibraryName()
        {
            return sourceLibraryName;
        }

        public bool DM_UseDBTableName()
        {
            return useDbTableName;
        }

        public string DM_DatabaseTableName()
        {
            return databaseTableName;
        }

        public string DM_VaultGUID()
        {
            return vaultGuid;
        }

        public string DM_ItemGUID()
        {
            return itemGuid;
        }

        public string DM_RevisionGUID()
        {
            return revisionGuid;
        }

        /// <summary>
        /// A link is valid when it has both a library identifier and a design item ID, or both a
        /// vault GUID and an item GUID. For example, an empty library identifier with both GUIDs
        /// set still counts as valid. Export_ToParameters writes nothing for an invalid link.
        /// </summary>
        public bool DM_IsValid()
        {
            return (!string.IsNullOrEmpty(libraryIdentifier) && !string.IsNullOrEmpty(designItemId)) || (!string.IsNullOrEmpty(vaultGuid) && !string.IsNullOrEmpty(itemGuid));
        }

        public bool DM_IsLinkedToVault()
        {
            return !string.IsNullOrEmpty(vaultGuid);
        }

        public string DM_Footprint()
        {
            return footprint;
        }

        /// <summary>
        /// With the null-conditional call, a null callback yields null, which does not equal false,
        /// so only the raw flag decides. A callback that returns true also leaves the result to the
        /// raw flag.
        /// </summary>
        public bool DM_IsSameFootprint()
        {
            return IsSameFootprintRaw || OverwritePcbFootprintFunc?.Invoke() == false;
        }

        /// <summary>
        /// Joins the name that VariantsUtils.GetFileName takes from the library identifier with the
        /// design item ID, separated by a slash. Without a library identifier, only the design item
        /// ID is returned, which may be null.
        /// </summary>
        public string DM_AsDisplayString()
        {
            if (!string.IsNullOrEmpty(libraryIdentifier))
            {
                string libraryName = VariantsUtils.GetFileName(libraryIdentifier);
                return libraryName + "/" + designItemId;
            }
            return designItemId;
        }

        /// <summary>
        /// Compares every stored field with ordinal, case-sensitive string comparison and returns
        /// false at the first difference. A null anotherLink throws NullReferenceException on the
        /// first call.
        /// </summary>
        public bool DM_Equal(IComponentLibraryLink anotherLink)
        {
            if (DM_LibIdentifierKind() != anotherLink.DM_LibIdentifierKind()) return false;
            if (!string.Equals(DM_LibraryIdentifier(), anotherLink.DM_LibraryIdentifier(), StringComparison.Ordinal)) return false;
            if (!string.Equals(DM_SymbolReference(), anotherLink.DM_SymbolReference(), StringComparison.Ordinal)) return false;
            if (!string.Equals(DM_DesignItemID(), anotherLink.DM_DesignItemID(), StringComparison.Ordinal)) return false;
            if (DM_UseLibraryName() != anotherLink.DM_UseLibraryName()) return false;
            if (!string.Equals(DM_SourceLibraryName(), anotherLink.DM_SourceLibraryName(), StringComparison.Ordinal)) return false;
            if (DM_UseDBTableName() != anotherLink.DM_UseDBTableName()) return false;
            if (!string.Equals(DM_DatabaseTableName(), anotherLink.DM_DatabaseTableName(), StringComparison.Ordinal)) return false;
            if (!string.Equals(DM_VaultGUID(), anotherLink.DM_VaultGUID(), StringComparison.Ordinal)) return false;
            if (!string.Equals(DM_ItemGUID(), anotherLink.DM_ItemGUID(), StringComparison.Ordinal)) return false;
            if (!string.Equals(DM_RevisionGUID(), anotherLink.DM_RevisionGUID(), StringComparison.Ordinal)) return false;
            if (!string.Equals(DM_Footprint(), anotherLink.DM_Footprint(), StringComparison.Ordinal)) return false;
            // When both sides are this class, the raw flags are compared, so the callbacks have no
            // effect on equality. For other implementations only the interface result is
            // available, so the combined values are compared.
            if ((anotherLink is ComponentLibraryLink anotherLinkConcrete))
            {
                return IsSameFootprintRaw == anotherLinkConcrete.IsSameFootprintRaw;
            }
            return DM_IsSameFootprint() == anotherLink.DM_IsSameFootprint();
        }

        /// <summary>
        /// Clears every data field and the raw flag. OverwritePcbFootprintFunc is left as it is.
        /// </summary>
        public void DM_SetState_Default()
        {
            libIdentifierKind = TLibIdentifierKind.eLibIdentifierKind_Any;
            libraryIdentifier = null;
            symbolReference = null;
            designItemId = null;
            useLibraryName = false;
            sourceLibraryName = null;
            useDbTableName = false;
            databaseTableName = null;
            vaultGuid = null;
            itemGuid = null;
            revisionGuid = null;
            footprint = null;
            IsSameFootprintRaw = false;
        }

        /// <summary>
        /// Returns without any change when the part does not also implement IPartProperties. The
        /// source library name, table name and footprint come from IPart, and the other fields come
        /// from IPartProperties. IsSameFootprintRaw is not touched.
        /// </summary>
        public void DM_SetState_Component(IPart component)
        {
            if (!(component is IPartProperties properties))
            {
                return;
            }
            libIdentifierKind = properties.DM_LibIdentifierKind();
            libraryIdentifier = properties.DM_LibraryIdentifier();
            symbolReference = properties.DM_SymbolReference();
            designItemId = properties.DM_DesignItemID();
            useLibraryName = properties.DM_UseLibraryName();
            sourceLibraryName = component.DM_SourceLibraryName();
            useDbTableName = properties.DM_UseDBTableName();
            databaseTableName = component.DM_DatabaseTableName();
            vaultGuid = properties.DM_VaultGUID();
            itemGuid = properties.DM_ItemGUID();
            revisionGuid = properties.DM_RevisionGUID();
            footprint = component.DM_Footprint();
        }

        /// <summary>
        /// Reads the same fields from a schematic component. Any object that is not an
        /// ISchComponent, including null, leaves the state unchanged.
        /// </summary>
        public void DM_SetState_SchComponent(object schComponentObj)
        {
            if (!(schComponentObj is ISchComponent schComponent))
            {
                return;
            }
            libIdentifierKind = schComponent.GetState_LibIdentifierKind();
            libraryIdentifier = schComponent.GetState_LibraryIdentifier();
            symbolReference = schComponent.GetState_SymbolReference();
            designItemId = schComponent.GetState_DesignItemId();
            useLibraryName = schComponent.GetState_UseLibraryName();
            sourceLibraryName = schComponent.GetState_SourceLibraryName();
            useDbTableName = schComponent.GetState_UseDBTableName();
            databaseTableName = schComponent.GetState_DatabaseTableName();
            vaultGuid = schComponent.GetState_VaultGUID();
            itemGuid = schComponent.GetState_ItemGUID();
            revisionGuid = schComponent.GetState_RevisionGUID();
            footprint = GetFootprint(schComponent);
        }

        private static string GetFootprint(ISchComponent schComponent)
        {
            // Prefers the text of the parameter named "Footprint". The implementations are
            // searched only when that parameter is missing or its text is null. An empty text is
            // kept, because ?? reacts only to null.
            return schComponent.GetState_ParameterByName("Footprint")?.GetState_Text() ?? GetFootprintByImplementation(schComponent);
        }

        /// <summary>
        /// Returns the model name of the first implementation whose model type is PCBLIB, in any
        /// letter case, and that is marked current. Returns null when no implementation matches.
        /// </summary>
        private static string GetFootprintByImplementation(ISchComponent schComponent)
        {
            var list = new Melnotro.Edp.Classes.Utils.SafeInterfaceList();
            schComponent.GetState_AllImplementations(list);
            for (int i = 0, n = list.GetCount_ISafeInterfaceList(); i < n; i++)
            {
                // Entries that are not ISch_Implementation become null, and the null-conditional
                // in the test then skips them.
                var item = list.Get_ISafeInterfaceList(i) as ISch_Implementation;
                if ("PCBLIB".Equals(item?.GetState_ModelType(), StringComparison.OrdinalIgnoreCase) && item.GetState_IsCurrent())
                {
                    return item.GetState_ModelName();
                }
            }
            return null;
        }

        #region Set variables to a given value (before DM_SetState_Component() / DM_SetState_SchComponent() have been called)

        public void DM_SetLibIdentifierKind(TLibIdentifierKind value)
        {
            libIdentifierKind = value;
        }

        public void DM_SetLibraryIdentifier(string value)
        {
            libraryIdentifier = value;
        }

        public void DM_SetSymbolReference(string value)
        {
            symbolReference = value;
        }

        public void DM_SetDesignItemID(string value)
        {
            designItemId = value;
        }

        public void DM_SetUseLibraryName(bool value)
        {
            useLibraryName = value;
        }

        public void DM_SetSourceLibraryName(string value)
        {
            sourceLibraryName = value;
        }

        public void DM_SetUseDBTableName(bool value)
        {
            useDbTableName = value;
        }

        public void DM_SetDatabaseTableName(string value)
        {
            databaseTableName = value;
        }

        public void DM_SetVaultGUID(string value)
        {
            vaultGuid = value;
        }

        public void DM_SetItemGUID(string value)
        {
            itemGuid = value;
        }

        public void DM_SetRevisionGUID(string value)
        {
            revisionGuid = value;
        }

        public void DM_SetFootprint(string value)
        {
            footprint = value;
        }

        public void DM_SetIsSameFootprint(bool value)
        {
            IsSameFootprintRaw = value;
        }

        #endregion Set variables to a given value (before DM_SetState_Component() / DM_SetState_SchComponent() have been called)

        /// <summary>
        /// True only when a footprint is stored and it equals footprintName, ignoring case. An
        /// empty or null stored footprint always gives false, even for an empty argument.
        /// </summary>
        public bool DM_IsCompatibleFootprint(string footprintName)
        {
            return !string.IsNullOrEmpty(footprint) && string.Equals(footprint, footprintName, StringComparison.OrdinalIgnoreCase);
        }

        public IComponentLibraryLink DM_CreateCopy()
        {
            return new ComponentLibraryLink(this);
        }

        /// <summary>
        /// Runs the same checks as DM_UpdateVaultNameInLibraryData but changes nothing.
        /// </summary>
        public bool DM_NeedsVaultNameUpdateInLibraryData()
        {
            return GetUpdatedVaultNameInLibraryIdentifier(out var _) || GetUpdatedVaultNameInSourceLibraryName(out var _);
        }

        /// <summary>
        /// Checks the two fields independently, so one can be rewritten while the other is not.
        /// Returns true if either one changed.
        /// </summary>
        public bool DM_UpdateVaultNameInLibraryData()
        {
            bool updated = false;
            if (GetUpdatedVaultNameInLibraryIdentifier(out var newLibraryIdentifier))
            {
                this.libraryIdentifier = newLibraryIdentifier;
                updated = true;
            }
            if (GetUpdatedVaultNameInSourceLibraryName(out var newSourceLibraryName))
            {
                this.sourceLibraryName = newSourceLibraryName;
                updated = true;
            }
            return updated;
        }

        private bool GetUpdatedVaultNameInLibraryIdentifier(out string newLibraryIdentifier)
        {
            return GetUpdatedVaultNameInValue(libraryIdentifier, out newLibraryIdentifier);
        }

        private bool GetUpdatedVaultNameInSourceLibraryName(out string newSourceLibraryName)
        {
            return GetUpdatedVaultNameInValue(sourceLibraryName, out newSourceLibraryName);
        }

        /// <summary>
        /// Applies only to vault-name links whose value VaultUtils.IsVaultGenericHrid does not
        /// accept. The vault is looked up by vaultGuid and its HRID is taken. If the HRID is
        /// non-empty and differs from value, it becomes the new value. For example, a stored "A"
        /// with the vault now reporting "B" gives newValue "B" and true. A failed lookup gives
        /// false.
        /// </summary>
        private bool GetUpdatedVaultNameInValue(string value, out string newValue)
        {
            if (libIdentifierKind == TLibIdentifierKind.eLibIdentifierKind_VaultName && !VaultUtils.IsVaultGenericHrid(value))
            {
                var currentVaultName = VaultUtils.FindVaultByGuid(vaultGuid)?.GetHRID();
                // The comparison is ordinal and case-sensitive, so a change only in letter case
                // also counts as an update.
                if (!string.IsNullOrEmpty(currentVaultName) && !currentVaultName.Equals(value))
                {
                    newValue = currentVaultName;
                    return true;
                }
            }
            newValue = null;
            return false;
        }

        /// <summary>
        /// Parses the string into a map and passes each AltLibLink_ key with its setter to
        /// ParameterUtils.Process. The handler for the kind comes after those for the source
        /// library name and table name, so its recalculation can use their imported values.
        /// </summary>
        public void Import_FromParameters(string parameters)
        {
            var paramMap = ParameterUtils.ParseParametersStateString(parameters);
            ParameterUtils.Process(paramMap, "AltLibLink_LibraryIdentifier", DM_SetLibraryIdentifier);
            ParameterUtils.Process(paramMap, "AltLibLink_SymbolReference", DM_SetSymbolReference);
            ParameterUtils.Process(paramMap, "AltLibLink_DesignItemID", DM_SetDesignItemID);
            ParameterUtils.Process(paramMap, "AltLibLink_UseLibraryName", DM_SetUseLibraryName);
            ParameterUtils.Process(paramMap, "AltLibLink_SourceLibraryName", DM_SetSourceLibraryName);
            ParameterUtils.Process(paramMap, "AltLibLink_UseDBTableName", DM_SetUseDBTableName);
            ParameterUtils.Process(paramMap, "AltLibLink_DatabaseTableName", DM_SetDatabaseTableName);
            ParameterUtils.Process(paramMap, "AltLibLink_LibIdentifierKind", v =>
            {
                // An empty kind is set to Any. The library identifier is then recomputed from Any
                // and the already imported source library and table names, replacing any value
                // read from AltLibLink_LibraryIdentifier.
                if (string.IsNullOrEmpty(v))
                {
                    // fix library kind when missed
                    DM_SetLibIdentifierKind(TLibIdentifierKind.eLibIdentifierKind_Any);
                    DM_SetLibraryIdentifier(VariantsUtils.CalculateLibraryIdentifier(libIdentifierKind, sourceLibraryName, databaseTableName));
                }
                else
                {
                    // Any is passed as the fallback kind for
                    // VariantsUtils.LibIdentifierKindFromString.
                    DM_SetLibIdentifierKind(VariantsUtils.LibIdentifierKindFromString(v, TLibIdentifierKind.eLibIdentifierKind_Any));
                }
            });
            ParameterUtils.Process(paramMap, "AltLibLink_VaultGUID", DM_SetVaultGUID);
            ParameterUtils.Process(paramMap, "AltLibLink_ItemGUID", DM_SetItemGUID);
            ParameterUtils.Process(paramMap, "AltLibLink_RevisionGUID", DM_SetRevisionGUID);
            ParameterUtils.Process(paramMap, "AltLibLink_Footprint", DM_SetFootprint);
            ParameterUtils.Process(paramMap, "AltLibLink_IsSameFootprint", DM_SetIsSameFootprint);
        }

        /// <summary>
        /// Writes into the caller's dictionary and overwrites keys that are already present. An
        /// invalid link writes nothing and leaves existing keys as they are. Booleans are written
        /// with bool.ToString, as "True" or "False".
        /// </summary>
        public void Export_ToParameters(Dictionary<string, string> parameters)
        {
            if (!DM_IsValid())
            {
                return;
            }
            // The kind is written as its entry in RT_Library.Consts.cLibIdentifierKindStrings,
            // indexed by the current kind.
            parameters["AltLibLink_LibIdentifierKind"] = RT_Library.Consts.cLibIdentifierKindStrings[DM_LibIdentifierKind()];
            parameters["AltLibLink_LibraryIdentifier"] = DM_LibraryIdentifier();
            parameters["AltLibLink_SymbolReference"] = DM_SymbolReference();
            parameters["AltLibLink_DesignItemID"] = DM_DesignItemID();
            parameters["AltLibLink_UseLibraryName"] = DM_UseLibraryName().ToString();
            parameters["AltLibLink_SourceLibraryName"] = DM_SourceLibraryName();
            parameters["AltLibLink_UseDBTableName"] = DM_UseDBTableName().ToString();
            parameters["AltLibLink_DatabaseTableName"] = DM_DatabaseTableName();
            parameters["AltLibLink_VaultGUID"] = DM_VaultGUID();
            parameters["AltLibLink_ItemGUID"] = DM_ItemGUID();
            parameters["AltLibLink_RevisionGUID"] = DM_RevisionGUID();
            parameters["AltLibLink_Footprint"] = DM_Footprint();
            // Exports the raw flag instead of DM_IsSameFootprint, so the callback's result does
            // not end up in the saved parameters.
            parameters["AltLibLink_IsSameFootprint"] = IsSameFootprintRaw.ToString();
        }

        /// <summary>
        /// Backing fields for the DM_ getters. DM_SetState_Default sets the strings to null, the
        /// flags to false and the kind to Any.
        /// </summary>
        private TLibIdentifierKind libIdentifierKind;
        private string libraryIdentifier;
        private string symbolReference;
        private string designItemId;
        private bool useLibraryName;
        private string sourceLibraryName;
        private bool useDbTableName;
        private string databaseTableName;
        private string vaultGuid;
        private string itemGuid;
        private string revisionGuid;
        private string footprint;
    }
}
