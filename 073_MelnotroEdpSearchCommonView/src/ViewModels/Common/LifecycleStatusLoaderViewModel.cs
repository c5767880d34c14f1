/*
 * Loads lifecycle status data, either given directly or from an async factory through the loader
 * base. It turns the data into a LifecycleStatusViewModel holding the lifecycle infos that the
 * supply-chain extra-data manager resolves for each lifecycle.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.SupplyChain.Views.ViewModels;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.View.ViewModels.Common.Dto;
using DevExpress.Mvvm.Native;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Common;

public class LifecycleStatusLoaderViewModel : LoaderViewModelBase<LifecycleStatusDto>
{
    private LifecycleStatusViewModel lifecycleStatusView;

    public LifecycleStatusLoaderViewModel(LifecycleStatusDto result) : base(result)
    {
    }

    public LifecycleStatusLoaderViewModel(Func<Task<LifecycleStatusDto>> resultTaskFunc) : base(resultTaskFunc)
    {
    }

    public LifecycleStatusViewModel LifecycleStatusView
    {
        get => lifecycleStatusView;
        set => Set(ref lifecycleStatusView, value);
    }

    protected override void OnLoaded(LifecycleStatusDto result)
    {
        if (result != null)
        {
            // A lifecycle yields null, and is filtered out, when the manager cannot resolve it or
            // the manager itself is null. A null Lifecycles list leaves the collection null.
            var lifecycleInfos = result.Lifecycles?
                .Select(lc => SupplyChainEntry.Instance.PartExtraDataManager?.GetLifecycleInfo(lc))
                .Where(lci => lci != null);

            LifecycleStatusView = new LifecycleStatusViewModel(result.Id)
            {
                Lifecycles = lifecycleInfos?.ToObservableCollection()
            };
        }
        // HasResult depends on the view model existing, not on whether any lifecycle resolved, so
        // an empty collection still counts as a result.
        HasResult = LifecycleStatusView != null;
    }
}
