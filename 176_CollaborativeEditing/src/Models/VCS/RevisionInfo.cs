using System;
using CollaborativeEditing.Interfaces.VCS;
using RT_VcsInterfaces;

namespace CollaborativeEditing.Models.VCS
{
    /// <summary>
    /// A board revision as the panel shows it: its number, author, comment, date and lifecycle
    /// phase, read from the host's VCS revision or given one by one. Empty stands for "no
    /// revision" (a local comparison).
    /// </summary>
    public class RevisionInfo : IRevisionInfo
    {
        public static readonly RevisionInfo Empty = new RevisionInfo(string.Empty, string.Empty, string.Empty, DateTime.MinValue, string.Empty);

        public RevisionInfo(string revision, string userName, string comment, DateTime date, string lifeCyclePhase)
        {
            Revision = revision;
            UserName = userName;
            Comment = comment;
            Date = date;
            LifeCyclePhase = lifeCyclePhase;
        }

        /// <summary>
        /// The host's revision, its OLE Automation date turned into a local time; a missing
        /// revision gives an empty one.
        /// </summary>
        public RevisionInfo(IVcsRevisionInfo revision)
            : this(revision?.GetRevision() ?? string.Empty,
                   revision?.GetUserName() ?? string.Empty,
                   revision?.GetComment() ?? string.Empty,
                   revision == null ? DateTime.MinValue : DateTime.FromOADate(revision.GetDateTime()),
                   revision?.GetLifeCyclePhase() ?? string.Empty)
        {
        }

        public string Revision { get; }

        public string UserName { get; }

        public string Comment { get; }

        public DateTime Date { get; }

        public string LifeCyclePhase { get; }
    }
}
