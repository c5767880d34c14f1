/*
 * Declares a log node that takes plain messages or typed text and hands out named child sections,
 * so the import log forms a tree.
 */
namespace RT_Importer;

/// <summary>
/// A section of the import log; sub-sections nest under it.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface ILogSection
{
    void AddLogMessage([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In] string argMessage);

    void AddLogText([System.Runtime.InteropServices.In] TLogTextType argType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In] string argText);

    /// <summary>
    /// Returns a child ILogSection for the given name, which is used the same way as its parent.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ILogSection AddSubSection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In] string argName);
}
