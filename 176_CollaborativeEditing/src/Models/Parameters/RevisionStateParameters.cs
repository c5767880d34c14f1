using CollaborativeEditing.Interfaces.VCS;

namespace CollaborativeEditing.Models.Parameters
{
    /// <summary>
    /// The server revision a state shows (who changed the board, when, with which comment).
    /// </summary>
    public class RevisionStateParameters : BaseStateParameters
    {
        public RevisionStateParameters(IRevisionInfo revisionInfo)
        {
            RevisionInfo = revisionInfo;
        }

        public IRevisionInfo RevisionInfo { get; }
    }
}
