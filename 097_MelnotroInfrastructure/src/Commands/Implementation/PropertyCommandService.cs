/*
 * Builds and runs property-change commands. The class is exported for composition and gets an
 * accessor provider and a validation service either by import or through the constructor.
 * GetCommand returns null when the property already holds the value, validates if asked, and
 * otherwise builds a PropertyChangeCommand. The expression overload first turns the projection
 * into an accessor. SetProperty executes any command it gets in the given context and reports
 * whether one was made. SetProperties passes a property set's commands to the context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.PropertySets;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using Melnotro.Infrastructure.Validators;

namespace Melnotro.Infrastructure.Commands.Implementation
{
  [Export(typeof(IPropertyCommandService))]
  public class PropertyCommandService : IPropertyCommandService
  {
    [Import]
    private IPropertyAccessorProvider propertyAccessorProvider;

    [Import]
    private IValidationService validationService;

    /// <summary>
    /// Used by composition, which fills both fields through the Import attributes.
    /// </summary>
    public PropertyCommandService()
    { }
    public PropertyCommandService(IPropertyAccessorProvider propertyAccessorProvider, IValidationService validationService)
      : this()
    {
      this.propertyAccessorProvider = propertyAccessorProvider;
      this.validationService = validationService;
    }

    public ICommand GetCommand<TObject, TProperty>(TObject obj, TProperty value, PropertyAccessor<TObject, TProperty> accessor, bool validateValue = true, OperationTag tag = null)
    {
      // Null means "no change". SetProperty relies on this to return false without touching the
      // context.
      if (accessor.PropertyEquals(obj, value))
        return null;

      if (validateValue)
        validationService.CanSetValue(obj, value, accessor, true);

      return new PropertyChangeCommand<TObject, TProperty>(obj, accessor, value, tag);
    }

    public ICommand GetCommand<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> projection, bool validateValue = true, OperationTag tag = null)
    {
      return GetCommand(obj, value, propertyAccessorProvider.GetAccessor(projection), validateValue, tag);
    }

    public IEnumerable<ICommand> GetCommands<TObject>(TObject obj, PropertySet<TObject> propertySet)
    {
      // The property set builds its own commands and receives this service to do so.
      return propertySet.GetPropertyChangeCommands(obj, this);
    }

    public bool SetProperty<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> projection, ICommandContext commandContext, OperationTag tag = null)
    {
      return SetProperty(obj, value, projection, commandContext, true, tag);
    }

    public bool SetProperty<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> projection, ICommandContext commandContext, bool validateValue, OperationTag tag = null)
    {
      var command = GetCommand(obj, value, projection, validateValue, tag);
      if (command == null)
        return false;

      commandContext.Execute(command);
      return true;
    }

    public void SetProperties<TObject>(TObject obj, PropertySet<TObject> propertySet, ICommandContext commandContext)
    {
      commandContext.Execute(GetCommands(obj, propertySet));
    }
  }
}
