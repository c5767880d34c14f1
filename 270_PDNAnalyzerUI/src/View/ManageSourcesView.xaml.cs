/*
 * Manages focus inside a sources data grid. On load, focus moves into the view. When a cell gets
 * focus, it enters edit mode and hands focus to the first control inside the cell; if that control
 * is a check box, it is toggled instead. A hyperlink that gets focus passes focus to its enclosing
 * cell.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using CheckBox = System.Windows.Controls.CheckBox;
using Hyperlink = System.Windows.Documents.Hyperlink;

namespace PDNAnalyzer.UI.View;

public partial class ManageSourcesView
{
    public ManageSourcesView()
    {
        InitializeComponent();

        Loaded += OnLoaded;
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
    }

    private void OnDataGridCellGotFocus(object sender, RoutedEventArgs e)
    {
        var dataGrid = (DataGrid)sender;
        var originalSource = e.OriginalSource;

        // check if we got to a new cell
        if (e.OriginalSource?.GetType() == typeof(DataGridCell))
        {
            originalSource = e.OriginalSource;

            // Starts the Edit on the row selected Datagrid using cell
            dataGrid.BeginEdit(e);
        }
        else if (e.OriginalSource is Hyperlink hyperlink)
        {
            var cell = DependencyObjectHelper.FindVisualParent<DataGridCell>(hyperlink.Parent);

            if (cell is null) return;

            cell.Focus();
        }

        // Fallback to allow proper navigation when using Keyboard
        var control = GetFirstChildByType<Control>(originalSource as DataGridCell);
        // For a hyperlink, originalSource is not a DataGridCell, so control is null and nothing
        // below runs.
        if (control is CheckBox checkBox)
        {
            // Pushing the binding at once writes the toggled value, for example true becoming
            // false, to the source immediately.
            checkBox.IsChecked = !checkBox.IsChecked;
            checkBox.GetBindingExpression(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty)?.UpdateSource();
        } 
        else
        {
            control?.Focus();
        }
    }

    /// <summary>
    /// Searches the visual tree depth-first and returns the first descendant of type T in
    /// pre-order, or null when the root is null or nothing matches.
    /// </summary>
    private T GetFirstChildByType<T>(DependencyObject rootProperty) where T : DependencyObject
    {
        if (rootProperty == null) return default;

        for (var i = 0; i < VisualTreeHelper.GetChildrenCount(rootProperty); i++)
        {
            var child = VisualTreeHelper.GetChild(rootProperty, i);

            if (child is T correctlyTyped)
            {
                return correctlyTyped;
            }

            var descendantChild = GetFirstChildByType<T>(child);
            if (descendantChild is not null)
            {
                return descendantChild;
            }
        }

        return null;
    }
}
