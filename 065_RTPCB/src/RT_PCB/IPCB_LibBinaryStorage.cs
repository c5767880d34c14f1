/*
 * Declares the managed view of a COM interface, derived from IPCB_StructuredStorage, through which
 * .NET code calls a native library storage object. Its members cover importing and exporting a
 * file, listing and creating binary sections, nested sections and streams, a save list of
 * primitives, and feature flags. Calls go straight through the vtable, so the declaration order is
 * the binary contract.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The GUID is the interface identity that QueryInterface asks for. InterfaceIsIUnknown means
    /// calls bind by vtable position, not by name, so members must stay in this exact order, and
    /// none may be inserted or removed.
    /// </summary>
    [Guid("87953542-A44D-45D9-B497-8AFAB1B04CE6")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LibBinaryStorage : IPCB_StructuredStorage
    {
        /// <summary>
        /// I1 marshals the result as a single byte, where zero is false and nonzero is true,
        /// instead of the four-byte Win32 BOOL that bool gets by default.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromFile([In] TStructuredStorageFileSectionImportOptions argOptions);
        void RegisterWithBoard();
        void Export_ToFile([MarshalAs(UnmanagedType.I1)] bool argSilent);
        TAdvPCBFileFormatVersion PCBFileFormatVersion();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board();
        void AddTextsForSaveList([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
        int TextsForSaveListCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive TextsForSaveListItems(int argIndex);
        void AddWSForLoadList(int argIndex, [In, MarshalAs(UnmanagedType.BStr)] string argText);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_BinarySection CreateSection([In, MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RecognizeFile();
        /// <summary>
        /// This second overload is a separate vtable slot. argVersion is passed by reference, so
        /// the native side can write a value back into the caller's variable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RecognizeFile(ref double argVersion);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_FileName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Feature(TStorageFeature argFeature);
        void SetState_Feature(TStorageFeature argFeature, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_StructuredStorage CreateNestedSection([In, MarshalAs(UnmanagedType.BStr)] string argSectionName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_StructuredStorage OpenNestedSection([In, MarshalAs(UnmanagedType.BStr)] string argSectionName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SectionExists([In, MarshalAs(UnmanagedType.BStr)] string argSectionName);
        [return: MarshalAs(UnmanagedType.Interface)]
        System.Runtime.InteropServices.ComTypes.IStream CreateNestedStream([In, MarshalAs(UnmanagedType.BStr)] string argStreamName);
        [return: MarshalAs(UnmanagedType.Interface)]
        System.Runtime.InteropServices.ComTypes.IStream OpenNestedStream([In, MarshalAs(UnmanagedType.BStr)] string argStreamName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool StreamExists([In, MarshalAs(UnmanagedType.BStr)] string argStreamName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaLibrary GetState_PadViaLibrary();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_BinarySection GetState_SectionByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        int GetSectionCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_BinarySection GetState_Section(int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSectionToIgnore([In, MarshalAs(UnmanagedType.BStr)] string argSectionName);
        /// <summary>
        /// Keeping this declaration holds its vtable slot, so the members after it still map to the
        /// right native entries.
        /// </summary>
        void DoNotUse_FillStringsFromLibrary5File_0();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LibComponent LoadComponentFromLibrary5File([In, MarshalAs(UnmanagedType.BStr)] string argPattern);
        void RegisterAllSectionsForExporting();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Library GetState_Library();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PrimitiveAtPosition GetState_ComponentPrimitiveAtPosition();
        void SetState_ComponentPrimitiveAtPosition([In, MarshalAs(UnmanagedType.Interface)] IPCB_PrimitiveAtPosition argValue);
    }

}
