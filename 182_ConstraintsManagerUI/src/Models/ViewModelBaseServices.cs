/*
 * Mutable bundle of eleven service references, from repository and messenger to undo manager and
 * filter engine, handed around as one IViewModelBaseServices.
 */
using ConstraintsManager.Contracts.Filters;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.Models;

public class ViewModelBaseServices : IViewModelBaseServices
{
    /// <summary>
    /// This class neither checks nor fills any property, so each one stays null until a caller
    /// assigns it.
    /// </summary>
    public IRepository Repository { get; set; }
    public IRuleViewModelFactory RuleFactory { get; set; }
    public IMessenger Messenger { get; set; }
    public IDialogsProvider DialogsProvider { get; set; }
    public IAnalyticsService AnalyticsService { get; set; }
    public IConstraintObjectsGenerator ConstraintObjectsGenerator { get; set; }
    public IFeatureSupportInfoProvider FeatureSupportInfoProvider { get; set; }
    public IVisualStateService VisualStateService { get; set; }
    public IUndoManager UndoManager { get; set; }
    public IFilterEngine FilterEngine { get; set; }
    public IFilterExpressionBuilder FilterExpressionBuilder { get; set; }
}
