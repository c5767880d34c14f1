/*
 * Reports a visited connection point as orphaned when nothing attaches to it. Each point is judged
 * on its own, with no state kept across visits.
 */
using System.Linq;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.Validation.CheckEngine;
using Melnotro.Har.Validation.Violations.LayoutDrawing;
using Melnotro.Sch.Layer2Base.Validation;


namespace Melnotro.Har.Validation.Checks.LayoutDrawing
{
    public class OrphanedConnectionPointCheck : HarnessLayoutDrawingViolationCheck
    {
        public OrphanedConnectionPointCheck() : base(RT_Workspace.TErrorKind.OrphanedConnectionPoint)
        {
        }

        public override void Visit(HarnessConnectionPoint connectionPoint)
        {
            // Both collections must be empty. A single connector or a single bundle is enough to
            // pass.
            if (!connectionPoint.ConnectedConnectors.Any()
                && !connectionPoint.ConnectedBundlesIds.Any())
            {
                AddViolation(new OrphanedConnectionPoint(connectionPoint));
            }
        }
    }
}
