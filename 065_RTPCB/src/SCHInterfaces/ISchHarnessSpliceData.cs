/*
 * Declares the COM contract for a harness splice's stored data: its designator and style, the
 * unique IDs of connected wires, and one connected inline wire ID.
 */
using Rt_Schematic;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchHarnessSpliceData (implemented by the schematic data model's SchHarnessSpliceData).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessSpliceData : ISchConnectivityStorage, IBasicContainer
    {
        string GetState_Designator();
        void SetState_Designator(string designator);
        THarnessSpliceStyle GetState_Style();
        void SetState_Style(THarnessSpliceStyle style);
        string GetState_ConnectedWireUniqueId(int index);
        int GetState_ConnectedWiresUniqueIdsCount();
        bool GetState_IsConnectedToAnyWire();
        /// <summary>
        /// Unlike the indexed wire IDs above, the inline wire ID takes no index, so this contract
        /// exposes at most one of them.
        /// </summary>
        string GetState_ConnectedInlineWireUniqueId();
        bool GetState_IsConnectedToAnyInlineWire();
    }
}
