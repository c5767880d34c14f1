using System.Runtime.InteropServices;

namespace TypeWrapperInterfaces
{
    /// <summary>
    /// A callback taking one T.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProc<T>
    {
        void Invoke(T param);
    }
}
