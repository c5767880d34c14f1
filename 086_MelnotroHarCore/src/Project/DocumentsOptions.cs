/*
 * Keeps per-document options keyed by full document path and answers lookups through the
 * IDocumentsOptions interface.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Project;

namespace Melnotro.Har.Core.Project
{
    public class DocumentsOptions : IDocumentsOptions<IBaseDocumentOptions>
    {
        private Dictionary<string, DocumentOptions> Options { get; set; }

        /// <summary>
        /// An empty map compares paths ignoring case.
        /// </summary>
        public DocumentsOptions() 
        {
            Options = new Dictionary<string, DocumentOptions>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The given map is used as is and keeps its own comparer. CollectDocumentsOptions passes
        /// one that ignores case.
        /// </summary>
        public DocumentsOptions(Dictionary<string, DocumentOptions> map)
        {
            Options = map;
        }

        public IReadOnlyCollection<IBaseDocumentOptions> GetAll() => Options.Values;

        public bool TryGet(string documentFullPath, out IBaseDocumentOptions documentOptions)
        {
            var found = Options.TryGetValue(documentFullPath, out var options);
            // When the path is missing, the out value is null rather than a default object.
            documentOptions = found ? options : null;
            return found;
        }

        /// <summary>
        /// A missing path yields a new object with default settings that is not stored. Contains
        /// still returns false for that path afterwards.
        /// </summary>
        public IBaseDocumentOptions GetOrDefault(string documentFullPath)
        {
            if (Options.TryGetValue(documentFullPath, out var options)) return options;

            return new DocumentOptions
            {
                DocumentFullPath = documentFullPath
            };
        }

        public bool Contains(string documentFullPath) => Options.ContainsKey(documentFullPath);
    }
}
