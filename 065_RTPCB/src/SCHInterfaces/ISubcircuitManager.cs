using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The subcircuits of the vault's components, which the schematic utilities hand out: set up
    /// once, then asked how many subcircuits a component revision has (querying the vault when asked to),
    /// for one of them by index, for a project subcircuit at a depth, and to load the project subcircuits
    /// that use a component (the action runs when they are loaded).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISubcircuitManager
    {
        void Initialize();
        int GetSubcircuitsCount(string componentVaultGuid, string componentItemGuid, string componentRevisionGuid, bool queryIfNeeded = true);
        RT_CommonInterfaces.ISubcircuitInfo GetSubcircuit(string componentVaultGuid, string componentItemGuid, string componentRevisionGuid, int index);
        RT_CommonInterfaces.ISubcircuitInfo GetSubcircuitWithDepth(RT_CommonInterfaces.ISubcircuitInfo subcircuitInfo, int extractionDepth);
        void UpdateProjectSubcircuits(ISchComponent component, TActionBoolFunc action);
        /// <summary>The component's subcircuit information brought up to date (the schematic builder asks it for each component it adds).</summary>
        void UpdateComponentSubcircuitInfo(ISchComponent component);
    }
}
