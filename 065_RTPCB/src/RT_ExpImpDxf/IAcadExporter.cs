/*
 * IUnknown-based COM interface for exporting entities; native callers bind by vtable slot, so
 * member order must not change.
 */
using System.Runtime.InteropServices;

namespace RT_ExpImpDxf;

// Exporter
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("23104F88-F11D-46CC-A9B2-01FDAD6295BA")]
public interface IAcadExporter
{
    void AddEntity([In][MarshalAs(UnmanagedType.Interface)] IAcadEntity argEntity);

    void OpenFile([In][MarshalAs(UnmanagedType.BStr)] string argFileName);

    void CloseFile();
} // IAcadExporter
