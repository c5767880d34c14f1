using System.Windows;
using System.Windows.Controls;
using Melnotro.ActiveBOM.Server.Columns.Core;

namespace Melnotro.ActiveBOM.Server.Common
{
    public class BomGridColumnHeaderTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Returns null for anything that is not a column, which leaves the default header
        /// template.
        /// </summary>
        public DataTemplate TextOnlyTemplate { get; set; }
        public DataTemplate TextWithIconTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Column info as source.
            if (item is IColumn column)
            {
                if (column.ColumnIconSource == null)
                {
                    return TextOnlyTemplate;
                }
                return TextWithIconTemplate;
            }
            // Column summary info is string already.
            // Unbound columns would get null value as item.
            return null;
        }
    }
}
