using CollaborativeEditing.Enums;
using CollaborativeEditing.Interfaces.VCS;
using CollaborativeEditing.Models.VCS;

namespace CollaborativeEditing.Models.Parameters
{
    /// <summary>
    /// A comparison to run (its mode, the revision to compare with, whether an earlier result is
    /// thrown away), or, made from a revision alone, the revision the ready-to-compare state shows
    /// without comparing.
    /// </summary>
    public class CompareStateParameters : RevisionStateParameters
    {
        public CompareStateParameters(CompareMode mode, bool force)
            : this(mode, null, force)
        {
        }

        public CompareStateParameters(CompareMode mode, string revision, bool force)
            : base(VCS.RevisionInfo.Empty)
        {
            Mode = mode;
            Revision = revision;
            Force = force;
        }

        public CompareStateParameters(IRevisionInfo revisionInfo)
            : base(revisionInfo)
        {
            Mode = CompareMode.None;
        }

        public CompareMode Mode { get; }

        public string Revision { get; }

        public bool Force { get; }
    }
}
