/*
 * Declares COM-visible interfaces for requirements entities and projects, search templates,
 * settings, name/value parameters, solutions and solution attachment lists. Each interface derives
 * from IUnknown with a fixed GUID, so COM callers bind to a vtable whose slot order is the
 * declaration order. Strings cross the boundary as BSTRs, booleans as one-byte values and objects
 * as COM interface pointers. Several service methods return a success flag and report failure text
 * through an out message, and collections are read by a count plus an indexed getter.
 */
using System;
using System.Runtime.InteropServices;
using RT_CommonInterfaces;

namespace Rt_EDMS
{
    #region Rt_EDMS Interfaces

    /// <summary>
    /// IUnknown-only interfaces have no IDispatch support, so only early-bound vtable callers can
    /// use them; inserting, removing or reordering members shifts slots and breaks existing binary
    /// clients.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("52C2C866-643C-4E09-BF19-650740FE36A5")]
    public interface IEDMS_RequirementsEntity
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("569D6515-B3FD-4A1F-B30E-01FCBFBA21AA")]
    public interface IEDMS_RequirementsProject : IEDMS_RequirementsEntity
    {
        /// <summary>
        /// .NET COM interop does not merge a base interface's members into a derived vtable, so
        /// GetID and GetName are redeclared with new to occupy the first two slots, matching the
        /// base layout before GetBlockList.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetID();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetName();

        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_RequirementsBlockList GetBlockList();
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("70F47171-DF8B-4ADD-90D6-2A2700C4BB2D")]
    public interface IEDMS_SearchTemplatesService
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_SearchTemplate CreateSearchTemplate();

        /// <summary>
        /// Success is the one-byte return value; on success argTemplateGUID carries the template's
        /// identifier, and argErrorMsg holds the message to show when the call returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddSearchTemplate([MarshalAs(UnmanagedType.Interface), In] IEDMS_SearchTemplate argTemplate, [MarshalAs(UnmanagedType.BStr), Out] out string argTemplateGUID, [MarshalAs(UnmanagedType.BStr), Out] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateSearchTemplate([MarshalAs(UnmanagedType.Interface), In] IEDMS_SearchTemplate argTemplate, [MarshalAs(UnmanagedType.BStr), Out] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DeleteSearchTemplate([MarshalAs(UnmanagedType.Interface), In] IEDMS_SearchTemplate argTemplate, [MarshalAs(UnmanagedType.BStr), Out] out string argErrorMsg);

        /// <summary>
        /// Paired with GetSearchTemplatesCount: callers loop an index from zero up to the count to
        /// enumerate templates.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_SearchTemplate GetSearchTemplates([In] int argIndex);

        int GetSearchTemplatesCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_SearchTemplateSharing CreateSearchTemplateSharing();

        [return: MarshalAs(UnmanagedType.I1)]
        bool AddSharing([MarshalAs(UnmanagedType.Interface), In] IEDMS_SearchTemplateSharing argTemplateSharing, [MarshalAs(UnmanagedType.BStr), Out] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DeleteSharing([MarshalAs(UnmanagedType.Interface), In] IEDMS_SearchTemplateSharing argTemokateSharing, [MarshalAs(UnmanagedType.BStr), Out] out string argErrorMsg);

        /// <summary>
        /// argForceRefresh is marshalled as I1, so it travels as a single byte rather than as a
        /// four-byte Win32 BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool LoadSearchTemplates([MarshalAs(UnmanagedType.I1), In] bool argForceRefresh, [MarshalAs(UnmanagedType.BStr), Out] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_SearchTemplate GetSearchTemplateByGUID([MarshalAs(UnmanagedType.BStr), In] string argTemplateGUID, [MarshalAs(UnmanagedType.BStr), Out] out string argErrorMsg);

        /// <summary>
        /// These two parameterless members keep their vtable positions so that
        /// CreateSearchTemplateHead and RegisterSavedSearchShortcuts stay in the slots existing
        /// callers expect; deleting them would shift both.
        /// </summary>
        void DoNotUse_GetSearchTemplateSharing_11();

        void DoNotUse_HasPermissionOnTemplate_12();

        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_SearchTemplateHead CreateSearchTemplateHead();

        void RegisterSavedSearchShortcuts([MarshalAs(UnmanagedType.I1)] bool argIsStartup);
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("99B1CEC9-471E-4ABF-8344-D39D918D2501")]
    public interface IEDMS_SettingsService
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetSettings([MarshalAs(UnmanagedType.Interface), In] IEDMS_DictionaryWideString argSettings, [MarshalAs(UnmanagedType.BStr), Out] out string argErrorMsg);

        /// <summary>
        /// The requested names come in as an IWideStrings collection, and the resulting dictionary
        /// goes back through an out interface pointer together with the error text.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSettings([MarshalAs(UnmanagedType.Interface), In] IWideStrings argSettingsNames, [MarshalAs(UnmanagedType.Interface), Out] out IEDMS_DictionaryWideString argSettings, [MarshalAs(UnmanagedType.BStr), Out] out string argErrorMsg);

        /// <summary>
        /// Single-setting counterpart of SetSettings, passing one name and one value as BSTRs
        /// instead of a dictionary.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetSetting([MarshalAs(UnmanagedType.BStr), In] string argSettingName, [MarshalAs(UnmanagedType.BStr), In] string argSettingValue, [MarshalAs(UnmanagedType.BStr), Out] out string argErrorMsg);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSetting([MarshalAs(UnmanagedType.BStr), In] string argSettingName, [MarshalAs(UnmanagedType.BStr), Out] out string argSettingValue, [MarshalAs(UnmanagedType.BStr), Out] out string argErrorMsg);
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("DF5B9B2B-4FA3-4F50-9B0F-791BA7778409")]
    public interface IEDMS_SimpleParameter
    {
        /// <summary>
        /// Name and value are set and read through separate methods rather than properties, so each
        /// one fills its own vtable slot.
        /// </summary>
        void SetName([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetValue([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValue();
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("5E3D64C9-29CB-4FD4-A02D-23EAB6B925A0")]
    public interface IEDMS_SimpleParameters
    {
        int GetSimpleParameterCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_SimpleParameter GetSimpleParameter(int argIndex);

        /// <summary>
        /// Takes the parameter object as a COM interface pointer; Clear empties the collection, and
        /// GetSimpleParameterCount then reports the new size.
        /// </summary>
        void Add([MarshalAs(UnmanagedType.Interface), In] IEDMS_SimpleParameter argSimpleParameter);

        void Clear();
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("15E6385F-1CD3-4F42-9996-BFAE36F88BDB")]
    public interface IEDMS_Solution
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetServerGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetServerName();

        /// <summary>
        /// Each sub-list of a solution is returned as its own interface, and the caller walks it
        /// with that list's count and indexed getter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_SolutionESDDocumentList GetESDDocumentList();

        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_SolutionAttachmentList GetAttachmentList();

        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_SolutionSoftwareProjectList GetSoftwareProjectList();

        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_SolutionHardwareProjectList GetHardwareProjectList();
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7DACBBC1-BE59-4157-A8EA-7285B744CE73")]
    public interface IEDMS_SolutionAttachmentList
    {
        /// <summary>
        /// GetItem takes a zero-to-count index, read together with this count, as with the other
        /// list interfaces here.
        /// </summary>
        int GetCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_SolutionAttachment GetItem(int argIndex);
    }

    #endregion
}
