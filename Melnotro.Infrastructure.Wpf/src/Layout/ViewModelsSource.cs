/*
 * Keeps an observable list of view models in step with a parent's layout. Each creator claims one
 * existing item or creates a new one, unclaimed items are removed, and the list is then reordered
 * in place so bound views see inserts and moves rather than a reset. After each pass an optional
 * selection pair is corrected and Updated fires, which SingleViewModelSource uses to learn of
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.Wpf.Messages;

namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// The view models of one layout group under a parent view model, as the parent's layout service
    /// offers them, in its order. UpdateCollection keeps the view models a creator matches, makes
    /// (and initializes) the missing ones and removes (and disposes) the others; it runs again when
    /// the layout service reports, through the messenger, a change of this parent and group.
    /// Disposing the source disposes its view models.
    /// </summary>
    public class ViewModelsSource : ObservableCollection<object>, IDisposable
    {
        private readonly IMessenger messenger;
        private readonly IViewModel parentViewModel;
        private readonly string layoutGroup;
        private readonly Func<object> getSelected;
        private readonly Action<object> setSelected;
        private bool disposed;

        public ViewModelsSource(IMessenger messenger, IViewModel parentViewModel, string layoutGroup)
            : this(messenger, parentViewModel, layoutGroup, null, null)
        {
        }

        internal ViewModelsSource(IMessenger messenger, IViewModel parentViewModel, string layoutGroup,
            Func<object> getSelected, Action<object> setSelected)
        {
            this.messenger = messenger;
            this.parentViewModel = parentViewModel ?? throw new ArgumentNullException(nameof(parentViewModel));
            this.layoutGroup = layoutGroup;
            this.getSelected = getSelected;
            this.setSelected = setSelected;
            // With no messenger nothing is registered, and the list only changes when
            // UpdateCollection is called directly.
            messenger?.Register<ViewModelCollectionChangedMessage>(this, OnViewModelCollectionChanged);
        }

        /// <summary>Raised when UpdateCollection has brought the source in step.</summary>
        internal event Action Updated;

        public void UpdateCollection()
        {
            // After Dispose no rebuild runs, so disposed view models are not created again.
            if (disposed)
                return;
            // With no layout service or no answer the creator list is empty, so every item is
            // removed and disposed.
            var creators = parentViewModel.LayoutService?.GetViewModels(parentViewModel, layoutGroup)?.ToList()
                           ?? new List<IViewModelCreator>();
            var kept = new List<object>();
            foreach (var creator in creators)
            {
                // The kept check stops two creators claiming the same view model; with items [a]
                // and two creators matching any a, the second gets a newly created one.
                var viewModel = this.FirstOrDefault(vm => !kept.Contains(vm) && creator.Matches(vm));
                if (viewModel == null)
                {
                    viewModel = creator.Create();
                    (viewModel as ViewModelBase)?.Initialize();
                }
                kept.Add(viewModel);
            }

            // ToList takes the removals first, so Remove does not change the sequence being
            // enumerated.
            foreach (var removed in this.Where(vm => !kept.Contains(vm)).ToList())
            {
                Remove(removed);
                (removed as IDisposable)?.Dispose();
            }
            // After the removals every item is in kept, so placing each at its index in turn gives
            // kept's order; [b, a] with kept [a, b] moves a from 1 to 0.
            for (int index = 0; index < kept.Count; index++)
            {
                int current = IndexOf(kept[index]);
                if (current < 0)
                    Insert(index, kept[index]);
                else if (current != index)
                    Move(current, index);
            }

            // The public constructor passes no callbacks, so this step is skipped there.
            if (setSelected != null)
            {
                var selected = getSelected?.Invoke();
                // When nothing is selected or the selection was removed, the first item is
                // selected, or null when the list is empty.
                if (selected == null || !Contains(selected))
                    setSelected(this.FirstOrDefault());
            }
            Updated?.Invoke();
        }

        private void OnViewModelCollectionChanged(ViewModelCollectionChangedMessage message)
        {
            // Messages from any other sender are ignored, including a layout service the parent no
            // longer uses.
            if (!ReferenceEquals(message.Sender, parentViewModel.LayoutService))
                return;
            if (message.ParentViewFullPath != null && message.ParentViewFullPath != parentViewModel.FullViewPath)
                return;
            if (message.LayoutGroup != null && message.LayoutGroup != layoutGroup)
                return;
            UpdateCollection();
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            messenger?.Unregister<ViewModelCollectionChangedMessage>(this, OnViewModelCollectionChanged);
            // The items are copied before Clear so that observers see the list emptied before the
            // view models are disposed.
            var viewModels = this.ToList();
            Clear();
            foreach (var viewModel in viewModels)
                (viewModel as IDisposable)?.Dispose();
        }
    }
}
