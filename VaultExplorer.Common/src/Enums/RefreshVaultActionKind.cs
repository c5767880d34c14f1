namespace VaultExplorer.Common.Enums
{
    /// <summary>What a refresh of the explorer's vaults is for.</summary>
    public enum RefreshVaultActionKind
    {
        DefaultRefresh,
        Normal,
        All,
        VaultContent,
        ContentAccessibilityChanged
    }
}
