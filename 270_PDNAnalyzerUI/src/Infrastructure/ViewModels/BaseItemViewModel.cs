/*
 * View model base that holds one current item and calls a hook before and after each assignment.
 * The second class adds a Filter property with change notification.
 */
using Infrastructure.Messaging.Interfaces;
using System.Collections;

namespace PDNAnalyzer.UI.Infrastructure.ViewModels;

public class BaseItemViewModel<TEntity> : ViewModelBase, IItemViewModel<TEntity>
{
    private TEntity currentItem;

    public BaseItemViewModel(IMessenger messenger) : base(messenger)
    {
    }

    public virtual TEntity CurrentItem
    {
        get => currentItem;
        // Both hooks run on every assignment, even when Set finds the value equal and raises no
        // change.
        set
        {
            OnCurrentItemChanging();
            Set(ref currentItem, value);
            OnCurrentItemChanged();
        }
    }

    protected virtual void OnCurrentItemChanging()
    {
    }

    protected virtual void OnCurrentItemChanged()
    {
    }

    public override IEnumerable GetErrors()
    {
        // The null name makes the base return the errors of all properties together.
        return GetErrors(null);
    }
}

public class BaseItemViewModel<TEntity, TFilter> : BaseItemViewModel<TEntity>, IItemViewModel<TEntity, TFilter>
{
    private TFilter filter;

    public BaseItemViewModel(IMessenger messenger) : base(messenger)
    {
    }

    public TFilter Filter
    {
        get => filter;
        set => Set(ref filter, value);
    }
}
