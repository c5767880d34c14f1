using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The subcircuits of the vault's components, which the schematic utilities hand out: set up
    /// once, then asked how many subcircuits a component revision has (querying the vault when asked to).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISubcircuitManager
    {
        void Initialize();
        int GetSubcircuitsCount(string componentVaultGuid, string componentItemGuid, string componentRevisionGuid, bool queryIfNeeded = true);
    }
}
