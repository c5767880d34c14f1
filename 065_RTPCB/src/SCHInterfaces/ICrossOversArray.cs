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
    /// Cross-over locations of a wire, kept per segment.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICrossOversArray
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        int GetState_SegmentCrossOverCount(int argSegmentIndex);
        TLocation GetState_SegmentCrossOverAt(int argSegmentIndex, int argCrossOverIndex);
        void SetState_SegmentCrossOverCount(int argSegmentIndex, int argValue);
        void SetState_SegmentCrossOverAt(int argSegmentIndex, int argCrossOverIndex, TLocation argValue);
        void ResetAll();
        void RemoveSegmentCrossOver(int argSegmentIndex, int argXOverIndex);
        void CreateCrossOver(int argSegmentIndex);
    }
}
