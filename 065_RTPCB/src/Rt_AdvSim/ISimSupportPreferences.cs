using System;
using System.Runtime.InteropServices;

namespace Rt_AdvSim
{
    /// <summary>
    /// The simulation support server's preferences.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimSupportPreferences
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetAlwaysGenerateSymbolForMPS();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetShowModelsInComponentsPanel();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSPICEModelPath();
        /// <summary>
        /// The global simulation model folder (141 and 289 read it).
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetModelPath();
    }
}
