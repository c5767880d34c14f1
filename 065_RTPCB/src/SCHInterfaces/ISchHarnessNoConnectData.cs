using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchHarnessNoConnectData (implemented by the schematic data model's SchHarnessNoConnectData).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessNoConnectData : ISchConnectivityStorage, IBasicContainer
    {
        void SetState_Designator(string designator);
        string GetState_Designator();
        string GetState_ConnectedWireUniqueId(int index);
        int GetState_ConnectedWiresUniqueIdsCount();
        bool GetState_IsConnectedToAnyWire();
    }
}
