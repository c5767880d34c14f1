/*
 * Warns that a splice is unnecessary (WARN_Har_UnnecessarySplice). The splice gives the designator
 * for the message and the document path. The affected objects list the splice followed by the
 * caller's wires.
 */
using System.Collections.Generic;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Har.Validation.Violations.WiringDiagram
{
    public class UnnecessarySplice(HarnessSplice splice, IEnumerable<HarnessWire> wires) : HarnessViolation(TErrorKind.WARN_Har_UnnecessarySplice)
    {
        private readonly HarnessSplice harnessSplice = splice;
        private readonly IEnumerable<HarnessWire> harnessWires = wires;

        public override string Description()
        {
            return string.Format(Resources.UnnecessarySpliceDescription, harnessSplice.Designator);
        }

        public override string DocumentPath()
        {
            return harnessSplice.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                // The splice comes first, then the wires in the order the caller's sequence yields
                // them; that sequence is evaluated again on every read.
                yield return harnessSplice;
                foreach (HarnessWire o in harnessWires)
                    yield return o;
            }
        }
    }
}
