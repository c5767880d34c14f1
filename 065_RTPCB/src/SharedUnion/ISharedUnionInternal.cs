/*
 * Declares an IUnknown-based COM interface with integer x/y moves, mirror, swap and rotate
 * setters, a one-byte bool query, and push/pop calls on a primitive. Native callers bind by vtable
 * slot, so member order is part of the contract.
 */
using System.Runtime.InteropServices;
using RT_PCB;

namespace SharedUnion;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("01830B12-23DB-47BB-A649-89AB3B9F0F4F")]
public interface ISharedUnionInternal
{
    void FreeRotate(int argx, int argy);

    void MoveByXY(int argx, int argy);

    void FastMoveByXY(int argx, int argy);

    void MoveToXY(int argx, int argy);

    void SetState_SwapToOtherSide(int argxis, TMirrorOperation argMirrorOperation);

    void SetState_Mirror(int argxis, TMirrorOperation argMirrorOperation);

    void SetState_SwapLayerPairs();

    void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

    [return: MarshalAs(UnmanagedType.I1)]
    bool InComponent();

    void ApplyChanges(
        [In] [MarshalAs(UnmanagedType.Interface)]
        object argPrimitives);

    void PopState([In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive argPrimitive);

    /// <summary>
    /// Declared after PopState, so it takes the later slot; swapping the two declarations would
    /// swap what native callers invoke.
    /// </summary>
    void PushState([In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive argPrimitive);
}
