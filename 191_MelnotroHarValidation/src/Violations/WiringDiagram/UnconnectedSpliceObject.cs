/*
 * Warns that a splice is unconnected (WARN_Har_UnconnectedSplice). That splice supplies the
 * message designator, the document path and the sole affected object.
 */
using System.Collections.Generic;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Har.Validation.Violations.WiringDiagram
{
    public class UnconnectedSpliceObject(HarnessSplice splice) : HarnessViolation(TErrorKind.WARN_Har_UnconnectedSplice)
    {
        private readonly HarnessSplice harnessSplice = splice;

        public override string Description()
        {
            // The splice designator is the only format argument, so the message names the splice
            // in question.
            return string.Format(Resources.UnconnectedSpliceObjectDescription, harnessSplice.Designator);
        }

        public override string DocumentPath()
        {
            return harnessSplice.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get { yield return harnessSplice; }
        }
    }
}
