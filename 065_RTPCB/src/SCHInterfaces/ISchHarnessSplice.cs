using System.Runtime.InteropServices;
using Rt_Schematic;

namespace SCHInterfaces
{
    /// <summary>
    /// The engine side of a harness splice: a designated label that joins wires, drawn in its style
    /// with a border colour; the wires it joins are told by unique id, an inline wire apart.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessSplice : ILabel, IDesignatorOwner, IGraphicalObject, IBasicContainer
    {
        void SetState_Style(THarnessSpliceStyle argStyle);
        THarnessSpliceStyle GetState_Style();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConnectedWireUniqueId(int argIndex);
        int GetState_ConnectedWiresUniqueIdsCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConnectedInlineWireUniqueId();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsConnectedToAnyInlineWire();
        void SetState_BorderColor(uint argColor);
        uint GetState_BorderColor();
    }
}
