/*
 * Adapter that compares the Parameters of two parameter view models through
 * ParametersCompareViewModel once both are set.
 */
using Melnotro.Edp.Search.Common.View.ViewModels.Parameters;

namespace Melnotro.Edp.Search.Common.View.Views.Details.Compare
{
    public class ParametersCompareDataContextAdapter : CompareDataContextAdapterBase<ParametersViewModel>
    {
        protected override object GetCompareContext()
        {
            return new ParametersCompareViewModel(Item1.Parameters, Item2.Parameters);
        }
    }
}
