/*
 * Holds the two settings of a test point usage rule: a TestpointValidKind and an AllowMultiple
 * flag. It follows the same pattern as the other rule data: private fields behind Set-based
 * properties, one PropertyState per setting for the base class, Is...Changed lookups into
 * ModelStates by name, and a protected CopyValues for derived Copy methods.
 */
using System.Collections.Generic;

using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Implementation.State;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public abstract class BaseTestpointUsageData : BaseRuleData
    {
        /// <summary>
        /// With no initializers, these start at the enum's default value and false.
        /// </summary>
        private TestpointValidKind kind;
        private bool allowMultiple;

        /// <summary>
        /// This get-only auto-property is never assigned here, so it yields the default RuleType
        /// unless overridden, as FabricationTestPointUsageData does.
        /// </summary>
        public override RuleType RuleType { get; }

        #region ConstraintData

        [ComparableProperty(nameof(Kind))]
        public TestpointValidKind Kind { get => kind; set => Set(ref kind, value); }
        public bool IsKindChanged => ModelStates[nameof(Kind)].IsChanged;

        [ComparableProperty(nameof(AllowMultiple))]
        public bool AllowMultiple { get => allowMultiple; set => Set(ref allowMultiple, value); }
        public bool IsAllowMultipleChanged => ModelStates[nameof(AllowMultiple)].IsChanged;
        
        #endregion

        /// <summary>
        /// Assigns the target's fields directly, bypassing its setters.
        /// </summary>
        protected void CopyValues(BaseTestpointUsageData copyValue)
        {
            copyValue.kind = Kind;
            copyValue.allowMultiple = AllowMultiple;
        }

        public BaseTestpointUsageData()
            : base()
        {
        }

        public BaseTestpointUsageData(IRuleData source) : base(source)
        {
        }

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            return new List<PropertyState>
            {
                new PropertyState(nameof(Kind), new StateObject<TestpointValidKind>(kind, () => Kind)),
                new PropertyState(nameof(AllowMultiple), new StateObject<bool>(allowMultiple, () => AllowMultiple))
            };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            var typedSource = (BaseTestpointUsageData)source;

            return new List<PropertyState>
            {
                new PropertyState(nameof(Kind), new StateObject<TestpointValidKind>(() => typedSource.Kind, () => Kind)),
                new PropertyState(nameof(AllowMultiple), new StateObject<bool>(() => typedSource.AllowMultiple, () => AllowMultiple))
            };
        }
    }
}
