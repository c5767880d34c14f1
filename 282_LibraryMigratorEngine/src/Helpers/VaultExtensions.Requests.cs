/*
 * Wraps the vault's callback-based requests as tasks. Each method creates a TaskCompletionSource
 * and gives the vault a Callback whose HandleResult sets that source's result. It then returns or
 * awaits the task, so the task finishes only when the vault calls back, and the async context
 * argument is always null. FoldersByGUIDAsync also unwraps the reply into a FolderList, checking
 * its success before reading folders.
 */
using Rt_EDMS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LibraryMigrator.Engine.Helpers
{
    /// <summary>
    /// Vault requests awaited as tasks (written from their callers).
    /// </summary>
    public static partial class VaultExtensions
    {
        /// <summary>
        /// The subfolders of a folder (the top level folders for an empty GUID), and whether the
        /// vault could list them.
        /// </summary>
        public sealed class FolderList
        {
            /// <summary>
            /// Kept apart from the folder list, so a caller can tell a failed request from a folder
            /// that has no subfolders.
            /// </summary>
            private readonly bool success;
            private readonly List<IULB_Folder> folders;

            public FolderList(bool success, List<IULB_Folder> folders)
            {
                this.success = success;
                this.folders = folders;
            }

            public bool GetSuccess() => success;

            public IEnumerable<IULB_Folder> GetFolders() => folders;
        }

        /// <summary>
        /// Adapts a delegate to the vault's callback interface; every request in this class
        /// completes its own task through one of these.
        /// </summary>
        private sealed class Callback : IEDM_AsyncCallback
        {
            private readonly Action<IEDM_AsyncResult> complete;

            public Callback(Action<IEDM_AsyncResult> complete)
            {
                this.complete = complete;
            }

            public void HandleResult(IEDM_AsyncResult argResult) => complete(argResult);
        }

        /// <summary>
        /// Runs a vault request with the given flags; the task completes with the result the vault
        /// hands its callback.
        /// </summary>
        public static Task<TResult> RequestWithCustomFlagsAsync<TResult, TParameter>(this IEDMS_Vault vault, Func<TParameter, TEDMS_VaultFlags, IEDM_AsyncCallback, IEDM_AsyncContext, TResult> function, TParameter parameter, TEDMS_VaultFlags flags)
        {
            var tcs = new TaskCompletionSource<TResult>();
            function(parameter, flags, new Callback(result => tcs.SetResult(result)), null);
            return tcs.Task;
        }

        public static async Task<FolderList> FoldersByGUIDAsync(this IEDMS_Vault vault, string parentFolderGuid)
        {
            var tcs = new TaskCompletionSource<IULB_FolderListResult>();
            // A null parent GUID is sent as an empty string, which asks for the top level folders.
            vault.GetFolders(parentFolderGuid ?? string.Empty, string.Empty, false, EmptyRequestFlagSet, new Callback(result => tcs.SetResult(result)), null);
            var list = await tcs.Task;
            // False when the reply, its result or that result's status is missing, so a null reply
            // gives a failed FolderList rather than an exception.
            var success = list?.GetResult()?.GetSuccess() ?? false;
            // Folders are read only on success, with null entries dropped; on failure the list is
            // empty, never null.
            var folders = success ? Melnotro.Dxp.Classes.InterfaceListExtensions.GetEnumerable<IULB_Folder>(list.GetFolders()).Where(i => i != null).ToList() : new List<IULB_Folder>();
            return new FolderList(success, folders);
        }

        public static Task<IULB_ACLEntriesResult> GetHierarchysACLEntriesAsync(this IEDMS_Vault vault)
        {
            var tcs = new TaskCompletionSource<IULB_ACLEntriesResult>();
            vault.GetHierarchysACLEntries(EmptyRequestFlagSet, new Callback(result => tcs.SetResult(result)), null);
            return tcs.Task;
        }
    }
}
