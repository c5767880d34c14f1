/*
 * Holds one document's info together with its local comments state and its comments state; both
 * states can be replaced at any time.
 */
using Melnotro.Comments.Contracts;

namespace Melnotro.Comments.ServerModule.DocumentComments
{
    internal class CommentedDocumentStates
    {
        public CommentedDocumentStates(IDocumentInfo documentInfo)
        {
            DocumentInfo = documentInfo;
        }

        public IDocumentInfo DocumentInfo { get; }

        public LocalDocumentCommentsState LocalDocumentCommentsState { get; set; }

        public CommentsState CommentsState { get; set; }
    }
}
