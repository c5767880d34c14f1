/*
 * Lets the view models receive the repository, messenger, dialogs, undo manager, filtering and
 * other shared services as a single argument.
 */
using ConstraintsManager.Contracts.Filters;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.Models;

/// <summary>
/// The shared services a view model is handed as one object (see <see cref="ViewModelBaseServices"/>).
/// </summary>
public interface IViewModelBaseServices
{
    IRepository Repository { get; }
    IRuleViewModelFactory RuleFactory { get; }
    IMessenger Messenger { get; }
    IDialogsProvider DialogsProvider { get; }
    IAnalyticsService AnalyticsService { get; }
    IConstraintObjectsGenerator ConstraintObjectsGenerator { get; }
    IFeatureSupportInfoProvider FeatureSupportInfoProvider { get; }
    IVisualStateService VisualStateService { get; }
    /// <summary>
    /// View models hand this and Messenger to their base constructor, and wrap their edits in
    /// transactions opened on it.
    /// </summary>
    IUndoManager UndoManager { get; }
    IFilterEngine FilterEngine { get; }
    IFilterExpressionBuilder FilterExpressionBuilder { get; }
}
