/*
 * Declares the COM contract, identified by a fixed IID and exposed through IUnknown, for managing
 * projects, project items, sharing entries, user items, parameters and search from native or
 * managed callers. Most calls follow one pattern: obtain an empty object from a Create method,
 * fill it, then pass it to an Add, Update or Delete method. Most of these calls report success as
 * a one-byte boolean and return a BSTR error message through an out parameter.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The interface derives only from IUnknown, so native callers bind to methods by vtable slot
    /// in declaration order; inserting, removing or reordering members shifts every later slot and
    /// breaks compiled clients. The Guid is the interface ID those clients query for, so it must
    /// stay fixed while the layout is unchanged.
    /// </summary>
    [ComVisible(true)]
    [Guid("9B4D6CC2-1C49-4228-8BEC-680F214B29EB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_ManagedProjectsService
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_ManagedProject CreateProject();

        /// <summary>
        /// I1 marshals the result as a one-byte boolean instead of the default four-byte Win32
        /// BOOL, so native code must declare a matching one-byte return. The new project's GUID and
        /// any error text come back as BSTRs allocated by this side and freed by the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddProject([In, MarshalAs(UnmanagedType.Interface)] IEDMS_ManagedProject argProject, [Out, MarshalAs(UnmanagedType.BStr)] out string argProjectGUID, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateProject([In, MarshalAs(UnmanagedType.Interface)] IEDMS_ManagedProject argProject, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DeleteProject([In, MarshalAs(UnmanagedType.Interface)] IEDMS_ManagedProject argProject, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        /// <summary>
        /// Unlike the GUID lookups, this takes a plain index and has no error-message parameter; it
        /// pairs with GetProjectsCount for positional enumeration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_ManagedProject GetProjects([In] int argIndex);

        int GetProjectsCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_ManagedProjectItem CreateProjectItem();

        [return: MarshalAs(UnmanagedType.I1)]
        bool AddProjectItem([In, MarshalAs(UnmanagedType.Interface)] IEDMS_ManagedProjectItem argProjectItem, [Out, MarshalAs(UnmanagedType.BStr)] out string argProjectItemGUID, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateProjectItem([In, MarshalAs(UnmanagedType.Interface)] IEDMS_ManagedProjectItem argProjectItem, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DeleteProjectItem([In, MarshalAs(UnmanagedType.Interface)] IEDMS_ManagedProjectItem argProjectItem, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        /// <summary>
        /// The list comes back as the result, while failure details travel separately through
        /// argErrorMsg.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetProjectItems([In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_ManagedProjectSharing CreateProjectSharing();

        [return: MarshalAs(UnmanagedType.I1)]
        bool AddSharing([In, MarshalAs(UnmanagedType.Interface)] IEDMS_ManagedProjectSharing argProjectSharing, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DeleteSharing([In, MarshalAs(UnmanagedType.Interface)] IEDMS_ManagedProjectSharing argProjectSharing, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        /// <summary>
        /// The flag is passed as a one-byte boolean, matching the one-byte return convention used
        /// throughout this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool LoadProjects([In, MarshalAs(UnmanagedType.I1)] bool argForceRefresh, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetUserItems([In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID, [In, MarshalAs(UnmanagedType.BStr)] string argProjectItemGUID, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_ManagedUserItem GetUserItemByProjectItem([In, MarshalAs(UnmanagedType.BStr)] string argProjectItemGUID, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateUserItem([In, MarshalAs(UnmanagedType.Interface)] IEDMS_ManagedUserItem argUserItem, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_ManagedProjectsServicePreferences GetPreferences();

        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_ManagedProject GetProjectByGUID([In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        /// <summary>
        /// The permissions come back as a default-marshaled four-byte int alongside the project
        /// interface, so one call yields both values.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_ManagedProject GetProjectAndPermission([In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID, out int argPermissions, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_ManagedProjectParameter CreateProjectParameter();

        /// <summary>
        /// The parameter list is passed in as an existing interface object rather than returned, so
        /// any results must travel through the caller's object itself; SetProjectParameters and the
        /// sharing pair below share this shape.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProjectParameters([In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID, [In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argParameterList, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetProjectParameters([In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID, [In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argParameterList, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProjectSharing([In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID, [In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argSharingList, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetProjectSharing([In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID, [In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argSharingList, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        /// <summary>
        /// The access rights are passed as a plain four-byte int. The boolean result is this call's
        /// only answer, with error text returned separately.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPermissionOnProject([In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID, int argAccessRights, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.I1)]
        bool AssignCategoryByID([In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID, [In, MarshalAs(UnmanagedType.BStr)] string argCategoryID, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InviteNewUserToProject([In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID, [In, MarshalAs(UnmanagedType.BStr)] string argUserEmail, [Out, MarshalAs(UnmanagedType.BStr)] out string argUserGUID, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_ProjectsSearchParams CreateProjectsSearchParams();

        /// <summary>
        /// The total comes back as a default-marshaled four-byte int next to the one-byte success
        /// flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FindProjects([In, MarshalAs(UnmanagedType.Interface)] IEDMS_ProjectsSearchParams argParamList, out int argTotal, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        /// <summary>
        /// These parameters carry no In or Out attributes. The input list takes the default
        /// marshaling for a by-value interface pointer, and the out modifier alone makes the second
        /// list travel back to the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddProjectValidation([MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argInParameters, [MarshalAs(UnmanagedType.Interface)] out rt_basic.IInterfaceList argOutParameters, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        /// <summary>
        /// This slot must stay in position, because removing it would move AddForkProject and every
        /// later method to a different vtable slot.
        /// </summary>
        void DoNotUse_GetProjectsExtByGuids_32();

        /// <summary>
        /// Besides the source project, it takes a revision string and returns the created project
        /// as a separate interface through an out parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddForkProject([In, MarshalAs(UnmanagedType.Interface)] IEDMS_ManagedProject argProject, [In, MarshalAs(UnmanagedType.BStr)] string argVCSRevision, [MarshalAs(UnmanagedType.Interface)] out IEDMS_ManagedProject argProjectCreated, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        /// <summary>
        /// This is one of the few members that returns a BSTR directly, with no success flag or
        /// error-message parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProjectUrl([In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID);

        /// <summary>
        /// It matches AddProject, but returns the created project interface instead of a GUID
        /// string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddProjectEx([In, MarshalAs(UnmanagedType.Interface)] IEDMS_ManagedProject argProject, [MarshalAs(UnmanagedType.Interface)] out IEDMS_ManagedProject argCreatedProject, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RenameProject([In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID, [In, MarshalAs(UnmanagedType.BStr)] string argNewHrid, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        /// <summary>
        /// The return value reports whether the query succeeded; the setting itself comes back as a
        /// one-byte boolean in argValue, so callers must check both.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsProjectConflictPreventionWarningsEnabled([In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID, [MarshalAs(UnmanagedType.I1)] out bool argValue, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetProjectConflictPreventionWarningsEnabled([In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID, [In, MarshalAs(UnmanagedType.I1)] bool argValue, [Out, MarshalAs(UnmanagedType.BStr)] out string argErrorMsg);
    }
}
