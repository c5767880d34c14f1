/*
 * Base for property-change commands that keeps the target object. Subclasses supply the property
 * name and the change info, which OldValue and NewValue read from. The explicit interface members
 * expose the same data, untyped, through IPropertyChangeInfoHolder.
 */
using Melnotro.Infrastructure.Commands.Messages.Changes;

namespace Melnotro.Infrastructure.Commands.Implementation
{
  public abstract class PropertyChangeCommandBase<TObject, TProperty> : CommandBase, IPropertyChangeInfoHolder
  {
    public abstract string PropertyName { get; }

    public PropertyChangeCommandBase(TObject obj)
    {
      Object = obj;
    }
    public TObject Object { get; }
    protected abstract PropertyChangeValueInfo<TProperty> ChangeInfo { get; }

    public TProperty OldValue => ChangeInfo.OldValue;
    public TProperty NewValue => ChangeInfo.NewValue;

    object IPropertyChangeInfoHolder.Object => Object;
    PropertyChangeInfo IPropertyChangeInfoHolder.ChangeInfo => ChangeInfo;
  }
}
