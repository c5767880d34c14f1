/*
 * Finds part definitions for alternate library links in a project's variant library file. A lookup
 * first imports the component straight from the file by key and caches each hit under that key.
 * Failing that, it scans the component list of the library held in memory. VariantLibraryChanged
 * only marks the cache stale. The reload, which also clears the per-key cache, runs on the next
 * LoadVariantLibraryIfRequired call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Utils;

namespace Melnotro.Sch.Core.Model
{
    public class VariantLibraryCache
    {
        private readonly string variantLibraryPath;
        private ISchDataLibrary variantLibrary;
        private bool needsReload;
        /// <summary>
        /// Holds imports found by either kind of key (SymbolReference or DesignItemId) in one
        /// case-insensitive map. Results from the fallback scan are not stored here.
        /// </summary>
        private readonly Dictionary<string, PartDefinition> variantLibraryComponents = new Dictionary<string, PartDefinition>(StringComparer.OrdinalIgnoreCase);

        public VariantLibraryCache(string projectPath)
        {
            // The suffix is appended with no separator, so a projectPath of "Proj/" gives
            // "Proj/Variants".
            variantLibraryPath = projectPath + "Variants";
            LoadVariantLibrary();
        }

        public void LoadVariantLibraryIfRequired()
        {
            if (needsReload)
            {
                // The flag is cleared before loading, so a failed load is not retried until
                // VariantLibraryChanged is called again.
                needsReload = false;
                LoadVariantLibrary();
            }
        }

        private void LoadVariantLibrary()
        {
            if (File.Exists(variantLibraryPath))
            {
                // If the file exists but reading fails, the previously loaded library stays in
                // place.
                if (SchDataModelAccess.ReadSchLib(variantLibraryPath, out SchDataLibrary schDataLibrary, RT_SchDataModel.TSerializerType.eSerializeBinary, RT_SchDataModel.TFileFormatVersion.FFV_V5))
                {
                    variantLibrary = schDataLibrary;
                }
            }
            else
            {
                variantLibrary = null;
            }

            variantLibraryComponents.Clear();
        }

        public void VariantLibraryChanged()
        {
            needsReload = true;
        }

        public bool GetComponentFromVariantLibrary(Data.Project.Project.AlternateLibraryLink altLibraryLink, out PartDefinition partDefinition)
        {
            bool found = false;
            partDefinition = null;
            // The direct import is tried only while the file exists. The fallback scan below still
            // uses the library from the last load.
            if (File.Exists(variantLibraryPath))
            {
                if (FileExtensionsHelper.IsDbLibraryFile(altLibraryLink.SourceLibraryName))
                {
                    string uniqueId = altLibraryLink.SymbolReference;

                    // For a database library the key is SymbolReference, and an import counts only
                    // if its design item id matches the link.
                    if (variantLibraryComponents.TryGetValue(uniqueId, out partDefinition))
                    {
                        found = true;
                    }
                    else if (SchDataModelAccess.ImportComponent(variantLibraryPath, uniqueId, out partDefinition) && partDefinition.SchData.GetDesignItemId().Equals(altLibraryLink.DesignItemId, StringComparison.OrdinalIgnoreCase))
                    {
                        variantLibraryComponents[uniqueId] = partDefinition;
                        found = true;
                    }
                }
                else
                {
                    // Otherwise the key is the design item id, and an import counts only if its
                    // source library name matches the link's LibraryIdentifier.
                    string partNumber = altLibraryLink.DesignItemId;
                    if (variantLibraryComponents.TryGetValue(partNumber, out partDefinition))
                    {
                        found = true;
                    }
                    else if (SchDataModelAccess.ImportComponent(variantLibraryPath, partNumber, out partDefinition) && partDefinition.SchData.GetSourceLibraryName().Equals(altLibraryLink.LibraryIdentifier, StringComparison.OrdinalIgnoreCase))
                    {
                        variantLibraryComponents[partNumber] = partDefinition;
                        found = true;
                    }
                }
            }

            // If an import succeeded but failed its check, partDefinition still holds it here.
            // Only the return value says whether a match was found.
            if (!found && variantLibrary != null)
            {
                foreach (ISchDataComponent component in Layer1Utils.GetObjects<ISchDataComponent>(variantLibrary.GetComponentList() as ISchDataObjectsListOwner, t => true))
                {
                    bool found2;
                    // Vault-linked links match on vault, item and revision GUIDs. Others match on
                    // design item id, source library name and table name, all ignoring case.
                    if (altLibraryLink.IsLinkedToVault())
                    {
                        found2 = altLibraryLink.VaultGuid.Equals(component.GetVaultGUID(), StringComparison.OrdinalIgnoreCase) &&
                                 altLibraryLink.ItemGuid.Equals(component.GetItemGUID(), StringComparison.OrdinalIgnoreCase) &&
                                 altLibraryLink.RevisionGuid.Equals(component.GetRevisionGUID(), StringComparison.OrdinalIgnoreCase);
                    }
                    else
                    {
                        found2 = altLibraryLink.DesignItemId.Equals(component.GetDesignItemId(), StringComparison.OrdinalIgnoreCase) &&
                                 altLibraryLink.SourceLibraryName.Equals(component.GetSourceLibraryName(), StringComparison.OrdinalIgnoreCase) &&
                                 altLibraryLink.DatabaseTableName.Equals(component.GetDatabaseTableName(), StringComparison.OrdinalIgnoreCase);
                    }

                    if (found2)
                    {
                        // The first match wins and is rebuilt on each lookup, since this path is
                        // not cached.
                        partDefinition = ModelBuilder.BuildPartDefinition(component, fixUniqueIds: false);
                        found = true;
                        break;
                    }
                }
            }

            return found;
        }
    }
}
