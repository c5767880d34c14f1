/*
 * Base view model that combines property change notification with rule-based validation exposed
 * through INotifyDataErrorInfo. Each property change made through Set reruns the rules for that
 * property and updates its error list. It raises ErrorsChanged while the property has errors or
 * when it loses them, and then raises a change for HasErrors. The error dictionary is created
 * lazily on first use, and every rule is applied once at that point. Subclasses add rules through
 * Rules and can set FreezeErrorsChangedEvents to skip rule evaluation.
 */
using Melnotro.Controls.Wpf;
using Infrastructure.Messaging.Interfaces;
using PDNAnalyzer.UI.Infrastructure.Validation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace PDNAnalyzer.UI.Infrastructure.ViewModels;

public abstract class ViewModelBase : NotifyPropertyChangedBase, IViewModel, INotifyDataErrorInfo
{
    /// <summary>
    /// Null until first needed; InitializeErrors creates it and fills it by applying all rules.
    /// Only property names with at least one current error are kept as keys.
    /// </summary>
    private Dictionary<string, List<object>> errors;
    private IMessenger messenger;
    /// <summary>
    /// Every rule is checked against this view model itself, typed as NotifyPropertyChangedBase.
    /// </summary>
    private readonly RuleCollection<NotifyPropertyChangedBase> rulesCollection = new RuleCollection<NotifyPropertyChangedBase>();

    protected ViewModelBase()
    {
    }

    protected ViewModelBase(IMessenger messenger)
    {
        this.messenger = messenger;
    }

    public virtual string Title { get; set; }

    public virtual bool IsModified { get; protected set; }

    public IMessenger Messenger
    {
        get => messenger;
        private set => Set(ref messenger, value);
    }

    protected RuleCollection<NotifyPropertyChangedBase> Rules => rulesCollection;

    public virtual void Initialize(object options = null)
    {
    }

    protected override bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
    {
        // For a new value this raises OnPropertyChanging, assigns the value, then calls
        // OnPropertyChanged, which also revalidates, and returns true. An equal value changes
        // nothing and returns false.
        var isEqual = EqualityComparer<T>.Default.Equals(field, value);
        if (!isEqual)
        {
            OnPropertyChanging(propertyName);
            field = value;
            OnPropertyChanged(propertyName);
        }
        return !isEqual;
    }

    /// <summary>
    /// While this is true, ApplyRules returns before evaluating anything, so errors keep their last
    /// state and ErrorsChanged is not raised.
    /// </summary>
    public virtual bool FreezeErrorsChangedEvents { get; set; }

    event EventHandler<DataErrorsChangedEventArgs> INotifyDataErrorInfo.ErrorsChanged
    {
        add => ErrorsChanged += value;
        remove => ErrorsChanged -= value;
    }

    public virtual IEnumerable GetErrors()
    {
        return GetErrors(null);
    }

    /// <summary>
    /// A null or empty name collects the errors of all properties into a new list, and an unknown
    /// name gives an empty list. A known name returns the stored list itself, which later
    /// validation clears and refills.
    /// </summary>
    public virtual IEnumerable GetErrors(string propertyName)
    {
        InitializeErrors();
        IEnumerable result;
        if (string.IsNullOrEmpty(propertyName))
        {
            var allErrors = new List<object>();
            foreach (var pair in errors)
            {
                allErrors.AddRange(pair.Value);
            }
            result = allErrors;
        }
        else
        {
            result = errors.ContainsKey(propertyName) ? errors[propertyName] : new List<object>();
        }
        return result;
    }

    private event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

    public virtual bool HasErrors
    {
        get
        {
            // The first read applies all rules before counting, so HasErrors reflects the rules
            // even before any property has changed.
            InitializeErrors();
            return errors.Count > 0;
        }
    }

    private void InitializeErrors()
    {
        if (errors == null)
        {
            // The dictionary is assigned before ApplyRules runs, so the InitializeErrors call
            // inside ApplyRules finds it and does not recurse.
            errors = new Dictionary<string, List<object>>();
            ApplyRules();
        }
    }

    protected virtual void ClearErrors()
    {
        InitializeErrors();
        errors.Clear();
    }

    protected virtual void ApplyRules()
    {
        InitializeErrors();
        // Names are not made unique, so a property with several rules is validated once per rule,
        // each time with the same outcome.
        foreach (var propertyName in rulesCollection.Select(x => x.PropertyName))
        {
            ApplyRules(propertyName);
        }
    }

    protected virtual void ApplyRules(string propertyName)
    {
        if (FreezeErrorsChangedEvents)
        {
            return;
        }

        InitializeErrors();
        // Runs only the rules for this name and collects the Error objects of the failing ones.
        var propertyErrors = rulesCollection.Apply(this, propertyName).ToList();
        if (propertyErrors.Count > 0)
        {
            // An existing list is refilled in place, so a list returned earlier by GetErrors shows
            // the new errors.
            if (errors.ContainsKey(propertyName))
            {
                errors[propertyName].Clear();
            }
            else
            {
                errors[propertyName] = new List<object>();
            }
            errors[propertyName].AddRange(propertyErrors);
            // Raised whenever the property has errors, even if they are the same as before.
            OnErrorsChanged(propertyName);
            return;
        }

        // With no errors now, the key is removed, and ErrorsChanged is raised only if the property
        // had errors before.
        if (errors.ContainsKey(propertyName))
        {
            errors.Remove(propertyName);
            OnErrorsChanged(propertyName);
        }
    }

    protected virtual void OnErrorsChanged([CallerMemberName] string propertyName = null)
    {
        ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Runs in this order: PropertyChanged for the property, then validation with any
    /// ErrorsChanged, then PropertyChanged for HasErrors so bindings read it again. A null or empty
    /// name reruns every rule.
    /// </summary>
    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
        if (string.IsNullOrEmpty(propertyName))
        {
            ApplyRules();
        }
        else
        {
            ApplyRules(propertyName);
        }
        base.OnPropertyChanged(nameof(HasErrors));
    }
}
