namespace VaultExplorer.Common.Interfaces
{
    /// <summary>
    /// The details pane of a folder (the folder view's upper part). Its members grow with the explorer
    /// parts that call them.
    /// </summary>
    public interface IFolderDetailsView
    {
        /// <summary>
        /// Shows the vault's folder (none: nothing) for the navigation context, with the folder's
        /// settings (name to value); whether a load was started that ends later.
        /// </summary>
        bool SetState(Rt_EDMS.IEDMS_Vault vault, Rt_EDMS.IULB_Folder folder, Rt_EDMS.IEDM_AsyncContext context,
            System.Collections.Generic.Dictionary<string, string> settings = null);

        /// <summary>Shows the folder again.</summary>
        void Refresh();

        /// <summary>Forgets the vault and folder shown (the user signed out).</summary>
        void Reset();
    }
}
