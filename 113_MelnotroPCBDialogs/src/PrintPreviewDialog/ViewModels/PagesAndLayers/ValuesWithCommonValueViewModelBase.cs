using System;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Melnotro.Controls.Wpf;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.ViewModels.PagesAndLayers;

// Intended to be used when you have a list of items, where each can have a specific value or not
// For example the color of the layers in layer configuration
// and the Common Value view also has color, but it should be the default value when not all layers have the same color
public abstract class ValuesWithCommonValueViewModelBase<TState, TModel> : NotifyPropertyChangedBase
{
    protected ValuesWithCommonValueViewModelBase(TModel model)
    {
        this.Model = model;
        PropertyChanged += OnPropertyChanged;
        RefreshCommonState();
    }

    /// <summary>
    /// OnPropertyChanged(), will be invoked only for the properties in that list.
    /// </summary>
    protected abstract string[] TrackedProperties { get; }

    private void OnPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Untracked properties, including CommonState and IsInDetailMode themselves, never trigger
        // a refresh.
        if (! TrackedProperties.Contains(e.PropertyName))
        {
            return;
        }

        if (! inUpdateMode)
        {
            RefreshCommonState();
        }
    }

    /// <summary>
    /// Is true whenever the common state is the default value,
    /// i.e. the values differ and have to be shown one by one.
    /// </summary>
    public bool IsInDetailMode
    {
        get => isInDetailMode;
        set => Set(ref isInDetailMode, value);
    }

    private void RefreshCommonState()
    {
        if (inUpdateMode)
        {
            // Avoid overriding the values while they are being updated
            return;
        }

        TState[] values = GetValues();

        // Every value is compared with the first; a single value counts as common. An empty array
        // falls back to the default value.
        if (values.Length > 0 && values.Skip(1).All(val => val.Equals(values.First())))
        {
            CommonState = values.First();
        }
        else
        {
            CommonState = DefaultValue;
        }
    }

    protected abstract TState[] GetValues();

    protected abstract void SetCommonValueToEveryProperty(TState value);

    protected abstract TState DefaultValue { get; }

    /// <summary>
    /// The common state differs from the default value only when all values are equal
    /// </summary>
    public TState CommonState
    {
        get => commonState;
        set => SetAndRun(ref commonState, value, () =>
        {
            // Picking the default value only switches to detail mode and leaves every item's own
            // value untouched.
            if (value.Equals(DefaultValue))
            {
                IsInDetailMode = true;
                return;
            }

            IsInDetailMode = false;

            // The flag keeps each per-item change raised by the next call from refreshing the
            // common state, which would otherwise see half-updated, mixed values and fall back to
            // the default mid-update.
            inUpdateMode = true;
            SetCommonValueToEveryProperty(value);
            inUpdateMode = false;
        });
    }

    protected TModel Model { get; }

    private bool inUpdateMode;

    protected virtual bool SetAndRun<TProperty>(Expression<Func<TModel, TProperty>> expression, TProperty value, Action<TProperty> action, [CallerMemberName] string? propertyName = null)
    {
        // Equal values return false without raising change notifications or running the action.
        if (Equals(expression.Compile().Invoke(Model), value))
        {
            return false;
        }

        OnPropertyChanging(propertyName);

        // The expression body must be a plain member access such as m => m.Color; any other shape
        // fails this cast.
        string memberName = ((MemberExpression) expression.Body).Member.Name;

        var instance = Expression.Parameter(typeof(TModel));
        var valueParameter = Expression.Parameter(typeof(TProperty), memberName);

        // Builds a setter for the same member by name, so the member must be a property with a
        // public setter on TModel.
        var lambda = Expression.Lambda<Action<TModel, TProperty>>(
            Expression.Assign(Expression.Property(instance, memberName), valueParameter),
            instance, valueParameter);

        Action<TModel, TProperty> setter = lambda.Compile();
        setter(Model, value);

        OnPropertyChanged(propertyName);
        action?.Invoke(value);
        return true;
    }

    private TState commonState;
    private bool isInDetailMode;
}
