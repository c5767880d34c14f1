using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rt_EDMS;

namespace Melnotro.Edp.Interfaces.EOM.FileUpload
{
    /// <summary>Which folders a prepared folder listing leaves out: none.</summary>
    public enum EDMS_FolderHideKind
    {
        FHK_NONE,
    }

    /// <summary>The order of a prepared folder listing: by name (HRID), alphabetically.</summary>
    public enum EDMS_FolderOrder
    {
        FOK_HRIDALPHABETICAL,
    }

    /// <summary>
    /// A query of a vault's folders made with a parameter; a query that cannot be asked sets the
    /// error and gives no task.
    /// </summary>
    public delegate Task<IULB_FolderListResult> ULBFoldersQuery(IEDMS_Vault vault, object param, out string error);

    /// <summary>The folders a prepared listing found, and its error (empty when there is none).</summary>
    public sealed class ULBScopedFolders
    {
        public ULBScopedFolders(IReadOnlyList<IULB_Folder> folders, string error)
        {
            Folders = folders;
            Error = error;
        }

        public IReadOnlyList<IULB_Folder> Folders { get; }

        public string Error { get; }
    }

    /// <summary>
    /// Folder queries over a vault: the folders under a parent by name and search flags, asked
    /// asynchronously, and a listing of a query's folders prepared for showing.
    /// </summary>
    public static class VaultFolderQueries
    {
        private sealed class Callback : IEDM_AsyncCallback
        {
            private readonly TaskCompletionSource<IULB_FolderListResult> completion;

            public Callback(TaskCompletionSource<IULB_FolderListResult> completion)
            {
                this.completion = completion;
            }

            public void HandleResult(IEDM_AsyncResult argResult)
            {
                completion.TrySetResult(argResult as IULB_FolderListResult);
            }
        }

        /// <summary>
        /// The folders under the parent (the roots for an empty GUID) that the name filters, the
        /// system folders too when the flags ask for them. The vault answers through its callback.
        /// </summary>
        public static Task<IULB_FolderListResult> QueryULBFolders_ByParamsAsync(this IEDMS_Vault vault, string parentFolderGuid, string hrid, int flags, out string error)
        {
            error = string.Empty;
            var completion = new TaskCompletionSource<IULB_FolderListResult>();
            try
            {
                bool withSystemFolders = (flags & (int)TEDMS_ULBSearchFlags.EDMS_ULB_SEARCH_FLG_SYSTEM) != 0;
                vault.GetFolders(parentFolderGuid ?? string.Empty, hrid ?? string.Empty, withSystemFolders,
                    TEDMS_VaultFlags.eVF_SOAP | TEDMS_VaultFlags.eVF_AsyncComms, new Callback(completion), null);
            }
            catch (Exception e)
            {
                error = e.Message;
                return null;
            }
            return completion.Task;
        }

        /// <summary>
        /// Runs the query and lists the folders it found in the order asked for, hiding none. A query
        /// that could not be asked, or found nothing, gives no folders and the error (the error
        /// provider's text for the vault when the query left none).
        /// </summary>
        public static async Task<ULBScopedFolders> GetULBScopedFoldersPreparedAsync(this IEDMS_Vault vault, ULBFoldersQuery query, object param,
            Func<IEDMS_Vault, string> errorProvider, EDMS_FolderHideKind hide, EDMS_FolderOrder order)
        {
            Task<IULB_FolderListResult> request = query(vault, param, out string error);
            IULB_FolderListResult result = request == null ? null : await request;
            if (result == null)
            {
                if (string.IsNullOrEmpty(error))
                    error = errorProvider?.Invoke(vault) ?? string.Empty;
                return new ULBScopedFolders(Array.Empty<IULB_Folder>(), error);
            }

            var adapter = global::Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(result.GetFolders());
            var folders = new List<IULB_Folder>();
            for (int i = 0; i < adapter.GetCount(); i++)
            {
                if (adapter.Get(i) is IULB_Folder folder)
                    folders.Add(folder);
            }
            return new ULBScopedFolders(folders.OrderBy(folder => folder.GetHRID(), StringComparer.OrdinalIgnoreCase).ToList(), error);
        }
    }
}
