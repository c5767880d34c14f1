/*
 * Adds a single integer radius getter and setter to the model properties base, matching the int
 * radius that CreateSphereModel takes.
 */
namespace RT_PCB
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("F378ECA3-EE51-4F41-A626-640A0DF82D7C")]
    public interface IPCB_ModelProperties_Sphere : IPCB_ModelProperties_Base
    {
        int GetState_Radius();
        void SetState_Radius([System.Runtime.InteropServices.In] int argValue);
    }
}
