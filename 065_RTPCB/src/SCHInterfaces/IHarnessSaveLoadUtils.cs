using System;
using System.Runtime.InteropServices;
using Basic;
using rt_basic;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;

namespace SCHInterfaces
{
    /// <summary>
    /// Saving and loading of harness data.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHarnessSaveLoadUtils
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SaveHarnessWiringDiagram([MarshalAs(UnmanagedType.Interface)] ISchDocument argHarnessWiringDiagram, [MarshalAs(UnmanagedType.BStr)] string argFileName, TSerializerType argSerializerType, TFileFormatVersion argVersion, [MarshalAs(UnmanagedType.I1)] bool argProvideStatus = true, [MarshalAs(UnmanagedType.I1)] bool argAsTemplate = false);
        [return: MarshalAs(UnmanagedType.I1)]
        bool LoadHarnessWiringDiagram([MarshalAs(UnmanagedType.Interface)] ISchDocument argHarnessWiringDiagram, [MarshalAs(UnmanagedType.BStr)] string argFileName, TSerializerType argSerializerType, TFileFormatVersion argVersion, [MarshalAs(UnmanagedType.I1)] bool argProvideStatus = true);
    }
}
