/*
 * Declares, as a COM interface based on IUnknown, project actions that report their outcome as a
 * one-byte bool. Text, chosen values and errors come back through out BSTR or interface arguments.
 * The two dialogs hand back an IVcsDesignVault and name and path strings, which are the same types
 * that Checkout and the add calls take as inputs. AddProjectToServiceWithParameters yields a
 * project GUID, which is the form DeleteProjectFromService takes.
 */
using System;
using System.Runtime.InteropServices;
using RT_CommonInterfaces;
using RT_VcsInterfaces;
using rt_basic;
using Rt_EDMS;

namespace Rt_EDesignData
{
    /// <summary>
    /// The design data server's actions on projects kept in version control and the projects
    /// service: the open and clone dialogs (true when the user confirmed, the choice in the out
    /// arguments), checking a project out, adding it to VCS and to the service, deleting it there.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDesignData_VcsBasedProjectActions
    {
        /// <summary>
        /// A .NET implementer must assign argMessage on every return path, because C# requires it
        /// of out parameters, even when the result is true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanAddProjectToVCS([In, MarshalAs(UnmanagedType.Interface)] IVcsDesignVault argDesignVault, [In, MarshalAs(UnmanagedType.BStr)] string argProjectName, [In, MarshalAs(UnmanagedType.BStr)] string argProjectVcsPath, [MarshalAs(UnmanagedType.BStr)] out string argMessage);
        /// <summary>
        /// Starts from an existing managed project. Besides the vault and six strings, it returns
        /// argParameters as an IInterfaces collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CloneDialog([In, MarshalAs(UnmanagedType.Interface)] IEDMS_ManagedProject argSourceProject, [MarshalAs(UnmanagedType.Interface)] out IVcsDesignVault argDesignVault, [MarshalAs(UnmanagedType.BStr)] out string argName, [MarshalAs(UnmanagedType.BStr)] out string argWorkingCopyDir, [MarshalAs(UnmanagedType.BStr)] out string argRepositoryPath, [MarshalAs(UnmanagedType.BStr)] out string argGUID, [MarshalAs(UnmanagedType.BStr)] out string argProjectType, [MarshalAs(UnmanagedType.Interface)] out IInterfaces argParameters);
        /// <summary>
        /// Unlike CloneDialog, this takes no source project, and it returns the assembly revisions
        /// as an IInterfaceList where CloneDialog returns parameters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool OpenDialogEx([MarshalAs(UnmanagedType.Interface)] out IVcsDesignVault argDesignVault, [MarshalAs(UnmanagedType.BStr)] out string argName, [MarshalAs(UnmanagedType.BStr)] out string argWorkingCopyDir, [MarshalAs(UnmanagedType.BStr)] out string argRepositoryPath, [MarshalAs(UnmanagedType.BStr)] out string argGUID, [MarshalAs(UnmanagedType.BStr)] out string argProjectType, [MarshalAs(UnmanagedType.Interface)] out IInterfaceList argAssemblyRevisions);
        /// <summary>
        /// Three path strings and an int revision go in, and only the bool result comes back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Checkout([In, MarshalAs(UnmanagedType.Interface)] IVcsDesignVault argDesignVault, [In, MarshalAs(UnmanagedType.BStr)] string argLocalPath, [In, MarshalAs(UnmanagedType.BStr)] string argVcsPath, [In, MarshalAs(UnmanagedType.BStr)] string argRelativePath, int argRevision);
        /// <summary>
        /// Needs both the VCS project and the design vault, plus a comment string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddProjectToVCS([In, MarshalAs(UnmanagedType.Interface)] IVcsProject argVcsProject, [In, MarshalAs(UnmanagedType.Interface)] IVcsDesignVault argDesignVault, [In, MarshalAs(UnmanagedType.BStr)] string argProjectFileName, [In, MarshalAs(UnmanagedType.BStr)] string argProjectVcsPath, [In, MarshalAs(UnmanagedType.BStr)] string argComment);
        /// <summary>
        /// Takes the same inputs as AddProjectToVCS, except that no comment is passed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddProjectFolderToVCS([In, MarshalAs(UnmanagedType.Interface)] IVcsProject argVcsProject, [In, MarshalAs(UnmanagedType.Interface)] IVcsDesignVault argDesignVault, [In, MarshalAs(UnmanagedType.BStr)] string argProjectFileName, [In, MarshalAs(UnmanagedType.BStr)] string argProjectVcsPath);
        /// <summary>
        /// argUseSimpleSync has no In attribute, but as a by-value bool it still travels only into
        /// the call, as one byte. argParameters is a single BSTR. argProjectGUID and
        /// argErrorMessage both come back as out strings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddProjectToServiceWithParameters([In, MarshalAs(UnmanagedType.BStr)] string argProjectName, [In, MarshalAs(UnmanagedType.BStr)] string argDocumentKind, [In, MarshalAs(UnmanagedType.BStr)] string argRepositoryGUID, [In, MarshalAs(UnmanagedType.BStr)] string argComment, [In, MarshalAs(UnmanagedType.BStr)] string argProjectVcsPath, [MarshalAs(UnmanagedType.I1)] bool argUseSimpleSync, [In, MarshalAs(UnmanagedType.BStr)] string argParameters, [MarshalAs(UnmanagedType.BStr)] out string argProjectGUID, [MarshalAs(UnmanagedType.BStr)] out string argErrorMessage);
        /// <summary>
        /// Takes the project by GUID, which is the same form AddProjectToServiceWithParameters
        /// hands back in argProjectGUID.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DeleteProjectFromService([In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID, [MarshalAs(UnmanagedType.BStr)] out string argErrorMessage);
        /// <summary>The design vault (repository) of the version control panel with the name, or null.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsDesignVault FindDesignVaultByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        /// <summary>Lets the user pick a path in the repository; true when confirmed, the path in argPath.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SelectRepositoryPath([In, MarshalAs(UnmanagedType.Interface)] IVcsDesignVault argDesignVault, [MarshalAs(UnmanagedType.BStr)] ref string argPath);
    }
}
