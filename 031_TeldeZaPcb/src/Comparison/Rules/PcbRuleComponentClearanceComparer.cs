/*
 * Compares component clearance rules. On top of the shared rule properties it registers the
 * horizontal and vertical gaps, compared and shown through the parent's size comparer and
 * converter, and three boolean check options. The generic rule comparer creates it for the
 * component clearance kind and checks its kind string against the parent's ignored kinds.
 */
using RT_PCB;
using TeldeZa.Contracts;
using TeldeZa.Helpers;


namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleComponentClearanceComparer<TObj> : PcbRuleComparer<TObj> where TObj : RT_PCB.IPCB_ComponentClearanceConstraint
    {
        public PcbRuleComponentClearanceComparer(PcbComparer parent, IComparisonContext context)
            : base(parent, context)
        {
        }

        /// <summary>
        /// Does not depend on the object, which is why the generic rule comparer can call GetKind
        /// with null.
        /// </summary>
        protected override string GetKind(TObj obj)
        {
            return "RuleComponentClearance";
        }

        public override void RegisterProperties()
        {
            // The base call adds the shared rule properties; the exact-type check there stops this
            // instance from building child comparers.
            base.RegisterProperties();

            // The horizontal clearance is read from GetState_Gap; its metadata uses DiffHelper's
            // coordinate string rather than the display converter.
            RegisterProperty("HorizontalClearance", obj => obj.GetState_Gap(),
                comparer: Parent.SizeComparer,
                converter: Parent.SizeConverter,
                getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Gap()));
            RegisterProperty("VerticalClearance", obj => obj.GetState_VerticalGap(),
                comparer: Parent.SizeComparer,
                converter: Parent.SizeConverter,
                getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_VerticalGap()));
            RegisterProperty("ShowDistances", obj => obj.GetState_ShowDistances());
            RegisterProperty("DoNotCheckWithout3DBody", obj => obj.GetState_DoNotCheckWithout3DBody());
            RegisterProperty("CheckByComponentBoundary", obj => obj.GetState_CheckComponentBoundary());
        }
    }
}
