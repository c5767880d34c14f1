/*
 * Base for view models: property change notifications plus INotifyDataErrorInfo validation driven
 * by a rule collection. The first error query creates the error dictionary and runs every rule.
 * After that, OnPropertyChanged with applyRules re-checks the changed property's rules, stores
 * failing errors under its name, and raises ErrorsChanged and a HasErrors change. While
 * FreezeErrorsChangedEvents is true, no rules run and the stored errors stay as they are.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.Controls.Wpf;
using Infrastructure.Messaging.Interfaces;
using Melnotro.VariantManager.UI.Infrastructure.Validation;

namespace Melnotro.VariantManager.UI.Infrastructure.ViewModels;

public abstract class ViewModelBase : NotifyPropertyChangedBase, IViewModel, INotifyDataErrorInfo
{
    /// <summary>
    /// This stays null until InitializeErrors runs. It maps a property name to the errors of its
    /// failing rules and only keeps names that have at least one error.
    /// </summary>
    private IDictionary<string, List<object>> errors;

    private IMessenger messenger;

    /// <summary>
    /// Rules receive this view model typed as NotifyPropertyChangedBase, so a rule must cast it to
    /// read subclass properties.
    /// </summary>
    private readonly RuleCollection<NotifyPropertyChangedBase> rulesCollection = [];

    protected ViewModelBase()
    {
    }

    protected ViewModelBase(IMessenger messenger)
    {
        this.Messenger = messenger;
    }

    #region IViewModel

    public virtual string Title { get; set; }

    public virtual bool IsModified { get; protected set; }

    public IMessenger Messenger
    {
        get => this.messenger;
        private set => this.Set(ref this.messenger, value);
    }

    protected RuleCollection<NotifyPropertyChangedBase> Rules => this.rulesCollection;

    public virtual void Initialize(object options = null)
    {
    }
    #endregion

    #region NotifyPropertyChangedBase
    #region Set
    /// <summary>
    /// Returns true only when the default equality comparer finds the values different. For
    /// example, a field of 5 set to 5 raises no events and returns false. The changing event fires
    /// before the write and the changed event after it.
    /// </summary>
    protected override bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
    {
        bool rez = EqualityComparer<T>.Default.Equals(field, value);

        if (!rez)
        {
            OnPropertyChanging(propertyName);
            field = value;
            OnPropertyChanged(propertyName);
        }

        return !rez;
    }
    #endregion
    #endregion

    #region INotifyDataErrorInfo
    #region FreezeErrorsChangedEvents
    public virtual bool FreezeErrorsChangedEvents { get; set; }
    #endregion

    #region ErrorsChanged
    /// <summary>
    /// Handlers added through the interface go to the private event, which only OnErrorsChanged
    /// raises.
    /// </summary>
    event EventHandler<DataErrorsChangedEventArgs> INotifyDataErrorInfo.ErrorsChanged
    {
        add => this.ErrorsChanged += value;
        remove => this.ErrorsChanged -= value;
    }

    public virtual System.Collections.IEnumerable GetErrors()
    {
        return this.GetErrors(null);
    }

    public virtual System.Collections.IEnumerable GetErrors(string propertyName)
    {
        this.InitializeErrors();
        // A null or empty name gives a new flat list of all errors. A known name gives the stored
        // list itself. An unknown name gives a new empty list.
        return string.IsNullOrEmpty(propertyName)
            ? this.errors.Values.SelectMany(it => it).ToList()
            : this.errors.ContainsKey(propertyName) ? this.errors[propertyName] : new List<object>();
    }

    private event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
    #endregion

    #region HasErrors
    public virtual bool HasErrors
    {
        get
        {
            this.InitializeErrors();
            // This is true when any property has at least one error. The first read runs all
            // rules.
            return this.errors.Count > 0;
        }
    }
    #endregion

    #region Implementations
    private void InitializeErrors()
    {
        if (this.errors != null)
        {
            return;
        }

        // The dictionary is assigned before ApplyRules runs, because ApplyRules calls
        // InitializeErrors again. With the field already set, that inner call returns at once
        // instead of recursing.
        this.errors = new Dictionary<string, List<object>>();
        this.ApplyRules();
    }

    protected virtual void ClearErrors()
    {
        this.InitializeErrors();
        // This empties the dictionary without raising ErrorsChanged. On a first call, the rules
        // run and their results are then dropped.
        this.errors.Clear();
    }

    protected virtual void ApplyRules()
    {
        this.InitializeErrors();
        // Each property name is listed once per rule, so a property with two rules is evaluated
        // twice, with the same outcome.
        foreach (string propertyName in this.rulesCollection.Select(rule => rule.PropertyName))
        {
            this.ApplyRules(propertyName);
        }
    }

    protected virtual void ApplyRules(string propertyName)
    {
        // While frozen, stored errors are not updated and no ErrorsChanged is raised.
        if (this.FreezeErrorsChangedEvents)
        {
            return;
        }

        this.InitializeErrors();

        var vectErrors = this.rulesCollection.Apply(this, propertyName).ToList();
        // The existing list is cleared and refilled in place. ErrorsChanged fires even when the
        // errors are the same as before. For example, two failing rules for Name leave two errors
        // and raise one event.
        if (vectErrors.Count > 0)
        {
            if (this.errors.ContainsKey(propertyName))
            {
                this.errors[propertyName].Clear();
            }
            else
            {
                this.errors[propertyName] = new List<object>();
            }
            
            this.errors[propertyName].AddRange(vectErrors);
            this.OnErrorsChanged(propertyName);
            return;
        }

        // When no rule fails, the entry is removed and the event is raised only if an entry
        // existed, so a property that was already valid raises nothing.
        if (this.errors.ContainsKey(propertyName))
        {
            this.errors.Remove(propertyName);
            this.OnErrorsChanged(propertyName);
        }
    }

    protected virtual void OnErrorsChanged([CallerMemberName] string propertyName = null)
    {
        this.ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
    }

    protected void OnPropertyChanged(string propertyName, bool applyRules)
    {
        base.OnPropertyChanged(propertyName);

        if (!applyRules)
        {
            return;
        }

        // An empty name stands for all properties, so every rule is evaluated again.
        if (string.IsNullOrEmpty(propertyName))
        {
            this.ApplyRules();
        }
        else
        {
            this.ApplyRules(propertyName);
        }

        // HasErrors has no backing field, so this notification is what makes bindings read it
        // again after the rules ran.
        this.OnPropertyChanged(nameof(this.HasErrors));
    }
    #endregion
    #endregion
}
