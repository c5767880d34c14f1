/*
 * Code-behind for a dialog whose DataContext is expected to be an ElementPropertyDialogViewModel.
 * OK and Cancel set DialogResult and close the window, which in WPF works only when the window was
 * opened with ShowDialog.
 */
using Melnotro.Controls.Wpf;
using PDNA.DataModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PDNAnalyzer.WPF.Dialogs;

/// <summary>
/// Interaction logic for ElementPropertyDialog.xaml
/// </summary>
public partial class ElementPropertyDialog : Melnotro.Controls.Wpf.Window
{
    public ElementPropertyDialog()
    {
        InitializeComponent();
    }
    private void DeviceTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {

    }
    private void GroupBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
    }
    /// <summary>
    /// Returns the DataContext as the view model, or throws a plain Exception when it is null or of
    /// another type, so callers never receive null.
    /// </summary>
    public ElementPropertyDialogViewModel GetViewModel()
    {
        if (DataContext != null && DataContext is ElementPropertyDialogViewModel)
        {
            return (ElementPropertyDialogViewModel)DataContext;
        }
        throw new Exception("No view model in data context");
    }
    private void NetComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Throws if the DataContext is not yet the view model.
        ElementPropertyDialogViewModel viewModel = GetViewModel();
        // Marking the event handled stops the routed SelectionChanged from bubbling further up the
        // element tree.
        e.Handled = true;
    }
    private void OKButton_Click(object sender, RoutedEventArgs e)
    {
        DialogResult = true;
        this.Close();
    }
    private void CancelButton_Click(object sender, RoutedEventArgs e)
    {
        DialogResult = false;
        this.Close();
    }
}
