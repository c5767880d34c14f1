namespace RT_VcsInterfaces
{
    /// <summary>
    /// The codes of the version-control notifications sent after a command changed files (the
    /// codes 1 to 5 are the background status, revisions and location updates).
    /// </summary>
    public static class TVCSNotifyCommand
    {
        public const int vcsNCCheckIn = 6;
        public const int vcsNCAfterCommit = 7;
        public const int vcsNCAfterMerge = 8;
        public const int vcsNCDelete = 9;
        public const int vcsNCRevert = 10;
        public const int vcsNCRestore = 11;
    }
}
