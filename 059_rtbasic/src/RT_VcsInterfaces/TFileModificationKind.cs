namespace RT_VcsInterfaces
{
    /// <summary>
    /// How a file changed in a revision, as the host shows it.
    /// </summary>
    public enum TFileModificationKind : byte
    {
        FileModificationKind_Invalid,
        FileModificationKind_Unknown,
        FileModificationKind_Modified,
        FileModificationKind_Deleted,
        vcsModificationAdded,
        vcsModificationModified = FileModificationKind_Modified,
        vcsModificationDeleted = FileModificationKind_Deleted,
    }
}
