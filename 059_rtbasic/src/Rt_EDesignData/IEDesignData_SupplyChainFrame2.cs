using System.Runtime.InteropServices;

namespace Rt_EDesignData
{
    /// <summary>
    /// The design data server's supply chain frame for a vault item revision: its state as a
    /// parameter string, or the vault, item and revision it shows.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEDesignData_SupplyChainFrame2
    {
        [DispId(6190)]
        void SetState([In, MarshalAs(UnmanagedType.BStr)] string argParameters);
        [DispId(6188)]
        void SetItem([In, MarshalAs(UnmanagedType.IUnknown)] object argVault, [In, MarshalAs(UnmanagedType.IUnknown)] object argItem, [In, MarshalAs(UnmanagedType.IUnknown)] object argRevision);
    }
}
