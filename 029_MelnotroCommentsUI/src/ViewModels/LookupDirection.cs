using Rt_Comments.Interfaces;

namespace Melnotro.Comments.UI.ViewModels
{
    /// <summary>
    /// Represent lookup direction, used for search in circular threads list
    /// </summary>
    enum LookupDirection
    {
        /// <summary>
        /// Direction for searching a circular thread list, wrapping past either end.
        /// </summary>
        Forward,
        Backward
    }
}
