using System.Runtime.InteropServices;

namespace TypeWrapperInterfaces
{
    /// <summary>
    /// An enumerator over T, before its first item until MoveNext.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumeratorWrapper<T>
    {
        T GetCurrent();

        [return: MarshalAs(UnmanagedType.I1)]
        bool MoveNext();
    }
}
