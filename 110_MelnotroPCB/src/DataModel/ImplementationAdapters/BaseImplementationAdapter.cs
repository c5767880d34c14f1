/*
 * Bridges a managed BaseImplementation to the native PCB interfaces. The native wrapper handle is
 * created lazily through the subclass hook and cached on the adapted object. The managed wrapper
 * must already have been attached, because it is only read here, never created. Disposal either
 * hands destruction to the native side or disposes the adapted object directly.
 */
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.Common;
using BaseImplementation_intf;
using RT_PCB;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters;

internal abstract class BaseImplementationAdapter : IBaseImplementation, IPCB_ClientDataHandler
{
    protected BaseImplementation adaptedObject;

    /// <summary>
    /// Subclass hook that builds the native wrapper; it is called only when the handle cached on
    /// the adapted object is zero.
    /// </summary>
    protected abstract nint CreateNativeWrapper();

    public BaseImplementationAdapter(BaseImplementation adaptedObject)
    {
        this.adaptedObject = adaptedObject;
    }
    public nint GetOrCreateNativeWrapper()
    {
        var nativeWrapper = adaptedObject.NativeWrapper;
        // A zero handle means no native wrapper yet; the new handle is stored back so later calls
        // return the same one.
        if (nativeWrapper == IntPtr.Zero)
        {
            nativeWrapper = CreateNativeWrapper();
            adaptedObject.NativeWrapper = nativeWrapper;
        }
        return nativeWrapper;

    }

    public void SetNativeWrapper(nint nativeWrapper)
    {
        adaptedObject.NativeWrapper = nativeWrapper;
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public object GetOrCreateManagedWrapper()
    {
        var managedWrapper = adaptedObject.ObjectWrapper;
        if (managedWrapper == null)
            throw new InvalidOperationException("ManagedWrapper must exists for Objects with DotNet implementation");
        return managedWrapper;
    }

    public void SetManagedWrapper(object managedWrapper)
    {
        adaptedObject.ObjectWrapper = managedWrapper;
    }

    public void DoDispose(bool destroyNativeWrapper)
    {
        // After a direct dispose adaptedObject is null, so repeated calls do nothing.
        if (adaptedObject == null) return;
        // With a live native handle, destruction goes to NativeServices and this method returns
        // without disposing the adapted object itself.
        if (destroyNativeWrapper)
        {
            var nativeWrapper = adaptedObject.NativeWrapper;
            if (nativeWrapper != IntPtr.Zero)
            {
                NativeServices.Instance.DestroyObject(nativeWrapper);
                return;
            }
        }

        adaptedObject?.Dispose();
        adaptedObject = null;
    }

    public T GetAdaptedObject<T>() where T : BaseImplementation
    {
        return (T)adaptedObject;
    }

    public void DestroyObject()
    {
        DoDispose(true);
    }
}
