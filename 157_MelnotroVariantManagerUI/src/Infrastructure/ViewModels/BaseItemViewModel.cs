/*
 * A view model that holds one current item and raises an event before and after each assignment to
 * it. The second class adds a Filter property that sends change notifications through Set.
 */
using Melnotro.Controls.Wpf;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.VariantManager.UI.Infrastructure.ViewModels;

using System;

public class BaseItemViewModel<TEntity> : ViewModelBase, IItemViewModel<TEntity>
{
    private TEntity currentItem;

    public BaseItemViewModel(IMessenger messenger) : base(messenger)
    {
    }

    public event EventHandler CurrentItemChanging;

    public event EventHandler CurrentItemChanged;

    public virtual TEntity CurrentItem
    {
        get => this.currentItem;
        set
        {
            // Both events fire on every assignment, even when Set finds the value equal and
            // changes nothing.
            this.OnCurrentItemChanging();
            this.Set(ref currentItem, value);
            this.OnCurrentItemChanged();
        }
    }

    protected virtual void OnCurrentItemChanging()
    {
        this.CurrentItemChanging?.Invoke(this, EventArgs.Empty);
    }

    protected virtual void OnCurrentItemChanged()
    {
        this.CurrentItemChanged?.Invoke(this, EventArgs.Empty);
    }

    public override System.Collections.IEnumerable GetErrors()
    {
        // A null property name asks the base for the errors of all properties together.
        return this.GetErrors(null);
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
        get => this.filter;
        set => this.Set(ref this.filter, value);
    }
}
