/*
 * Registers the back drilling rule's properties after the shared rule ones: two booleans for the
 * drilling sides and four coordinate values for stub length and oversize. Each coordinate uses the
 * parent's size comparer and converter, plus a display string built from the same coordinate.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Comparison.Rules
{
    /// <summary>
    /// Compares back drilling rules: the sides drilled from, the longest stub left and the drill
    /// oversize with its tolerances.
    /// </summary>
    internal class PcbRuleBackDrillingComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_BackDrillingRule
    {
        public PcbRuleBackDrillingComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        /// <summary>
        /// The object is ignored, so every back drilling rule reports this same kind.
        /// </summary>
        protected override string GetKind(TObj obj)
        {
            return "RuleBackDrilling";
        }

        public override void RegisterProperties()
        {
            // Base registration runs first so the properties common to all rules are kept
            // alongside these.
            base.RegisterProperties();

            RegisterProperty<bool>("UseTopLayer", obj => obj.GetState_UseTopLayer());
            RegisterProperty<bool>("UseBottomLayer", obj => obj.GetState_UseBottomLayer());
            // The getter is read twice: once for the int coordinate that is compared, and once,
            // through DiffHelper, for the text shown.
            RegisterProperty<int>("MaxStubLength", obj => obj.GetState_MaxStubLength(), Parent.SizeComparer, Parent.SizeConverter,
                obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_MaxStubLength()));
            RegisterProperty<int>("BackDrillOverSize", obj => obj.GetState_BackDrillOverSize(), Parent.SizeComparer, Parent.SizeConverter,
                obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_BackDrillOverSize()));
            RegisterProperty<int>("BackDrillOverSizePositiveTolerance", obj => obj.GetState_BackDrillOverSizePositiveTolerance(), Parent.SizeComparer, Parent.SizeConverter,
                obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_BackDrillOverSizePositiveTolerance()));
            RegisterProperty<int>("BackDrillOverSizeNegativeTolerance", obj => obj.GetState_BackDrillOverSizeNegativeTolerance(), Parent.SizeComparer, Parent.SizeConverter,
                obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_BackDrillOverSizeNegativeTolerance()));
        }
    }
}
