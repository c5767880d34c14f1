/*
 * Warns of an empty wiring diagram cable (WARN_Har_EmptyCable). The one cable supplies the
 * designator for the message, the document path and the only affected object.
 */
using System.Collections.Generic;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Har.Validation.Violations.WiringDiagram
{
    public class EmptyCableObject(HarnessCable cable) : HarnessViolation(TErrorKind.WARN_Har_EmptyCable)
    {
        private readonly HarnessCable harnessCable = cable;

        public override string Description()
        {
            return string.Format(Resources.EmptyCableObjectDescription, harnessCable.Designator);
        }

        public override string DocumentPath()
        {
            return harnessCable.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            // Each enumeration yields exactly one object: the cable.
            get { yield return harnessCable; }
        }
    }
}
