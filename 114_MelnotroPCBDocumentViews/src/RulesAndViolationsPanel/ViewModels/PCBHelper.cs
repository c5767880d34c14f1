using RT_ClientServerInterface;

namespace Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.ViewModels
{
    /// <summary>
    /// Whether the constraint manager edits rules and objects: only when the client's licence holds
    /// its technology set (the workspace manager's security answers).
    /// </summary>
    internal static class PCBHelper
    {
        public static bool ConstraintManagerIsAccessible()
        {
            return DXP.GlobalVars.Client?.GetServerModuleByName("WorkspaceManager") is IServerSecurity serverSecurity
                   && serverSecurity.IsTechnologySetSupported("Melnotro_Designer_Constraint_Manager");
        }
    }
}
