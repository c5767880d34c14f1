/*
 * Base for preview tree browsers. It holds the top-level items and the selected items as
 * observable collections, and each subclass supplies a header and a Reload that fills Items.
 */
using System.ComponentModel;

using Melnotro.Controls.Wpf;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview.Hierarchy;

public abstract class HierarchyBrowserBaseViewModel<T> : NotifyPropertyChangedBase, IHierarchyBrowserViewModel where T : INotifyPropertyChanged
{
    public ObservableCollectionEx<T> Items { get; } = new ObservableCollectionEx<T>();
    public ObservableCollectionEx<T> SelectedItems { get; } = new ObservableCollectionEx<T>();
    public abstract string Header { get; }
    public abstract void Reload();
}
