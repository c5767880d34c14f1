/*
 * Wraps the host's named-parameter store. Values are set one by one or from a whole string, read
 * back as strings or booleans with or without a default, and exported with AsWideString or CopyTo.
 * Every name and string value crosses as a BSTR, and every flag as a single byte. Calls bind by
 * vtable position, so the declared order must stay exactly as it is.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ParameterList
{
    /// <summary>
    /// Host parameter list in its wide-string form: named string and boolean values. The slot named DoNotUse_ keeps the vtable order.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWideParameterList
    {
        void Clear();

        /// <summary>
        /// BeginFastParamList and EndFastParamList are two separate calls with no arguments.
        /// </summary>
        void BeginFastParamList();

        void EndFastParamList();

        void SetState_FromString([MarshalAs(UnmanagedType.BStr)] string argP);

        void SetState_Parameter([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_RemoveParameter([MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// The bool result and the out value come back from one call. The out BSTR is allocated on
        /// the host side and freed by the marshaller after it is converted to a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Parameter([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] out string argValue);

        int Length();

        [return: MarshalAs(UnmanagedType.BStr)]
        string AsWideString();

        void CopyTo([MarshalAs(UnmanagedType.Interface)] IWideParameterList argDestination);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_Modified();

        void Set_Modified([MarshalAs(UnmanagedType.I1)] bool argValue);

        void DoNotUse_GetHash_12();

        [return: MarshalAs(UnmanagedType.I1)]
        bool ParameterExists([MarshalAs(UnmanagedType.BStr)] string argName);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStringValue([MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// GetStringValueDef and GetBooleanValueDef send the fallback value in the same call as the
        /// name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStringValueDef([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argDefault);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetBooleanValue([MarshalAs(UnmanagedType.BStr)] string argName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetBooleanValueDef([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.I1)] bool argDefault);

        void SetBooleanValue([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
