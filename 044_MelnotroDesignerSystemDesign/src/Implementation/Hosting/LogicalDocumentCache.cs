/*
 * Caches logical documents by integer id through weak references, so the cache alone does not keep
 * a document alive.
 */
using System;
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.Implementation.Hosting;

internal class LogicalDocumentCache
{
    private readonly Dictionary<int, WeakReference> documents = new Dictionary<int, WeakReference>();

    internal void AddOrSet(LogicalDocument document)
    {
        var workspaceId = document.DocumentId;
        if (documents.TryGetValue(workspaceId, out var documentRef))
        {
            // Retargeting the existing reference avoids Dictionary.Add throwing on a duplicate id.
            documentRef.Target = document;
        }
        else
        {
            documents.Add(workspaceId, new WeakReference(document));
        }
    }

    internal LogicalDocument this[int id]
    {
        get
        {
            if (!documents.TryGetValue(id, out var documentRef))
        {
            return null;
        }

            // Target becomes null after collection, so an unknown id and a collected document both
            // yield null.
            return (LogicalDocument)documentRef.Target;
        }
    }
}
