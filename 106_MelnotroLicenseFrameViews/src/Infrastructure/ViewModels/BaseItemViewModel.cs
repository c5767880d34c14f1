/*
 * View-model bases for a single current item, optionally with a filter object. Both properties go
 * through ViewModelBase.Set for change notification.
 */
using System;
using System.Collections;

using Melnotro.Controls.Wpf;

using Infrastructure.Messaging.Interfaces;

namespace Melnotro.License.FrameViews.Infrastructure.ViewModels
{

    public class BaseItemViewModel<TEntity> : ViewModelBase, IItemViewModel<TEntity>

    {
        private TEntity currentItem;

        public BaseItemViewModel(IMessenger messenger) : base(messenger)
        {
        }


        /// <summary>
        /// Raised before and after each CurrentItem assignment, around the property notification.
        /// </summary>
        public event EventHandler CurrentItemChanging;

        public event EventHandler CurrentItemChanged;

        public virtual TEntity CurrentItem
        {
            get => this.currentItem;

            set
            {
               // The changing and changed events fire on every assignment, even when Set finds the
               // value equal and raises no property notification.
               OnCurrentItemChanging();
                this.Set(ref this.currentItem, value);
                OnCurrentItemChanged();
            }
        }

        protected virtual void OnCurrentItemChanging() => this.CurrentItemChanging?.Invoke(this, EventArgs.Empty);

        protected virtual void OnCurrentItemChanged() => this.CurrentItemChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Returns the errors of all properties, because a null name selects every entry.
        /// </summary>
        public override IEnumerable GetErrors() => GetErrors(null);
    }



    public class BaseItemViewModel<TEntity, TFilter> : BaseItemViewModel<TEntity>,
        IItemViewModel<TEntity, TFilter>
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
}
