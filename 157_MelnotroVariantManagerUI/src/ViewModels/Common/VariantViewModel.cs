/*
 * Wraps one variant as a grid column that keeps the visibility, pin and order state the grid
 * needs. It listens on the messenger so the header can refresh the name when the variant changes.
 * The registration made in the constructor lasts until UnloadData removes it, so whoever removes
 * the column must call UnloadData.
 */
using Infrastructure.Messaging.Interfaces;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.UI.Infrastructure.ViewModels;
using Melnotro.VariantManager.UI.Messages;

namespace Melnotro.VariantManager.UI.ViewModels.Common;

/// <summary>
/// A variant's column of the variants and parameters grids (the column header): its name follows the
/// variant's renames (VariantChangedMessage); hiding or showing it raises IsVisibleChanged.
/// </summary>
public class VariantViewModel : ViewModelBase, IColumnViewModel
{
    private bool isVisible = true;
    private bool isPinned;
    private int order;

    public VariantViewModel(IVariant variant, IMessenger messenger) : base(messenger)
    {
        DataModel = variant;
        // The null-conditional allows a null messenger; such a column never refreshes its name.
        messenger?.Register<VariantChangedMessage>(this, OnVariantChanged);
    }

    public event EventHandler<bool> IsVisibleChanged;

    public IVariant DataModel { get; }

    public string Name => DataModel?.Name;

    public bool IsVisible
    {
        get => isVisible;
        set
        {
            if (Set(ref isVisible, value))
            {
                // Listeners are told the new value only when Set returns true.
                IsVisibleChanged?.Invoke(this, value);
            }
        }
    }

    public int Order
    {
        get => order;
        set => Set(ref order, value);
    }

    public bool IsPinned
    {
        get => isPinned;
        set => Set(ref isPinned, value);
    }

    public IDataModel GetDataModel() => DataModel;

    public void UnloadData() => Messenger?.Unregister<VariantChangedMessage>(this);

    public override string ToString() => Name;

    private void OnVariantChanged(VariantChangedMessage message)
    {
        // The match is by reference, so a message about a different variant object with the same
        // name leaves this column alone.
        if (ReferenceEquals(message.Variant, DataModel))
        {
            OnPropertyChanged(nameof(Name));
        }
    }
}
