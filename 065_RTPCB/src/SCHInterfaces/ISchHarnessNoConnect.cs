/*
 * Declares the COM contract for a harness no-connect label: its symbol style, whether its name
 * shows, and the unique IDs of the wires connected to it.
 */
using Rt_Schematic;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchHarnessNoConnect (implemented by the schematic data model's SchHarnessNoConnect).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessNoConnect : ILabel
    {
        /// <summary>
        /// Style and name flag each have a getter next to their setter.
        /// </summary>
        void SetState_Style(TNoERCSymbol style);
        TNoERCSymbol GetState_Style();
        void SetState_ShowName(bool showName);
        bool GetState_ShowName();
        string GetState_ConnectedWireUniqueId(int index);
        int GetState_ConnectedWiresUniqueIdsCount();
        bool GetState_IsConnectedToAnyWire();
    }
}
