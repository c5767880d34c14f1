/*
 * Declares getters and setters for a solder mask layer's dielectric type and its expansion. The
 * expansion is a plain int.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_SolderMaskLayer
    {
        RT_PCB.TDielectricType GetState_DielectricType();

        void SetState_DielectricType(RT_PCB.TDielectricType argValue);

        int GetState_GetExpansion();

        void SetState_SetExpansion(int argValue);
    }
}
