using System.Runtime.InteropServices;

namespace StackObj_intf
{
    /// <summary>
    /// A sequence of the host's stack objects (a pad's back drills).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStackObjectImplementationEnumerable
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IStackObjectImplementationEnumerator GetEnumerator();
    }
}
