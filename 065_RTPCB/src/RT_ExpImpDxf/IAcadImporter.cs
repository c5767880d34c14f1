/*
 * IUnknown-based COM importer contract whose booleans cross as one-byte values and strings as
 * BSTRs; members bind by vtable slot, so their order here must stay fixed.
 */
using System.Runtime.InteropServices;

namespace RT_ExpImpDxf;

// Import
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("A69E63FF-ABAF-42DE-B5D1-2B7528137037")]
public interface IAcadImporter
{
    [return:MarshalAs(UnmanagedType.U1)]
    bool OpenFile([In][MarshalAs(UnmanagedType.BStr)] string argFileName);

    [return:MarshalAs(UnmanagedType.Interface)]
    IAcadEntityList AskForEntities();

    void CloseFile();

    [return:MarshalAs(UnmanagedType.U1)]
    bool HasErrors();

    [return:MarshalAs(UnmanagedType.BStr)]
    string GetErrorText();
} // IAcadImporter
