using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchHarnessTwistData (implemented by the schematic data model's SchHarnessTwistData).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessTwistData : ISchConnectivityStorage, IBasicContainer
    {
        string GetState_Designator();
        void SetState_Designator(string designator);
        string GetState_ConnectedWireUniqueId(int index);
        int GetState_ConnectedWiresUniqueIdsCount();
        bool GetState_IsConnectedToAnyWire();
    }
}
