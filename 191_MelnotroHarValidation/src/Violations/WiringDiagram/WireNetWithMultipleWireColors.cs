/*
 * Reports multiple wire colors within a wire net, with the minor kind
 * MINOR_Har_WireNetWithMultipleWireColors. The splice names the violation and gives its document
 * path. The network and the caller's wires are carried along only as affected objects.
 */
using System.Collections.Generic;
using Melnotro.Har.Core.DesignExtensions;
using Melnotro.Har.WiringDiagram;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Har.Validation.Violations.WiringDiagram
{
    public class WireNetWithMultipleWireColors(HarnessSplice splice, IEnumerable<HarnessWire> wires, HarnessWireNetwork wireNetwork) : HarnessViolation(TErrorKind.MINOR_Har_WireNetWithMultipleWireColors)
    {
        private readonly HarnessSplice harnessSplice = splice;
        private readonly IEnumerable<HarnessWire> harnessWires = wires;
        private readonly HarnessWireNetwork wireNetwork = wireNetwork;

        public override string Description()
        {
            return string.Format(Resources.WireNetWithMultipleWireColorsDescription, harnessSplice.Designator);
        }

        public override string DocumentPath()
        {
            return harnessSplice.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                // The order is network, then splice, then each wire, and the wire sequence is
                // enumerated afresh on every read.
                yield return wireNetwork;
                yield return harnessSplice;
                foreach (HarnessWire o in harnessWires)
                    yield return o;
            }
        }
    }
}
