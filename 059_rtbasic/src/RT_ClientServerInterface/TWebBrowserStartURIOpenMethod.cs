/*
 * Holds a method pointer as Code and Data so unmanaged code can call a TWebBrowserStartURIOpen
 * handler with a sender, a URI and a cancel flag. A managed handler is wrapped in a stdcall
 * delegate and stored as its function pointer. Invoke converts Code back into a delegate and
 * passes Data as the first argument.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface;

[StructLayout(LayoutKind.Sequential)]
public struct TWebBrowserStartURIOpenMethod
{
    public static readonly TWebBrowserStartURIOpenMethod Zero = new TWebBrowserStartURIOpenMethod(IntPtr.Zero, IntPtr.Zero);
    /// <summary>
    /// On the native side the URI is a BSTR, and aCancel is a one-byte boolean passed by reference,
    /// so the handler's change to it is visible to the caller.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate void MethodDelegate([In] IntPtr self, IntPtr Sender, [In, MarshalAs(UnmanagedType.BStr)]string aURI, [MarshalAs(UnmanagedType.I1)] ref bool aCancel);
    public IntPtr Code;
    public IntPtr Data;

    public TWebBrowserStartURIOpenMethod(IntPtr code, IntPtr data)
    {
        Code = code;
        Data = data;
    }

    public TWebBrowserStartURIOpenMethod(TWebBrowserStartURIOpen method)
    {
        MethodDelegate d = CreateMethodDelegate(method);
        // The handle is not stored, so it is never freed. This keeps the delegate, and therefore
        // Code, valid for the rest of the process.
        GCHandle.Alloc(d);
        Code = Marshal.GetFunctionPointerForDelegate(d);
        Data = IntPtr.Zero;
    }

    public void Invoke(IntPtr Sender, string aURI, ref bool aCancel)
    {
        ((MethodDelegate)Marshal.GetDelegateForFunctionPointer(Code, typeof(MethodDelegate)))(Data, Sender, aURI, ref aCancel);
    }

    public bool Allocated()
    {
        return Code != IntPtr.Zero;
    }

    private static MethodDelegate CreateMethodDelegate(TWebBrowserStartURIOpen method)
    {
        return (IntPtr self, IntPtr Sender, string aURI, ref bool aCancel) =>
            {
                method(Sender, aURI, ref aCancel);
            };
    }
}
