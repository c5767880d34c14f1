/*
 * Warns that a tap, held as an inline splice, is unwired (WARN_Har_UnwiredTap). The tap gives the
 * designator, the document path and the sole affected object.
 */
using System.Collections.Generic;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Har.Validation.Violations.WiringDiagram
{
    public class UnwiredTapObject(HarnessInlineSplice tap) : HarnessViolation(TErrorKind.WARN_Har_UnwiredTap)
    {
        private readonly HarnessInlineSplice tap = tap;

        public override string Description()
        {
            // The tap's designator is the only format argument, and it names the tap in the
            // message.
            return string.Format(Resources.UnwiredTapObjectDescription, tap.Designator);
        }

        public override string DocumentPath()
        {
            return tap.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get { yield return tap; }
        }
    }
}
