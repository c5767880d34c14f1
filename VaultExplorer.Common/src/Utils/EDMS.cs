namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// The explorer's vault messages, shown through the host.
    /// </summary>
    public static class EDMS
    {
        public static void ShowError(string message, string caption = "")
        {
            DXP.Utils.ShowError(message, caption);
        }

        /// <summary>Whether the vault's user may take part in lifecycle approvals (the server's feature).</summary>
        public static bool LifecycleApprovalIsAllowed(Rt_EDMS.IEDMS_Vault vault) =>
            EDP.RtEdmsUtils.IsFeatureAllowed(vault, Rt_EDMS.Consts.cMelnotro_AFS_LifecycleApproval);

        /// <summary>
        /// Whether an edit of the vault (an add or delete) succeeded; if not, the failure's description
        /// and the vault's first error are shown.
        /// </summary>
        public static bool HandleFirstEditResult(Rt_EDMS.IEDM_AsyncResult result, string failedDescription)
        {
            var outcome = result?.GetResult();
            if (outcome != null && outcome.GetSuccess())
                return true;
            var error = outcome?.GetFirstErrorMessage();
            ShowError(string.IsNullOrEmpty(error) ? failedDescription : failedDescription + System.Environment.NewLine + error);
            return false;
        }
    }
}
