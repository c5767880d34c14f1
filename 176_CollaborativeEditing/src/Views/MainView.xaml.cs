/*
 * WPF control that uses the given main view model as its data context and takes keyboard focus the
 * first time it loads.
 */
using System.Windows;
using System.Windows.Controls;
using CollaborativeEditing.Interfaces.ViewModels;

namespace CollaborativeEditing.Views;

/// <summary>
/// Interaction logic for MainView.xaml.
/// </summary>
public partial class MainView : UserControl
{
    public MainView(IMainViewModel viewModel)
    {
        InitializeComponent();

        DataContext = viewModel;

        Loaded += OnLoaded;
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Detaching the handler before focusing means a later reload of the control does not take
        // focus again.
        Loaded -= OnLoaded;
        Focus();
    }
}
