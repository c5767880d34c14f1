/*
 * Warns that a wiring diagram shield holds only one element (WARN_Har_ShieldWithOneElement). The
 * description is fixed text and the document path comes from the shield. The affected objects are
 * the shield followed by the wires the caller passes.
 */
using System.Collections.Generic;
using Melnotro.Har.Core.DesignExtensions;
using Melnotro.Har.WiringDiagram;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Har.Validation.Violations.WiringDiagram
{
    public class ShieldWithOnlyOneElement(HarnessShield shield, IEnumerable<HarnessWire> wires) : HarnessViolation(TErrorKind.WARN_Har_ShieldWithOneElement)
    {
        private readonly HarnessShield harnessShield = shield;
        private readonly IEnumerable<HarnessWire> connectedWires = wires;

        public override string Description()
        {
            return Resources.ShieldWithOnlyOneElementDescription;
        }

        public override string DocumentPath()
        {
            return harnessShield.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                // The shield is yielded before the wires, and the wire sequence is enumerated
                // again on each read of this property.
                yield return harnessShield;
                foreach (HarnessWire o in connectedWires)
                    yield return o;
            }
        }
    }
}
