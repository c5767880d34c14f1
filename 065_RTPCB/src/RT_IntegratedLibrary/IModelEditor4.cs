using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary
{
    /// <summary>
    /// A model editor that also sets up a component's new simulation model (the simulation
    /// support server "SIM" is one).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelEditor4 : IModelEditor3
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool InitModel([MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Implementation argImplementation, [MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Component argComponent);
    }
}
