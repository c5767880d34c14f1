using System.Runtime.InteropServices;

namespace LayerObj_intf
{
    /// <summary>
    /// The host's substacks of a drill layer pair.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrillLayerPairSubstacksImplementation
    {
    }
}
