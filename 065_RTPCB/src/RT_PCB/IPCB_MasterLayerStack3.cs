/*
 * Declares a standalone COM interface, derived from no other interface here, whose single method
 * maps a substack to its integer index.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The Guid and IUnknown layout define how COM callers bind to this single method.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("58B3C025-47AB-4EC9-82BE-915295595BA0")]
    public interface IPCB_MasterLayerStack3
    {
        #region Methods
        /// <summary>
        /// Get substack index
        /// </summary>
        int FindSubStackIndex([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerStack argSubstack);
        #endregion
    }
}
