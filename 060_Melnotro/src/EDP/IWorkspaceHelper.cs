/*
 * Declares, as a COM interface based on IUnknown, workspace calls for creating managed projects.
 * It coerces a working copy directory from a project's GUID, HRID, type and proposed directory,
 * and has checks that return one-byte bools. It also offers a directory dialog, name and path
 * tests that explain themselves in an out message, splitting of a project path into repository
 * parts, and template access.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace EDP
{
    /// <summary>
    /// The workspace manager server module seen as a helper for project creation, templates and
    /// version-controlled project paths (GlobalVars.WorkspaceHelper finds it by name).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWorkspaceHelper
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string CoerceProjectWorkingCopyDir([In, MarshalAs(UnmanagedType.BStr)] string argProjectGuid, [In, MarshalAs(UnmanagedType.BStr)] string argProjectHRID, [In, MarshalAs(UnmanagedType.BStr)] string argProjectType, [In, MarshalAs(UnmanagedType.BStr)] string argWorkingCopyDir);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsManagedProjectCreationTakenOver();
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckProjectLifecycleDefinition();
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckProjectRevisionScheme();
        /// <summary>
        /// argDirectory is ref: the caller's directory goes in, and the chosen one can come back in
        /// the same string. The bool reports the outcome.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ChooseDirectoryDialog([In, MarshalAs(UnmanagedType.BStr)] string argCaption, [MarshalAs(UnmanagedType.BStr)] ref string argDirectory);
        /// <summary>
        /// argMessage is an out BSTR, so a .NET implementation must set it whether or not the name
        /// is forbidden.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForbiddenName([In, MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] out string argMessage);
        /// <summary>
        /// After the out message, two one-byte flags, argCheckName and argCheckExists, go in by
        /// value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForbiddenManagedProjectPath([In, MarshalAs(UnmanagedType.BStr)] string argPath, [MarshalAs(UnmanagedType.BStr)] out string argMessage, [MarshalAs(UnmanagedType.I1)] bool argCheckName, [MarshalAs(UnmanagedType.I1)] bool argCheckExists);
        /// <summary>
        /// Takes one path in and returns three out strings: the repository name, the repository
        /// root path and the project's relative path. The bool is the result of the attempt.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryGetSeparateVCSProjectPath([In, MarshalAs(UnmanagedType.BStr)] string argProjectPath, [MarshalAs(UnmanagedType.BStr)] out string argRepositoryName, [MarshalAs(UnmanagedType.BStr)] out string argRepositoryRootPath, [MarshalAs(UnmanagedType.BStr)] out string argProjectRelativePath);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITemplateParameterList ReadTemplateParametersFromFile([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        /// <summary>
        /// The template manager is returned as an interface, separately from
        /// ReadTemplateParametersFromFile, which takes a file name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ITemplateManager GetTemplateManager();
    }
}
