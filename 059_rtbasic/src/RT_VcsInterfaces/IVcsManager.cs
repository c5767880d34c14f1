using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// The version control manager.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsManager
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsVCSActive();
        /// <summary>
        /// The revisions of the file in the project's repository.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsRevisions GetRevisions([In, MarshalAs(UnmanagedType.Interface)] IVcsProject argProject, [In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        /// <summary>Refreshes the status the host shows for the files.</summary>
        void Refresh([In, MarshalAs(UnmanagedType.Interface)] RT_VCSFileNames.IVcsFileNames argFileNames);
        /// <summary>The statuses the host holds for a document's file.</summary>
        TVCSStatusSet GetDocumentStatus([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        /// <summary>
        /// Warns that the project's SVN repository is one the server no longer supports; true when
        /// the command is not to run.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool WarnIfAES_SVN([In, MarshalAs(UnmanagedType.Interface)] IVcsProject argProject, [In, MarshalAs(UnmanagedType.I1)] bool argAllowDontShowThisAgain);
        /// <summary>Where a revision of a file is put to be opened or compared.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTemporaryRevisionFilePath([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In, MarshalAs(UnmanagedType.BStr)] string argRevision);
        /// <summary>Makes the host's file-name lists.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_VCSFileNames.IFileNamesFactory GetVcsFileNamesFactory();
        /// <summary>The file's statuses as the background status check last found them.</summary>
        TVCSStatusSet BackgroundGetStatus([In, MarshalAs(UnmanagedType.Interface)] IVcsProject argProject, [In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        /// <summary>The working folder of the SVN database libraries' repository.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SVNDbLibRepositoryWorkingFolder();
        /// <summary>The revision the document's working copy is at (short or full form); false when it is not under version control.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryToGetVcsRevisionStringForDocument([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In, MarshalAs(UnmanagedType.I1)] bool argShortFormat, [MarshalAs(UnmanagedType.BStr)] out string argRevision);
        /// <summary>The project's files that version control holds and that are deleted locally.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_VCSFileNames.IVcsFileNames GetDeletedFileList([In, MarshalAs(UnmanagedType.Interface)] IVcsProject argProject);
        /// <summary>Where the file or folder of the project lies in its repository.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocationInRepository([In, MarshalAs(UnmanagedType.Interface)] IVcsProject argProject, [In, MarshalAs(UnmanagedType.BStr)] string argFullPath);
        /// <summary>The SVN database library's working folder for a search path of the repository at the URL.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSVNDblibWorkingDirectoryNameFromRepositoryPath([In, MarshalAs(UnmanagedType.BStr)] string argRepositoryPath, [In, MarshalAs(UnmanagedType.BStr)] string argRepositoryURL);

        // The version control project of a workspace project: made by the given provider, or (none given)
        // by the provider whose design vault holds the project's folder; null when no provider does.
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsProject CreateVcsProject([In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IDXPProject argProject, [In, MarshalAs(UnmanagedType.BStr)] string argProjectFullPath);
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsProject CreateVcsProjectFromProvider([In, MarshalAs(UnmanagedType.Interface)] IVcsProvider argProvider, [In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IDXPProject argProject, [In, MarshalAs(UnmanagedType.BStr)] string argProjectFullPath);
    }
}
