using System;
using System.Collections.Generic;
using Melnotro.Sch.Interfaces;

using Melnotro.Sch.Data.Project.Interfaces;

namespace Melnotro.Sch.Data.Project.Project
{
    /// <summary>
    /// This class represents a collection of documents options.
    /// </summary>
    public class DocumentsOptions : IDocumentsOptions<IDocumentOptions>
    {
        /// <summary>
        /// Keyed by document full path. The default constructor makes the keys case-insensitive.
        /// The other constructor keeps the given dictionary and its comparer, and shares it with
        /// the caller.
        /// </summary>
        private readonly Dictionary<string, DocumentOptions> map;

        /// <summary>
        /// Gets the document options by document full path.
        /// </summary>
        /// <param name="documentFullPath">The document's full path.</param>
        /// <param name="documentOptions">The existing <see cref="IDocumentOptions"/> of the document, <see langword="null"/> if not found.</param>
        /// <returns><see langword="true"/> if item with the specified <paramref name="documentFullPath"/> is found, <see langword="false"/> otherwise.</returns>
        public bool TryGet(string documentFullPath, out IDocumentOptions documentOptions)
        {
            // A null path throws ArgumentNullException from the dictionary.
            var ret = map.TryGetValue(documentFullPath, out var os);
            documentOptions = ret ? os : null;
            return ret;
        }
        
        /// <summary>
        /// Gets the document options by document full path, or returns virtual default if not found.
        /// </summary>
        /// <param name="documentFullPath">The document's full path.</param>
        /// <returns><see cref="DocumentOptions"/> for the document, or default one if not existing.</returns>
        public IDocumentOptions GetOrDefault(string documentFullPath)
        {
            // The default is built fresh on each call and is not stored, so changes made to it are
            // lost.
            return map.TryGetValue(documentFullPath, out var os) ? os : new DocumentOptions { DocumentFullPath = documentFullPath };
        }

        /// <summary>
        /// Determines whether document's full path exists in the map.
        /// </summary>
        /// <param name="documentFullPath"></param>
        /// <returns><see langword="true"/> if document's full path exists.</returns>
        public bool Contains(string documentFullPath)
        {
            return map.ContainsKey(documentFullPath);
        }
        
        /// <summary>
        /// Creates a new <see cref="DocumentOptions"/> if one is missing.
        /// </summary>
        /// <param name="documentFullPath">The document's full path.</param>
        /// <exception cref="T:System.ArgumentNullException">
        /// <paramref name="documentFullPath" /> is null.
        /// </exception>
        public DocumentOptions GetOrAdd(string documentFullPath)
        {
            if (!map.TryGetValue(documentFullPath, out var options))
            {
                // The new options get the same path as their key. A null path throws
                // ArgumentNullException.
                map.Add(documentFullPath, options = new DocumentOptions { DocumentFullPath = documentFullPath });
            }

            return options;
        }
        
        /// <summary>
        /// Removes the document options.
        /// </summary>
        /// <param name="documentFullPath">The document's full path.</param>
        public void Remove(string documentFullPath)
        {
            // Removing a path that is not present does nothing.
            map.Remove(documentFullPath);
        }

        public DocumentsOptions()
        {
            map = new(StringComparer.OrdinalIgnoreCase);
        }

        public DocumentsOptions(Dictionary<string, DocumentOptions> map)
        {
            this.map = map;
        }

        public IReadOnlyCollection<IDocumentOptions> GetAll()
        {
            // This is a live view of the values, so it shows later adds and removes.
            return map.Values;
        }
    }
}
