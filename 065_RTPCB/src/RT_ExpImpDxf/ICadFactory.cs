using System.Runtime.InteropServices;

namespace RT_ExpImpDxf;

// ICadFactory
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("07CB7DD6-C477-4E00-A87C-1AF5621D120B")]
public interface ICadFactory
{
    // Creates the global instance of the CAD IExporter interface. Only one such instance is needed.
    [return:MarshalAs(UnmanagedType.Interface)]
    IAcadExporter CreateExporter();

    // Creates the global instance of the CAD IImporter interface. Only one such instance is needed.
    [return:MarshalAs(UnmanagedType.Interface)]
    IAcadImporter CreateImporter();
} // ICadFactory
