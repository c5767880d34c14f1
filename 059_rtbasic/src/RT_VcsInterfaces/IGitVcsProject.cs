/*
 * Declares the COM contract through which managed and native code share a version-control project.
 * It covers project settings and paths, per-file status and revisions, and file-set operations
 * such as add, commit, revert, push and reset. Because it is an IUnknown-based interface, its
 * members map in declaration order onto vtable slots that follow QueryInterface, AddRef and
 * Release. Every implementer and caller must therefore agree on this exact order and on these
 * marshaling attributes. File sets travel as IVcsFileNames objects, strings as BSTRs and booleans
 * as single bytes.
 */
using System.Runtime.InteropServices;


namespace RT_VcsInterfaces
{
    /// <summary>
    /// The Guid is the interface identifier that native code passes to QueryInterface, so changing
    /// it makes existing implementations unreachable under this type. .NET COM interop does not
    /// place inherited members into a derived IUnknown interface's vtable. The layout native code
    /// sees is therefore only the members declared below, whatever IVcsProject declares.
    /// </summary>
    [ComVisible (true)]
    [Guid("7B74B7A6-EB2E-4022-85D3-00DF47577F7F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGitVcsProject : IVcsProject
    {
        /// <summary>
        /// No member uses PreserveSig, so each one's native form returns an HRESULT, and a failing
        /// HRESULT is raised as an exception on the managed side. Managed return values, such as
        /// the int results below, become a trailing out parameter natively. This first member sits
        /// at vtable slot 3.
        /// </summary>
        void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        int GetProjPath([In, MarshalAs(UnmanagedType.Interface)] IVcsDesignVault argDesignVault);
        int OpenProject();
        int CloseProject();
        /// <summary>
        /// Operations that take an IVcsFileNames pass one object for the whole file set, so a
        /// single call covers many paths. The int result is handed back unchanged.
        /// </summary>
        int RemoveProject([MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames,
            [In, MarshalAs(UnmanagedType.BStr)] string argComment);
        int RunVcs([MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames);
        /// <summary>
        /// GetStatus and GetStatusWithPrefetch share one signature: each takes a BSTR file name and
        /// an IVcsBackgroundThread pointer. At the interface level they differ only in their slot.
        /// </summary>
        TVCSStatusSet GetStatus([MarshalAs(UnmanagedType.BStr)] string argFileName,
            [MarshalAs(UnmanagedType.Interface)] IVcsBackgroundThread argThread);
        int Properties([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        int Diff([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        TVCSStatusSet GetStatusWithPrefetch([MarshalAs(UnmanagedType.BStr)] string argFileName,
            [MarshalAs(UnmanagedType.Interface)] IVcsBackgroundThread argThread);
        /// <summary>
        /// The callee allocates the returned BSTR, and the interop marshaler frees it after
        /// converting it to a managed string; a null BSTR arrives as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string Add([MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames,
            [In, MarshalAs(UnmanagedType.BStr)] string argComment, [In] TAddedFileCallBackMethod argAddedFileCallBack,
            TVcsAddFlags argFlags);
        int CheckIn([MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames,
            [In, MarshalAs(UnmanagedType.BStr)] string argComment);
        int CheckInKeep([MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames,
            [In, MarshalAs(UnmanagedType.BStr)] string argComment);
        int Lock([MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames,
            [In, MarshalAs(UnmanagedType.BStr)] string argComment);
        int Remove([MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames,
            [In, MarshalAs(UnmanagedType.BStr)] string argComment);
        int Unlock([MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames);
        int Get([MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames);
        int History([MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames);
        /// <summary>
        /// MarshalAs I1 sends argForce as a single byte rather than the default wider boolean, so
        /// the native parameter must be one byte wide. The same holds for every I1 boolean return
        /// and parameter in this interface.
        /// </summary>
        int Update([MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames,
            [MarshalAs(UnmanagedType.I1)] bool argForce);
        int Commit([MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames,
            [In, MarshalAs(UnmanagedType.BStr)] string argComment);
        int Resolve([MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames);
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsRevisions GetRevisions([In, MarshalAs(UnmanagedType.BStr)] string argFileName,
            [MarshalAs(UnmanagedType.Interface)] IVcsBackgroundThread argThread);
        int GetRevision([In, MarshalAs(UnmanagedType.BStr)] string argFileName,
            [In, MarshalAs(UnmanagedType.BStr)] string argRevision,
            [In, MarshalAs(UnmanagedType.BStr)] string argRevisionFileName);
        int Rename([In, MarshalAs(UnmanagedType.BStr)] string argOldName, [In, MarshalAs(UnmanagedType.BStr)] string argNewName);
        int GetCommandOptions(TVcsCommand argCommand);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsCommand(TVcsCommand argCommand, [In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetConnected();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUseCommit();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProjectName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalProj();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAuxProj();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCanCache();
        /// <summary>
        /// For each setter, the marshaler creates a BSTR from the managed string for the duration
        /// of the call and releases it afterward.
        /// </summary>
        void SetUserName([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetProjectName([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetLocalProj([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetAuxProj([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string CheckoutProject([In, MarshalAs(UnmanagedType.Interface)] IVcsDesignVault argDesignVault,
            [In, MarshalAs(UnmanagedType.BStr)] string argPath, [In, MarshalAs(UnmanagedType.BStr)] string argLocalPath,
            [In, MarshalAs(UnmanagedType.BStr)] string argRelPath);
        void LinkLocalFolder([MarshalAs(UnmanagedType.BStr)] string argLocalFolderFullPath);
        void BringToDate([MarshalAs(UnmanagedType.BStr)] string argLocalFolderFullPath);
        void InitializeAndAddFiles([In] TVCSAddFilesSettings argSettings);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocationInRepository([MarshalAs(UnmanagedType.BStr)] string argFullPath);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanGetLocationInRepository();
        [return: MarshalAs(UnmanagedType.BStr)]
        string CheckoutProjectSilently();
        void List([MarshalAs(UnmanagedType.BStr)] string argLocalFolderFullPath,
            [MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames);
        int CleanUp([MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFolders);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ClientServerInterface.IDXPProject GetProject();
        void SetProject([MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IDXPProject argProject);
        /// <summary>
        /// This member holds vtable slot 52. It must stay in place so that Export and every later
        /// member keep the slots that native implementations expect.
        /// </summary>
        void DoNotUse_I_ObjectAddress_49();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Export([MarshalAs(UnmanagedType.BStr)] string argFileName,
            [MarshalAs(UnmanagedType.BStr)] string argLocalDirectory);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRepositoryRoot();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsDesignVault DesignVault();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DesignVaultName();
        TProviderType ProviderType();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsThreadSafe();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Delete([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Revert([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFilenameUniqueIDForRepository([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        /// <summary>
        /// RevertEx returns a BSTR and also hands back a second IVcsFileNames through an out
        /// parameter. The callee supplies that reference, and the marshaler wraps it for the
        /// caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string RevertEx([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames,
            [MarshalAs(UnmanagedType.Interface)]
            out RT_VCSFileNames.IVcsFileNames argReverterFileNames);
        TVCSStatusSet GetLocalStatus([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOldPath([In, MarshalAs(UnmanagedType.BStr)] string argPath);
        /// <summary>
        /// GetOldPaths reads argFileNames and returns a separate IVcsFileNames through its out
        /// parameter rather than through its return value.
        /// </summary>
        void GetOldPaths([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames,
            [MarshalAs(UnmanagedType.Interface)]
            out RT_VCSFileNames.IVcsFileNames argOldFileNames);
        void SwitchTo([In, MarshalAs(UnmanagedType.Interface)] IVcsProject argTargetVcsProject,
            [In, MarshalAs(UnmanagedType.BStr)] string argTargetRepositoryPath);
        /// <summary>
        /// SwitchTo_2 takes the same two arguments as SwitchTo plus an IStrings list. It occupies
        /// its own slot, so both declarations must stay.
        /// </summary>
        void SwitchTo_2([In, MarshalAs(UnmanagedType.Interface)] IVcsProject argTargetVcsProject,
            [In, MarshalAs(UnmanagedType.BStr)] string argTargetRepositoryPath,
            [In, MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IStrings argFilesToMigrate);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWorkingCopyRoot();
        void GetAllRepositoryFiles([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames);
        /// <summary>
        /// argCommitTime is a C# long, so the matching native parameter must be a 64-bit integer.
        /// </summary>
        int CommitEx([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames,
            [In] long argCommitTime, [In, MarshalAs(UnmanagedType.BStr)] string arguthor,
            [In, MarshalAs(UnmanagedType.BStr)] string argComment);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Restore([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames,
            [In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argRestoredFilenames);
        int GetAheadCount();
        int GetBehindCount();
        int Push();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_VCSFileNames.IVcsFileNames GetIgnoredFiles();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCurrentRevision();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMergeBaseRevision();
        int Reset([In, MarshalAs(UnmanagedType.BStr)] string argToRevision, [MarshalAs(UnmanagedType.I1)] bool argHard);
        int Push2([In, MarshalAs(UnmanagedType.BStr)] string argRevisionToRevertIfRejected);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetLocalRepoNeedsUpdate();
        /// <summary>
        /// The result comes back as a one-byte boolean plus two out values: an IVcsRevisionInfo
        /// pointer and a BSTR old file name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FindLastRenamingRevision([In, MarshalAs(UnmanagedType.BStr)] string argCurrentFileName,
            [MarshalAs(UnmanagedType.I1)] bool argUseRemoteHistory, [MarshalAs(UnmanagedType.Interface)] out IVcsRevisionInfo argVcsRevisionInfo,
            [MarshalAs(UnmanagedType.BStr)] out string argOldFileName);
        /// <summary>
        /// This is the last member, at vtable slot 82. New members can be appended after it without
        /// moving any earlier slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFetchUnsuccess();
    }

}
