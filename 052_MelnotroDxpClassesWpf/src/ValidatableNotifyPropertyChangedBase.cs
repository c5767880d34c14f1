/*
 * Adds per-property validation on top of property-change notification. Each property can have one
 * registered validator, which runs after every write through Set. A non-null message becomes that
 * property's only error and raises ErrorsChanged. A null result clears stored errors, and the
 * event is raised only if something was removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
namespace Melnotro.Dxp.Classes.Wpf;

public class ValidatableNotifyPropertyChangedBase : NotifyPropertyChangedBase, INotifyDataErrorInfo
{
    public delegate string PropertyValidator();

    private readonly Dictionary<string, List<string>> validationErrors = [];
    private readonly Dictionary<string, PropertyValidator> validationHandlers = [];

    public bool HasErrors => validationErrors.Count > 0;
    public event EventHandler<DataErrorsChangedEventArgs>? ErrorsChanged;

    /// <summary>
    /// Gives null, not an empty sequence, for an empty name or a property with no stored errors.
    /// </summary>
    public IEnumerable GetErrors(string propertyName)
      => string.IsNullOrEmpty(propertyName) || !validationErrors.TryGetValue(propertyName, out List<string>? errors)
        ? null!
        : errors;

    /// <summary>
    /// Dictionary.Add throws on a second validator for the same name.
    /// </summary>
    public void RegisterPropertyValidator(string propertyName, PropertyValidator validator)
      => validationHandlers.Add(propertyName, validator);

    protected void RaiseErrorsChange(string propertyName)
      => ErrorsChanged?.Invoke(
        this,
        new DataErrorsChangedEventArgs(propertyName)
      );

    protected override bool Set<T>(
      ref T field,
      T value,
      [CallerMemberName] string? propertyName = null
    )
    {
      bool success = base.Set<T>(ref field, value, propertyName);
      // Runs whatever the base call returns.
      ValidateProperty(propertyName!);
      return success;
    }

    private void ValidateProperty(string propertyName)
    {
      var errorMessage = validationHandlers.TryGetValue(propertyName, out var validator)
        ? validator.Invoke()
        : null;

      if (errorMessage is not null)
      {
        // Replacing the list keeps at most one message per property.
        validationErrors[propertyName] = [errorMessage];
        RaiseErrorsChange(propertyName);
      }
      else if (validationErrors.Remove(propertyName))
        RaiseErrorsChange(propertyName);
    }
}
