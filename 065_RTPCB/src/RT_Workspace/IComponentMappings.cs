using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// The pairing of a project's source (schematic) components with the components of an
    /// implementation document. Matched pairs and the unmatched components of either side have
    /// separate index ranges, each bounded by its own count.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentMappings
    {
        int DM_MatchedComponentCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponent DM_MatchedSourceComponent(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponent DM_MatchedTargetComponent(int argIndex);
        int DM_UnmatchedSourceComponentCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponent DM_UnmatchedSourceComponent(int argIndex);
        int DM_UnmatchedTargetComponentCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponent DM_UnmatchedTargetComponent(int argIndex);
    }
}
