/*
 * Declares a further COM interface that extends the library storage contract with three members.
 * ReadComponentParamsTOC returns a string, ReadLayerKindMapping returns an
 * IMechanicalLayerKindMap, and LoadComponentFromLibrary6File takes such a map back as an argument.
 * Because the interface inherits IPCB_LibBinaryStorage, every base member is redeclared with new
 * in the same order, and the three additions follow in the next slots.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// COM interop does not carry base interface slots into a derived IUnknown-based interface. The
    /// redeclared members below must therefore mirror the base list one for one, including both
    /// RecognizeFile overloads and the DoNotUse entry. Any difference shifts every later slot.
    /// </summary>
    [Guid("455ACFDE-75B1-4E83-8EDB-FCF6EEF142CE")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LibBinaryV6Storage : IPCB_LibBinaryStorage, IPCB_StructuredStorage
    {
        /// <summary>
        /// new only hides the inherited declaration for the C# compiler. The marshalling attributes
        /// are repeated here because a redeclared member is a separate member and does not take
        /// them from the base declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Import_FromFile([In] TStructuredStorageFileSectionImportOptions argOptions);
        new void RegisterWithBoard();
        new void Export_ToFile([MarshalAs(UnmanagedType.I1)] bool argSilent);
        new TAdvPCBFileFormatVersion PCBFileFormatVersion();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_Board GetState_Board();
        new void AddTextsForSaveList([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
        new int TextsForSaveListCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_Primitive TextsForSaveListItems(int argIndex);
        new void AddWSForLoadList(int argIndex, [In, MarshalAs(UnmanagedType.BStr)] string argText);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_BinarySection CreateSection([In, MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool RecognizeFile();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool RecognizeFile(ref double argVersion);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_FileName();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Feature(TStorageFeature argFeature);
        new void SetState_Feature(TStorageFeature argFeature, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_StructuredStorage CreateNestedSection([In, MarshalAs(UnmanagedType.BStr)] string argSectionName);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_StructuredStorage OpenNestedSection([In, MarshalAs(UnmanagedType.BStr)] string argSectionName);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool SectionExists([In, MarshalAs(UnmanagedType.BStr)] string argSectionName);
        [return: MarshalAs(UnmanagedType.Interface)]
        new System.Runtime.InteropServices.ComTypes.IStream CreateNestedStream([In, MarshalAs(UnmanagedType.BStr)] string argStreamName);
        [return: MarshalAs(UnmanagedType.Interface)]
        new System.Runtime.InteropServices.ComTypes.IStream OpenNestedStream([In, MarshalAs(UnmanagedType.BStr)] string argStreamName);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool StreamExists([In, MarshalAs(UnmanagedType.BStr)] string argStreamName);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_PadViaLibrary GetState_PadViaLibrary();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_BinarySection GetState_SectionByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        new int GetSectionCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_BinarySection GetState_Section(int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSectionToIgnore([In, MarshalAs(UnmanagedType.BStr)] string argSectionName);
        new void DoNotUse_FillStringsFromLibrary5File_0();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_LibComponent LoadComponentFromLibrary5File([In, MarshalAs(UnmanagedType.BStr)] string argPattern);
        new void RegisterAllSectionsForExporting();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_Library GetState_Library();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_PrimitiveAtPosition GetState_ComponentPrimitiveAtPosition();
        new void SetState_ComponentPrimitiveAtPosition([In, MarshalAs(UnmanagedType.Interface)] IPCB_PrimitiveAtPosition argValue);
        /// <summary>
        /// This is the first member beyond the base set, so it occupies the slot right after
        /// SetState_ComponentPrimitiveAtPosition. The string arrives as a BSTR, which the
        /// marshaller converts to a managed string and frees.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadComponentParamsTOC();
        [return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap ReadLayerKindMapping();
        /// <summary>
        /// A map obtained from ReadLayerKindMapping can be passed in as argMechanicalTypes. The two
        /// flags travel as one-byte booleans, and argPattern is sent in one direction only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LibComponent LoadComponentFromLibrary6File([In, MarshalAs(UnmanagedType.BStr)] string argPattern, [MarshalAs(UnmanagedType.I1)] bool argLoadModels, [In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argMechanicalTypes, [MarshalAs(UnmanagedType.I1)] bool argAllowException);
    }

}
