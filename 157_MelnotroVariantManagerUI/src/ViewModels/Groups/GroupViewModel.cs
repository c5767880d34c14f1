/*
 * Shows one group. The name and components are read from the group on each access, but the options
 * are wrapped once in the constructor. Name raises no change notice of its own; callers call
 * UpdateName after a rename.
 */
using Infrastructure.Messaging.Interfaces;
using Melnotro.Controls.Wpf;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.UI.Infrastructure.ViewModels;

namespace Melnotro.VariantManager.UI.ViewModels.Groups;

/// <summary>A group of the groups view: its name, kind, options and components.</summary>
public class GroupViewModel : ViewModelBase
{
    public GroupViewModel(IGroup group, IMessenger messenger) : base(messenger)
    {
        SourceGroup = group;
        Options = new ObservableCollectionEx<GroupOptionViewModel>(group.Options.Select(option => new GroupOptionViewModel(option, messenger)));
    }

    public IGroup SourceGroup { get; }

    public string Name => SourceGroup.Name;

    public ObservableCollectionEx<GroupOptionViewModel> Options { get; }

    public IReadOnlyCollection<IGroupComponent> Components => SourceGroup.Components;

    public void UpdateName() => OnPropertyChanged(nameof(Name));
}
