namespace Melnotro.Edp.Search.Common.View.ViewModels.Common.Dto;

/// <summary>
/// A part's supply summary: its unit price.
/// </summary>
public class SupplySummaryDto
{
    public decimal? UnitPrice { get; set; }
}
