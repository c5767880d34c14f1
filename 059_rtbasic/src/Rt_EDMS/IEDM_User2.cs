/*
 * Declares a user record built on IEDM_Object. It holds identity, names, e-mail and organization
 * as BSTR getter and setter pairs, two one-byte flags for workspace membership and guest status,
 * and feature checks. The allowed features come back as an IWideStrings list, while the two Is
 * calls test one feature name each.
 */
using System.Runtime.InteropServices;
using RT_CommonInterfaces;

namespace Rt_EDMS
{
    /// <summary>
    /// A user the share manager's search found: names, e-mail, organization, whether the user is
    /// of the connected workspace or a guest, and the features allowed to the user.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_User2 : IEDM_Object
    {
        /// <summary>
        /// The GUID is declared here rather than inherited, since this interface does not derive
        /// from IEDM_Record.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        void SetGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserName();
        void SetUserName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetEmail();
        void SetEmail([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFirstName();
        void SetFirstName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastName();
        void SetLastName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The full name has its own setter, so nothing here keeps it in step with the first and
        /// last names.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFullName();
        void SetFullName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOrganizationGUID();
        void SetOrganizationGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOrganizationName();
        void SetOrganizationName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetFromMyWorkspace();
        void SetFromMyWorkspace([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsGuest();
        void SetIsGuest([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IWideStrings GetAllowedFeatures();
        /// <summary>
        /// Both feature checks take one feature name as a BSTR and answer with a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFeatureAllowed([In, MarshalAs(UnmanagedType.BStr)] string argFeatureName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSuffixedFeatureAllowed([In, MarshalAs(UnmanagedType.BStr)] string argFeatureName);
    }
}
