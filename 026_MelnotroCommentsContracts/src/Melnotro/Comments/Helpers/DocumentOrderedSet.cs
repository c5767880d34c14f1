/*
 * Holds a project's commentable documents in the order they were added, each with its list index
 * and an identity computed once. It finds the entry for a comment thread's document. Lookups first
 * try a cache keyed by the thread's identity; on a miss they scan the list with
 * DocumentIdentityRules.IsTheSameAs and cache the first match. Adding a document clears the cache.
 */
using System;
using System.Collections.Generic;
using Melnotro.Comments.Contracts.Model;
using RT_Workspace;

namespace Melnotro.Comments.Helpers
{
    public class DocumentOrderedSet
    {
        public class DocumentOrderInfo
        {
            public DocumentIdentity DocumentIdentity { get; }
            public IDocument Document { get; }
            /// <summary>
            /// Empty rather than null when no document is held.
            /// </summary>
            public string FileName => Document?.DM_FileName() ?? String.Empty;
            public string FullPath => Document?.DM_FullPath() ?? String.Empty;
            public int DocumentOrder { get; }
            public DocumentOrderInfo(IDocument document, int documentOrder)
            {
                Document = document;
                DocumentOrder = documentOrder;
                DocumentIdentity = DocumentIdentityRules.GetIdentity(document);
            }
        }

        private readonly List<DocumentOrderInfo> documents = new List<DocumentOrderInfo>();
        private readonly Dictionary<DocumentIdentity, DocumentOrderInfo> documentsByIdentity = new Dictionary<DocumentIdentity, DocumentOrderInfo>();

        public int Count => documents.Count;

        internal void Add(IDocument document, int orderIndex)
        {
            DocumentOrderInfo info = new DocumentOrderInfo(document, orderIndex);
            documents.Add(info);
            // Position у документов может поменяться, после добавления сбрасываем кэш по идентификаторам документов.
            documentsByIdentity.Clear();
        }
        
        public bool TryGetFor(CommentThread thread, out DocumentOrderInfo documentInfo)
        {
            DocumentIdentity threadDocument = thread.Document;
            // On a miss TryGetValue leaves documentInfo null, which is what the method returns
            // with false if the scan below also fails.
            if (documentsByIdentity.TryGetValue(threadDocument, out documentInfo))
            {
                return true;
            }

            foreach (DocumentOrderInfo info in documents)
            {
                // The scan runs in insertion order, so the first matching entry wins.
                if (DocumentIdentityRules.IsTheSameAs(threadDocument, info.DocumentIdentity))
                {
                    documentsByIdentity[threadDocument] = info;
                    documentInfo = info;
                    return true;
                }
            }

            return false;
        }
    }
}
