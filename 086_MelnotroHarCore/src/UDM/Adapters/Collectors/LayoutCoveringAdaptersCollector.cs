/*
 * Produces a sorted list of LayoutCoveringAdapter, one for each harness layout covering in the
 * document. Each covering is first wrapped in a HarnessComponentBridgeToLayoutCovering built from
 * the document, project and project options. The adapter receives that bridge, not the covering
 * itself.
 */
using Melnotro.Har.Core.UDM.ExtraObjects;
using Melnotro.Har.Core.UDM.Model;
using Melnotro.Har.LayoutDrawing.Design;
using System;
using System.Collections.Generic;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors;

public class LayoutCoveringAdaptersCollector
{
    private readonly DocumentAdapter documentAdapter;

    public LayoutCoveringAdaptersCollector(DocumentAdapter documentAdapter)
    {
        this.documentAdapter = documentAdapter;
    }

    public IReadOnlyList<LayoutCoveringAdapter> Collect()
    {
        var layoutCoveringAdapters = new List<LayoutCoveringAdapter>();

        foreach (var harnessLayoutCovering in documentAdapter.Document.GetPlaceableObjectsByType<HarnessLayoutCovering>())
        {
            var harnessComponentBridgeToLayoutCovering = new HarnessComponentBridgeToLayoutCovering(harnessLayoutCovering,
                                                                                                    documentAdapter.Document,
                                                                                                    documentAdapter.ProjectAdapter.Project,
                                                                                                    documentAdapter.ProjectAdapter.ProjectOptions);

            var adapter = new LayoutCoveringAdapter(Guid.NewGuid(), harnessComponentBridgeToLayoutCovering, documentAdapter);

            layoutCoveringAdapters.Add(adapter);
        }

        // Sorting uses the adapter type's default comparison, so the result does not follow the
        // order of objects in the document.
        layoutCoveringAdapters.Sort();

        return layoutCoveringAdapters;
    }
}
