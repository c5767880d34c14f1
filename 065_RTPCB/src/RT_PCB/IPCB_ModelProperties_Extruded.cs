/*
 * Adds integer MinZ and MaxZ accessors to the model properties base, matching the int Z bounds
 * that CreateExtrudedModel takes. Both getters come before both setters in slot order.
 */
namespace RT_PCB
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("33742F22-A65B-4ADC-BF6B-A3345F75E2AA")]
    public interface IPCB_ModelProperties_Extruded : IPCB_ModelProperties_Base
    {
        int GetState_MinZ();
        int GetState_MaxZ();
        void SetState_MinZ([System.Runtime.InteropServices.In] int argValue);
        void SetState_MaxZ([System.Runtime.InteropServices.In] int argValue);
    }
}
