using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Timing of one named hit test.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHitTestLogger
    {

        /// <summary>
        /// Members found from the implementer in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        void BeginTest([MarshalAs(UnmanagedType.BStr)] string argName);
        void EndTest();
    }
}
