/*
 * Immutable pair of a revision identifier and its comment, fixed at construction.
 */
namespace Melnotro.Melmedex.Collaboration.Common.Model;

public class RevisionInfo
{
    public RevisionInfo(string revision, string comment)
    {
        Revision = revision;
        Comment = comment;
    }

    public string Revision { get; }
    public string Comment { get; }
}
