using System.Collections.Generic;
using Melnotro.Dxp.Classes;
using RT_IntegratedLibrary;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper.Wrappers
{
    /// <summary>
    /// The host's list of found components as a sequence.
    /// </summary>
    internal static class SearchComponentResultListExtensions
    {
        public static IEnumerable<ISearchComponentResult> GetEnumerable(this ISearchComponentResultList list)
        {
            return list.GetEnumerable<ISearchComponentResult>();
        }
    }
}
