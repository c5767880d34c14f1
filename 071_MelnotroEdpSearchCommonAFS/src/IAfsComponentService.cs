/*
 * Declares vault-facing component operations: reading revisions, links, folders and lifecycle
 * states, building preview lists for each model kind, and finding, reading and downloading
 * component templates. All members except IsRevisionFileCacheExists and
 * GetRevisionLifecycleStateColor take the VaultClient as an argument instead of holding one. A
 * _ALU_LifeCycleStateList, from GetLifecycleStates or GetLifecycleStatesAsync, is passed into
 * GetRevisionInfo, the preview methods and GetRevisionLifecycleStateColor. Callers therefore fetch
 * that list before building revision info or previews.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Melnotro.Edp.Search.Common.AFS.ComponentTemplates;

namespace Melnotro.Edp.Search.Common.AFS
{
    public interface IAfsComponentService
    {
        Task<ComponentDetails> GetRevisionDetailsAsync(VaultClient vaultClient, string revisionGuid);

        Task<ALU_ItemRevision> GetRevisionAsync(VaultClient vaultClient, string revisionGuid);

        Task<ALU_ItemRevision> GetItemEffectiveRevisionAsync(VaultClient vaultClient, string itemGuid);

        /// <summary>
        /// Each result pairs a link with its child revision as a named tuple, so callers do not
        /// resolve the children in a separate step.
        /// </summary>
        Task<List<(ALU_ItemRevisionLink Link, ALU_ItemRevision ChildRevision)>> GetChildRevisionLinksWithRevisionsAsync(VaultClient vaultClient, string revisionGuid);

        Task<_ALU_LifeCycleStateList> GetLifecycleStatesAsync(VaultClient vaultClient);

        Task<ALU_Folder> GetFolderForPlacementAsync(VaultClient vaultClient, string folderGuid);

        Task<VaultItemLinkList> GetItemLinksAsync(VaultClient vaultClient, string itemGuid);

        RevisionInfoDto GetRevisionInfo(VaultClient vaultClient, ALU_ItemRevision revision, _ALU_LifeCycleStateList lifeCycleStates);

        List<SchPreview> GetSymbols(VaultClient vaultClient, List<ALU_ItemRevision> revisions, _ALU_LifeCycleStateList lifeCycleStates);

        /// <summary>
        /// Unlike the other preview methods, each revision here comes paired with an extra string.
        /// </summary>
        List<PcbPreview> GetFootprints(VaultClient vaultClient, List<(ALU_ItemRevision, string)> revisionsEx, _ALU_LifeCycleStateList lifeCycleStates);

        List<SimPreview> GetSimulations(VaultClient vaultClient, List<ALU_ItemRevision> revisions, _ALU_LifeCycleStateList lifeCycleStates);

        List<SchPreview> GetHarnessConnectivities(VaultClient vaultClient, List<ALU_ItemRevision> revisions, _ALU_LifeCycleStateList lifeCycleStates);

        List<Preview> GetHarnessLayouts(VaultClient vaultClient, List<ALU_ItemRevision> revisions, _ALU_LifeCycleStateList lifeCycleStates);

        List<OtherModel> GetOtherPreviews(VaultClient vaultClient, List<ALU_ItemRevision> revisions, _ALU_LifeCycleStateList lifeCycleStates);

        /// <summary>
        /// Needs no VaultClient, only the server and revision GUIDs.
        /// </summary>
        bool IsRevisionFileCacheExists(string serverGuid, string revisionGuid);

        Task<string> GetDataSheetPathAsync(VaultClient vaultClient, string itemGuid, string dataSheetFileName);

        _ALU_LifeCycleStateList GetLifecycleStates(VaultClient vaultClient);

        /// <summary>
        /// Takes the state list and a state GUID and returns a uint colour.
        /// </summary>
        uint GetRevisionLifecycleStateColor(_ALU_LifeCycleStateList lifeCycleStates, string lifeCycleStateGuid);

        Task<IList<ComponentTemplate>> GetComponentTemplatesInfoAsync(VaultClient client, IEnumerable<ALU_ItemRevision> itemRevisions);

        Task<string> GetTemplateFileContent(VaultClient vaultClient, ALU_ItemRevision itemRevision);

        /// <summary>
        /// The returned descriptors carry revision GUIDs and are the input type of
        /// DownloadComponentTemplatesAsync below.
        /// </summary>
        Task<IList<ComponentTemplateDescriptor>> SearchComponentTemplateGuidsAsync(VaultClient vaultClient);

        /// <summary>
        /// Besides the client and descriptors, takes a base path named after the revision caching
        /// service.
        /// </summary>
        Task<IList<ComponentTemplate>> DownloadComponentTemplatesAsync(VaultClient client, IEnumerable<ComponentTemplateDescriptor> descriptors, string revisionCachingServiceBasePath);

        Task<ALU_Folder> GetFolderAsync(VaultClient vaultClient, string folderGuid);

        LifeCycleInfoDto GetLifeCycleInfo(VaultClient vaultClient, string lifeCycleStateGuid);
    }
}
