using System.Runtime.InteropServices;

namespace Rt_EDesignData
{
    /// <summary>
    /// The design data server's supply chain frame for a component library file: the document it
    /// shows (optionally forcing a refresh) and the frame's configuration.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEDesignData_SupplyChainFrame
    {
        [DispId(5217)]
        void SetState_Document([In, MarshalAs(UnmanagedType.IUnknown)] object argDocument);
        [DispId(6919)]
        void SetState_Document_2([In, MarshalAs(UnmanagedType.IUnknown)] object argDocument, [MarshalAs(UnmanagedType.I1)] bool argForceRefresh);
        [DispId(6749)]
        void Configure([In, MarshalAs(UnmanagedType.BStr)] string parameters);
    }
}
