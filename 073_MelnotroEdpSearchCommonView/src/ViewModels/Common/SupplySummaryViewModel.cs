using System;
using System.Threading.Tasks;
using Melnotro.Edp.Search.Common.View.ViewModels.Common.Dto;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Common;

/// <summary>
/// The loader of a part's supply summary (its unit price and stock as the suppliers give them).
/// </summary>
public class SupplySummaryViewModel : LoaderViewModelBase<SupplySummaryDto>
{
    private SupplySummaryDto summary;

    public SupplySummaryViewModel(SupplySummaryDto result) : base(result)
    {
    }

    public SupplySummaryViewModel(Func<Task<SupplySummaryDto>> resultTaskCreator) : base(resultTaskCreator)
    {
    }

    public SupplySummaryDto Summary
    {
        get => summary;
        private set => Set(ref summary, value);
    }

    /// <summary>The loaded summary's unit price (none until it is loaded).</summary>
    public decimal? UnitPrice => Summary?.UnitPrice;

    protected override void OnLoaded(SupplySummaryDto result)
    {
        Summary = result;
        RaisePropertyChanged(nameof(UnitPrice));
        HasResult = result != null;
    }
}
