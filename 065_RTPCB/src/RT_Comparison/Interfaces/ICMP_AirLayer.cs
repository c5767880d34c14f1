using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// The air gap of a compared board's stack (layer kind Air): a dielectric layer with no members
    /// of its own.
    /// </summary>
    [ComVisible(true),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_AirLayer : ICMP_DielectricLayer
    {
    }
}
