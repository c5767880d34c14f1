using System.Runtime.InteropServices;
using Rt_Schematic;
using RT_SchDataModel;
using RT_Workspace;

namespace SCHInterfaces
{
    /// <summary>
    /// The engine side of a No-ERC marker: whether it is active, its symbol and orientation, and the
    /// errors and connection pairs it suppresses (all of them when SuppressAll is set).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INoERC : IGraphicalObject, IBasicContainer
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsActive();
        void SetIsActive([MarshalAs(UnmanagedType.I1)] bool isActive);
        TNoERCSymbol GetSymbol();
        void SetSymbol(TNoERCSymbol symbol);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSuppressAll();
        void SetSuppressAll([MarshalAs(UnmanagedType.I1)] bool suppressAll);
        TRotationBy90 GetOrientation();
        void SetOrientation(TRotationBy90 rotationBy90);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDataConnectionPairArray GetConnectionPairsToSuppress();
        void SetConnectionPairsToSuppress([MarshalAs(UnmanagedType.Interface)] ISchDataConnectionPairArray value);
        TErrorKindSet GetErrorKindSetToSuppress();
        void SetErrorKindSetToSuppress(ref TErrorKindSet errorKindSet);
    }
}
