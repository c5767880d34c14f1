/*
 * Builds a project-wide view of partial wires by merging the partial wire collector of each wiring
 * diagram in the owner project. Canvas object lookup and document resolution go to the project
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.Design;
using Melnotro.Har.WiringDiagram.Collectors;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.Core.Collectors;


public sealed class PartialWiresProjectScopeCollector : PartialWiresBaseCollector
{
    private readonly HarnessProject ownerProject;

    public PartialWiresProjectScopeCollector(HarnessProject ownerProject)
    {
        this.ownerProject = ownerProject;
    }

    protected override IEnumerable<string> GetDesignators()
    {
        // Designators that differ only in case, such as "W1" and "w1" from two diagrams, collapse
        // to one entry, and the first spelling met is kept.
        return ownerProject.Documents.Values.OfType<HarnessWiringDiagram>()
            .SelectMany(wiringDiagram => wiringDiagram.PartialWiresCollector.DesignatorToWiresIds.Keys)
            .Distinct(StringComparer.OrdinalIgnoreCase);
    }

    public override IEnumerable<HarnessWire> GetWires(string designator)
    {
        // Each diagram's result is filtered again with a case-insensitive designator match, so
        // only wires whose own designator equals the argument get through.
        return ownerProject.Documents.Values
            .OfType<HarnessWiringDiagram>()
            .SelectMany(wiringDiagram => wiringDiagram.PartialWiresCollector.GetWires(designator))
            .Where(wire => wire.Designator.EqualsIgnoreCase(designator));
    }

    public override IEnumerable<HarnessWireBreak> GetWireBreaks(string designator)
    {
        // Wire breaks are matched on their Text, since they carry no designator of their own.
        return ownerProject.Documents.Values
            .OfType<HarnessWiringDiagram>()
            .SelectMany(wiringDiagram => wiringDiagram.PartialWiresCollector.GetWireBreaks(designator))
            .Where(wireBreak => wireBreak.Text.EqualsIgnoreCase(designator));
    }

    protected override Func<Layer2Id, CoreCanvasObject?> GetDataProvider()
    {
        return ownerProject.GetCoreCanvasObject;
    }

    protected override HarnessWiringDiagram? GetDocument(string? documentFilePath)
    {
        // The `as` cast yields null when the path resolves to a document that is not a wiring
        // diagram.
        return ownerProject.Documents.Get(documentFilePath) as HarnessWiringDiagram;
    }
}
