/*
 * Shared compile-time names; being const, their values are copied into callers at compile time, so
 * changing one requires rebuilding them.
 */
namespace Melnotro.PCB.CollaborateMerge.Module.Infrastructure;

internal class Consts
{
    public const string ServerModuleName = "CollaborateCompareMerge";
    public const string ShowPanelCommandName = "ShowCollaborateCompareMergePanel";
    public const string ServerModulePanelName = "CollaborateCompareMergeServerPanel";
    public const string FeatureName = "Melnotro_Vault_Concurrent_Design";
}
