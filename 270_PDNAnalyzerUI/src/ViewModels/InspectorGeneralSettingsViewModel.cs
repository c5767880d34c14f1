/*
 * Keeps three observable lists for the inspector page and refills them from the repository:
 * violations on the chosen nets, probes of the chosen network, and screenshots of the network and
 * its probes. SetData is the main entry: it records the network, rebuilds violations from the
 * nets, then clears probes and screenshots and refills them only for a non-null network.
 * UpdateViolationsList can also be called alone when only the chosen nets change. ClearData
 * empties everything, and ChangeUnits asks each violation and probe item to redisplay its values.
 */
using System.Windows.Input;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Controls.Wpf;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using PDNAnalyzer.UI.ViewModels.ViewModelItems;

namespace PDNAnalyzer.UI.ViewModels
{
    /// <summary>
    /// The inspector's general page for the network chosen in its tree: the violations found on its
    /// nets, its probes and the screenshots taken of it and its probes.
    /// </summary>
    public class InspectorGeneralSettingsViewModel : ViewModelBase
    {
        private readonly PdnInspectorViewModel parentViewModel;
        private readonly IPDNADocument document;
        private readonly IPDNARepository repository;
        private readonly ICommandProxyManager commandProxy;
        private INetworkDataModel network;

        public InspectorGeneralSettingsViewModel(
            PdnInspectorViewModel parentViewModel,
            IPDNADocument document,
            IPDNARepository repository,
            ICommandProxyManager commandProxy,
            IMessenger messenger)
            : base(messenger)
        {
            this.parentViewModel = parentViewModel;
            this.document = document;
            this.repository = repository;
            this.commandProxy = commandProxy;
        }

        public ObservableCollectionEx<ViolationItemViewModel> Violations { get; } = new ObservableCollectionEx<ViolationItemViewModel>();

        public ObservableCollectionEx<ProbeItemViewModel> Probes { get; } = new ObservableCollectionEx<ProbeItemViewModel>();

        public ObservableCollectionEx<ScreenshotViewModel> Screenshots { get; } = new ObservableCollectionEx<ScreenshotViewModel>();

        /// <summary>Shows the page for a network and the nets chosen of it.</summary>
        public void SetData(INetworkDataModel network, INetDataModel[] nets)
        {
            this.network = network;
            // Violations depend only on the nets, so they are rebuilt even when the network is
            // null.
            UpdateViolationsList(nets);

            Probes.Clear();
            Screenshots.Clear();
            if (network == null)
            {
                return;
            }

            Probes.AddRange(repository.GetAvailableProbes(network).Select(probe => new ProbeItemViewModel(probe, repository)));
            // Network screenshots come first, followed by the probes' screenshots.
            Screenshots.AddRange(repository.GetScreenshotsForNetwork(network)
                .Concat(repository.GetScreenshotsForProbes(network))
                .Select(image => new ScreenshotViewModel(image)));
        }

        /// <summary>Lists the violations found on the nets (none without nets).</summary>
        public void UpdateViolationsList(INetDataModel[] nets)
        {
            Violations.Clear();
            // Null entries are dropped; for example [null, netA] queries only netA, while [null]
            // or an empty array leaves the list empty without a repository call.
            var targetNets = nets?.Where(net => net != null).ToArray();
            if (targetNets == null || targetNets.Length == 0)
            {
                return;
            }

            Violations.AddRange(repository.GetViolationsForNets(document, targetNets)
                .Select(violation => new ViolationItemViewModel(repository, violation)));
        }

        public void ClearData()
        {
            network = null;
            Violations.Clear();
            Probes.Clear();
            Screenshots.Clear();
        }

        /// <summary>Shows the values again in the board's unit system.</summary>
        public void ChangeUnits()
        {
            // Screenshots carry no units, so only violations and probes are updated.
            foreach (var violation in Violations)
            {
                violation.ChangeUnits();
            }

            foreach (var probe in Probes)
            {
                probe.ChangeUnits();
            }
        }
    }
}
