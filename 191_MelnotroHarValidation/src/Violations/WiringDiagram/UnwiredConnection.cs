/*
 * Warns that a logical signal connection has no wire (WARN_Har_UnwiredConnection). The logical
 * signal provides the name for the message, the document path and the only affected object.
 */
using System.Collections.Generic;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Har.Validation.Violations.WiringDiagram
{
    public class UnwiredConnection(HarnessLogicalSignal logicalSignal) : HarnessViolation(TErrorKind.WARN_Har_UnwiredConnection)
    {
        private readonly HarnessLogicalSignal logicalSignal = logicalSignal;

        public override string Description()
        {
            // The signal's Name is the sole format argument, and it identifies the connection in
            // the text.
            return string.Format(Resources.UnwiredConnectionDescription, logicalSignal.Name);
        }

        public override string DocumentPath()
        {
            return logicalSignal.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get { yield return logicalSignal; }
        }
    }
}
