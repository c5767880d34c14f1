/*
 * Exposes a fanout-control rule to the view as four read-only values: style, direction, BGA
 * direction and BGA via mode. Each getter reads straight from the rule data held by the base rule
 * view model, with nothing cached locally, so every read reflects the current data. The
 * constructor only passes its dependencies on to the base class.
 */
#region Using directives

using ConstraintsManager.Contracts.DataModels.Rules.Physical;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Infrastructure.Helpers;
using ConstraintsManager.UI.Messages.Rules;
using ConstraintsManager.UI.Properties;
using Infrastructure.Messaging.Interfaces;

#endregion

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing;

internal sealed class FanoutControlViewModel : BaseRuleViewModel<IFanoutControlData>
{
    #region Constructors

    public FanoutControlViewModel(IFanoutControlData ruleData, IRepository repository, IMessenger messenger,
        IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
        : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
    }

    #endregion // Constructors

    #region Properties

    /// <summary>
    /// No setters exist here, so these values are not changed through this class.
    /// </summary>
    public FanoutStyle Style => RuleData.Style;

    public FanoutDirectionStyle Direction => RuleData.Direction;

    public BGAFanoutDirection BgaDirection => RuleData.BgaDirection;

    public BGAFanoutViaMode BgaFanoutViaMode => RuleData.BgaFanoutViaMode;

    #endregion // Properties
}
