/*
 * Declares the COM contract of a net group. It covers the group's name, indexed layer rules,
 * creepage and z-axis clearance rules read back as name and distance strings, and group members
 * added by packed scope. It also holds pairs of packed scopes recorded as preserved clearance
 * rules. The counts are plain methods, not properties.
 */
using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// A net group of the schematic's constraints, with its layer rules.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchNetGroup
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        int LayerRulesCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchNetGroupLayerRule LayerRule(int argIndex);
        int CreepageRulesCount();
        /// <summary>
        /// Returns a one-byte bool together with two out BSTRs. The implementer allocates them and
        /// interop frees them after copying, and the distance stays text rather than a number.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CreepageRule(int argIndex, [MarshalAs(UnmanagedType.BStr)] out string argName, [MarshalAs(UnmanagedType.BStr)] out string argDistance);
        int ZAxisClearanceRulesCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ZAxisClearanceRule(int argIndex, [MarshalAs(UnmanagedType.BStr)] out string argName, [MarshalAs(UnmanagedType.BStr)] out string argDistance);

        void Clear();
        int GetGroupMembersCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchNetGroupMember GetGroupMember(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchNetGroupMember AddGroupMember([MarshalAs(UnmanagedType.BStr)] string argPackedScope);
        /// <summary>
        /// Layer type and layer id are both unsigned here, whereas the clearance matrix calls take
        /// a signed layer type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchNetGroupLayerRule AddLayerRule(uint argLayerType, uint argLayerId, [MarshalAs(UnmanagedType.BStr)] string argPackedScope, [MarshalAs(UnmanagedType.BStr)] string argAttributes);
        void SetCreepage([MarshalAs(UnmanagedType.BStr)] string argPackedScope, [MarshalAs(UnmanagedType.BStr)] string argDistance);
        int PreservedClearanceRulesCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PreservedClearanceRule(int argIndex, [MarshalAs(UnmanagedType.BStr)] out string argFirstPackedScope, [MarshalAs(UnmanagedType.BStr)] out string argSecondPackedScope);
        /// <summary>
        /// Records a pair of packed scopes and returns nothing. PreservedClearanceRule reads such
        /// pairs back by index through two out BSTRs.
        /// </summary>
        void PreserveClearanceRule([MarshalAs(UnmanagedType.BStr)] string argFirstPackedScope, [MarshalAs(UnmanagedType.BStr)] string argSecondPackedScope);
    }
}
