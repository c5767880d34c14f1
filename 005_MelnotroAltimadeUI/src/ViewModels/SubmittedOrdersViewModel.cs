/*
 * Loads a project's submitted orders into the item list. A reload is skipped when the last one
 * began ten seconds ago or less, unless that load failed. LoadData and RefreshData both take the
 * same throttled path.
 */
using Melnotro.Altimade.Contracts.Repositories;
using Melnotro.Controls.Wpf;
using Melnotro.Altimade.UI.Infrastructure.ViewModels;
using Melnotro.Altimade.UI.Infrastructure.Extensions;
using Infrastructure.Messaging.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Melnotro.Altimade.Contracts.Model;
using Melnotro.Altimade.UI.ViewModels.ViewModelItems;

namespace Melnotro.Altimade.UI.ViewModels;

public class SubmittedOrdersViewModel : BaseItemsViewModel<OrderInfoViewModel>
{
    private const int ExpireStateInSeconds = 10;

    private readonly IProjectInfo projectInfo;
    private readonly IRepository repository;

    private DateTimeOffset lastRefresh;
    private ICommand openAllOrdersCommand;
    private bool isLoading;
    private bool isOrderDetailExpanded = true;

    public SubmittedOrdersViewModel(IProjectInfo projectInfo, IRepository repository, IMessenger messenger) : base(messenger)
    {
        this.repository = repository;
        this.projectInfo = projectInfo;
    }

    public ICommand OpenAllOrdersCommand => openAllOrdersCommand ??= new SimpleCommand(OpenAllOrders);

    private void OpenAllOrders()
    {
        repository.OpenAllOrdersPage();
    }

    public bool IsLoading
    {
        get => isLoading;
        set => Set(ref isLoading, value);
    }
    
    public bool IsOrderDetailExpanded
    {
        get => isOrderDetailExpanded;
        set
        {
            Set(ref isOrderDetailExpanded, value);
            // Reports on every assignment, even when the value is unchanged.
            repository.ReportFeature(value? "Expanded": "Collapsed", "OrdersList");
        }
    }

    public override async void LoadData()
    {
        await LoadSubmittedOrders();
    }

    public override async void RefreshData()
    {
        await LoadSubmittedOrders();
    }

    private async Task LoadSubmittedOrders()
    {
        // lastRefresh starts at DateTimeOffset's default, so the first call always loads. A call
        // made 4 seconds after the last load began returns early.
        if (!IsResultsOutdated())
            return;

        IsLoading = true;
        try
        {
            // Stamped before the await, so a second call made during the load is skipped by the
            // throttle.
            lastRefresh = DateTimeOffset.Now;
            ISubmittedOrder[] submittedOrders = await repository.LoadSubmittedOrdersInfo(projectInfo);

            // Clear and add run in one suppression block, so the list is replaced as a batch.
            using (Items.DeclareSuppressChangeEventsBlock())
            {
                Items.Clear();
                Items.AddRange(submittedOrders.Select(x=>new OrderInfoViewModel(repository,x)));
            }
        }
        catch (Exception)
        {
            // Reset so the next call retries at once; if the repository call fails, the list keeps
            // its previous items.
            lastRefresh = default;
        }
        finally
        {
            IsLoading = false;
        }
    }

    private bool IsResultsOutdated()
    {
        if ((DateTimeOffset.Now - lastRefresh).TotalSeconds > ExpireStateInSeconds)
        {
            return true;
        }

        return false;
    }
}
