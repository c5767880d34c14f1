using System.Runtime.InteropServices;

namespace Datalib0_intf
{
    /// <summary>
    /// The host's callback on each primitive it walks (ExpandPrimitive, ungrouping).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProcPrimitive
    {
        void Invoke([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation prim);
    }
}
