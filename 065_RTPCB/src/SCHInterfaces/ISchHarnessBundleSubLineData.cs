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
    /// Data of one line inside a harness bundle.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessBundleSubLineData
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        void AddBundleToGoThroughUniqueId([MarshalAs(UnmanagedType.BStr)] string argBundleUniqueId);
        int BundleToGoThroughAssignmentsCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string BundleToGoThroughAssignment(int argIndex);
        void ClearBundlesToGoThroughUniqueIds();
    }
}
