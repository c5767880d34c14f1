/*
 * Holds one variant as a checkable entry whose name is read from the variant on each access. A
 * change of the check state reaches listeners through IsCheckedChanged with the new value.
 */
using Infrastructure.Messaging.Interfaces;
using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.Repositories;
using Melnotro.VariantManager.UI.Infrastructure.ViewModels;

namespace Melnotro.VariantManager.UI.ViewModels.Parameters;

/// <summary>
/// A variant offered in the update-parameters dialog; checking or unchecking it raises
/// IsCheckedChanged with the new state.
/// </summary>
public class VariantSelectorItemViewModel : ViewModelBase
{
    private bool isChecked;

    public VariantSelectorItemViewModel(IVariantManagerDocument document, IVariant variant, IVariantManagerRepository repository, IMessenger messenger)
        : base(messenger)
    {
        DataModel = variant;
    }

    public event EventHandler<bool> IsCheckedChanged;

    public IVariant DataModel { get; }

    public string Name => DataModel?.Name;

    public bool IsChecked
    {
        get => isChecked;
        set
        {
            // The event follows Set's result, so it fires only when Set returns true.
            if (Set(ref isChecked, value))
            {
                IsCheckedChanged?.Invoke(this, value);
            }
        }
    }
}
