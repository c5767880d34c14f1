using System;
using System.Collections.Generic;

namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// Decides which view models a view shows in each of its layout groups ("Main", "PropertiesPanel"
    /// ...): for a parent view model and a group it gives one creator per view model.
    /// ViewModelCollectionChanged (and a ViewModelCollectionChangedMessage) tells that the answer
    /// for a parent and group has changed.
    /// </summary>
    public interface IViewLayoutService
    {
        IEnumerable<IViewModelCreator> GetViewModels(IViewModel parentViewModel, string layoutGroup);

        event EventHandler<ViewModelCollectionChangedEventArgs> ViewModelCollectionChanged;
    }
}
