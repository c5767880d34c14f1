/*
 * Warns that a compound wire is not synchronized (WARN_Har_WireIsNotSynchronized). The compound
 * wire supplies its name for the message and the document path.
 */
using System.Collections.Generic;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Har.Validation.Violations.WiringDiagram
{
    public class UnsynchronizedWire(HarnessCompoundWire compoundWire) :
        HarnessViolation(TErrorKind.WARN_Har_WireIsNotSynchronized)
    {
        private readonly HarnessCompoundWire harnessCompoundWire = compoundWire;

        public override string Description()
        {
            return string.Format(Resources.UnsynchronizedWireDescription, harnessCompoundWire.Name);
        }

        public override string DocumentPath()
        {
            return harnessCompoundWire.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            // Returns the partial wires directly and yields nothing itself, so the compound wire
            // is not among the affected objects unless PartialWires contains it.
            get { return harnessCompoundWire.PartialWires; }
        }
    }
}
