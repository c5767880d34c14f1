/*
 * Single-method COM contract whose ExportGeometry hands back its result as an
 * IGeometryOperationList interface pointer.
 */
using System.Runtime.InteropServices;

namespace RT_GeometryMaker;

// Exporter
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("51A36B3C-45E4-49DC-9965-D17DC632ACF7")]
public interface IGeometryExporter
{
    [return:MarshalAs(UnmanagedType.Interface)]
    IGeometryOperationList ExportGeometry();
} // IGeometryExporter
