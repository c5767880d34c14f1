/*
 * Warns that a wire is unterminated (WARN_Har_UnterminatedWire). The wire supplies the message
 * argument, the document path and the only affected object.
 */
using System.Collections.Generic;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Har.Validation.Violations.WiringDiagram
{
    public class UnterminatedWire(HarnessWire wire) : HarnessViolation(TErrorKind.WARN_Har_UnterminatedWire)
    {
        private readonly HarnessWire harnessWire = wire;

        public override string Description()
        {
            // The wire's Name, not a designator, is the format argument, so the message identifies
            // the wire by name.
            return string.Format(Resources.UnterminatedWireDescription, harnessWire.Name);
        }

        public override string DocumentPath()
        {
            return harnessWire.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get { yield return harnessWire; }
        }
    }
}
