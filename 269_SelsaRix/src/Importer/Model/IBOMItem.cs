using System.Collections.Generic;

namespace SelsaRix.Importer.Model
{
    /// <summary>
    /// Interface for BOM item
    /// </summary>
    public interface IBOMItem
    {
        string GetSourceId();
        /// <summary>
        /// Children of this item; recurse to reach the whole tree.
        /// </summary>
        IEnumerable<IBOMItem> GetChildItems();
    }
}
