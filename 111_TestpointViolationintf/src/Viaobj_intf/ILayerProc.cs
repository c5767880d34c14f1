using System.Runtime.InteropServices;

namespace Viaobj_intf
{
    /// <summary>
    /// The host's callback on each layer of a via's stack (ForEachStackLayer).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILayerProc
    {
        void Invoke(RT_PCB.TV7_LayerWrapper layer);
    }
}
