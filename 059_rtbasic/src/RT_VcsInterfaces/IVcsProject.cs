/*
 * Declares the per-project version-control operations that the host calls over COM. It starts with
 * accessors for the bound IDXPProject, the provider type, the design vault and the root and
 * project paths, followed by file operations that take IVcsFileNames lists. Most operations return
 * an int code, while Add, RevertEx, Restore and CheckoutProjectSilently return a BSTR. Status
 * queries return TVCSStatusSet by value, marshaled as its inline bytes. Slot order follows
 * declaration order, so new members belong at the end.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// A project under version control. IGitVcsProject extends it and repeats these slots.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsProject
    {
        /// <summary>
        /// GetProject pairs with SetProject further down, and the project is marshaled as an
        /// interface pointer in both directions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ClientServerInterface.IDXPProject GetProject();
        TProviderType ProviderType();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsDesignVault DesignVault();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRepositoryRoot();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWorkingCopyRoot();
        /// <summary>
        /// GetLocalProj and GetAuxProj have matching setters, SetLocalProj and SetAuxProj, later in
        /// the list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalProj();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAuxProj();
        /// <summary>
        /// Besides the names and the comment, Add takes a TAddedFileCallBackMethod callback and
        /// TVcsAddFlags, and it returns a BSTR rather than an int code.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string Add([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames, [In, MarshalAs(UnmanagedType.BStr)] string argComment, [In] TAddedFileCallBackMethod argAddedFileCallBack, [In] TVcsAddFlags argFlags);
        int Remove([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames, [In, MarshalAs(UnmanagedType.BStr)] string argComment);
        int Commit([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames, [In, MarshalAs(UnmanagedType.BStr)] string argComment);
        void List([In, MarshalAs(UnmanagedType.BStr)] string argLocalFolderFullPath, [In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames);
        /// <summary>
        /// Revisions and status lookups take an IVcsBackgroundThread argument that the caller
        /// supplies.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsRevisions GetRevisions([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In, MarshalAs(UnmanagedType.Interface)] IVcsBackgroundThread argThread);
        /// <summary>
        /// Returns a TVCSStatusSet struct whose RawData bytes travel inline in the call.
        /// </summary>
        TVCSStatusSet GetLocalStatus([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        void SetAuxProj([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        int CheckIn([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames, [In, MarshalAs(UnmanagedType.BStr)] string argComment);
        /// <summary>
        /// argForce crosses as a one-byte I1 bool.
        /// </summary>
        int Update([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames, [MarshalAs(UnmanagedType.I1)] bool argForce);
        int CheckInKeep([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames, [In, MarshalAs(UnmanagedType.BStr)] string argComment);
        int History([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames);
        int Resolve([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames);
        /// <summary>
        /// Takes folders rather than files in its IVcsFileNames argument.
        /// </summary>
        int CleanUp([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFolders);
        int Properties([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        int Diff([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        /// <summary>Writes the file at the revision to the revision file name; 0 on success.</summary>
        int GetRevision([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In, MarshalAs(UnmanagedType.BStr)] string argRevision, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionFileName);
        int GetCommandOptions([In] TVcsCommand argCommand);
        TVCSStatusSet GetStatus([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In, MarshalAs(UnmanagedType.Interface)] IVcsBackgroundThread argThread);
        /// <summary>
        /// Takes the same arguments as GetStatus, but the two occupy separate slots and the caller
        /// chooses between them.
        /// </summary>
        TVCSStatusSet GetStatusWithPrefetch([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In, MarshalAs(UnmanagedType.Interface)] IVcsBackgroundThread argThread);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsThreadSafe();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocationInRepository([In, MarshalAs(UnmanagedType.BStr)] string argFullPath);
        /// <summary>
        /// RevertEx returns a second IVcsFileNames through an out interface pointer, in addition to
        /// its BSTR result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string RevertEx([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames, [MarshalAs(UnmanagedType.Interface)] out RT_VCSFileNames.IVcsFileNames argReverterFileNames);
        /// <summary>
        /// Restore takes both lists as [In] interface pointers, so any change to
        /// argRestoredFilenames goes through that object's own methods.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string Restore([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames, [In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argRestoredFilenames);
        void SetProject([In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IDXPProject argProject);
        int Rename([In, MarshalAs(UnmanagedType.BStr)] string argOldName, [In, MarshalAs(UnmanagedType.BStr)] string argNewName);
        void SetLocalProj([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string CheckoutProjectSilently();
    }
}
