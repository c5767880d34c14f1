using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// An entry of the primitive defaults options page that tells the measure unit its primitive is
    /// shown in (0 metric, 1 imperial).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPrimitiveDefaultItemSupportMeasureUnits
    {
        int GetMeasureUnit();
    }
}
