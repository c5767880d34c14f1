/*
 * Extends the base rule with a second scope, MeasureTo, and a two-way link between a rule and its
 * mirrored copy. Setting MirroredRule updates the other rule's OriginalRule, so the mirror reports
 * IsMirrorCopy and LinkedRule on either side returns the other rule.
 */
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public abstract class BinaryRuleData : BaseRuleData
    {
        /// <summary>
        /// Only Source is listed; IsScopesSupported checks requested kinds against this set.
        /// </summary>
        private static readonly ScopeType[] availableScopeTypes =
        {
            ScopeType.Source
        };

        private IScopeData measureTo;

        protected BinaryRuleData()
        {
        }

        protected BinaryRuleData(IRuleData source) : base(source)
        {
        }

        public override bool IsBinaryRule => true;

        public override bool IsMirrorCopy => OriginalRule != null;

        public BinaryRuleData MirroredRule
        {
            get => mirroredRule;

            set
            {
                if (mirroredRule == value)
                    return;

                if (mirroredRule != null)
                {
                    // Detach the previous mirror so it stops reporting IsMirrorCopy.
                    mirroredRule.OriginalRule = null;
                }

                mirroredRule = value;

                if (mirroredRule != null)
                {
                    mirroredRule.OriginalRule = this;
                }
            }
        }
        private BinaryRuleData mirroredRule;

        protected BinaryRuleData OriginalRule { get; private set; }

        public BinaryRuleData LinkedRule => MirroredRule ?? OriginalRule;

        public override bool GetModelStateChanged(string propName)
        {
            // A mirror counts a property as changed when either it or its original changed it.
            return base.GetModelStateChanged(propName) || (OriginalRule?.GetModelStateChanged(propName) ?? false);
        }

        public IScopeData MeasureTo
        {
            // Computed once and cached: the first non-null group-kind scope across all parts, else
            // the rule's default TargetObject scope.
            get => measureTo ?? (measureTo =
                       ScopeParts.SelectMany(x => x.Value)
                           .FirstOrDefault(x => x != null && x.Type.IsScopeGroup()) ??
                       GetDefaultScopeData(ScopeType.TargetObject));

            // For a null value the kind falls back to the cached scope's kind, or to TargetObject
            // when nothing has been cached yet.
            set => SetScopeData(ref measureTo, value, measureTo?.Type ?? ScopeType.TargetObject);
        }

        protected override void CopyData(IRuleData copy, bool skipScope)
        {
            var clone = (BinaryRuleData)copy;

            if (!skipScope)
            {
                // Left null when skipScope is true, so the clone computes it on first read.
                clone.measureTo = measureTo;
            }

            base.CopyData(copy, skipScope);
        }

        protected override ScopeType[] GetAvailableScopeTypes()
        {
            return availableScopeTypes;
        }
    }
}
