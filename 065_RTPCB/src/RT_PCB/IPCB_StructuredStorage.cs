/*
 * Declares a COM interface for a storage object that imports and exports a file, gives access to a
 * board and a pad/via library, and keeps a list of primitives for saving. It also creates, opens
 * and checks nested sections and streams by name, and finds sections by name or index. Only
 * signatures and marshaling rules are defined here.
 */
using System;
using Melnotro.Dxp.Interfaces;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// Because the interface is IUnknown-based rather than IDispatch, callers bind by vtable slot,
    /// so the declaration order of members is the binary contract; reordering, inserting or
    /// removing a member breaks existing callers, as does changing the Guid.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CAC8BBAB-CBC0-4441-9C41-B5BA50FA9E0C")]
    public interface IPCB_StructuredStorage
    {
        /// <summary>
        /// I1 marshals the bool as one byte instead of the default four-byte Win32 BOOL, and every
        /// I1 bool in this interface follows the same rule.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromFile([In] TStructuredStorageFileSectionImportOptions argOptions);

        void RegisterWithBoard();

        void Export_ToFile([MarshalAs(UnmanagedType.I1)] bool argSilent);

        TAdvPCBFileFormatVersion PCBFileFormatVersion();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board();

        void AddTextsForSaveList([In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        int TextsForSaveListCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive TextsForSaveListItems(int argIndex);

        void AddWSForLoadList(int argIndex, [In] [MarshalAs(UnmanagedType.BStr)] string argText);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_BinarySection CreateSection([In] [MarshalAs(UnmanagedType.BStr)] string argName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RecognizeFile();

        /// <summary>
        /// This overload takes its own vtable slot after the parameterless one; ref passes a
        /// pointer, so the callee can write a version number back into the caller's variable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RecognizeFile(ref double argVersion);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_FileName();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Feature(TStorageFeature argFeature);

        void SetState_Feature(TStorageFeature argFeature, [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_StructuredStorage CreateNestedSection([In] [MarshalAs(UnmanagedType.BStr)] string argSectionName);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_StructuredStorage OpenNestedSection([In] [MarshalAs(UnmanagedType.BStr)] string argSectionName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SectionExists([In] [MarshalAs(UnmanagedType.BStr)] string argSectionName);

        /// <summary>
        /// Returns the standard COM IStream from System.Runtime.InteropServices.ComTypes, so
        /// callers read and write it through that interface's Read, Write and Seek.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        System.Runtime.InteropServices.ComTypes.IStream CreateNestedStream([In] [MarshalAs(UnmanagedType.BStr)] string argStreamName);

        [return: MarshalAs(UnmanagedType.Interface)]
        System.Runtime.InteropServices.ComTypes.IStream OpenNestedStream([In] [MarshalAs(UnmanagedType.BStr)] string argStreamName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool StreamExists([In] [MarshalAs(UnmanagedType.BStr)] string argStreamName);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaLibrary GetState_PadViaLibrary();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_BinarySection GetState_SectionByName([In] [MarshalAs(UnmanagedType.BStr)] string argName);

        int GetSectionCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_BinarySection GetState_Section(int argIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSectionToIgnore([In] [MarshalAs(UnmanagedType.BStr)] string argSectionName);
    }
}
