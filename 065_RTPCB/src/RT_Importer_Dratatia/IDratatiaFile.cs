/*
 * Declares the COM contract for one Dratatia design file within the importer. It exposes the file
 * path, output file names fetched one index at a time alongside a count, an options dialog,
 * analysis and import entry points, the file type and option object, and queries about PSpice
 * models and parts. Import receives a status handler, a log section, an output folder path and the
 * target project, each as a COM interface pointer or a BSTR.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RT_Importer_Dratatia
{
    /// <summary>
    /// COM interop lays out only the members declared directly in this interface after IUnknown,
    /// not those of the listed base interfaces, so anything used through this Guid must be declared
    /// here in a fixed order.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("B21C9A25-7034-4AB3-936B-6DF9D4344FDB")]
    public interface IDratatiaFile : RT_Importer.IImporterFile, RT_Importer.IImporterObject
    {
        /// <summary>
        /// nint is pointer-sized, so the address is 4 bytes in a 32-bit process and 8 bytes in a
        /// 64-bit one.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        nint I_ObjectAddress();

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_FilePath();

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        int Get_OutputFileCount();

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_OutputFileNames(int argIndex);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool EditOptions();

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Analyze([In][MarshalAs(UnmanagedType.Interface)] RT_Importer.IHandler_Status argHandler);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void Import([In][MarshalAs(UnmanagedType.Interface)] RT_Importer.IHandler_Status argHandler, [In][MarshalAs(UnmanagedType.Interface)] RT_Importer.ILogSection argLogSection, [In][MarshalAs(UnmanagedType.BStr)] string argOutputDirPath, [In][MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProject argProject);

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        TDratatiaFileType Get_FileType();

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDratatiaImporterOption Get_Option();

        /// <summary> The count of PSpice models in the model file </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        int Get_PSpiceModelCount();

        /// <summary> Indicates whether the read in design has pspice parts on it. </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_HasPSpiceParts();
    }
}
