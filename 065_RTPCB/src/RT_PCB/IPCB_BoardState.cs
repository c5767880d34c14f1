/*
 * Declares a COM interface with one call that returns a 32-bit unsigned timestamp.
 */
namespace RT_PCB
{
    using System.Runtime.InteropServices;

    #region Interface IPCB_BoardState

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("60DA7429-E3F7-4708-9DF5-7A080A254EC1")]
    public interface IPCB_BoardState
    {
        uint GetState_Timestamp();
    }

    #endregion
}
