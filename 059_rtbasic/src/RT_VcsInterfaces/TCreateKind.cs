/*
 * A byte-sized enum passed by value to IVcsBasedProjectCommands.AddVCSRepository, where members
 * without initializers count up from 0.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// How a version-controlled project is created or opened.
    /// </summary>
    public enum TCreateKind : byte
    {
        ckAuto,
        ckAutoProject,
        ckOpen,
        ckImportFromExistingSource,
        ckExistingNonRemovable,
        eCreate_FromGitHub,
        eCreateKind_SharedWithMe,
        kCreateKind_VaultSpecific,
        kCreateKind_MelnotroServer,
        kCreateKind_VaultOwned,
        kCreateKind_Local_NativeRepository,
        /// <summary>
        /// Alias of ckOpen, with value 2.
        /// </summary>
        CK_Open = ckOpen,
        /// <summary>
        /// Value 11, one above the last kind.
        /// </summary>
        CreateKind_None = kCreateKind_Local_NativeRepository + 1,
        /// <summary>
        /// Value 12, the next one after CreateKind_None.
        /// </summary>
        TCreateKind_pfs,
    }
}
