using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface IProbe (implemented by the schematic data model's SchProbe): a probe and the
    /// parameter that displays its value (part 137 places probes with it hidden and empty).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProbe : IGraphicalObject
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter GetState_ValueDisplay();
        // The probe's turn and whether it is a simulation probe (the painter's symbol).
        Rt_Schematic.TRotationBy90 GetState_Orientation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSimulationProbe();
        // The labels of the probe's generated and custom names (the simulation dashboard's probes).
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter GetState_ProbeName();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter GetState_ProbeCustomName();
    }
}
