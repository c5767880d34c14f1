using System;
using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary
{
    /// <summary>
    /// A model editor that draws a board primitive (a footprint with its 3D body) into an external
    /// form (a preview).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelEditor2
    {
        void DrawModel_FromPCBPrimitive([MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IExternalForm argExternalForm, [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);
    }
}
