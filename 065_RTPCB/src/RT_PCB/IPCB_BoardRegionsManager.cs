/*
 * Declares the COM contract for creating, counting, fetching by index or name, naming and clearing
 * board regions, each returned as an IPCB_BoardRegion interface pointer.
 */
namespace RT_PCB
{
    using System.Runtime.InteropServices;

    #region Interface IPCB_BoardRegionsManager

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("6DFD6881-0654-4923-B44F-1C65D9A36150")]
    public interface IPCB_BoardRegionsManager
    {
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_BoardRegion CreateBoardRegion();

        int GetProperty_BoardRegionCount();

        [return: MarshalAs(UnmanagedType.Interface)] IPCB_BoardRegion GetProperty_BoardRegion(int argIndex);

        /// <summary>
        /// The returned BSTR is copied into a managed string and freed by the marshaller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] string GenerateNameOfBoardRegion();

        void CleanAll();

        [return: MarshalAs(UnmanagedType.Interface)] IPCB_BoardRegion GetProperty_BoardRegionByName([MarshalAs(UnmanagedType.BStr)] string argName);
    }

    #endregion
}
