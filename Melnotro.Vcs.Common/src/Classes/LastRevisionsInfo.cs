using RT_VcsInterfaces;

namespace Melnotro.Vcs.Common.Classes
{
    /// <summary>
    /// What a project's last-revisions cache keeps for a file: its status and its base, local and
    /// remote last revisions.
    /// </summary>
    public class LastRevisionsInfo : ILastRevisionsInfo
    {
        public string FilePath { get; set; }
        public TVCSStatusSet Status { get; set; }
        public IVcsRevisionInfo BaseRevision { get; set; }
        public IVcsRevisionInfo LocalRevision { get; set; }
        public IVcsRevisionInfo RemoteRevision { get; set; }

        public string GetFilePath() => FilePath;
        public TVCSStatusSet GetVCSStatus() => Status;
        public IVcsRevisionInfo GetBaseRevision() => BaseRevision;
        public IVcsRevisionInfo GetLocalRevision() => LocalRevision;
        public IVcsRevisionInfo GetRemoteRevision() => RemoteRevision;
    }
}
