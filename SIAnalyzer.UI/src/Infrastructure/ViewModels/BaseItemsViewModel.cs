using Infrastructure.Messaging.Interfaces;
using Melnotro.Controls.Wpf;

namespace SIAnalyzer.UI.Infrastructure.ViewModels;

/// <summary>
/// Base of view models that hold a list of TEntity.
/// </summary>
public abstract class BaseItemsViewModel<TEntity> : ViewModelBase
    where TEntity : NotifyPropertyChangedBase
{
    protected BaseItemsViewModel(IMessenger messenger) : base(messenger)
    {
    }

    public ObservableCollectionEx<TEntity> Items { get; } = new ObservableCollectionEx<TEntity>();
}
