/*
 * A DesignConstraintModel for the defaults section. The constructor builds a ConstraintsType named
 * by DefaultsName with an All-scope group, passes null as the base's second argument, and forwards
 * the source and all services unchanged.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration;
using Melnotro.ConstraintsManager.Comparison.Implementation;
using Melnotro.ConstraintsManager.UI.Services;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Violation;

namespace Melnotro.ConstraintsManager.UI.Models.Design
{
    /// <summary>
    ///  The model of all defaults constraints section in the constraints editor.
    /// </summary>
    public class DefaultDesignConstraintModel : DesignConstraintModel
    {
        public const string DefaultsName = "All";

        public DefaultDesignConstraintModel(IConstraintData source, IEditingService editingService,
            IComparisonService comparisonService, IValidationService validationService,
            IViolationService violationService, INavigationService navigationService, IDialogsProvider dialogProvider, IAnalyticsService analyticsService)
            : base(new ConstraintsType(DefaultsName, new ConstraintsGroup(ScopeGroupType.All, null), false, 0),
                null, source, editingService, comparisonService, validationService, violationService, navigationService,
                dialogProvider, analyticsService)
        {
            // int.MinValue is the lowest int, so no other model's VisualOrder can be lower.
            VisualOrder = int.MinValue;

            Name = DefaultsName;
        }

        /// <summary>
        /// Always true here, so callers can tell this section apart without a type check.
        /// </summary>
        public override bool IsDefault => true;
    }
}
