using System;
using System.Linq;
using Melnotro.Infrastructure.Messaging;

namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// The one view model of a layout group under a parent view model (the first the layout service
    /// offers, or none): given to the setter when the source is made and again whenever it becomes
    /// another one; a view model the layout no longer offers is disposed.
    /// </summary>
    public class SingleViewModelSource : IDisposable
    {
        private readonly ViewModelsSource source;
        private readonly Action<object> setViewModel;
        private object current;
        private bool delivered;

        public SingleViewModelSource(IMessenger messenger, IViewModel parentViewModel, string layoutGroup, Action<object> setViewModel)
        {
            this.setViewModel = setViewModel ?? throw new ArgumentNullException(nameof(setViewModel));
            source = new ViewModelsSource(messenger, parentViewModel, layoutGroup);
            source.Updated += OnSourceChanged;
            source.UpdateCollection();
        }

        private void OnSourceChanged()
        {
            var first = source.FirstOrDefault();
            if (delivered && ReferenceEquals(first, current))
                return;
            delivered = true;
            current = first;
            setViewModel(first);
        }

        public void Dispose()
        {
            source.Dispose();
        }
    }
}
