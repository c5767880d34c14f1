/*
 * Fills the base collector's part and component lists from a layout drawing. Each harness layout
 * component yields one part adapter and one component adapter, which holds only that part and
 * takes its pin adapters. Both lists are replaced at the start of each call, so repeated calls do
 * not pile up adapters. Only the component list is sorted, through the base class, after all
 * components are built.
 */
using Melnotro.Har.Core.UDM.ExtraObjects;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;
using System;
using System.Collections.Generic;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors;

public class LayoutComponentAdaptersCollector : ComponentAdaptersCollector
{
    private readonly LayoutDrawingAdapter layoutDrawingAdapter;

    public LayoutComponentAdaptersCollector(LayoutDrawingAdapter layoutDrawingAdapter, NetIndexCollector netIndexCollector) : base(netIndexCollector)
    {
        this.layoutDrawingAdapter = layoutDrawingAdapter;
    }

    protected override void Collect()
    {
        PartAdapters = new List<PartAdapter>();
        ComponentAdapters = new List<ComponentAdapter>();

        foreach (var harnessLayoutComponent in layoutDrawingAdapter.Document.GetPlaceableObjectsByType<HarnessLayoutComponent>())
        {
            var partAdapter = BuildPartAdapter(harnessLayoutComponent, layoutDrawingAdapter);

            // The component gets a list holding just its one part, the part's pin adapters, and
            // the drawing's project and project options.
            var componentAdapter = new ComponentAdapter(Guid.NewGuid(),
                                                        harnessLayoutComponent,
                                                        new List<PartAdapter> { partAdapter },
                                                        partAdapter.PinAdapters,
                                                        layoutDrawingAdapter,
                                                        layoutDrawingAdapter.ProjectAdapter.Project,
                                                        layoutDrawingAdapter.ProjectAdapter.ProjectOptions);

            PartAdapters.Add(partAdapter);
            ComponentAdapters.Add(componentAdapter);
        }

        // Sorting happens after both lists are complete. PartAdapters keeps the order in which the
        // document returned the components.
        SortComponentAdapters();
    }
}
