using System.Runtime.InteropServices;
using rt_basic;
using Rt_Schematic;

namespace SCHInterfaces
{
    /// <summary>
    /// The engine side of a harness connector: an entry container of a harness type on one side of
    /// its master entry, with the position of its primary connection, its brace highlight and the
    /// arc radius of its corners.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessConnector : IRectangularEntryContainer, IRectangle, IGraphicalObject, IBasicContainer
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_HarnessType();
        void SetState_HarnessType([MarshalAs(UnmanagedType.BStr)] string value);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HideHarnessConnectorType();
        void SetState_HideHarnessConnectorType([MarshalAs(UnmanagedType.I1)] bool value);
        int GetState_PrimaryConnectionPosition();
        void SetState_PrimaryConnectionPosition(int value);
        TLeftRightSide GetState_Side();
        void SetState_Side(TLeftRightSide value);
        TLocation GetState_MasterEntryLocation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HighlightBrace();
        uint GetState_HighlightColor();
        int GetState_ArcRadius();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsVertical();
    }
}
