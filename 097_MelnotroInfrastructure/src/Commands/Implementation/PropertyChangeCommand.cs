/*
 * Sets a property through an accessor: Execute writes the new value and Rollback writes back the
 * old one.
 */
using Melnotro.Infrastructure.Commands.Messages.Changes;
using Melnotro.Infrastructure.ObjectPropertyAccession;

namespace Melnotro.Infrastructure.Commands.Implementation
{
  public class PropertyChangeCommand<TObject, TProperty> : PropertyChangeCommandBase<TObject, TProperty>
  {
    readonly PropertyAccessor<TObject, TProperty> propertyAccessor;
    private readonly PropertyChangeValueInfo<TProperty> changeInfo;

    public PropertyChangeCommand(TObject obj, PropertyAccessor<TObject, TProperty> propertyAccessor, TProperty newValue, OperationTag tag)
        : base(obj)
    {
      this.propertyAccessor = propertyAccessor;
      // The old value is read at construction, not at Execute. If the property changes in between,
      // Rollback restores the value it held when the command was built.
      var oldValue = propertyAccessor.GetValue(obj);
      changeInfo = new PropertyChangeValueInfo<TProperty>(oldValue, newValue, tag);
    }

    public override string PropertyName => propertyAccessor.PropertyName;
    protected override PropertyChangeValueInfo<TProperty> ChangeInfo => changeInfo;

    public override void Execute()
    {
      propertyAccessor.SetValue(Object, NewValue);
    }

    public override void Rollback()
    {
      propertyAccessor.SetValue(Object, OldValue);
    }
  }
}
