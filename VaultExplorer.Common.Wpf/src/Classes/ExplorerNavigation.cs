namespace VaultExplorer.Common.Wpf.Classes
{
    /// <summary>Navigation of the explorer to a vault's item and revision (its `VaultExplorer:Navigate` command).</summary>
    public static class ExplorerNavigation
    {
        public static void NavigateTo(string vaultID, string itemID, string revisionID)
        {
            var parameters = $"VaultGUID={vaultID}|ItemID={itemID}|RevisionGUID={revisionID}";
            DXP.Utils.MessageRouterPostCommandToModule("VaultExplorer:Navigate", ref parameters, null);
        }
    }
}
