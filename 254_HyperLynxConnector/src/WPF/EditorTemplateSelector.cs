/*
 * Chooses per-cell editor templates for a DevExpress grid whose rows are ExpandoObject
 * dictionaries. A row whose Type is not "0" gets the readonlytext resource in every column; a
 * type-"0" row gets it only in the Component column when its IBIS value is null or empty.
 */
using System.Windows;

namespace HyperLynxConnector.WPF;

public class EditorTemplateSelector : System.Windows.Controls.DataTemplateSelector
{
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        DevExpress.Xpf.Grid.GridCellData param = (DevExpress.Xpf.Grid.GridCellData)item;

        var g = param.RowData.Row as System.Dynamic.ExpandoObject;
        var c = (IDictionary<string, Object>?)g;
        if (c != null)
        {
            if (c.ContainsKey("Type"))
            {
                var value = (string)c["Type"];
                if (value != "0")
                    return (DataTemplate)((FrameworkElement)(object)container).FindResource("readonlytext");
                if (((DevExpress.Xpf.Grid.BaseColumn)((DevExpress.Xpf.Grid.GridColumnData)(param)).Column).Name == "Component")
                {
                    var valueComponentHasModel = (string)c["IBIS"];
                    if (string.IsNullOrEmpty(valueComponentHasModel))
                    {
                        return (DataTemplate)((FrameworkElement)(object)container).FindResource("readonlytext");
                    }
                }
            }
        }

        // Null lets the grid use its default editor, which also covers non-Expando rows and rows
        // without a Type key.
        return null;
    }
}
