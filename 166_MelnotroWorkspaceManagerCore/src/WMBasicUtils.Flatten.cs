namespace Melnotro.WorkspaceManager.Core
{
    public static partial class WMBasicUtils
    {
        /// <summary>
        /// Whether sheets flattened in the mode keep their hierarchy (the two hierarchical modes;
        /// 167's projects and flattened documents ask it before connecting sheets by ports).
        /// </summary>
        public static bool FlattenModeIsHierarchical(RT_Workspace.TFlattenMode aMode) =>
            aMode == RT_Workspace.TFlattenMode.eFlatten_Hierarchical_GlobalPorts
            || aMode == RT_Workspace.TFlattenMode.eFlatten_Hierarchical_Strict;
    }
}
