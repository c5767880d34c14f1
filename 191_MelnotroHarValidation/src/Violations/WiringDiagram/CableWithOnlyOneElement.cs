/*
 * Warns that a wiring diagram cable holds only one element (WARN_Har_CableWithOneElement). The
 * cable gives the designator and the document path. The wires passed in are listed after it as
 * affected objects, and nothing here checks them against the cable.
 */
using System.Collections.Generic;
using Melnotro.Har.Core.DesignExtensions;
using Melnotro.Har.WiringDiagram;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Har.Validation.Violations.WiringDiagram
{
    public class CableWithOnlyOneElement(HarnessCable cable, IEnumerable<HarnessWire> wires) : HarnessViolation(TErrorKind.WARN_Har_CableWithOneElement)
    {
        private readonly HarnessCable harnessCable = cable;
        private readonly IEnumerable<HarnessWire> connectedWires = wires;

        public override string Description()
        {
            return string.Format(Resources.CableWithOnlyOneElementDescription, harnessCable.Designator);
        }

        public override string DocumentPath()
        {
            return harnessCable.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                // The cable is yielded first, then each wire in the caller's sequence. The
                // sequence is enumerated again on every read, and an empty one yields just the
                // cable.
                yield return harnessCable;
                foreach (HarnessWire o in connectedWires)
                    yield return o;
            }
        }
    }
}
