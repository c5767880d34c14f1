using System.Runtime.InteropServices;

namespace StackObj_intf
{
    /// <summary>
    /// An enumerator over the host's stack objects, before its first item until MoveNext.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStackObjectImplementationEnumerator : TypeWrapperInterfaces.IEnumeratorWrapper<IStackObjectImplementation>
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IStackObjectImplementation GetCurrent();

        [return: MarshalAs(UnmanagedType.I1)]
        bool MoveNext();
    }
}
