/*
 * Options for the factory; the flag reaches each range value view model.
 */
namespace Melnotro.Edp.Search.Common.View.ViewModels;

public class FilterGroupViewModelFactoryConfig
{
    public bool LimitRangeExtremums { get; set; }
}
