using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    /// <summary>
    /// The components selected in a search context's grid, shared by the context, its details and
    /// their aspects. A change of the selection is announced once (SelectionChanged), whether the
    /// collection's own change events were suppressed or not.
    /// </summary>
    public class SelectedComponentsManager : ISelectedComponentsProvider
    {
        public event EventHandler? SelectionChanged;

        public ObservableCollectionEx<ComponentViewModel> SelectedComponents { get; } = new ObservableCollectionEx<ComponentViewModel>();

        public IEnumerable<ComponentViewModel> GetSelectedComponents() => SelectedComponents.ToList();

        public ComponentViewModel? GetSelectedComponent() => SelectedComponents.FirstOrDefault();

        public void ChangeSelection(IEnumerable<ComponentViewModel> newSelection, bool suppressChangeEvents)
        {
            var items = (newSelection ?? Enumerable.Empty<ComponentViewModel>()).Where(c => c != null).ToList();
            if (suppressChangeEvents)
            {
                SelectedComponents.ReplaceAllSuppressChangeEvents(items);
            }
            else
            {
                SelectedComponents.Clear();
                SelectedComponents.AddRange(items);
            }

            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
