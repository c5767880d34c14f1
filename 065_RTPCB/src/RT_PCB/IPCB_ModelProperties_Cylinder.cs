/*
 * Adds integer radius and height getters and setters to the shared model properties base. Both
 * getters precede both setters, which fixes their slot order.
 */
namespace RT_PCB
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("1A11B648-7315-452C-9976-8725943FB411")]
    public interface IPCB_ModelProperties_Cylinder : IPCB_ModelProperties_Base
    {
        int GetState_Radius();
        int GetState_Height();
        void SetState_Radius([System.Runtime.InteropServices.In] int argValue);
        void SetState_Height([System.Runtime.InteropServices.In] int argValue);
    }
}
