using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// One feature of a via structure (tenting, covering, plugging, filling or capping): its kind,
    /// the side it is on and its material.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ViaStructureFeature
    {
        TViaStructureFeatureType GetState_FeatureType();

        TViaStructureFeatureSide GetState_Side();

        string GetState_Material();
    }
}
