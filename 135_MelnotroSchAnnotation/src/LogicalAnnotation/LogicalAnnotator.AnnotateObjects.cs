using System.Collections.Generic;
using Melnotro.Sch.Annotation.LogicalAnnotation.Adapters;
using RT_Workspace;

namespace Melnotro.Sch.Annotation.LogicalAnnotation;

public partial class LogicalAnnotator
{
    /// <summary>
    /// The objects of a sheet that get designators: its parts, and on a harness document its
    /// cables, shields, splices, twists, wires, connection points, no-connects, layout labels and
    /// coverings. A board-level annotation takes the parts only (harness objects are not on the
    /// board).
    /// </summary>
    private IEnumerable<AnnotationObject> GetAnnotateObjects(IDocument document, bool boardLevelAnnotation)
    {
        for (int i = 0; i < document.DM_PartCount(); i++)
        {
            yield return new PartAnnotationObject(document.DM_Parts(i), dmObjectHelper);
        }

        if (boardLevelAnnotation || document is not IHarnessDocument harness)
        {
            yield break;
        }

        for (int i = 0; i < harness.DM_CableCount(); i++)
            yield return new HarnessCableAnnotationObject(harness.DM_Cables(i));
        for (int i = 0; i < harness.DM_ShieldCount(); i++)
            yield return new HarnessShieldAnnotationObject(harness.DM_Shields(i));
        for (int i = 0; i < harness.DM_SpliceCount(); i++)
            yield return new HarnessSpliceAnnotationObject(harness.DM_Splices(i));
        for (int i = 0; i < harness.DM_TwistCount(); i++)
            yield return new HarnessTwistAnnotationObject(harness.DM_Twists(i));
        for (int i = 0; i < harness.DM_NetCount(); i++)
            yield return new HarnessWireAnnotationObject(harness.DM_Nets(i));
        for (int i = 0; i < harness.DM_ConnectionPointCount(); i++)
            yield return new HarnessConnectionPointAnnotationObject(harness.DM_ConnectionPoints(i));
        for (int i = 0; i < harness.DM_NoConnectCount(); i++)
            yield return new HarnessNoConnectAnnotationObject(harness.DM_NoConnects(i));
        for (int i = 0; i < harness.DM_LayoutLabelCount(); i++)
            yield return new HarnessLayoutLabelAnnotationObject(harness.DM_LayoutLabels(i));
        for (int i = 0; i < harness.DM_LayoutCoveringCount(); i++)
            yield return new HarnessLayoutCoveringAnnotationObject(harness.DM_LayoutCoverings(i));
    }
}
