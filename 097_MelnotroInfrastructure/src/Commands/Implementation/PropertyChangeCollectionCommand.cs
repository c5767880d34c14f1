/*
 * Add-or-remove command on a collection held in a property. It also keeps the owning object and
 * exposes it through Object. The base gets the container, item, operation, the optional add and
 * remove actions, the property name and the tag.
 */
namespace Melnotro.Infrastructure.Commands.Implementation
{
  public class PropertyChangeCollectionCommand<TObject, TProperty, TItem> : AddOrRemoveCommand<TProperty, TItem>
  {
    protected TObject TypedObj {
      get;
    }

    public PropertyChangeCollectionCommand(TObject obj, string propertyName, TProperty container, TItem item, Types.AddOrRemoveOperation operation, System.Action<TProperty, TItem> addAction = null, System.Action<TProperty, TItem> removeAction = null, OperationTag tag = null)
      : base(container, item, operation, addAction, removeAction, propertyName, tag)
    {
      TypedObj = obj;
    }

    public override object Object => TypedObj;
  }
}
