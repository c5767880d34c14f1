using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces
{
    /// <summary>
    /// The options of a project's documents, found by the document's full path.
    /// </summary>
    public interface IDocumentsOptions<TDocumentOptions>
    {
        IReadOnlyCollection<TDocumentOptions> GetAll();

        bool TryGet(string documentFullPath, out TDocumentOptions documentOptions);

        TDocumentOptions GetOrDefault(string documentFullPath);

        bool Contains(string documentFullPath);
    }
}
