/*
 * Builds the report's net selection from whichever report is currently selected in the full report
 * view model. The selection holds at most one net class, keyed by its id, and is read again on
 * each call. The saved section flags are loaded once, at construction.
 */
using System.Collections.Generic;
using System.Linq;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Repositories;
using global::Infrastructure.Messaging.Interfaces;

namespace SIAnalyzer.UI.ViewModels
{
    public class ReportSettingsViewModel : ReportSettingsBaseViewModel
    {
        private readonly IMessenger messenger;
        private ISIARepository repository;
        private FullReportViewModel fullReportViewModel;

        public ReportSettingsViewModel(IMessenger messenger, ISIARepository repository, FullReportViewModel fullReportViewModel)
        {
            this.messenger = messenger;
            this.repository = repository;

            // Loads the saved flags at once, so the checkboxes show the stored choices as soon as
            // the view model exists.
            ReadSettings(repository, messenger);
            this.fullReportViewModel = fullReportViewModel;
        }

        public override Dictionary<string, IReadOnlyList<INetConstraintsWrapperDataModel>> GetSelectedNetsDictionary()
        {
            var netsDictionary = new Dictionary<string, IReadOnlyList<INetConstraintsWrapperDataModel>>();

            // The type check picks the source. A super net class report takes the nets shown in
            // its single-item collection, while a plain report keeps only nets that have a result.
            // Any other selection, or none, gives an empty dictionary, and Result then reads
            // "PASSED".
            if (fullReportViewModel.SelectedReport is SuperNetClassReportViewModel singleNetClassReport)
            {
                var netClassViewModel = singleNetClassReport.Model;
                var netViewModels = singleNetClassReport.OneItemCollection.Cast<ReportItemViewModel>().Select(x => x.NetworkViewModel.Model).ToList();

                netsDictionary.Add(netClassViewModel.Model.Id, netViewModels);
            }
            else if (fullReportViewModel.SelectedReport is ReportViewModel report)
            {
                var netClassViewModel = report.Model;
                // Cast throws if an item is not a NetworkViewModel.
                var netViewModels = netClassViewModel.Items.Cast<NetworkViewModel>().Where(n => n.HasResult).Select(x => x.Model).ToList();

                netsDictionary.Add(netClassViewModel.Model.Id, netViewModels);
            }
            
            return netsDictionary;
        }

        public override Dictionary<string, string[]> GetCalculatedNetClassValuesDictionary()
        {
            // Returns null, not an empty dictionary, so callers must handle null.
            return null;
        }
    }
}
