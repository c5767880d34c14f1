/*
 * Produces a sorted list of LayoutLabelAdapter, one for each harness layout label in the document.
 * Each label is wrapped in a HarnessComponentBridgeToLabel built from the document, project and
 * project options. The adapter receives both the label and its bridge.
 */
using Melnotro.Har.Core.UDM.ExtraObjects;
using Melnotro.Har.Core.UDM.Model;
using Melnotro.Har.LayoutDrawing.Design;
using System;
using System.Collections.Generic;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors;

internal class LayoutLabelAdaptersCollector
{
    private readonly DocumentAdapter documentAdapter;

    public LayoutLabelAdaptersCollector(DocumentAdapter documentAdapter)
    {
        this.documentAdapter = documentAdapter;
    }

    public IReadOnlyList<LayoutLabelAdapter> Collect()
    {
        var layoutLabelAdapters = new List<LayoutLabelAdapter>();

        foreach (var harnessLayoutLabel in documentAdapter.Document.GetPlaceableObjectsByType<HarnessLayoutLabel>())
        {
            var harnessComponentBridgeToLabel = new HarnessComponentBridgeToLabel(harnessLayoutLabel,
                                                                                  documentAdapter.Document,
                                                                                  documentAdapter.ProjectAdapter.Project,
                                                                                  documentAdapter.ProjectAdapter.ProjectOptions);

            var adapter = new LayoutLabelAdapter(Guid.NewGuid(), harnessLayoutLabel, harnessComponentBridgeToLabel, documentAdapter);

            layoutLabelAdapters.Add(adapter);
        }

        // Sorting uses the adapter type's default comparison, so the result does not follow the
        // order of objects in the document.
        layoutLabelAdapters.Sort();

        return layoutLabelAdapters;
    }
}
