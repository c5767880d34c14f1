/*
 * Shows a component-orientation rule's flags enum as one boolean per orientation and as a string.
 * Each boolean tests the stored flags on every read. CombineOrientations builds a new flags value
 * without writing anything back to the rule.
 */
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Properties;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Placement
{
    internal class ComponentOrientationsViewModel : BaseRuleViewModel<IComponentOrientationsData>
    {
        public ComponentOrientationsViewModel(IComponentOrientationsData ruleData, IRepository repository, IMessenger messenger, IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider) : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        public bool ZeroDegrees => RuleData.Orientation.HasFlag(ComponentOrientationKind.ZeroDegrees);

        public bool NinetyDegrees => RuleData.Orientation.HasFlag(ComponentOrientationKind.NinetyDegrees);

        public bool OneHundredAndEightyDegrees => RuleData.Orientation.HasFlag(ComponentOrientationKind.OneHundredAndEightyDegrees);

        public bool TwoHundredAndSeventyDegrees => RuleData.Orientation.HasFlag(ComponentOrientationKind.TwoHundredAndSeventyDegrees);

        /// <summary>
        /// HasFlag is true only when every bit of AllDegrees is set in the stored value, not when
        /// any one of them is.
        /// </summary>
        public bool AllDegrees => RuleData.Orientation.HasFlag(ComponentOrientationKind.AllDegrees);

        public string Orientation => RuleData.Orientation.ToString();

        /// <summary>
        /// Works on a copy of the current flags and returns the result. For example, with
        /// ZeroDegrees|NinetyDegrees stored, removing NinetyDegrees clears that bit and returns
        /// ZeroDegrees, while adding OneHundredAndEightyDegrees sets that bit as well.
        /// </summary>
        private ComponentOrientationKind CombineOrientations(ComponentOrientationKind value, bool adding)
        {
            var combinedValue = RuleData.Orientation;

            if (adding)
            {
                combinedValue = combinedValue | value;
            }
            else
            {
                combinedValue = combinedValue & ~value;
            }

            return combinedValue;
        }
    }
}
