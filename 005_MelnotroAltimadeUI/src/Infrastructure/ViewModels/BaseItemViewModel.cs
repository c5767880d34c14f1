/*
 * Base view models that hold one current item of TEntity, and in the second class also a filter of
 * TFilter. Both raise change notifications through Set and give subclasses hooks around replacing
 * the item.
 */
using Infrastructure.Messaging.Interfaces;
using System.Collections;

namespace Melnotro.Altimade.UI.Infrastructure.ViewModels
{
    public class BaseItemViewModel<TEntity> : ViewModelBase, IItemViewModel<TEntity>
    {
        private TEntity currentItem;

        public BaseItemViewModel(IMessenger messenger) 
            : base(messenger)
        {
        }

        public virtual TEntity CurrentItem
        {
            get => currentItem;
            set
            {
                // OnCurrentItemChanging runs before the field is assigned and OnCurrentItemChanged
                // after it. Both run on every set, even when the new value equals the old one.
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
            // Passes a null name to the one-argument overload.
            return GetErrors(null);
        }
    }


    public class BaseItemViewModel<TEntity, TFilter> : BaseItemViewModel<TEntity>, IItemViewModel<TEntity, TFilter>
    {
        private TFilter filter;

        public BaseItemViewModel(IMessenger messenger)
            : base(messenger)
        {
        }

        public TFilter Filter
        {
            get => filter;
            set => Set(ref filter, value);
        }
    }
}
