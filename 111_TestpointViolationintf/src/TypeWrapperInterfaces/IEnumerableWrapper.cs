using System.Runtime.InteropServices;

namespace TypeWrapperInterfaces
{
    /// <summary>
    /// A sequence of T that gives an enumerator over it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumerableWrapper<T>
    {
        IEnumeratorWrapper<T> GetEnumerator();
    }
}
