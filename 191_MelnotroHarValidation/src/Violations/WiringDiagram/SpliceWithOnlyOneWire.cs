/*
 * Warns that a splice has only one wire (WARN_Har_SpliceWithOnlyOneWire). The splice supplies the
 * designator and the document path. The affected objects are the splice followed by the wires
 * passed in, and their count is not checked here.
 */
using System.Collections.Generic;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Har.Validation.Violations.WiringDiagram
{
    public class SpliceWithOnlyOneWire(HarnessSplice splice, IEnumerable<HarnessWire> wires) : HarnessViolation(TErrorKind.WARN_Har_SpliceWithOnlyOneWire)
    {
        private readonly HarnessSplice harnessSplice = splice;
        private readonly IEnumerable<HarnessWire> connectedWires = wires;

        public override string Description()
        {
            return string.Format(Resources.SpliceWithOnlyOneWireDescription, harnessSplice.Designator);
        }

        public override string DocumentPath()
        {
            return harnessSplice.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                // The splice comes first, then each given wire; an empty sequence yields only the
                // splice.
                yield return harnessSplice;
                foreach (HarnessWire o in connectedWires)
                    yield return o;
            }
        }
    }
}
