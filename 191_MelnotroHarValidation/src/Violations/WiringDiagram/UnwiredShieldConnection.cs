/*
 * Warns that a shield's connection is unwired (WARN_Har_UnwiredShieldConnection). The shield
 * supplies the document path and is the only affected object.
 */
using System.Collections.Generic;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Har.Validation.Violations.WiringDiagram
{
    public class UnwiredShieldConnection(HarnessShieldWithConnection shield) : HarnessViolation(TErrorKind.WARN_Har_UnwiredShieldConnection)
    {
        private readonly HarnessShieldWithConnection harnessShield = shield;

        public override string Description()
        {
            // This is returned as fixed text, so the shield is identified only through the
            // affected object.
            return Resources.UnwiredShieldConnectionDescription;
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
