/*
 * Declares IAllegroFile, a COM interface that extends IImporterFile and IImporterObject. It adds
 * the file path, output file names read by index, an options editor, Analyze and Import passes
 * that report through an IHandler_Status, the file type, the option object and filling of an
 * ILayerMap. Import also takes an ILogSection, an output directory and an RT_Workspace.IProject.
 */
namespace RT_Importer_Allegro;

[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.Guid("1CF24929-EF98-431e-A5F4-38CAD480741D")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IAllegroFile : RT_Importer.IImporterFile, RT_Importer.IImporterObject
{
    /// <summary>
    /// The returned IntPtr follows the process width: four bytes in a 32-bit process and eight in a
    /// 64-bit one.
    /// </summary>
    System.IntPtr I_ObjectAddress();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string Get_FilePath();

    int Get_OutputFileCount();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string Get_OutputFileNames(int argIndex);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool EditOptions();

    void Analyze([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In] RT_Importer.IHandler_Status argHandler);

    void Import([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In] RT_Importer.IHandler_Status argHandler, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In] RT_Importer.ILogSection argLogSection, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In] string argOutputDirPath, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In] RT_Workspace.IProject argProject);

    TAllegroFileType Get_FileType();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    IAllegroOption Get_Option();

    /// <summary>
    /// FillLayerMap writes into the caller's ILayerMap rather than returning a new one.
    /// </summary>
    void FillLayerMap([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In] RT_Importer.ILayerMap argLayerMap);
}
