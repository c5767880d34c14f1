using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's baseline dimension: its angle and the locations of its texts, by index.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_BaselineDimension : IPCB_Dimension, IPCB_Group, IPCB_Primitive
    {
        double GetState_Angle();

        void SetState_Angle(double argValue);

        int GetState_TextLocationsCount();

        void SetState_TextLocationsCount(int argValue);

        TCoordPoint GetState_TextLocations(int argIndex);

        void SetState_TextLocations(int argIndex, TCoordPoint argValue);
    }
}
