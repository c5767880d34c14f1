/*
 * A ColumnViewModel with no members of its own; it passes the field name, optional header and
 * optional async sort callback straight to the base.
 */
using System;
using System.Threading.Tasks;

namespace Melnotro.ProjectDialogs.UI.ViewModels.Common
{
    public class UnboundColumnViewModel : ColumnViewModel
    {
        public UnboundColumnViewModel(string fieldName, string header = null, Func<Task> onSortAsync = null) :
            base(fieldName, header, onSortAsync)
        {
        }
    }
}
