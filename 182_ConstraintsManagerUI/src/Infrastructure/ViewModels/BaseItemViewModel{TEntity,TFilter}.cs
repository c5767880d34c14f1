/*
 * Adds a Filter value of type TFilter to the single-entity view model, stored through the same
 * change-notifying Set as CurrentItem.
 */
using ConstraintsManager.Contracts.Undo;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.Infrastructure.ViewModels
{
    public class BaseItemViewModel<TEntity, TFilter> : BaseItemViewModel<TEntity>, IItemViewModel<TEntity, TFilter>
    {
        private TFilter filter;

        /// <summary>
        /// Chains to the parameterless base, leaving messenger and undo manager null.
        /// </summary>
        public BaseItemViewModel()
        {
        }

        public BaseItemViewModel(IMessenger messenger, IUndoManager undoManager) : base(messenger, undoManager)
        {
        }

        public TFilter Filter
        {
            get { return filter; }
            set { this.Set(ref filter, value); }
        }
    }
}
