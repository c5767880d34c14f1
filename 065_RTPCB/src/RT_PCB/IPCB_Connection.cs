using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// A connection line of the board (a from-to of a net not yet routed), from (X1, Y1) to (X2, Y2).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Connection : IPCB_Primitive
    {
        int GetState_X1();

        int GetState_Y1();

        int GetState_X2();

        int GetState_Y2();
    }
}
