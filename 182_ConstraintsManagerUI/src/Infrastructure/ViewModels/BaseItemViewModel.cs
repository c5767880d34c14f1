/*
 * Base view model for editing one entity, exposed as CurrentItem with change notification and with
 * hooks that subclasses override to act before and after the item is replaced.
 */
using ConstraintsManager.Contracts.Undo;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.Infrastructure.ViewModels
{
    public class BaseItemViewModel<TEntity> : ViewModelBase, IItemViewModel<TEntity>
    {
        private TEntity currentItem;

        /// <summary>
        /// base(null) picks the undo-manager-only constructor, so Messenger and UndoManager both
        /// stay null.
        /// </summary>
        public BaseItemViewModel() : base(null)
        {
        }

        public BaseItemViewModel(IMessenger messenger, IUndoManager undoManager) : base(messenger, undoManager)
        {
        }

        public virtual TEntity CurrentItem
        {
            get { return this.currentItem; }
            set
            {
                // Both hooks run on every assignment, even when the new value equals the old one
                // and Set raises nothing.
                OnCurrentItemChanging();
                this.Set(ref currentItem, value);
                OnCurrentItemChanged();
            }
        }

        protected virtual void OnCurrentItemChanging()
        {
        }

        protected virtual void OnCurrentItemChanged()
        {
        }

        public override System.Collections.IEnumerable GetErrors()
        {
            return this.GetErrors(null);
        }
    }
}
