/*
 * A document's unique ID, name, kind and owning IProjectInfo.
 */
namespace Melnotro.Comments.Contracts
{
    public interface IDocumentInfo
    {
        string DocumentUniqueId { get; }
        string DocumentName { get; }
        string DocumentKind { get; }
        IProjectInfo Project { get; }
    }
}
