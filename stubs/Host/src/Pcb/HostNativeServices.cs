// Stands in for the native services the host program hands the PCB data model at its start
// (IInteropEntryPoint.SetNativeServices): its polygon clipper and the destruction of native wrappers.
using NativeServices_intf;
using PolygonClipper_intf;

namespace Host.Pcb
{
    public sealed class HostNativeServices : INativeServices
    {
        public IPolygonClipperService CreatePolygonClipperService()
        {
            return new HostPolygonClipperService();
        }

        /// <summary>
        /// The stand-in makes no native wrappers, so there is nothing to destroy.
        /// </summary>
        public void DestroyObject(nint nativeWrapper)
        {
        }
    }
}
