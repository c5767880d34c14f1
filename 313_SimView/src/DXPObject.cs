/*
 * Routes IDispatch calls made on managed objects to native InvokeDispatch entry points loaded on
 * demand from two libraries. Dispatch answers QueryInterface only for IDispatch and forwards every
 * Invoke to PublicSdkImport.InvokeDispatch, which picks the library by dispatch id. Both libraries
 * are looked up under DXP.Utils.MelnotroSystemPath. Each entry point is resolved on first use and
 * cached in a static delegate field. Type information and name lookup are not offered, so callers
 * must already know the numeric dispatch ids.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using INVOKEKIND = System.Runtime.InteropServices.ComTypes.INVOKEKIND;
using DISPPARAMS = System.Runtime.InteropServices.ComTypes.DISPPARAMS;

namespace SimView;

public static class PublicSdkImport
{
    /// <summary>
    /// Cached entry point of DXPSDK.dll; stays null until a lookup succeeds.
    /// </summary>
    private static InvokeDispatchDelegate? dxpInvokeDispatchMethod;

    private static InvokeDispatchDelegate? edpInvokeDispatchMethod;

    public static int InvokeDispatch(object self, Type classRef, int dispId, INVOKEKIND flags, ref DISPPARAMS dispParams, IntPtr varResult, IntPtr exceptInfo, IntPtr argErr)
    {
        // Ids split at 500000: for example, 499999 goes to DXPSDK.dll and 500000 goes to
        // EDPSDK.dll.
        if (dispId < 500000)
        {
            if (LoadDxpDll())
            {
                return DxpInvokeDispatch(self, classRef, dispId, flags, ref dispParams, varResult, exceptInfo, argErr);
            }
        }
        else if (LoadEdpDll())
        {
            return EdpInvokeDispatch(self, classRef, dispId, flags, ref dispParams, varResult, exceptInfo, argErr);
        }
        // Reached when the chosen library's entry point could not be resolved; there is no
        // fallback to the other library.
        return -2147352573;
    }

    private static bool LoadDxpDll()
    {
        // Once the delegate is cached, later calls skip the library lookup entirely.
        if (dxpInvokeDispatchMethod != null)
        {
            return true;
        }
        IntPtr procAddress = Win32.GetProcAddress(Win32.LoadLibrary(System.IO.Path.Combine(DXP.Utils.MelnotroSystemPath, "DXPSDK.dll")), "InvokeDispatch");
        // A zero address leaves the field null, so the next call repeats the whole lookup.
        if (procAddress != IntPtr.Zero)
        {
            dxpInvokeDispatchMethod = Marshal.GetDelegateForFunctionPointer<InvokeDispatchDelegate>(procAddress);
        }
        return dxpInvokeDispatchMethod != null;
    }

    private static bool LoadEdpDll()
    {
        if (edpInvokeDispatchMethod != null)
        {
            return true;
        }
        IntPtr procAddress = Win32.GetProcAddress(Win32.LoadLibrary(System.IO.Path.Combine(DXP.Utils.MelnotroSystemPath, "EDPSDK.dll")), "InvokeDispatch");
        if (procAddress != IntPtr.Zero)
        {
            edpInvokeDispatchMethod = Marshal.GetDelegateForFunctionPointer<InvokeDispatchDelegate>(procAddress);
        }
        return edpInvokeDispatchMethod != null;
    }

    /// <summary>
    /// StdCall is used for the native call, and self is marshalled as a COM interface pointer.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate int InvokeDispatchDelegate([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object self, Type classRef, int dispId, INVOKEKIND flags, ref DISPPARAMS dispParams, IntPtr varResult, IntPtr exceptInfo, IntPtr argErr);

    private static int DxpInvokeDispatch(object self, Type classRef, int dispId, INVOKEKIND flags, ref DISPPARAMS dispParams, IntPtr varResult, IntPtr exceptInfo, IntPtr argErr)
    {
        // The classRef argument is not passed on; the native side receives null in that position.
        return dxpInvokeDispatchMethod(self, null, dispId, flags, ref dispParams, varResult, exceptInfo, argErr);
    }

    private static int EdpInvokeDispatch(object self, Type classRef, int dispId, INVOKEKIND flags, ref DISPPARAMS dispParams, IntPtr varResult, IntPtr exceptInfo, IntPtr argErr)
    {
        return edpInvokeDispatchMethod(self, null, dispId, flags, ref dispParams, varResult, exceptInfo, argErr);
    }
}
public abstract class Dispatch : ICustomQueryInterface, IDispatch
{
    /// <summary>
    /// Handles only the IDispatch IID and returns NotHandled for any other, so the runtime's
    /// default QueryInterface deals with those.
    /// </summary>
    public CustomQueryInterfaceResult GetInterface(ref Guid iid, out nint ppv)
    {
        ppv = IntPtr.Zero;
        if (typeof(IDispatch).GUID != iid)
        {
            return CustomQueryInterfaceResult.NotHandled;
        }
        // Ignore mode stops the runtime from calling GetInterface again while it builds this
        // pointer, which avoids recursion.
        ppv = Marshal.GetComInterfaceForObject(this, typeof(IDispatch), CustomQueryInterfaceMode.Ignore);
        return CustomQueryInterfaceResult.Handled;
    }

    public int GetTypeInfoCount(out int pctinfo)
    {
        pctinfo = 0;
        // No type info is published: the count is 0 and the call returns an error code.
        return -2147467263;
    }

    public int GetTypeInfo(int iTInfo, int lcid, out nint ppTInfo)
    {
        ppTInfo = IntPtr.Zero;
        return -2147467263;
    }

    public int GetIDsOfNames(ref Guid riid, string[] rgszNames, int cNames, int lcid, int[] rgDispId)
    {
        // Name lookup always fails, so callers cannot map member names to dispatch ids through
        // this object.
        return -2147352573;
    }

    public int Invoke(int dispIdMember, ref Guid riid, int lcid, System.Runtime.InteropServices.ComTypes.INVOKEKIND wFlags, ref System.Runtime.InteropServices.ComTypes.DISPPARAMS pDispParams, nint pVarResult, nint pExcepInfo, nint puArgErr)
    {
        // Passes this object and its runtime type; the dispatch id alone selects the native
        // library.
        return PublicSdkImport.InvokeDispatch(this, GetType(), dispIdMember, wFlags, ref pDispParams, pVarResult, pExcepInfo, puArgErr);
    }
}
