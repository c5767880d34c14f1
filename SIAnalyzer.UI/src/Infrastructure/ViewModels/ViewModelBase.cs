using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Controls.Wpf;
using SIAnalyzer.UI.Infrastructure.Validation;

namespace SIAnalyzer.UI.Infrastructure.ViewModels;

/// <summary>
/// Base of the SI analyzer's view models: change notification, the messenger they send their
/// messages through (none for the view models made without one), and validation by rules: a changed
/// property runs its rules, their errors are the property's (INotifyDataErrorInfo).
/// </summary>
public abstract class ViewModelBase : NotifyPropertyChangedBase, INotifyDataErrorInfo
{
    private readonly Dictionary<string, List<object>> errors = new Dictionary<string, List<object>>();

    protected ViewModelBase()
    {
    }

    protected ViewModelBase(IMessenger messenger)
    {
        Messenger = messenger;
    }

    public IMessenger Messenger { get; }

    protected RuleCollection<NotifyPropertyChangedBase> Rules { get; } = new RuleCollection<NotifyPropertyChangedBase>();

    public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

    public bool HasErrors => errors.Count > 0;

    public IEnumerable GetErrors(string propertyName)
    {
        if (string.IsNullOrEmpty(propertyName))
        {
            return errors.Values.SelectMany(e => e).ToList();
        }

        return errors.TryGetValue(propertyName, out var propertyErrors) ? propertyErrors : new List<object>();
    }

    /// <summary>
    /// Runs the rules of every property that has any.
    /// </summary>
    protected void ApplyRules()
    {
        foreach (var propertyName in Rules.Select(r => r.PropertyName).Distinct().ToList())
        {
            ApplyRules(propertyName);
        }
    }

    protected void ApplyRules(string propertyName)
    {
        var propertyErrors = Rules.Apply(this, propertyName).ToList();
        if (propertyErrors.Count > 0)
        {
            errors[propertyName] = propertyErrors;
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }
        else if (errors.Remove(propertyName))
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }
    }

    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
        if (!string.IsNullOrEmpty(propertyName) && Rules.Any(r => r.PropertyName == propertyName))
        {
            ApplyRules(propertyName);
            base.OnPropertyChanged(nameof(HasErrors));
        }
    }
}
