/*
 * Declares a COM view of one document offered for saving. Its file name, kind, modified, managed
 * and can-save-to-server values are read-only, and the decision is the only value that also has a
 * setter.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ProjectDialogs
{
    [ComVisible(true)]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E8691F4F-15B6-4C1E-963E-3C017A61601A")]
    public interface ISaveDocumentInfo
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileName();
        TSaveDocumentKind GetKind();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsManaged();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCanSaveToServer();
        TSaveDocumentDecision GetDecision();
        /// <summary>
        /// The decision is passed as a plain enum value, and the getter above reads it back.
        /// </summary>
        void SetDecision(TSaveDocumentDecision argValue);
    }
}
