namespace VaultExplorer.Plugins
{
    /// <summary>
    /// Fabric to create rev aspect plugin instance
    /// </summary>
    public interface IAspectEntry
    {
        /// <summary>
        /// Create aspect editor
        /// </summary>
        /// <param name="client">DXP client</param>
        /// <param name="aspectGUID">aspect GUID</param>
        object CreateAspect(IClient client, string aspectGUID);
    }
}
