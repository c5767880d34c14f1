/*
 * Gathers multipart component data and component groups for a whole harness project by flattening
 * the multipart collector of every wiring diagram document, skipping any other document type.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Core.Design;
using Melnotro.Har.WiringDiagram.Collectors;
using Melnotro.Har.WiringDiagram.Design;

namespace Melnotro.Har.Core.Collectors;


public class MultipartComponentProjectScopeCollector : MultipartComponentBaseCollector
{
    private readonly HarnessProject ownerProject;

    public MultipartComponentProjectScopeCollector(HarnessProject ownerProject)
    {
        this.ownerProject = ownerProject;
    }

    public override IEnumerable<MultipartComponentData> GetMultipartComponentData()
    {
        // The keys are concatenated with no de-duplication, so the same data key found in two
        // diagrams is yielded twice.
        return ownerProject.Documents.Values
            .OfType<HarnessWiringDiagram>()
            .SelectMany(wiringDiagram => wiringDiagram.MultipartComponentCollector.MultipartComponentDataToComponents.Keys);
    }

    public override IEnumerable<HarnessComponent> GetMultipartComponentGroup(MultipartComponentData componentData)
    {
        return ownerProject.Documents.Values
            .OfType<HarnessWiringDiagram>()
            .SelectMany(wiringDiagram => wiringDiagram.MultipartComponentCollector.GetMultipartComponentGroup(componentData));
    }
}
