/*
 * Shows a FeedbackReportView bound to the given model in a "Report an Issue" dialog through
 * DialogContentPresenter. It passes a callback that reads IsReportReady and returns the
 * presenter's bool result.
 */
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Controls.Wpf.Extensions;
using Melnotro.Edp.PartSearch.Views.Dialogs.Views;

namespace Melnotro.Edp.PartSearch.Views.Dialogs.Views;

public static class FeedbackReportDialog
{
    public static bool Show(FeedBackReportDialogViewModel viewModel)
    {
        var view = new FeedbackReportView
        {
            DataContext = viewModel
        };

        return DialogContentPresenter.Show(view, "Report an Issue", null, 370, 400, false, null,
            () => viewModel.IsReportReady, false, "Report", null, true);
    }
}
