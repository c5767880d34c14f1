using System.Runtime.InteropServices;

namespace NativeServices_intf
{
    /// <summary>
    /// The services the host hands the PCB data model (IInteropEntryPoint.SetNativeServices): its
    /// polygon clipper, and the destruction of a native object wrapper.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INativeServices
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        PolygonClipper_intf.IPolygonClipperService CreatePolygonClipperService();
        void DestroyObject(nint nativeWrapper);
    }
}
