/*
 * COM enumerator over TCoordPoint3D values that redeclares the generic members so they get
 * concrete COM vtable slots.
 */
using System.Runtime.InteropServices;
using RT_PCB;
using TypeWrapperInterfaces;

namespace CoordPoint3DEnumerator_intf;

[Guid("E0B1823D-C346-41E1-AB4F-5570AFCA0B37")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICoordPoint3DEnumerator : IEnumeratorWrapper<TCoordPoint3D>
{
    new TCoordPoint3D GetCurrent();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool MoveNext();
}
