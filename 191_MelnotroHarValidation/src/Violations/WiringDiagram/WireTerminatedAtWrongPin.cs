/*
 * Carries one wrong-pin finding for a logical signal. The constructor stores the network, the
 * signal, the expected connector and the wrong connectors. DocumentPath reads from the signal, and
 * AffectedObjects returns all four. The description is fixed text, so the affected objects are
 * what pinpoint the case.
 */
using System.Collections.Generic;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.DesignExtensions;
using Melnotro.Har.WiringDiagram;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Har.Validation.Violations.WiringDiagram
{
    /// <summary>
    /// Occurs when a wire terminates at a pin/signal that is different from the expected one
    /// </summary>
    public class WireTerminatedAtWrongPin : HarnessViolation
    {
        private readonly HarnessWireNetwork wireNetwork;
        private readonly HarnessLogicalSignal harnessLogicalSignal;
        private readonly CoreCanvasObject expectedConnector;
        private readonly IEnumerable<CoreCanvasObject> wrongConnectors;

        public WireTerminatedAtWrongPin(HarnessWireNetwork wireNetwork, HarnessLogicalSignal harnessLogicalSignal, CoreCanvasObject expectedConnector, IEnumerable<CoreCanvasObject> wrongConnectors) : base(TErrorKind.WARN_Har_WireTerminatedAtWrongPin)
        {
            this.wireNetwork = wireNetwork;
            this.harnessLogicalSignal = harnessLogicalSignal;
            this.expectedConnector = expectedConnector;
            // The sequence is stored by reference, not copied, so a deferred query is run again
            // whenever AffectedObjects is read.
            this.wrongConnectors = wrongConnectors;
        }

        public override string Description()
        {
            return Resources.WireTerminatedAtWrongPinDescription;
        }

        public override string DocumentPath()
        {
            return this.harnessLogicalSignal.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                // The expected connector is yielded alongside the wrong ones as a plain
                // ICoreObject. Only its third position separates it from them, so consumers that
                // rely on this order break if it changes.
                yield return harnessLogicalSignal;
                yield return wireNetwork;
                yield return expectedConnector;

                foreach (CoreCanvasObject o in wrongConnectors)
                    yield return o;
            }
        }
    }
}
