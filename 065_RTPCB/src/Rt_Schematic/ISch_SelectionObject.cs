using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Kind of object that a schematic selection filter lets through.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_SelectionObject
    {
        bool GetState_Enabled();
        int GetState_SelectionObjectId();
        void SetState_Enabled(bool value);
    }
}
