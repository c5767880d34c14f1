using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
    /// <summary>
    /// Called by the native pour evaluation for each polygon (with its holes) it finds, with the
    /// scope parameter handed to the evaluation.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void TAPPourEvalCallBack(System.IntPtr aScopeParam, System.IntPtr aPolygonHandle);
}
