namespace VaultExplorer.ModalActions.Interfaces
{
    /// <summary>
    /// The outcome of a vault explorer modal action (no value of it is named in the tree).
    /// </summary>
    public enum TModalActionResult
    {
    }
}
