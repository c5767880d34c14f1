/*
 * Keeps per-document state records keyed by document info, using that key type's equality. Add
 * creates a record and throws if the document is already present. Get returns null when the
 * document is absent, GetOrAdd combines the two, and Remove ignores unknown documents.
 */
using System.Collections.Generic;
using Melnotro.Comments.Contracts;

namespace Melnotro.Comments.ServerModule.DocumentComments
{
    internal class CommentedDocuments
    {
        private readonly Dictionary<IDocumentInfo, CommentedDocumentStates> documents =
            new Dictionary<IDocumentInfo, CommentedDocumentStates>();

        public CommentedDocumentStates Add(IDocumentInfo document)
        {
            var documentStates = new CommentedDocumentStates(document);

            documents.Add(document, documentStates);

            return documentStates;
        }

        public CommentedDocumentStates Get(IDocumentInfo document)
        {
            documents.TryGetValue(document, out var documentStates);

            return documentStates;
        }

        public CommentedDocumentStates GetOrAdd(IDocumentInfo document) => Get(document) ?? Add(document);

        public void Remove(IDocumentInfo document)
        {
            if (Contains(document))
            {
                documents.Remove(document);
            }
        }

        public bool Contains(IDocumentInfo document) => documents.ContainsKey(document);

        public bool IsEmpty => documents.Count == 0;

        /// <summary>
        /// A live view of the stored records; adding or removing documents while enumerating it
        /// throws.
        /// </summary>
        public IEnumerable<CommentedDocumentStates> Documents => documents.Values;
    }
}
