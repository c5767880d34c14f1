/*
 * Adapter that gives its content a FootprintsCompareViewModel built from two footprint previews
 * once both are set.
 */
using Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews;

namespace Melnotro.Edp.Search.Common.View.Views.Details.Compare
{
    public class FootprintsCompareDataContextAdapter : CompareDataContextAdapterBase<FootprintsPreviewViewModel>
    {
        protected override object GetCompareContext()
        {
            return new FootprintsCompareViewModel(Item1, Item2);
        }
    }
}
