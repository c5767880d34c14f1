/*
 * Node of an assembly tree view. It has expansion, selection and caption state and is identified
 * by Id. ParentId links it to a parent, and child nodes sit in an observable collection.
 */
using Melnotro.Controls.Wpf;
using System.ComponentModel;

namespace Melnotro.OptionsPages.Service.ViewModels.MutliboardAssembly;

public interface IMultiboardAssemblyTreeItemViewModel : INotifyPropertyChanged
{
    bool IsExpanded { get; set; }
    bool IsSelected { get; set; }

    string Caption { get; set; }
    string Id { get; }
    string ParentId { get; }

    ObservableItemsCollection<IMultiboardAssemblyTreeItemViewModel> Children { get; }
}
