/*
 * Immutable pair of a version-control revision identifier and its comment, both set only in the
 * constructor.
 */
namespace Melnotro.CollaborationPanel.Common
{
    public class RevisionInfo
    {
        public RevisionInfo(string revision,string comment)
        {
            Revision = revision;
            Comment = comment;
        }

        public string Revision { get; }

        public string Comment { get; }
    }
}
