using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's PCB fill (a filled rectangle): its location, its corners before rotation and its
    /// rotation in degrees.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Fill : IPCB_Primitive
    {
        int GetState_LocationX();

        int GetState_LocationY();

        int GetState_X1Location();

        int GetState_Y1Location();

        int GetState_X2Location();

        int GetState_Y2Location();

        double GetState_Rotation();

        void SetState_LocationX(int argValue);

        void SetState_LocationY(int argValue);

        void SetState_Width(int argValue);

        void SetState_Length(int argValue);

        void SetState_Rotation(double argValue);

        int GetState_Length();

        int GetState_Width();

        void RotateAroundXY(int argX, int argY, double argngle);
    }
}
