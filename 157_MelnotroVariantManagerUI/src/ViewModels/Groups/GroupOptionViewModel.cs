using Infrastructure.Messaging.Interfaces;
using Melnotro.VariantManager.Contracts.DataModel.Enums;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.UI.Infrastructure.ViewModels;

namespace Melnotro.VariantManager.UI.ViewModels.Groups;

/// <summary>
/// An option a group row's cell can take (a predefined one, a group's own option, or a variant's
/// custom option); a custom option remembers the option it replaced.
/// </summary>
public class GroupOptionViewModel : ViewModelBase, IValueViewModel
{
    public GroupOptionViewModel(IOption option, IMessenger messenger) : base(messenger)
    {
        SourceOption = option;
    }

    public IOption SourceOption { get; }

    public IOption OriginalCustomOption { get; set; }

    public string Name => SourceOption?.Name;

    public GroupVariationKind VariationKind => SourceOption?.VariationKind ?? GroupVariationKind.NotSpecified;

    public IValueObject GetDataModel() => SourceOption;

    public void UpdateName() => OnPropertyChanged(nameof(Name));

    public override string ToString() => Name;
}
