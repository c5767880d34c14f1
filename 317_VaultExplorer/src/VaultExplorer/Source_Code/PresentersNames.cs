namespace VaultExplorer.Source_Code
{
    /// <summary>The names of the explorer's presenters: the panel's, the modal dialog's, and the presenter kind settings are kept under.</summary>
    public enum PresentersNames
    {
        Panel,
        Dialog,
        SingleVaultPresenter
    }
}
