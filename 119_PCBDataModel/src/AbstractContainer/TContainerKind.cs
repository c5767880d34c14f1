namespace AbstractContainer
{
    /// <summary>
    /// The kind of a host container (IPCBDM_SafeContainer.Kind): the spatial tree is the one kind
    /// the tree names.
    /// </summary>
    public enum TContainerKind
    {
        eSTree,
    }
}
