/*
 * Warns that a layout connection point is orphaned (WARN_Har_OrphanedConnectionPoint). That one
 * point supplies the message designator, the document path and the only affected object.
 */
using System.Collections.Generic;
using Melnotro.Har.LayoutDrawing.Design;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Har.Validation.Violations.LayoutDrawing
{
    public class OrphanedConnectionPoint(HarnessConnectionPoint connectionPoint) : HarnessViolation(TErrorKind.WARN_Har_OrphanedConnectionPoint)
    {
        private readonly HarnessConnectionPoint harnessConnectionPoint = connectionPoint;

        public override string Description()
        {
            // The point's designator is the sole format argument, and it identifies which point
            // the message is about.
            return string.Format(Resources.OrphanedConnectionPointDescription, harnessConnectionPoint.Designator);
        }

        public override string DocumentPath()
        {
            return harnessConnectionPoint.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get { yield return harnessConnectionPoint; }
        }
    }
}
