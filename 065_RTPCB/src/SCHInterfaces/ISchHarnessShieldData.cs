/*
 * Declares the COM contract for a harness shield's stored data: its designator string, its style
 * and the unique IDs of the wires connected to it.
 */
using Rt_Schematic;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchHarnessShieldData (implemented by the schematic data model's SchHarnessShieldData).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessShieldData : ISchConnectivityStorage, IBasicContainer
    {
        string GetState_Designator();
        void SetState_Designator(string designator);
        string GetState_ConnectedWireUniqueId(int index);
        int GetState_ConnectedWiresUniqueIdsCount();
        bool GetState_IsConnectedToAnyWire();
        /// <summary>
        /// The style is read-only through this contract, since no setter is declared for it.
        /// </summary>
        THarnessShieldStyle GetState_Style();
    }
}
