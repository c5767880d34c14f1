using Rt_EDMS;

namespace VaultExplorer.Common.Entities.SDK.Notifications
{
    /// <summary>
    /// The explorer's own notification of an action on a revision in the vault, as the host's is read.
    /// </summary>
    public class RevisionVaultAction : IVEN_Revision_VaultAction
    {
        public RevisionVaultAction(TVaultActionNotification action, string parameters)
        {
            Action = action;
            Parameters = parameters;
        }

        public TVaultActionNotification Action { get; }

        public string Parameters { get; }

        public TVaultActionNotification GetAction() => Action;

        public string GetParameters() => Parameters;
    }
}
