using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Harness object with a designator and a comment.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_HarnessDesignatorAndCommentOwner
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Parameter GetState_SchComment();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Designator GetState_SchDesignator();
    }
}
