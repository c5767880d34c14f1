using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Projects;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using DXP;
using Rt_EDMS;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Utils;

namespace VaultExplorer.Common.Wpf.Services.Deletion
{
    /// <summary>What a deletion did: whether the user cancelled it, and the GUIDs of what it deleted.</summary>
    public class SoftDeletionResult
    {
        public bool IsCanceled { get; set; }

        public List<string> DeletedItemsGuids { get; } = new List<string>();
    }

    /// <summary>What a deletion of projects did: cancelled, the projects deleted, each failed project's error.</summary>
    public class ProjectsDeletionResult
    {
        public bool IsCanceled { get; set; }

        public List<string> DeletedProjectsGuids { get; } = new List<string>();

        public Dictionary<string, string> DeletionErrorsByProjectGuid { get; } = new Dictionary<string, string>();
    }

    /// <summary>Deletes vault items, folders and projects after the user confirms; items go to the vault's trash.</summary>
    public interface ISoftDeletionService
    {
        Task<SoftDeletionResult> DeleteItems(IEDMS_Vault vault, List<IULB_Item> items, List<IULB_ItemRevision> revisions);

        SoftDeletionResult DeleteFolders(IEDMS_Vault vault, List<IULB_Folder> folders, IEnumerable<IULB_Folder> subFolders);

        ProjectsDeletionResult DeleteProjects(IEDMS_Vault vault, List<IULB_Folder> projects);
    }

    /// <summary>
    /// The explorer's deletion: each asks the user first (through the host). Items are deleted softly
    /// by the vault service (they can be restored from its trash); folders, deepest first, by the
    /// vault; a project (a project folder's GUID is its project's) by the projects service.
    /// </summary>
    public class SoftDeletionService : ISoftDeletionService
    {
        private const string Caption = "Confirm Delete";

        public async Task<SoftDeletionResult> DeleteItems(IEDMS_Vault vault, List<IULB_Item> items, List<IULB_ItemRevision> revisions)
        {
            var result = new SoftDeletionResult();
            var guids = (items ?? new List<IULB_Item>()).Select(i => i.GetGUID())
                .Concat((revisions ?? new List<IULB_ItemRevision>()).Select(r => r.GetItemGUID()))
                .Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            if (vault == null || guids.Count == 0)
            {
                return result;
            }

            var names = string.Join(", ", (items ?? new List<IULB_Item>()).Select(i => i.GetHRID()));
            if (!EDMS.ShowConfirmYesNo($"Are you sure you want to delete {guids.Count} item(s) {names}? Deleted items can be restored from the trash.", Caption))
            {
                result.IsCanceled = true;
                return result;
            }

            try
            {
                await new VaultClient(vault.GetServiceURL(), vault.GetSessionHandle).SoftDeleteItemsAsync(guids, SoftDeleteMode.ItemsOnly, null);
                result.DeletedItemsGuids.AddRange(guids);
            }
            catch (Exception e)
            {
                Logger.Debug(e);
                EDMS.ShowError(e.Message, "Error");
            }

            return result;
        }

        public SoftDeletionResult DeleteFolders(IEDMS_Vault vault, List<IULB_Folder> folders, IEnumerable<IULB_Folder> subFolders)
        {
            var result = new SoftDeletionResult();
            if (vault == null || folders == null || folders.Count == 0)
            {
                return result;
            }

            var below = (subFolders ?? Enumerable.Empty<IULB_Folder>()).ToList();
            var question = $"Are you sure you want to delete {folders.Count} folder(s) {string.Join(", ", folders.Select(f => f.GetHRID()))}"
                           + (below.Count > 0 ? $" and the {below.Count} folder(s) in them?" : "?");
            if (!EDMS.ShowConfirmYesNo(question, Caption))
            {
                result.IsCanceled = true;
                return result;
            }

            // The folders below first, so each folder is empty when it is deleted.
            var guids = below.Select(f => f.GetGUID()).Reverse().Concat(folders.Select(f => f.GetGUID())).ToList();
            var deletion = DXP.IEDMS_VaultHelper.DeleteFolders(vault, string.Join("|", guids), new TEDMS_VaultFlags());
            deletion.WaitUntilDone();
            var records = deletion.GetResult();
            for (var i = 0; i < guids.Count && i < records.GetRecordsCount(); i++)
            {
                if (records.GetRecord(i).GetSuccess())
                {
                    result.DeletedItemsGuids.Add(guids[i]);
                }
            }

            return result;
        }

        public ProjectsDeletionResult DeleteProjects(IEDMS_Vault vault, List<IULB_Folder> projects)
        {
            var result = new ProjectsDeletionResult();
            if (vault == null || projects == null || projects.Count == 0)
            {
                return result;
            }

            if (!EDMS.ShowConfirmYesNo($"Are you sure you want to delete the project(s) {string.Join(", ", projects.Select(p => p.GetHRID()))}?", Caption))
            {
                result.IsCanceled = true;
                return result;
            }

            var serviceUrl = DXP.IEDMS_DXPServerManagerHelper.GetDiscoveryService(EDP.Utils.GetDXPServerManager()).ProjectsServiceUrl();
            var client = new ProjectsClient(serviceUrl, vault.GetSessionHandle);
            foreach (var folder in projects)
            {
                var guid = folder.GetGUID();
                try
                {
                    var project = client.GetProjectByGuid(guid);
                    if (project == null)
                    {
                        result.DeletionErrorsByProjectGuid[guid] = $"{folder.GetHRID()}: the project is not found";
                        continue;
                    }

                    client.DeleteProjectOptional(project, ProjectDeleteMode.DeleteProject);
                    result.DeletedProjectsGuids.Add(guid);
                }
                catch (Exception e)
                {
                    result.DeletionErrorsByProjectGuid[guid] = $"{folder.GetHRID()}: {e.Message}";
                }
            }

            return result;
        }
    }
}
