using System.Runtime.InteropServices;

namespace Datalib0_intf
{
    /// <summary>
    /// The host's test of a primitive against a class member name (object-class membership).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPredicateFunction
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool Invoke([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation p, [In, MarshalAs(UnmanagedType.BStr)] string classMember);
    }
}
