namespace VaultExplorer.ReleasedItemForm.X2
{
    /// <summary>
    /// The kind of released-item form the host makes (no value of it is named in the tree).
    /// </summary>
    public enum TReleasedItemFormType
    {
    }
}
