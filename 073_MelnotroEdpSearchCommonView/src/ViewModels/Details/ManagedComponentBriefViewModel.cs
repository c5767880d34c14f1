/*
 * Brief for a managed component that fetches its extra part data lazily. BeginLoadExtraData runs
 * at most one background request at a time through the injected async factory. It assigns the
 * result to ExtraData on the WPF dispatcher and raises a change notification.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Melnotro.Edp.Search.Common.View.ViewModels.Details.Dto;
using Melnotro.SupplyChain.Views.ViewModels.PartExtraData;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Details;

public class ManagedComponentBriefViewModel : ComponentBriefViewModel
{
    /// <summary>
    /// Single-slot gate: a call made while a request is running returns instead of queuing a second
    /// request.
    /// </summary>
    private readonly SemaphoreSlim extraDataRequestSemaphore = new(1, 1);

    public ManagedComponentBriefViewModel(ComponentBriefDto dto, bool isServerModelComponent = false, PartExtraDataViewModel partExtraDataViewModel = null, Func<Task<PartExtraDataViewModel>> getExtraDataForBriefAsync = null) 
        : base(dto, isServerModelComponent, partExtraDataViewModel)
    {
        this.getExtraDataForBriefAsync = getExtraDataForBriefAsync;
    }

    public override void BeginLoadExtraData()
    {
        if (ExtraData != null || getExtraDataForBriefAsync == null)
        {
            return;
        }
        
        if (extraDataRequestSemaphore.CurrentCount == 0)
        {
            return;
        }

        extraDataRequestSemaphore.Wait();
        var _ = Task.Run(async () =>
        {
            try
            {
                // Checked again inside the task, because an earlier request may have set ExtraData
                // after this call passed the first check.
                if (ExtraData != null)
                {
                    return;
                }

                var extraData = await getExtraDataForBriefAsync().ConfigureAwait(false);

                // ExtraData is assigned on the UI thread because bindings read it. A null result
                // is assigned too, which lets the next call fetch again.
                await Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    ExtraData = extraData;
                    RaisePropertyChanged(nameof(ExtraData));
                });
            }
            finally
            {
                // Released even when the factory throws, so a later call can retry; the exception
                // stays in the discarded task.
                extraDataRequestSemaphore.Release();
            }
        });
    }

    private readonly Func<Task<PartExtraDataViewModel>> getExtraDataForBriefAsync;
}
