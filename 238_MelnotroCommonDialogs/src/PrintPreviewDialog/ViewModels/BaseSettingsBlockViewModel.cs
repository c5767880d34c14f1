/*
 * Base for one block of print settings: it holds the block model, the settings repository and the
 * view-model factory, and offers SetAndRun so subclasses can write a model property, raise change
 * notices and run a follow-up action in one step. Initialize and SubscribeMessenger are called
 * from the constructor, so overrides run before the derived constructor body. Dispose undoes the
 * subscriptions.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Validation;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels;
/// <summary>
/// Base class for the view model related to the specific block of the print settings
/// </summary>
public abstract class BaseSettingsBlockViewModel<T> : ValidationViewModelBase, IConfigurableSectionBlockViewModel<T>
    where T : IConfigurableSectionBlock
{
    private readonly T model;
    private readonly IPrintSettingsRepository repository;
    private readonly IPrintPreviewViewModelFactory factory;

    protected BaseSettingsBlockViewModel(
        T model,
        IPrintSettingsRepository repository,
        IPrintPreviewViewModelFactory factory)
    {
        this.model = model;
        this.repository = repository;
        this.factory = factory;

        Initialize();
        SubscribeMessenger();
    }

    public string Name => model.Name;

    public bool IsAvailable => model.IsAvailable;

    public T Model => model;

    IConfigurableSectionBlock IConfigurableSectionBlockViewModel.Model => Model;

    protected IPrintSettingsRepository Repository => repository;

    protected IPrintPreviewViewModelFactory Factory => factory;

    public virtual void Initialize()
    {}

    public virtual void Invalidate()
    {}

    protected virtual void SubscribeMessenger()
    { }

    protected virtual void UnsubscribeMessenger()
    { }

    public void Dispose()
    {
        // Removes only what the UnsubscribeMessenger overrides remove, so every registration added
        // in SubscribeMessenger needs a matching unregister.
        UnsubscribeMessenger();
    }

    protected virtual bool SetAndRun<TProperty>(Expression<Func<T, TProperty>> expression,
        TProperty value, Action<TProperty> action, [CallerMemberName] string propertyName = null)
    {
        // Reads the current value through the compiled getter; an equal value ends the call with
        // false and no notices.
        if (Equals(expression.Compile()(Model), value))
        {
            return false;
        }

        OnPropertyChanging(propertyName);

        // The expression body must be a plain member access such as m => m.EntireSheet; anything
        // else makes this cast throw InvalidCastException.
        string name = ((MemberExpression) expression.Body).Member.Name;
        var targetVar = Expression.Parameter(typeof(T));
        var valueVar = Expression.Parameter(typeof(TProperty), name);

        // Builds the setter (target, value) => target.Name = value from the same member name, so
        // one getter expression serves for both reading and writing.
        var lambda = Expression.Lambda<Action<T, TProperty>>(
            Expression.Assign(Expression.Property(targetVar, name), valueVar), targetVar, valueVar);
        lambda.Compile()?.Invoke(Model, value);

        OnPropertyChanged(propertyName);

        // Runs after the model is updated and PropertyChanged is raised; in the shown setters this
        // is a repository method.
        action?.Invoke(value);
        return true;
    }
    public abstract bool IsValid
    {
        get;
    }
}
