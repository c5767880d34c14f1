/*
 * Looks up released revisions by a hash parameter and adds template and column settings to the
 * folders of migrated components, both through the shared vault field. FindRevisionGuidsByHash
 * awaits one server call per distinct hash, in order, and maps each matched hash to the first
 * revision GUID returned. SetFolderAttributes first groups migrated components by folder GUID,
 * merging each folder's template and visible parameter names. It then gives each folder only the
 * settings it lacks. All changed folders go to the vault in a single update, and a failed update
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LibraryMigrator.Engine.Interfaces;
using Rt_EDMS;
using static Basic.DotNetHelpers;

namespace LibraryMigrator.Engine
{
    /// <summary>
    /// The migrator's search of released entities by hash and the attributes it gives the folders
    /// of released components (written from their callers in Migrator).
    /// </summary>
    public partial class Migrator
    {
        /// <summary>
        /// The revisions whose "melnotro.hash" parameter holds each hash: hash to revision GUID (the
        /// first revision found); hashes nothing was released under are left out.
        /// </summary>
        private async Task<Dictionary<string, string>> FindRevisionGuidsByHash(List<string> hashList)
        {
            // Keys compare case-insensitively, so a caller can look up a hash in any case and
            // still find its entry.
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // Empty hashes are skipped and case-only duplicates are asked about once; for example,
            // ["A1", "a1", ""] makes a single server call, for "A1".
            foreach (var hash in hashList.Where(i => !string.IsNullOrEmpty(i)).Distinct(StringComparer.OrdinalIgnoreCase))
            {
                // Runs before every server request, so a stop takes effect between hashes instead
                // of after the whole list.
                CheckStopped();
                // The vault reports through a callback that completes this source; awaiting its
                // task makes the lookups run one after another.
                var tcs = new TaskCompletionSource<IULB_GUIDsResult>();
                vault.GetItemRevisionGUIDsByParameter("melnotro.hash", hash, new TEDMS_VaultFlags(), Helpers.ServerCallback.ForCompletion(tcs), null);
                var guidsResult = await tcs.Task;
                // A null or unsuccessful result is treated like a hash with no match.
                var guids = (guidsResult?.GetResult()?.GetSuccess() ?? false) ? guidsResult.GetGUIDs() : null;
                if (guids != null && guids.GetCount() > 0 && !string.IsNullOrEmpty(guids.GetItem(0)))
                {
                    // Only the first GUID is kept, even when several revisions carry the same
                    // hash.
                    result[hash] = guids.GetItem(0);
                }
            }
            return result;
        }

        /// <summary>
        /// Gives each folder the released components went to, unless it has them already: the
        /// component template of its components (vault, item and revision GUIDs) and the visible
        /// parameters of its components as its shown columns and the parameters shown on add.
        /// </summary>
        private void SetFolderAttributes(ILibrary library, List<ServerComponent> componentList)
        {
            // Folder GUIDs compare case-insensitively, so components that name one folder in
            // different cases share one entry.
            var attributesByFolder = new Dictionary<string, FolderAttributes>(StringComparer.OrdinalIgnoreCase);
            foreach (var component in componentList.Where(i => i.IsMigrated && !string.IsNullOrEmpty(i.FolderGuid)))
            {
                if (!attributesByFolder.TryGetValue(component.FolderGuid, out var attributes))
                {
                    attributes = new FolderAttributes();
                    attributesByFolder.Add(component.FolderGuid, attributes);
                }
                // The first component with a template sets it; later components of the same folder
                // never replace it.
                attributes.ComponentTemplate ??= component.Template;
                // Names are merged case-insensitively in first-seen order, and parameters with
                // invalid values add nothing.
                foreach (var parameter in component.Parameters.Where(i => i.IsVisible && !i.IsInvalidValue))
                {
                    if (!attributes.VisibleParameterList.Contains(parameter.Name, StringComparer.OrdinalIgnoreCase))
                    {
                        attributes.VisibleParameterList.Add(parameter.Name);
                    }
                }
            }

            var changedFolders = Factory.CreateInterfaceListAdapter();
            foreach (var folderAttributes in attributesByFolder)
            {
                // A folder the vault cannot find is skipped without error.
                var folder = vault.FolderByGUID(folderAttributes.Key);
                if (folder == null)
                {
                    continue;
                }

                var changed = false;
                var template = folderAttributes.Value.ComponentTemplate;
                // An existing revision GUID parameter marks the template as already set; the
                // vault, item and revision GUIDs are then written together or not at all.
                if (template != null && !string.IsNullOrEmpty(template.RevisionGuid) && !IsFolderParameterExists(folder, CTemplateRevisionGUID))
                {
                    AddFolderParameter(folder, CTemplateVaultGUID, vault.GetVaultGUID());
                    AddFolderParameter(folder, CTemplateItemGUID, template.ItemGuid);
                    AddFolderParameter(folder, CTemplateRevisionGUID, template.RevisionGuid);
                    changed = true;
                }

                var visibleParameters = folderAttributes.Value.VisibleParameterList;
                // Columns are set only on a folder with no column visibility settings of its own;
                // for example, names "Value" and "Tolerance" produce two column parameters set to
                // True.
                if (visibleParameters.Any() && !IsFolderColumnVisibilityParameterExists(folder))
                {
                    visibleParameters.ForEach(i => AddFolderParameter(folder, FolderParamColumnVisibility + i, bool.TrueString));
                    // The on-add flag and per-parameter on-add entries are written only when the
                    // flag is absent, so existing on-add choices are kept.
                    if (!IsFolderParameterExists(folder, CConfigureVisibilityOnAdd))
                    {
                        AddFolderParameter(folder, CConfigureVisibilityOnAdd, bool.TrueString);
                        visibleParameters.ForEach(i => AddFolderParameter(folder, string.Format(CFmtParameterVisibility, i), bool.TrueString));
                    }
                    changed = true;
                }

                if (changed)
                {
                    changedFolders.Add(folder);
                }
            }

            // When nothing changed, no update call is made.
            if (changedFolders.GetCount() > 0)
            {
                var result = vault.UpdateFolders(changedFolders.AsInterfaceList(), new TEDMS_VaultFlags(), null, null);
                // A null result is not treated as failure; only an unsuccessful result throws,
                // with the server's message.
                if (result != null && !(result.GetResult()?.GetSuccess() ?? false))
                {
                    throw new Exception("Set folder attributes error: " + result.GetResult()?.GetMessage());
                }
            }
        }
    }
}
