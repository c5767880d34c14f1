using System.Collections.Generic;
using Melnotro.Edp.Search.Common.View.ViewModels.Parameters;

namespace Melnotro.Edp.PartSearch.Views
{
    /// <summary>
    /// Hands out the parameters of what is selected (a supplier link), to be shown beside it.
    /// </summary>
    public interface IParameterSetProvider
    {
        IReadOnlyCollection<ParameterViewModel> GetParameters();
    }
}
