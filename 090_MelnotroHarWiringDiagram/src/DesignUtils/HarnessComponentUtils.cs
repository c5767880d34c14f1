/*
 * Builds a harness component from a data component, reusing the data object's unique id as its
 * Layer2 id, attaching the given designator and starting with an empty pin sequence.
 */
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.DesignUtils
{
    public static class HarnessComponentUtils
    {
        public static HarnessComponent CreateAssociatedPart(ISchDataHarnessComponent dataComponent, string designator)
        {
            var part = new HarnessComponent(new Layer2Id(dataComponent.GetUniqueId()),
                dataComponent,
                Enumerable.Empty<ISchDataHarnessPin>(),
                designator);
            return part;
        }
    }
}
