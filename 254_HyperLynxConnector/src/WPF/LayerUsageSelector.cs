/*
 * Makes layer stack grid cells read-only for dielectric rows by returning the container's
 * readonlytext resource; other LayerStackRow rows, and rows of any other type, get null and keep
 * the default editor.
 */
namespace HyperLynxConnector.WPF;

public class LayerUsageSelector : System.Windows.Controls.DataTemplateSelector
{
    public override System.Windows.DataTemplate SelectTemplate(object? item, System.Windows.DependencyObject? container)
    {
        DevExpress.Xpf.Grid.EditGridCellData param = (DevExpress.Xpf.Grid.EditGridCellData)item;
        if (param.RowData.Row is LayerStackRow row)
        {
            if (row.Type == "Dielectric")
                return (System.Windows.DataTemplate)((System.Windows.FrameworkElement)(object)container).FindResource("readonlytext");
        }
        return null;
    }
}
