/*
 * Declares a file to import. It reports its path and its output file names, and runs the import
 * into a given output directory and project. Progress goes to a status handler and messages to a
 * log section.
 */
namespace RT_Importer;

/// <summary>
/// A file to import. Base members are redeclared with new so that their slots come first in this
/// interface's own vtable.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IImporterFile : IImporterObject
{
    /// <summary>
    /// Redeclared with new so that it takes this interface's first slot; removing it would shift
    /// every later slot.
    /// </summary>
    new System.IntPtr I_ObjectAddress();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string Get_FilePath();

    /// <summary>
    /// Read output file names by index against this count.
    /// </summary>
    int Get_OutputFileCount();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string Get_OutputFileNames(int argIndex);

    /// <summary>
    /// All four inputs are In: the status handler, the log section to write into, the output
    /// directory as a BSTR, and the target project.
    /// </summary>
    void Import([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IHandler_Status argHandler, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ILogSection argLogSection, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argOutputDirPath, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_Workspace.IProject argProject);
}
