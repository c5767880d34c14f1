using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// A net group of the schematic's constraints, with its layer rules.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchNetGroup : ISchConstraintObject
    {
        int LayerRulesCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchNetGroupLayerRule LayerRule(int argIndex);
        int CreepageRulesCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool CreepageRule(int argIndex, [MarshalAs(UnmanagedType.BStr)] out string argName, [MarshalAs(UnmanagedType.BStr)] out string argDistance);
        int ZAxisClearanceRulesCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ZAxisClearanceRule(int argIndex, [MarshalAs(UnmanagedType.BStr)] out string argName, [MarshalAs(UnmanagedType.BStr)] out string argDistance);
    }
}
