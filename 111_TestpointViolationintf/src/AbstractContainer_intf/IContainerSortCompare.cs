using System.Runtime.InteropServices;
using ContainedObject_intf;

namespace AbstractContainer_intf
{
    /// <summary>
    /// Comparison callback, implemented in C# and invoked from C++
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("32F247F4-A87E-40F3-BB4C-9D95BD57C46D")]

    public interface IContainerSortCompare
    {
        /// <summary>
        /// Called from native code while sorting; the int follows the usual compare sign rule
        /// (negative, zero or positive).
        /// </summary>
        int Invoke([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argKey1, [In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argKey2);
    }
}
