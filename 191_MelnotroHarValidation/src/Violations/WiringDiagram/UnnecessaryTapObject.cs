/*
 * Warns that a tap, held as an inline splice, is unnecessary (WARN_Har_UnnecessaryTap). The tap
 * supplies the designator, the document path and the sole affected object.
 */
using System.Collections.Generic;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Har.WiringDiagram.Design;

namespace Melnotro.Har.Validation.Violations.WiringDiagram
{
    public class UnnecessaryTapObject(HarnessInlineSplice tap) : HarnessViolation(TErrorKind.WARN_Har_UnnecessaryTap)
    {
        private readonly HarnessInlineSplice tap = tap;

        public override string Description()
        {
            return string.Format(Resources.UnnecessaryTapObjectDescription, tap.Designator);
        }

        public override string DocumentPath()
        {
            return tap.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            // A single yield makes the tap the only object this violation points to.
            get { yield return tap; }
        }
    }
}
