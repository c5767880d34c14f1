/*
 * Warns of an empty wiring diagram twist (WARN_Har_EmptyTwist). The twist gives the document path
 * and is the only affected object.
 */
using System.Collections.Generic;
using Melnotro.Har.WiringDiagram;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Har.Validation.Violations.WiringDiagram
{
    public class EmptyTwistObject(HarnessTwist twist) : HarnessViolation(TErrorKind.WARN_Har_EmptyTwist)
    {
        private readonly HarnessTwist harnessTwist = twist;

        public override string Description()
        {
            // No format argument is supplied, so the text is the same for every empty twist.
            return Resources.EmptyTwistObjectDescription;
        }

        public override string DocumentPath()
        {
            return harnessTwist.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get { yield return harnessTwist; }
        }
    }
}
