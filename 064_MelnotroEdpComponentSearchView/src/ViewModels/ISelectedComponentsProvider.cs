/*
 * Exposes the selected components as an observable collection and through getters, raises
 * SelectionChanged, and replaces the selection with an option to suppress change events.
 */
using System;
using System.Collections.Generic;
using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    public interface ISelectedComponentsProvider
    {
        event EventHandler? SelectionChanged;
        ObservableCollectionEx<ComponentViewModel> SelectedComponents { get; }
        IEnumerable<ComponentViewModel> GetSelectedComponents();
        ComponentViewModel? GetSelectedComponent();
        void ChangeSelection(IEnumerable<ComponentViewModel> newSelection, bool suppressChangeEvents);
    }
}
