/*
 * Adapter that gives its content a SymbolsCompareViewModel built from two symbol previews once
 * both are set.
 */
using Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews;

namespace Melnotro.Edp.Search.Common.View.Views.Details.Compare
{
    public class SymbolsCompareDataContextAdapter : CompareDataContextAdapterBase<SymbolPreviewViewModel>
    {
        protected override object GetCompareContext()
        {
            return new SymbolsCompareViewModel(Item1, Item2);
        }
    }
}
