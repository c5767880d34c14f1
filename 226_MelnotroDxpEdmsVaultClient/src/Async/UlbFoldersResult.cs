/*
 * Async result of a folder read. It records whether every folder was requested and gives the found
 * folders as a list or just the first one.
 */
using Rt_EDMS;

namespace Melnotro.Dxp.Edms.VaultClient.Async
{
    internal sealed class UlbFoldersResult : UlbResult<IULB_Folder>, IULB_FoldersResult
    {
        public UlbFoldersResult(IEDM_AsyncCallback callback, IEDM_AsyncContext context, string vaultGuid, bool allFolders) : base(callback, context, vaultGuid)
        {
            AllFolders = allFolders;
        }

        /// <summary>
        /// Whether the request asked for all folders (no filter).
        /// </summary>
        public bool AllFolders { get; }

        /// <summary>
        /// Returns null when the read found no folders.
        /// </summary>
        public IULB_Folder GetFirstFolder() => Objects.Count != 0 ? Objects[0] : null;

        public rt_basic.IInterfaceList GetFolders() => ToInterfaceList();
    }
}
