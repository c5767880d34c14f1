/*
 * Code-behind for the dashboard panel, which reports user edits to its view model. After each
 * layout pass, it walks the whole visual tree and attaches change handlers to text boxes, combo
 * boxes and check boxes. A submit, a selection change or a check change on any of these calls
 * OnDashboardDataChanged, except for DataSourceCombo. The view model's Initialize runs when the
 * panel is loaded.
 */
#region Using directives
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.ViewModels;
using TextBox = Melnotro.Controls.Wpf.TextBox;
using ComboBox = System.Windows.Controls.ComboBox;
#endregion

namespace Melnotro.Simulation.Common.DocumentViews.Views;

public partial class SimulationDashboardPanel
{
    public SimulationDashboardPanel(SimulationDashboardViewModel viewModel)
    {
        this.viewModel = viewModel;
        // The DataContext is set before InitializeComponent, so bindings created while loading the
        // XAML resolve against the view model.
        DataContext = viewModel;

        InitializeComponent();

        Loaded += viewModel.Initialize;
        // Layout passes repeat, so the tree is walked many times; this also reaches controls
        // created after the first load.
        LayoutUpdated += OnLayoutUpdated;
    }

    private readonly SimulationDashboardViewModel viewModel;

    private void OnLayoutUpdated(object sender, EventArgs e)
    {
        ProcessChildControls(this);
    }

    private void ProcessChildControls(DependencyObject control)
    {
        if (control == null) return;

        UpdateControlEvents(control);

        //Recursive crawling control tree

        var count = VisualTreeHelper.GetChildrenCount(control);

        for (var i = 0; i < count; i++)
        {
            var child = VisualTreeHelper.GetChild(control, i);
            ProcessChildControls(child);
        }
    }

    private void UpdateControlEvents(DependencyObject control)
    {
        var textBox = control as TextBox;
        if (textBox != null)
        {
            // Removing the handler before adding it keeps exactly one subscription, however many
            // times the same text box is visited.
            textBox.Submit -= OnDataChanged;
            textBox.Submit += OnDataChanged;
            return;
        }

        var combo = control as ComboBox;
        if (combo != null)
        {
            combo.SelectionChanged -= OnDataChanged;
            combo.SelectionChanged += OnDataChanged;
            return;
        }

        var checkBox = control as Melnotro.Controls.Wpf.CheckBox;
        if (checkBox != null)
        {
            checkBox.Checked -= OnDataChanged;
            checkBox.Checked += OnDataChanged;
            checkBox.Unchecked -= OnDataChanged;
            checkBox.Unchecked += OnDataChanged;
        }
    }

    private void OnDataChanged(object sender, RoutedEventArgs e)
    {
        // Selection changes on the data source combo are not reported as data changes.
        if (!Equals(sender, DataSourceCombo))
        {
            viewModel.OnDashboardDataChanged();
        }
    }
}
