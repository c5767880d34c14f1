/*
 * Turns the single Kind value of a fabrication test point usage rule into boolean flags for
 * bindings, next to the raw Kind and AllowMultiple. Every value is computed again from the rule
 * data each time it is read. The class has no access modifier, so it is internal.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Testpoints;
using ConstraintsManager.Contracts.PropertiesEditing;
using ConstraintsManager.Contracts.PropertiesEditing.EditableObjects;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.TestPoint
{
    sealed class FabricationTestPointUsageViewModel(
        IFabricationTestPointUsageData ruleData,
        IRepository repository,
        IMessenger messenger,
        IUndoManager undoManager,
        IRuleInfoProvider ruleInfoProvider)
        : BaseRuleViewModel<IFabricationTestPointUsageData>(ruleData, repository, messenger, undoManager,ruleInfoProvider)
    {
        #region public

        /// <summary>
        /// Example: a Kind of MustHaveTestpointAtLeaves makes both IsRequired and IsRequireAtLeafs
        /// true. A Kind of MustHaveTestpoint makes only IsRequired true.
        /// </summary>
        public bool IsRequired => this.RuleData.Kind == TestpointValidKind.MustHaveTestpoint ||
                                  this.RuleData.Kind == TestpointValidKind.MustHaveTestpointAtLeaves;
        public bool IsRequireAtLeafs => this.RuleData.Kind == TestpointValidKind.MustHaveTestpointAtLeaves;
        /// <summary>
        /// IsProhibited and IsDontCare test values outside IsRequired's pair, so neither is ever
        /// true at the same time as IsRequired.
        /// </summary>
        public bool IsProhibited => this.RuleData.Kind == TestpointValidKind.MustNotHaveTestpoint;
        public bool IsDontCare => this.RuleData.Kind == TestpointValidKind.DontCare;

        public bool AllowMultiple => this.RuleData.AllowMultiple;

        public TestpointValidKind TestPoints => this.RuleData.Kind;

        #endregion
    }
}
