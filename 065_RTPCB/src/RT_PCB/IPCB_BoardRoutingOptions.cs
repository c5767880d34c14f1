/*
 * Declares the COM contract for per-layer use flags, a signal-layers-only flag, a clear call, and
 * string values read and written by key. A failure HRESULT becomes a thrown exception.
 */
namespace RT_PCB
{
    using System.Runtime.InteropServices;

    #region Interface IPCB_BoardRoutingOptions

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("94C123E5-20D8-4932-9D75-B6BC99799944")]
    public interface IPCB_BoardRoutingOptions
    {
        /// <summary>
        /// Layer ids cross as unsigned 32-bit values.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_UseLayer(uint argId);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_ShowSignalLayersOnly();

        void SetState_UseLayer(uint argId, [MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowSignalLayersOnly([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Clear();

        string GetState_Value(string argKey);

        void SetState_Value(string argKey, string argValue);
    }

    #endregion
}
