using System.Collections.Generic;

namespace Melnotro.Edp.Search.Common.View.Behaviors
{
    /// <summary>
    /// Finds items of a tree by the text typed over it.
    /// </summary>
    public interface IHierarchialSearcher
    {
        IEnumerable<object> GetChildren(object item);

        IEnumerable<object> GetFlatItems(IEnumerable<object> root);

        /// <summary>Whether the item matches the typed text (given in upper case).</summary>
        bool IsMatch(object item, string text);
    }
}
