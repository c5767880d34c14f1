/*
 * Declares a vault item revision. It covers identity and naming, its item, folder and content
 * type, its life-cycle state and ancestor, dates, rights setters, a revision id with its levels
 * and separators, parameters, and the record of its source. Levels, separators and parameters are
 * read as a count and then by index, and written by clearing and adding or by setting by name. As
 * an IUnknown-based interface its members form one vtable in declared order, so a native
 * implementer must keep exactly this order.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A revision of a vault item: identity, item, folder, life-cycle state, revision id levels and parameters.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_ItemRevision : IEDM_ParameterizedRecord, IEDM_Record
    {
        /// <summary>
        /// GUID and HRID are declared again although IEDM_Record also has them; under COM interop
        /// these are slots of this interface's own vtable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        void SetGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHRID();
        void SetHRID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();
        void SetDescription([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The name setter comes after the description pair, and the vtable follows this order, not
        /// the grouping by field.
        /// </summary>
        void SetName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetComment();
        void SetComment([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemGUID();
        void SetItemGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemHRID();
        void SetItemHRID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The item description can be set but has no getter here.
        /// </summary>
        void SetItemDescription([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFolderGUID();
        void SetFolderGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetContentTypeGUID();
        void SetContentTypeGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLifeCycleStateGUID();
        void SetLifeCycleStateGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetAncestorRevisionGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAncestorRevisionGUID();
        void ClearParameters();
        /// <summary>
        /// The release date is an OLE Automation double like the record dates, and the created date
        /// has no setter in this interface.
        /// </summary>
        double GetReleaseDate();
        void SetReleaseDate([In] double argValue);
        double GetCreatedDate();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsActive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsApplicable();
        /// <summary>
        /// Only setters for the four rights are declared; their getters are not part of this
        /// interface.
        /// </summary>
        void SetCanRead([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetCanUpdate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetCanCreate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetCanDelete([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Nothing declared here ties the revision id string to the level and separator lists, so a
        /// caller fills each part on its own.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRevisionId();
        void SetRevisionId([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        int GetRevisionIdLevelCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRevisionIdLevel([In] int argIndex);
        /// <summary>
        /// Clear then add rebuilds the levels in order; the separators below are a separate list
        /// with the same clear and add pattern.
        /// </summary>
        void ClearRevisionIdLevels();
        void AddRevisionIdLevel([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        int GetRevisionIdSeparatorCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRevisionIdSeparator([In] int argIndex);
        void ClearRevisionIdSeparators();
        void AddRevisionIdSeparator([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        int GetParameterCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterName([In] int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterValue([In] int argIndex);
        /// <summary>
        /// By index the parameter comes as an IEDM_Parameter object, by name only its string value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_Parameter GetParameter([In] int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        void SetParameter([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// Gives the value both as a string and as a double with a type string, where SetParameter
        /// gives only the string.
        /// </summary>
        void SetParameterWithRealValue([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue, [In, MarshalAs(UnmanagedType.BStr)] string argType, [In] double argRealValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSnippet();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsManagedSheet();
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetLifeCycleStateChanges();
        /// <summary>The vault and the object the revision was released from.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSourceVaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSourceGUID();
        // Set by the part search plug-in (068) when it makes the host object from the vault service's.
        void SetCreatedByGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetCreatedByName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetSourceVaultGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetSourceGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
