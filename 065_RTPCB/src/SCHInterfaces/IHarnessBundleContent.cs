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
    /// The wires and cables carried by a harness bundle.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHarnessBundleContent
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        void SortSubLinesContent();
        void SortAssignableSubLinesContent();
        [return: MarshalAs(UnmanagedType.Interface)]
        IHarnessBundleSubLineContent GetSubLineContent(int argIndex);
        int GetSubLinesContentCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IHarnessBundleSubLineContent GetAssignableSubLineContent(int argIndex);
        int GetAssignableSubLinesContentCount();
    }
}
