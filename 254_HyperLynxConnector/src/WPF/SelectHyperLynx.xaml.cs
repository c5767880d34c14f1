/*
 * Shows the strings given to the constructor in a list box once the window has loaded; the select
 * action stores the chosen entry in Path and closes with DialogResult true, so ShowDialog returns
 * true.
 */
namespace HyperLynxConnector.WPF;

public partial class SelectHyperLynx : Melnotro.Controls.Wpf.Window
{
    public string? Path { get; set; }
    private readonly List<string> _bswexe_array = new List<string>();

    public SelectHyperLynx(List<string> bswexe_array)
    {
        InitializeComponent();

        _bswexe_array = bswexe_array;
    }

    private void SelectHyperLynx_OnLoaded(object sender, System.Windows.RoutedEventArgs? e)
    {
        foreach (var item in _bswexe_array)
            list.Items.Add(item);
    }

    private void SelectVersionClick(object sender, System.Windows.RoutedEventArgs e)
    {
        // If nothing is selected, SelectedItem is null, so Path is set to null but the dialog
        // still closes with true.
        Path = (string)list.SelectedItem!;
        DialogResult = true;
        Close();
    }
}
