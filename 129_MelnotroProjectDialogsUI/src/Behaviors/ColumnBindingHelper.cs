/*
 * Attached Path property that rebuilds a DevExpress GridColumn's Binding from a path string
 * whenever the path is set; setting it to null removes the binding.
 */
using System.Windows;
using DevExpress.Xpf.Grid;
using System.Windows.Data;

namespace Melnotro.ProjectDialogs.UI.Behaviors;

public class ColumnBindingHelper
{
    public static readonly DependencyProperty PathProperty = 
        DependencyProperty.RegisterAttached("Path", typeof(string), typeof(ColumnBindingHelper), new UIPropertyMetadata(null, OnPathChanged));

    public static string GetPath(DependencyObject target)
    {
        return (string)target.GetValue(PathProperty);
    }

    public static void SetPath(DependencyObject target, string value)
    {
        target.SetValue(PathProperty, value);
    }

    private static void OnPathChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
    {
        // The target must be a GridColumn; attaching Path to any other object fails at this cast.
        var column = (GridColumn)o;
        var pathValue = (string)e.NewValue;

        if(pathValue == null)
        {
            column.Binding = null;
        }
        else
        {
            // A PriorityBinding with one inner binding is used for its FallbackValue: when the
            // path cannot be resolved on a row, the cell shows an empty string.
            column.Binding = new PriorityBinding()
            {
                FallbackValue = string.Empty, 
                Bindings =
                {
                    new Binding(pathValue)
                }
            };
        }
    }
}
