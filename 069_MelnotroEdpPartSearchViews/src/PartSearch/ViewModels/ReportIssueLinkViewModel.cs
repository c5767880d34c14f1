/*
 * Provides a lazily created command that opens a feedback dialog for a part and sends the report.
 * The part and the additional-info functions are called each time the command runs, so the dialog
 * receives their current values. If the user confirms the dialog, the report is sent on the thread
 * pool. Execution then resumes on the captured context, so the thank-you or error message box is
 * shown from that context. Any exception from sending, including a failed cast of the part manager
 * to IPartFeedback, is caught and shown together with its full text.
 */
namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels
{
    using System;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using Melnotro.Controls.Wpf;
    using Melnotro.Controls.Wpf.Dialogs;
    using MessageBox = Melnotro.Controls.Wpf.MessageBox;
    using Melnotro.Edp.PartSearch.Views.Dialogs.Views;
    using Melnotro.Edp.SupplyChain.Contracts;
    using Melnotro.Edp.SupplyChain.Contracts.Dto;
    using Melnotro.Edp.SupplyChain.Contracts.PartSearch;

    public class ReportIssueLinkViewModel : ViewModelBase
    {
        private readonly Func<ManufacturerPart> reportingPartFunc;
        private readonly Func<string> reportAdditionalInfoFunc;
        private readonly bool isSearchResults;
        private ICommand sendReportCommand;
        private bool isVisible;

        public ReportIssueLinkViewModel(Func<ManufacturerPart> reportingPartFunc, Func<string> reportAdditionalInfoFunc, bool isSearchResults = default)
        {
            this.reportingPartFunc = reportingPartFunc;
            this.reportAdditionalInfoFunc = reportAdditionalInfoFunc;
            this.isSearchResults = isSearchResults;

            // The link starts visible.
            this.isVisible = true;
        }

        public bool IsVisible
        {
            get => this.isVisible;
            set => this.Set(ref this.isVisible, value);
        }

        public ICommand SendReportCommand
        {
            get
            {
                // Created on first access and cached, so bindings always get the same command
                // instance.
                return this.sendReportCommand ?? (this.sendReportCommand = new AsyncCommand(async () =>
                {
                    var viewModel = new FeedBackReportDialogViewModel(this.reportingPartFunc(), this.reportAdditionalInfoFunc(), this.isSearchResults);
                    if (FeedbackReportDialog.Show(viewModel))
                    {
                        try
                        {
                            await Task.Run(
                                () => ((IPartFeedback)SupplyChainEntry.Instance.PartManager).SendReport(viewModel.GetReportRequest()))
                                .ConfigureAwait(true);
                            MessageBox.Show("Thank you for reporting the data issue. You may receive\nfurther communication in regards to your issue.", "Report an Issue", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.ShowError($"Reporting the issue is unsuccessful.\n{ex}", "Report an Issue");
                        }
                    }
                }));
            }
        }
    }
}
