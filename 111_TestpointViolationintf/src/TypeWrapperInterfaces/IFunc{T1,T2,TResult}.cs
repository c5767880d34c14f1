using System.Runtime.InteropServices;

namespace TypeWrapperInterfaces
{
    /// <summary>
    /// A callback from T1 and T2 to TResult.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFunc<T1, T2, TResult>
    {
        TResult Invoke(T1 param1, T2 param2);
    }
}
