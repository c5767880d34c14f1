/*
 * Holds an unrouted-net rule with one flag that enables checking for incomplete connections. The
 * flag is stored through Set, listed for state tracking, and carried into copies made by Copy
 * before CopyData runs.
 */
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;

using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Helpers;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class UnRoutedNetData : BaseRuleData
    {
        private bool chkForIncompleteConnections;

        [ComparableProperty(nameof(ChkForIncompleteConnections))]
        public bool ChkForIncompleteConnections
        {
            get { return chkForIncompleteConnections; }
            set { Set(ref chkForIncompleteConnections, value); }
        }

        public override RuleType RuleType { get { return RuleType.UnRoutedNet; } }

        /// <summary>
        /// Reads the state entry by property name directly, the same name GetPropertiesState lists.
        /// </summary>
        public bool IsChkForIncompleteConnectionsChanged { get { return ModelStates[nameof(ChkForIncompleteConnections)].IsChanged; } }

        public UnRoutedNetData()
        {
        }

        public UnRoutedNetData(IRuleData source) : base(source)
        {
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // The field is written directly, without Set, so the new rule starts with this
            // instance's flag.
            var newRule = new UnRoutedNetData(defaultSource)
            {
                chkForIncompleteConnections = ChkForIncompleteConnections
            };

            CopyData(newRule, skipScope);
            
            return newRule;
        }

        /// <summary>
        /// Pairs the flag value captured now with a getter for the live property.
        /// </summary>
        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            return new List<PropertyState>()
            {
                new PropertyState(nameof(ChkForIncompleteConnections), new StateObject<bool>(chkForIncompleteConnections, () => ChkForIncompleteConnections))
            };
        }

        /// <summary>
        /// The source must be an UnRoutedNetData or the cast throws; its flag is read live.
        /// </summary>
        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            var typedSource = (UnRoutedNetData)source;

            return new List<PropertyState>()
            {
                new PropertyState(nameof(ChkForIncompleteConnections), new StateObject<bool>(() => typedSource.ChkForIncompleteConnections, ()=>ChkForIncompleteConnections))
            };
        }
    }
}
