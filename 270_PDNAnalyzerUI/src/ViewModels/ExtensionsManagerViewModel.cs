/*
 * Lets the user view and edit the extensions of a network's power and ground nets. On construction
 * it groups the repository's valid series elements by their (in net, out net) pair into child view
 * models, one collection per net type, and builds a graph for each type rooted at the first power
 * or ground net. Messenger handlers registered at the end of the constructor add or delete child
 * view models, rebuild the affected graph and set a changed flag. SaveChanges writes the
 * collections back through the repository only when that flag is set, and Dispose unregisters the
 * handlers.
 */
using Infrastructure.Messaging.Interfaces;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.UI.Controls.ExtendedNetsGraphControl.ViewModels;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using PDNAnalyzer.UI.Messages;
using PDNAnalyzer.UI.View;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace PDNAnalyzer.UI.ViewModels
{
    public class ExtensionsManagerViewModel : ViewModelBase, IDisposable
    {
        private readonly IPDNARepository repository;
        private readonly IPDNADocument document;
        private readonly INetworkDataModel network;
        private ExtendedNetGraph powerExtendNetsGraph;
        private ExtendedNetGraph groundExtendNetsGraph;
        /// <summary>
        /// Set by WasChanged; while it is false, SaveChanges returns without touching the
        /// repository.
        /// </summary>
        private bool isChanged;

        public ExtensionsManagerViewModel(IPDNADocument document, IPDNARepository repository, INetworkDataModel network, IMessenger messenger)
            : base(messenger)
        {
            this.document = document;
            this.network = network;
            this.repository = repository;

            // FirstOrDefault hands the root view model a null net when the network has no power
            // nets; the same holds for ground below.
            this.PowerNetViewModel = new RootExtendNetViewModel(
                this,
                document,
                this.repository,
                messenger,
                network,
                this.network.PowerNets.FirstOrDefault(),
                ExtendNetType.Power);
            this.GroundNetViewModel = new RootExtendNetViewModel(
                this,
                document,
                this.repository,
                messenger,
                network,
                this.network.GroundNets.FirstOrDefault(),
                ExtendNetType.Ground);
            // The collections must be filled before the graphs are built, because both graph
            // builders enumerate them.
            this.ExtendedPowerNets = new ObservableCollection<ChildExtendNetViewModel>(
                this.GetExtendedNetViewModel(this.network.PowerNets.ToArray(), ExtendNetType.Power));
            this.ExtendedGroundNets = new ObservableCollection<ChildExtendNetViewModel>(
                this.GetExtendedNetViewModel(this.network.GroundNets.ToArray(), ExtendNetType.Ground));
            this.PowerExtendNetsGraph = this.GetPowerExtendNetsGraph();
            this.GroundExtendNetsGraph = this.GetGroundExtendNetsGraph();

            // Handlers are registered only after all collections and graphs exist, so an incoming
            // message always finds them initialised.
            this.Messenger.Register<AddExtendNetMessage>(this, AddExtendNetMessageHandler);
            this.Messenger.Register<DeleteExtendNetMessage>(this, DeleteExtendNetMessageHandler);
            this.Messenger.Register<NetExtensionComponentChangedMessage>(this, OnSeriesComponentChanged);
        }

        /// <summary>
        /// Removes the three registrations made in the constructor, so the messenger stops
        /// delivering these messages to this instance.
        /// </summary>
        public void Dispose()
        {
            this.Messenger.Unregister<AddExtendNetMessage>(this, AddExtendNetMessageHandler);
            this.Messenger.Unregister<DeleteExtendNetMessage>(this, DeleteExtendNetMessageHandler);
            this.Messenger.Unregister<NetExtensionComponentChangedMessage>(this, OnSeriesComponentChanged);
        }

        public ExtendedNetGraph PowerExtendNetsGraph
        {
            get => this.powerExtendNetsGraph;
            set => this.Set(ref this.powerExtendNetsGraph, value);
        }
        public ExtendedNetGraph GroundExtendNetsGraph
        {
            get => this.groundExtendNetsGraph;
            set => this.Set(ref this.groundExtendNetsGraph, value);
        }

        public RootExtendNetViewModel PowerNetViewModel { get; }
        public RootExtendNetViewModel GroundNetViewModel { get; }
        public ObservableCollection<ChildExtendNetViewModel> ExtendedPowerNets { get; }
        public ObservableCollection<ChildExtendNetViewModel> ExtendedGroundNets { get; }
        /// <summary>
        /// Re-queried on every read, so these reflect the network's current first power and ground
        /// nets, and the names are null when there is none.
        /// </summary>
        public INetDataModel? PowerNet => this.network.PowerNets.FirstOrDefault();
        public INetDataModel? GroundNet => this.network.GroundNets.FirstOrDefault();
        public string? PowerNetName => this.PowerNet?.Name;
        public string? GroundNetName => this.GroundNet?.Name;

        internal void WasChanged()
        {
            this.isChanged = true;
        }

        /// <summary>
        /// Returns early when nothing changed. Otherwise it cleans up the network's extensions,
        /// writes every power and then every ground extension from the current collections,
        /// announces the change with two messages, and then marks the document and records the
        /// state.
        /// </summary>
        public void SaveChanges()
        {
            if (!this.isChanged)
            {
                return;
            }

            this.repository.CleanUpNetworkExtensions(this.network);
            this.SaveNetworkExtensions(this.ExtendedPowerNets, ExtendNetType.Power);
            this.SaveNetworkExtensions(this.ExtendedGroundNets, ExtendNetType.Ground);
            this.Messenger.Send(new NetworkExtendedMessage(this, this.network));
            this.Messenger.Send(new NetworkUpdatedMessage(this, this.network));
            this.repository.MarkDocumentAsModifiedIfRequired(this.document);
            this.repository.TrackState("ReferenceExtension");
        }

        /// <summary>
        /// Yields the given extension and every extension reachable downstream, where one extension
        /// follows another when its StartNet equals the other's EndNet. For example, with A→B, B→C
        /// and C→D, starting at A→B yields all three.
        /// </summary>
        private static IEnumerable<ChildExtendNetViewModel> GetChainExtendNets(
            ChildExtendNetViewModel extendNet,
            ChildExtendNetViewModel[] allExtendedNets)
        {
            // The visited set starts with the starting extension, so a cycle leading back to it is
            // not expanded again.
            return GetChainExtendNets(extendNet, allExtendedNets, new HashSet<ChildExtendNetViewModel> { extendNet });
        }

        private static IEnumerable<ChildExtendNetViewModel> GetChainExtendNets(
            ChildExtendNetViewModel extendNet,
            ChildExtendNetViewModel[] allExtendedNets,
            HashSet<ChildExtendNetViewModel> visited)
        {
            yield return extendNet;

            // The extension itself is excluded, so one whose start equals its end does not match
            // itself.
            var chainNets = allExtendedNets
                .Where(extendedNet => !extendedNet.Equals(extendNet) && extendedNet.StartNet.Equals(extendNet.EndNet));

            foreach (var chainExtendNet in chainNets)
            {
                // An extension is yielded before the visited check, so one reached along two
                // paths, or through a cycle, can appear more than once. For A→B and B→A, starting
                // at A→B yields A→B, B→A, B→A, A→B.
                yield return chainExtendNet;

                // Add returns false for an already expanded extension; skipping recursion here is
                // what ends cycles.
                if (!visited.Add(chainExtendNet))
                {
                    continue;
                }

                foreach (var innerExtendNet in GetChainExtendNets(chainExtendNet, allExtendedNets, visited))
                {
                    yield return innerExtendNet;
                }
            }
        }

        /// <summary>
        /// Works in two passes. It first groups the valid series elements whose out net is one of
        /// netsDataModels by their (in, out) net pair, then yields one child view model per pair.
        /// For example, R1 and R2 both running from N1 to VCC become one child with two components.
        /// The method is lazy, so the repository is queried when the result is enumerated.
        /// </summary>
        private IEnumerable<ChildExtendNetViewModel> GetExtendedNetViewModel(
            INetDataModel[] netsDataModels,
            ExtendNetType extendNetType)
        {
            Dictionary<NetPair, List<ISeriesElementDataModel>> connectionCache = new();
            foreach (ISeriesElementDataModel seriesElement in this.repository.GetSeriesElementModels(this.network))
            {
                if (!seriesElement.IsValid || !netsDataModels.Contains(seriesElement.OutTerminal.Net))
                {
                    continue;
                }

                var netPair = new NetPair(seriesElement.InTerminal.Net, seriesElement.OutTerminal.Net);
                // A new list is created the first time a pair is seen; later elements with the
                // same pair are appended to it.
                if (!connectionCache.TryGetValue(netPair, out var seriesElements))
                {
                    seriesElements = new List<ISeriesElementDataModel>();
                    connectionCache.Add(netPair, seriesElements);
                }

                seriesElements.Add(seriesElement);
            }

            foreach (var extendNetPair in connectionCache)
            {
                var netPair = extendNetPair.Key;
                var seriesElements = extendNetPair.Value;
                var extendNetViewModel = new ChildExtendNetViewModel(
                    this,
                    seriesElements.Select(e => e.Component).ToArray(),
                    netPair.InNet,
                    netPair.OutNet,
                    this.network,
                    extendNetType,
                    this.document,
                    this.repository,
                    this.Messenger);

                foreach (var seriesElement in seriesElements)
                {
                    // Each row is matched to its stored element by designator and loaded with the
                    // saved resistance, voltage and max current. With duplicate designators, the
                    // first matching row receives each element's values.
                    extendNetViewModel.SeriesComponents
                        .Where(v => v.ComponentName == seriesElement.Component.Designator)
                        .FirstOrDefault()
                        .InitializeValues(
                            seriesElement.Resistance,
                            seriesElement.Voltage,
                            seriesElement.MaxCurrentCriteria);
                }

                yield return extendNetViewModel;
            }
        }

        /// <summary>
        /// Graph nodes are keyed by net name. The root node gets its own RootExtendNetViewModel
        /// rather than PowerNetViewModel. Each extension adds an edge from its start name to its
        /// end name and a node at its end name.
        /// </summary>
        private ExtendedNetGraph GetPowerExtendNetsGraph()
        {
            var graph = new ExtendedNetGraph();

            if (this.PowerNet != null)
            {
                graph.AddNode(
                    this.PowerNet.Name,
                    new RootExtendNetViewModel(this, document, this.repository, this.Messenger, this.network, this.PowerNet, ExtendNetType.Power));
            }

            foreach (var extendedNet in this.ExtendedPowerNets)
            {
                graph.AddNetEdge(extendedNet.StartNetName, extendedNet.EndNetName, new NetConnectionData());
                graph.AddNode(extendedNet.EndNetName, extendedNet);
            }

            return graph;
        }

        /// <summary>
        /// Mirrors GetPowerExtendNetsGraph for the ground net and ExtendedGroundNets.
        /// </summary>
        private ExtendedNetGraph GetGroundExtendNetsGraph()
        {
            var graph = new ExtendedNetGraph();

            if (this.GroundNet != null)
            {
                graph.AddNode(
                    this.GroundNet.Name,
                    new RootExtendNetViewModel(this, document, this.repository, this.Messenger, this.network, this.GroundNet, ExtendNetType.Ground));
            }

            foreach (var extendedNet in this.ExtendedGroundNets)
            {
                graph.AddNetEdge(extendedNet.StartNetName, extendedNet.EndNetName, new NetConnectionData());
                graph.AddNode(extendedNet.EndNetName, extendedNet);
            }

            return graph;
        }

        /// <summary>
        /// Replaces the whole graph with a freshly built one rather than editing it. Any type other
        /// than Power or Ground changes nothing.
        /// </summary>
        public void UpdateExtendNetsGraph(ExtendNetType netType)
        {
            switch (netType)
            {
                case ExtendNetType.Power:
                    this.PowerExtendNetsGraph = this.GetPowerExtendNetsGraph();
                    break;
                case ExtendNetType.Ground:
                    this.GroundExtendNetsGraph = this.GetGroundExtendNetsGraph();
                    break;
            }
        }

        /// <summary>
        /// The view model goes into the collection that matches its Type. WasChanged runs even when
        /// the type matches neither case.
        /// </summary>
        private void AddExtendNetMessageHandler(AddExtendNetMessage message)
        {
            var extendNetViewModel = message.ExtendNetViewModel;
            switch (extendNetViewModel.Type)
            {
                case ExtendNetType.Power:
                    this.ExtendedPowerNets.Add(extendNetViewModel);
                    this.UpdateExtendNetsGraph(ExtendNetType.Power);
                    break;
                case ExtendNetType.Ground:
                    this.ExtendedGroundNets.Add(extendNetViewModel);
                    this.UpdateExtendNetsGraph(ExtendNetType.Ground);
                    break;
            }

            this.WasChanged();
        }

        /// <summary>
        /// Asks for confirmation in a modal dialog naming the end net. A null or false result
        /// counts as cancel and leaves everything unchanged.
        /// </summary>
        private void DeleteExtendNetMessageHandler(DeleteExtendNetMessage message)
        {
            var extendNetViewModel = message.ExtendNetViewModel;
            var dialog = new DeleteExtendNetWindow(extendNetViewModel.EndNetName, message.OwnerWindow);
            var result = dialog.ShowDialog();
            if (result.GetValueOrDefault())
            {
                switch (extendNetViewModel.Type)
                {
                    case ExtendNetType.Power:
                        // Both the collection and the chain are copied to arrays first, so the
                        // loop does not enumerate the collection it is removing from. Repeated
                        // chain entries are harmless, because removing an absent item does
                        // nothing.
                        foreach (var extendedNet in GetChainExtendNets(extendNetViewModel, this.ExtendedPowerNets.ToArray()).ToArray())
                        {
                            this.ExtendedPowerNets.Remove(extendedNet);
                        }
                        this.UpdateExtendNetsGraph(ExtendNetType.Power);

                        break;
                    case ExtendNetType.Ground:
                        // The chain is built from an array copy of the collection, so removing
                        // items during the lazy enumeration does not disturb it.
                        foreach (var extendedNet in GetChainExtendNets(extendNetViewModel, this.ExtendedGroundNets.ToArray()))
                        {
                            this.ExtendedGroundNets.Remove(extendedNet);
                        }
                        this.UpdateExtendNetsGraph(ExtendNetType.Ground);

                        break;
                }

                this.WasChanged();
            }
        }

        /// <summary>
        /// A component change only marks the state dirty; the graphs are left as they are.
        /// </summary>
        private void OnSeriesComponentChanged(NetExtensionComponentChangedMessage message)
        {
            this.WasChanged();
        }

        /// <summary>
        /// For each extension, the repository creates series elements from the selected component
        /// models in row order. Returned element i is then updated with row i's values converted to
        /// ohms, volts and amperes. The returned array therefore has to follow the row order and
        /// hold at least one element per row.
        /// </summary>
        private void SaveNetworkExtensions(IEnumerable<ChildExtendNetViewModel> extendNets, ExtendNetType type)
        {
            foreach (var extendNet in extendNets)
            {
                var selectedComponents = extendNet.SeriesComponents.Select(v => v.CurrentComponent.Model).ToArray();
                var seriesElements = this.repository.SaveNetworkExtensions(this.network, extendNet.StartNet, extendNet.EndNet, selectedComponents, type);
                for (var i = 0; i < extendNet.SeriesComponents.Count; i++)
                {
                    var serieElementModel = extendNet.SeriesComponents[i];
                    this.repository.UpdateSeriesElement(
                        seriesElements[i],
                        serieElementModel.Resistance.ConvertTo(Melnotro.Data.Dimensional.ElectricResistanceUnit.Ohm).Value,
                        serieElementModel.VoltageDrop.ConvertTo(Melnotro.Data.Dimensional.ElectricVoltageUnit.Volt).Value,
                        serieElementModel.MaxCurrentCriteria.ConvertTo(Melnotro.Data.Dimensional.ElectricCurrentUnit.Ampere).Value);
                }
            }
        }

        /// <summary>
        /// Dictionary key for grouping. Default struct equality compares both nets, so the pairs
        /// (A, B) and (B, A) are different keys.
        /// </summary>
        private struct NetPair
        {
            public NetPair(INetDataModel inNet, INetDataModel outNet)
            {
                InNet = inNet;
                OutNet = outNet;
            }

            public INetDataModel InNet { set; get; }
            public INetDataModel OutNet { set; get; }
        }
    }
}
