/*
 * Declares a COM-visible callback interface derived from IUnknown and identified by a fixed GUID.
 * Both methods take the schematic implementation and component as COM interfaces. They return bool
 * marshalled as a single byte (I1).
 */
using System.Runtime.InteropServices;
using RT_IntegratedLibrary;
using Rt_Schematic;

namespace SimModel
{
    [Guid("DC388BBE-05B1-46CE-B2A8-27569B2215BC")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICallback
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool RunSimModelEditor([MarshalAs(UnmanagedType.Interface)] ISch_Implementation implementation,
            [MarshalAs(UnmanagedType.Interface)] ISch_Component component, TModelEditContext context);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InitSimImplementation([MarshalAs(UnmanagedType.Interface)] ISch_Implementation implementation,
            [MarshalAs(UnmanagedType.Interface)] ISch_Component component);
    }
}
