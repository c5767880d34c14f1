/*
 * Pairs access to a document's IServerDocument with a setter that hands the document an
 * ICommentsGraphicalLayer.
 */
using Melnotro.Comments.Contracts.Services;
using RT_ClientServerInterface;

namespace Melnotro.Comments.Contracts.DataProvider
{
    public interface IGraphicalLayerCommentedDocument
    {
        IServerDocument ServerDocument { get; }

        void SetGraphicalLayer(ICommentsGraphicalLayer graphicalLayer);
    }
}
