/*
 * Holds a native-style method pointer as a code pointer plus a data pointer, built either from raw
 * pointers or from a managed TInstallationChangeHandler. The managed form wraps the handler in a
 * delegate and stores that delegate's native function pointer in Code. Invoke turns Code back into
 * a delegate and calls it with Data.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_ClientServerInterface;

[StructLayout(LayoutKind.Sequential)]
public struct TInstallationChangeHandlerMethod
{
    public static readonly TInstallationChangeHandlerMethod Zero = new(IntPtr.Zero, IntPtr.Zero);
    private delegate void MethodDelegate([In] IntPtr self);
    private static readonly System.Collections.Generic.List<MethodDelegate> KeptDelegates = new();
    public IntPtr Code;
    public IntPtr Data;

    public TInstallationChangeHandlerMethod(IntPtr code, IntPtr data)
    {
        Code = code;
        Data = data;
    }

    public TInstallationChangeHandlerMethod(TInstallationChangeHandler method)
    {
        MethodDelegate methodDelegate = CreateMethodDelegate(method);
        // The static list keeps each delegate reachable so the garbage collector cannot free it
        // while native code may still call through Code. Entries are never removed. The lock
        // guards against constructors running on several threads at once.
        lock (KeptDelegates)
        {
            KeptDelegates.Add(methodDelegate);
        }
        Code = Marshal.GetFunctionPointerForDelegate(methodDelegate);
        Data = IntPtr.Zero;
    }

    public void Invoke()
    {
        ((MethodDelegate)Marshal.GetDelegateForFunctionPointer(Code, typeof(MethodDelegate)))(Data);
    }

    public bool Allocated()
    {
        return Code != IntPtr.Zero;
    }

    private static MethodDelegate CreateMethodDelegate(TInstallationChangeHandler method)
    {
        // The self argument is ignored; the handler takes no parameters.
        return (self) =>
            {
                method();
            };
    }
}
