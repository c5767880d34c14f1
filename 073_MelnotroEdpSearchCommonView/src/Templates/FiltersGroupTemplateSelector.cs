using System.Windows;
using System.Windows.Controls;
using Melnotro.Edp.Search.Common.View.ViewModels;

namespace Melnotro.Edp.Search.Common.View.Templates;

/// <summary>
/// Defines data templates for <see cref="ParameterFiltersViewModel"/>.
/// </summary>
public class FiltersGroupTemplateSelector : DataTemplateSelector
{
    /// <summary>
    /// Data template of a single common filter row.
    /// </summary>
    public DataTemplate CommonRowTemplate { get; set; }
    /// <summary>
    /// Data template for the last filter in a multi-filter scheme which also displays the « Show More || Show Less ».
    /// </summary>
    public DataTemplate LastRowWithShowMoreButtonTemplate { get; set; }

    /// <inheritdoc />
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        if (item == null)
        {
            return null;
        }

        // unwrap parent <ItemsControl>
        ItemsControl tabControl = ItemsControl.ItemsControlFromItemContainer((container as ContentPresenter)!.TemplatedParent);

        // the parent <ItemsControl> has data context of <ParameterFiltersViewModel>
        if (tabControl?.DataContext is not ParameterFiltersViewModel parameterVm)
        {
            // With no ParameterFiltersViewModel as the parent's data context, no template is
            // chosen, so the row uses the default presentation.
            return null;
        }

        // When CanShowMore is false every row, including the last, uses the common template.
        if (!parameterVm.CanShowMore)
        {
            return CommonRowTemplate;
        }

        // the item is the last one in the list
        if (tabControl.Items.IndexOf(item) == (tabControl.Items.Count - 1))
        {
            return LastRowWithShowMoreButtonTemplate;
        }


        return CommonRowTemplate;
    }
}
