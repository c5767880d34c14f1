/*
 * Warns that a twist contains only one element (WARN_Har_TwistWithOneElement). The description is
 * fixed text and the document path comes from the twist. The affected objects are the twist plus
 * the wires supplied.
 */
using System.Collections.Generic;
using Melnotro.Har.WiringDiagram;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Har.Validation.Violations.WiringDiagram
{
    public class TwistWithOnlyOneElement(HarnessTwist twist, IEnumerable<HarnessWire> wires) : HarnessViolation(TErrorKind.WARN_Har_TwistWithOneElement)
    {
        private readonly HarnessTwist harnessTwist = twist;
        private readonly IEnumerable<HarnessWire> connectedWires = wires;

        public override string Description()
        {
            return Resources.TwistWithOnlyOneElementDescription;
        }

        public override string DocumentPath()
        {
            return harnessTwist.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                // The twist is yielded first so it leads the affected list, and the wire sequence
                // is read afresh on every enumeration.
                yield return harnessTwist;
                foreach (HarnessWire o in connectedWires)
                    yield return o;
            }
        }
    }
}
