using System.Windows.Controls;

namespace Melnotro.Edp.PartSearch.Views.Dialogs.Views;

/// <summary>
/// Interaction logic for FeedbackReportView.xaml
/// </summary>
public partial class FeedbackReportView : UserControl
{
    /// <summary>
    /// All behavior comes from the bound FeedBackReportDialogViewModel.
    /// </summary>
    public FeedbackReportView()
    {
        InitializeComponent();
    }
}
