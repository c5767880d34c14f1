/*
 * Region contract whose Explode returns an IAcadEntityList interface pointer, alongside the
 * redeclared name and layer getters.
 */
using System.Runtime.InteropServices;

namespace RT_ExpImpDxf;

// Region
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("FF8DA43D-0EFF-4794-A956-521A5FC9DB1C")]
public interface IAcadRegion : IAcadEntity
{
    [return:MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();

    [return:MarshalAs(UnmanagedType.BStr)]
    string GetLayer();

    [return:MarshalAs(UnmanagedType.Interface)]
    IAcadEntityList Explode();
} // IAcadRegion
