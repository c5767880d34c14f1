/*
 * Wraps each harness inline splice placed in the document in a new InlineSpliceAdapter with a new
 * Guid, and returns the adapters sorted by the adapter type's own ordering.
 */
using Melnotro.Har.Core.UDM.Model;
using System;
using System.Collections.Generic;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors;

public class InlineSpliceAdaptersCollector
{
    private readonly DocumentAdapter documentAdapter;

    public InlineSpliceAdaptersCollector(DocumentAdapter documentAdapter)
    {
        this.documentAdapter = documentAdapter;
    }

    public IReadOnlyList<InlineSpliceAdapter> Collect()
    {
        var inlineSpliceAdapters = new List<InlineSpliceAdapter>();

        foreach (var inlineSplice in documentAdapter.Document.GetPlaceableObjectsByType<WiringDiagram.Design.HarnessInlineSplice>())
        {
            var adapter = new InlineSpliceAdapter(Guid.NewGuid(), inlineSplice, documentAdapter);
            inlineSpliceAdapters.Add(adapter);
        }

        // List.Sort() uses the adapter type's default comparison, so the returned order does not
        // follow the order of objects in the document.
        inlineSpliceAdapters.Sort();

        return inlineSpliceAdapters;
    }
}
