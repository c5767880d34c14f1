/*
 * Contract for tree items that track their own selection and decide whether a range from one item
 * to another can be selected, and which objects it covers.
 */
using System.Collections.Generic;

namespace MultiBoardAssembly.DocumentPanel.Common
{
    public interface IMultiselectTreeViewItem
    {
        bool IsSelected { get; set; }

        bool CanSelectRange(IMultiselectTreeViewItem from, IMultiselectTreeViewItem to);

        IEnumerable<object> GetSelectRange(IMultiselectTreeViewItem from, IMultiselectTreeViewItem to);
    }
}
