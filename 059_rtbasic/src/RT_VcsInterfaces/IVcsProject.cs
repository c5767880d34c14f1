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
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ClientServerInterface.IDXPProject GetProject();
        TProviderType ProviderType();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsDesignVault DesignVault();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRepositoryRoot();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWorkingCopyRoot();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalProj();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAuxProj();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Add([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames, [In, MarshalAs(UnmanagedType.BStr)] string argComment, [In] TAddedFileCallBackMethod argAddedFileCallBack, [In] TVcsAddFlags argFlags);
        int Remove([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames, [In, MarshalAs(UnmanagedType.BStr)] string argComment);
        int Commit([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames, [In, MarshalAs(UnmanagedType.BStr)] string argComment);
        void List([In, MarshalAs(UnmanagedType.BStr)] string argLocalFolderFullPath, [In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames);
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsRevisions GetRevisions([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In, MarshalAs(UnmanagedType.Interface)] IVcsBackgroundThread argThread);
        TVCSStatusSet GetLocalStatus([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        void SetAuxProj([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
