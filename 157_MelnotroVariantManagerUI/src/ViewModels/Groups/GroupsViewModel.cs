/*
 * Lists the document's groups, rebuilding one row per group on each load. A
 * ViewStateIsOutdatedMessage only flags the view as outdated; the rows stay as they are until
 * LoadData runs, and LoadData clears the flag.
 */
using System.Threading.Tasks;
using Infrastructure.Messaging.Interfaces;
using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.Repositories;
using Melnotro.VariantManager.UI.Infrastructure.ViewModels;
using Melnotro.VariantManager.UI.Messages;
using Melnotro.VariantManager.UI.Models.Enums;
using Melnotro.VariantManager.UI.Properties;

namespace Melnotro.VariantManager.UI.ViewModels.Groups;

/// <summary>The groups view: the document's component groups with their options and components.</summary>
public sealed class GroupsViewModel : BaseItemsViewModel<GroupViewModel>, IContentViewModel
{
    private readonly IVariantManagerDocument document;
    private readonly IVariantManagerRepository repository;
    private bool isOutdated;

    public GroupsViewModel(IVariantManagerDocument document, IVariantManagerRepository repository, IMessenger messenger) : base(messenger)
    {
        this.document = document;
        this.repository = repository;
        Title = Resources.GroupsView_Titile;
        // The handler ignores the message's contents; any such message marks the view.
        Messenger.Register<ViewStateIsOutdatedMessage>(this, _ => IsOutdated = true);
    }

    public ViewMode Id => ViewMode.Groups;

    public bool IsOutdated
    {
        get => isOutdated;
        set => Set(ref isOutdated, value);
    }

    public IMainViewModel MainViewModel { get; set; }

    public Task LoadData()
    {
        // Clearing first keeps a reload from adding each group a second time.
        UnloadData();
        foreach (var group in repository.GetGroups(document))
        {
            Items.Add(new GroupViewModel(group, Messenger));
        }

        IsOutdated = false;
        // All work is done synchronously, so an already completed task is returned.
        return Task.CompletedTask;
    }

    public void UnloadData() => Items.Clear();
}
