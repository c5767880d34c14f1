/*
 * Code-behind for the datasheets view. It sends hyperlink navigation to the view model's command
 * when one is set and otherwise opens the URI directly. It also cancels the table's context menu
 * unless export is enabled.
 */
using System.Windows;
using System.Windows.Controls;
using Melnotro.Edp.Search.Common.View.ViewModels.Details;
using Melnotro.SupplyChain.Views.Helpers;

namespace Melnotro.Edp.Search.Common.View.Views;

/// <summary>
/// Provides Datasheets.xaml UI.
/// </summary>
public partial class Datasheets
{
    /// <summary>
    /// Gets the main VM.
    /// </summary>
    public DatasheetsViewModel Model => DataContext as DatasheetsViewModel;

    /// <summary>
    /// Initializes a new instance of the <see cref="Datasheets"/> class.
    /// </summary>
    public Datasheets()
    {

        this.InitializeComponent();
    }

    private void NavigateToDatasheet_OnRequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
    {
        if (Model.NavigateCommand != null)
        {
            // The command receives the absolute URI as a string, not the Uri object.
            Model.NavigateCommand.Execute(e.Uri.AbsoluteUri);
        }
        else
        {
            UriUtils.NavigateUri(e.Uri);
        }

        // Marking the event handled stops it from routing to any further handler.
        e.Handled = true;
    }

    private void GridTableView_OnContextMenuOpening(object sender, ContextMenuEventArgs e)
    {
        // Export state is refreshed first so that Enabled is up to date when it is checked.
        Model?.ExportOperation?.RefreshState();
        if (Model?.ExportOperation?.Enabled != true)
        {
            // Handling the opening event cancels the menu. A null model or export operation also
            // ends up here, because null is not equal to true.
            e.Handled = true;
        }
    }
}
