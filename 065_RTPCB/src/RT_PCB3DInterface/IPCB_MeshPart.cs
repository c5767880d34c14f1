using System.Runtime.InteropServices;

namespace RT_PCB3DInterface
{
    /// <summary>
    /// A named mesh part of a 3D model.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_MeshPart
    {
        string GetState_Name();
    }
}
