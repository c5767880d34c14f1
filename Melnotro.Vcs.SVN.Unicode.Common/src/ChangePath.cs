namespace Melnotro.Vcs.SVN.Unicode.Common
{
    /// <summary>
    /// A path a revision changed, how, and where it was copied from (a move or copy).
    /// </summary>
    public class ChangePath
    {
        public string Path { get; }
        public ChangeAction Action { get; }
        public string CopyFromPath { get; }
        public long CopyFromRevision { get; }

        public ChangePath(string path, ChangeAction action, string copyFromPath, long copyFromRevision)
        {
            Path = path;
            Action = action;
            CopyFromPath = copyFromPath;
            CopyFromRevision = copyFromRevision;
        }
    }

    public enum ChangeAction
    {
        None,
        Add,
        Modify,
        Delete,
        Replace
    }
}
