/*
 * Flags each visited bundle whose content, fetched through its drawing's adapter by bundle Id, has
 * no sub-line entries. Each bundle is judged independently.
 */
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.Validation.CheckEngine;
using Melnotro.Har.Validation.Violations.LayoutDrawing;
using Melnotro.Sch.Layer2Base.Validation;


namespace Melnotro.Har.Validation.Checks.LayoutDrawing
{
    public class EmptyBundleObjectCheck : HarnessLayoutDrawingViolationCheck
    {
        public EmptyBundleObjectCheck() : base(RT_Workspace.TErrorKind.EmptyBundle)
        {
        }
        
        public override void Visit(HarnessBundle bundle)
        {
            var adapter = GetLayoutDrawingAdapterForObject(bundle);
            var bundleContent = adapter.GetBundleContent(bundle.Id);
            // A count of zero adds exactly one violation for this bundle.
            if (bundleContent.GetSubLinesContentCount() == 0)
            {
                AddViolation(new EmptyBundleObject(bundle));
            }
        }
    }
}
