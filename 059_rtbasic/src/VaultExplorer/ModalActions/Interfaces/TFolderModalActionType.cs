namespace VaultExplorer.ModalActions.Interfaces
{
    /// <summary>
    /// The kind of folder modal action the host asks a factory for (no value of it is named in the
    /// tree).
    /// </summary>
    public enum TFolderModalActionType
    {
    }
}
