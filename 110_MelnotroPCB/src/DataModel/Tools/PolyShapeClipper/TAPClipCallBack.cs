using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
    /// <summary>
    /// Called by the native clipper for each shape of a result as it becomes available, with the
    /// scope parameter handed to the clip.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void TAPClipCallBack(System.IntPtr aScopeParam, System.IntPtr aShapeHandle);
}
