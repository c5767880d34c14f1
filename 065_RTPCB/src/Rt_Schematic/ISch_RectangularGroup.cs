using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Schematic object drawn as a rectangle that owns entries.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_RectangularGroup : ISch_ParametrizedGroup
    {
        int GetState_XSize();

        int GetState_YSize();
    }
}
