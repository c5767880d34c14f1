/*
 * Declares the COM contract for a harness cable's stored data: its designator, comment and
 * description strings, and the unique IDs of the wires connected to it.
 */
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchHarnessCableData (implemented by the schematic data model's SchHarnessCableData).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessCableData : ISchHarnessBundleSubLineData, IBasicContainer
    {
        /// <summary>
        /// Each string crosses COM as a BSTR, and a returned BSTR belongs to the caller to free.
        /// </summary>
        void SetState_Designator(string designator);
        string GetState_Designator();
        void SetState_Comment(string comment);
        string GetState_Comment();
        void SetState_Description(string description);
        string GetState_Description();
        string GetState_ConnectedWireUniqueId(int index);
        int GetState_ConnectedWiresUniqueIdsCount();
        bool GetState_IsConnectedToAnyWire();
    }
}
