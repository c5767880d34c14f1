/*
 * Pairs a property name, fixed after construction, with a sort direction that starts as ascending
 * and can be changed later.
 */
using System.Windows.Forms;

namespace SchLibGenerationTool.Controls.Grids
{
    public class SortInfo
    {
        public SortInfo(string propertyName)
        {
            this.PropertyName = propertyName;
            this.Order = SortOrder.Ascending;
        }

        public string PropertyName { get; private set; }
        public SortOrder Order { get; set; }
    }
}
