using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Interfaces.Attributes;
using Melnotro.Har.Base.Design;

namespace Melnotro.Har.Core.Design
{
    /// <summary>
    /// Persistent collection of harness documents. Optimized for random access,
    /// addition, removal and preserving old versions
    /// </summary>
    public class HarnessDocumentsCollection
    {
        private IReadOnlyDictionary<string, HarnessDocument> Documents { get; }

        public IEnumerable<HarnessDocument> Values => Documents.Values;

        public HarnessDocumentsCollection()
        {
            // The ignore-case comparer makes paths that differ only in letter case count as the
            // same key, so later lookups and Contains treat "A.har" and "a.har" as one document.
            Documents = new Dictionary<string, HarnessDocument>(StringComparer.OrdinalIgnoreCase);
        }

        public HarnessDocumentsCollection(IEnumerable<HarnessDocument> documents)
        {
            // ToDictionary throws on two documents whose file paths differ only in case, so the
            // input must hold unique paths.
            Documents = documents.ToDictionary(
                document => document.FilePath,
                document => document,
                StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Takes ownership of a freshly built dictionary; callers pass a copy from State so earlier
        /// collections stay unchanged.
        /// </summary>
        private HarnessDocumentsCollection(IReadOnlyDictionary<string, HarnessDocument> documents)
        {
            Documents = documents;
        }

        /// <summary>
        /// Returns the document with the specified document file path
        /// </summary>
        public HarnessDocument Get(string documentFilePath)
        {
            // A path that is not present leaves the out value at its default, so callers get null
            // rather than an exception.
            Documents.TryGetValue(documentFilePath, out var document);
            return document;
        }

        /// <summary>
        /// Returns true if a document with a specific file path exists, otherwise false
        /// </summary>
        public bool Contains(string documentFilePath)
        {
            return Documents.ContainsKey(documentFilePath);
        }

        /// <summary>
        /// Adds a <paramref name="document"/> to the collection
        /// </summary>
        /// <remarks>
        /// Add assumes, that there are no previous documents with the same file
        /// path and does not make any further checks
        /// </remarks>
        public HarnessDocumentsCollection Add([NotNull] HarnessDocument document)
        {
            var docs = State();
            // Dictionary.Add throws when the path is already present in any letter case, so
            // callers must check Contains first.
            docs.Add(document.FilePath, document);
            return new HarnessDocumentsCollection(docs);
        }

        /// <summary>
        /// Removes the specified document from the collection
        /// </summary>
        /// <param name="documentFilePath">The document to remove</param>
        /// <param name="wasRemoved"><c>true</c> if the document was
        /// removed, otherwise <c>false</c> when the document was
        /// not part of the collection</param>
        public HarnessDocumentsCollection Remove(
            string documentFilePath, out bool wasRemoved)
        {
            if (Contains(documentFilePath))
            {
                var docs = State();
                docs.Remove(documentFilePath);
                wasRemoved = true;
                return new HarnessDocumentsCollection(docs);
            }

            wasRemoved = false;
            // Returning the same instance lets callers skip building a new collection when nothing
            // changed.
            return this;
        }

        /// <summary>
        /// Rename a document of the collection.
        /// </summary>
        /// <param name="documentOldFilePath">The current file path of the document to rename</param>
        /// <param name="documentNewFilePath">The new file path of the document</param>
        /// <returns>An updated document collection with the renamed document</returns>
        public HarnessDocumentsCollection Rename(string documentOldFilePath, string documentNewFilePath)
        {
            var document = Get(documentOldFilePath);
            if (document is null)
            {
                return this;
            }

            var docsDict = State();
            docsDict.Remove(documentOldFilePath);
            // The document object itself is mutated, so older collections that still hold it see
            // the new path under their old key.
            document.FilePath = documentNewFilePath;
            // Throws if another document already uses the new path, after the old entry has been
            // removed from the copy only.
            docsDict.Add(documentNewFilePath, document);
            return new HarnessDocumentsCollection(docsDict);
        }

        private Dictionary<string, HarnessDocument> State()
        {
            // Copying with the comparer again keeps lookups case-insensitive; a plain copy would
            // fall back to ordinal case-sensitive keys.
            return Documents.ToDictionary(
                pair => pair.Key, pair => pair.Value, StringComparer.OrdinalIgnoreCase);
        }
    }
}
