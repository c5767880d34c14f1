/*
 * Declares a COM interface whose four methods take no arguments and return nothing. Their
 * declaration order fixes four vtable slots after IUnknown's three, so reordering them changes
 * which method a caller reaches.
 */
namespace PCBInterfaces;

// Namespace path: PCBInterfaces.IPCB_ProgressListener
// GUID: F39FD501-5268-4318-8BC0-B3BC420F97A8
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.Guid("F39FD501-5268-4318-8BC0-B3BC420F97A8")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_ProgressListener
{
    void DoNotUse_InitPercent_0();
    void DoNotUse_UpdatePercent_1();
    void DoNotUse_ResetPercent_2();
    void DoNotUse_IsCancelled_3();
}
