using TeldeZa.Helpers;using System;
using System.Collections.Generic;
using TeldeZa.Contracts;
using Melnotro.Edp.Interfaces;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    /// <summary>
    /// Comparer for PCB rule SolderMaskExpansion.
    /// </summary>
    internal class PcbRuleSolderMaskExpansionComparer<TObj> : PcbRuleComparer<TObj> where TObj : IPCB_SolderMaskExpansionRule
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Reference to parent object, can be null.</param>
        /// <param name="context">Context.</param>
        public PcbRuleSolderMaskExpansionComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        /// <summary>
        /// Fixed kind string for solder-mask expansion rules.
        /// </summary>
        protected override string GetKind(TObj obj)
        {
            return "RuleSolderMaskExpansion";
        }

        /// <summary>
        /// True when neither side uses separate expansions. With both sides null it is true; with
        /// one side null only the present side decides, so a rule added or removed on one side
        /// still picks one consistent set of expansion properties.
        /// </summary>
        private bool UseCommonExpansion(TObj obj1, TObj obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            // Exactly one side is null here, so the coalesce always yields a non-null object.
            if (obj1 is null || obj2 is null)
                return !(obj1 ?? obj2).GetState_UseSeparateExpansions();
            return (!obj1.GetState_UseSeparateExpansions() && !obj2.GetState_UseSeparateExpansions());
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();
            // Tenting on each side is registered as its own flag under the IsTenting name with a
            // side suffix.
            RegisterProperty("IsTenting" + ".Top", obj => obj.GetState_IsTenting_Top());
            RegisterProperty("IsTenting" + ".Bottom", obj => obj.GetState_IsTenting_Bottom());
            // The plain Expansion entry is compared only when at least one side uses separate
            // expansions; it is always listed for an added rule.
            RegisterProperty(PropertyNames.Expansion, obj => obj.GetState_Expansion(),
                converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Expansion()),
                getIgnoreInCompareFunc: (obj1, obj2) => UseCommonExpansion(obj1, obj2), getIgnoreInAddFunc: (obj) => false);
            // The Top entry reads the same GetState_Expansion value as the plain entry; the
            // compare conditions on this entry and the plain one are exact opposites, so only
            // one of them is compared for any pair.
            RegisterProperty(PropertyNames.Expansion + ".Top", obj => obj.GetState_Expansion(),
                converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Expansion()),
                getIgnoreInCompareFunc: (obj1, obj2) => !UseCommonExpansion(obj1, obj2));
            // The Bottom entry is compared under the same condition as Top.
            RegisterProperty(PropertyNames.Expansion + ".Bottom", obj => obj.GetState_ExpansionBottom(),
                converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ExpansionBottom()),
                getIgnoreInCompareFunc: (obj1, obj2) => !UseCommonExpansion(obj1, obj2));
            // The switch itself is compared as well, so a change in mode still shows up as a
            // difference.
            RegisterProperty(PropertyNames.UseSeparateExpansions, obj => obj.GetState_UseSeparateExpansions());
            RegisterProperty(PropertyNames.SolderMaskFromHole, obj => obj.GetState_FromHoleEdge());
        }
    }
}
