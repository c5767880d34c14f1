using System.Runtime.InteropServices;

namespace Rt_AdvSim
{
    /// <summary>
    /// Host interface of the simulation support server module ("SIM"): its simulation model cache.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimSupportServerModule
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimModelCache GetSimModelCacheManager();
        /// <summary>A new, empty simulation model file (its model, kind, netlist and parameters set by the caller).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimImplementationFile CreateSimImplementationFile();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimProfileManager GetSimProfileManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimProbeManager GetSimProbeManager();
        /// <summary>The open simulation model document (.SimModel) of a path; null when none is open.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimModelImplementationDocument GetSimModelImplementationDocumentByPath([MarshalAs(UnmanagedType.BStr)] string argPath);
    }
}
