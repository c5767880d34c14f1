/*
 * Warns of an empty wiring diagram shield (WARN_Har_EmptyShield). The shield is both the document
 * source and the sole affected object.
 */
using System.Collections.Generic;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Har.Validation.Violations.WiringDiagram
{
    public class EmptyShieldObject(HarnessShield shield) : HarnessViolation(TErrorKind.WARN_Har_EmptyShield)
    {
        private readonly HarnessShield harnessShield = shield;

        public override string Description()
        {
            // The resource is returned unformatted, so nothing specific to this shield enters the
            // text; the affected object is what identifies the shield.
            return Resources.EmptyShieldObjectDescription;
        }

        public override string DocumentPath()
        {
            return harnessShield.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get { yield return harnessShield; }
        }
    }
}
