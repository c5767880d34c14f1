using System.Runtime.InteropServices;

namespace TypeWrapperInterfaces
{
    /// <summary>
    /// A callback taking a T1 and a T2.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProc<T1, T2>
    {
        void Invoke(T1 param1, T2 param2);
    }
}
