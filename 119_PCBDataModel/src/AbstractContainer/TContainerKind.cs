namespace AbstractContainer
{
    /// <summary>
    /// The kind of a host container (IPCBDM_SafeContainer.Kind), with the values of the host's
    /// AbstractContainerDefs.ContainerKind (part 111), which crosses COM as the same int.
    /// </summary>
    public enum TContainerKind
    {
        eList = 0,
        eSortedList = 1,
        eSTree = 2,
        eQuadTree = 3,
        eFtree = 4,
        eBucketList = 5
    }
}
