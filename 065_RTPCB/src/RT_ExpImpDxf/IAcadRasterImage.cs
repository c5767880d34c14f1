/*
 * Raster-image contract exposing coordinates. The count is a 32-bit int but the indexes are 16-bit
 * shorts, so indexes above 32767 cannot be passed.
 */
using System.Runtime.InteropServices;

namespace RT_ExpImpDxf;

// RasterImage
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("0657124A-7DCD-40DF-9850-09329197C133")]
public interface IAcadRasterImage : IAcadEntity
{
    [return:MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();

    [return:MarshalAs(UnmanagedType.BStr)]
    string GetLayer();

    int GetCoordCount();

    double GetCoordX([In] short argIndex);

    double GetCoordY([In] short argIndex);
} // IAcadRasterImage
