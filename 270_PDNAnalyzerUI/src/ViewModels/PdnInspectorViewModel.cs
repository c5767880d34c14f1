/*
 * Builds a filterable two-level tree of networks and their nets for an inspector panel, drives
 * heatmap display through the repository, and keeps the panel's visibility flags in step with
 * analysis state. Messenger notifications for structure changes, geometry sync, file opening,
 * analysis start and finish, unit changes and simulation text lead to UpdateNetworks or ClearData.
 * UpdateNetworks rebuilds NetworkNetTreeView from the document's networks that have simulation
 * results, then restores the selection. Setting SelectedNetworkTreeItem pushes the chosen network
 * and nets to the repository and to the two child settings view models. targetNetwork and
 * targetNets remember the last pushed selection so that choosing the same thing again does no
 * work, and Dispose unregisters handlers and detaches the search filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Infrastructure.Messaging.Interfaces;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using PDNAnalyzer.UI.Messages;
using PDNAnalyzer.UI.ViewModels.ViewModelItems;

namespace PDNAnalyzer.UI.ViewModels;

public sealed class PdnInspectorViewModel : ViewModelBase, IDisposable
{
	#region Fields

	private readonly IPDNADocument document;
	private readonly IPDNARepository repository;
	private readonly ICommandProxyManager commandProxy;
	private readonly IDispatcherService dispatcherService;
	/// <summary>
	/// Starts as true, so whenever the document reports violations the tree shows only nets that
	/// have violations.
	/// </summary>
	private bool showOnlyNetsWithViolations = true;
	private bool showHeatmap;
	private NetworkNetTreeItemViewModel selectedNetworkTreeItem;
	private bool isEmptyData;
	/// <summary>
	/// Last network pushed to the repository; while it is null, UpdateNetworks clears the panel
	/// unless a network is passed in.
	/// </summary>
	private INetworkDataModel targetNetwork;
	/// <summary>
	/// Last nets pushed with targetNetwork, compared by UpdateTargetNetwork to skip repeated
	/// updates.
	/// </summary>
	private INetDataModel[] targetNets;
	/// <summary>
	/// Replaced by a new ListCollectionView on every tree rebuild, with SearchNetFilter attached.
	/// </summary>
	private ICollectionView networkNetTreeView;
	private string searchNetText;
	private bool isDropNetworksDownOpen;
	private bool isAnalyzeRunning;
	private string simulationMessage;
	private ICommand openPdnAnalyzerCommand;
	private ICommand cancelAnalyzeCommand;

	#endregion

	#region Constructors

	public PdnInspectorViewModel(IPDNADocument document,
		IPDNARepository repository,
		ICommandProxyManager commandProxy,
		IDispatcherService dispatcherService,
		IMessenger messenger) : base(messenger)
	{
		this.document = document;
		this.repository = repository;
		this.commandProxy = commandProxy;
		this.dispatcherService = dispatcherService;

		HeatmapSettingsViewModel = new HeatmapSettingsViewModel(this, document, repository, messenger);
		GeneralSettingsViewModel = new InspectorGeneralSettingsViewModel(this, document, repository, commandProxy, messenger);

		RegisterMessages();
	}

	#endregion

	#region Methods

	public void Dispose()
	{
		UnregisterMessages();
		if (NetworkNetTreeView is not null)
		{
			NetworkNetTreeView.Filter -= SearchNetFilter;
		}

		HeatmapSettingsViewModel?.Dispose();
	}

	#endregion

	#region Serviceable methods

	/// <summary>
	/// Depth-first search by exact ordinal header match; a parent is tested before its children and
	/// the first match in tree order wins. For example, a node "VCC" whose first child is also
	/// "VCC" returns the node itself.
	/// </summary>
	private static NetworkNetTreeItemViewModel FindItemByName(IEnumerable<NetworkNetTreeItemViewModel> items, string itemName)
	{
		foreach (NetworkNetTreeItemViewModel item in items)
		{
			if (itemName.Equals(item.Header, StringComparison.Ordinal))
			{
				return item;
			}

			if (item.HasChildren)
			{
				var subItem = FindItemByName(item.Children, itemName);
				if (subItem is not null)
				{
					return subItem;
				}
			}
		}

		return null;
	}

	#endregion

	#region Messages Handlers

	/// <summary>
	/// HasViolations reads the document directly, so bindings are told to re-read it before the
	/// tree is rebuilt.
	/// </summary>
	private void NetworksStructureChangedHandler(NetworksStructureChangedMessage message)
	{
		RaisePropertyChanged(nameof(HasViolations));
		UpdateNetworks();
	}

	private void OutdatedGeometrySynchronizedHandler(OutdatedGeometrySynchronizedMessage message)
	{
		UpdateNetworks();
	}

	private void OpenedPdnaFileHandler(OpenedPdnaFileMessage message)
	{
		ClearData();
	}

	private void AnalyzeStartHandler(AnalyzeStartMessage message)
	{
		IsAnalyzeRunning = true;
	}

	private void AnalyzeFinishHandler(AnalyzeFinishMessage message)
	{
		// Clearing the running flag first recomputes the empty state from the current tree, then
		// the rebuild may change the selection and thus targetNets, which is what the violations
		// list receives.
		IsAnalyzeRunning = false;
		RaisePropertyChanged(nameof(HasViolations));
		UpdateNetworks();
		GeneralSettingsViewModel.UpdateViolationsList(targetNets);
	}

	private void OnUnitSystemChanged(UnitSystemChangedMessage message)
	{
		HeatmapSettingsViewModel?.ChangeUnits();
		GeneralSettingsViewModel?.ChangeUnits();
	}

	#endregion

	#region Properties

	public bool HasViolations => document.SimulationResults.HasViolations;

	public bool ShowOnlyNetsWithViolations
	{
		get => showOnlyNetsWithViolations;
		set
		{
			if (Set(ref showOnlyNetsWithViolations, value))
			{
				UpdateNetworks();
			}
		}
	}

	public bool ShowHeatmap
	{
		get => showHeatmap;
		set
		{
			if (Set(ref showHeatmap, value))
			{
				SwitchShowHeatmap(value);
			}
		}
	}

	public bool IsDropNetworksDownOpen
	{
		get => isDropNetworksDownOpen;
		set
		{
			if (Set(ref isDropNetworksDownOpen, value))
			{
				if (!value)
				{
					// Clearing the search text on close is queued at background priority, so it
					// runs after pending higher-priority dispatcher work.
					dispatcherService.RunAsync(() => { SearchNetText = null; }, DispatcherPriority.Background);
				}
			}
		}
	}

	public string SearchNetText
	{
		get => searchNetText;
		set
		{
			if (Set(ref searchNetText, value))
			{
				// Refresh re-runs SearchNetFilter over the top-level items.
				NetworkNetTreeView?.Refresh();
			}
		}
	}

	public ICollectionView NetworkNetTreeView
	{
		get => networkNetTreeView;
		set
		{
			Set(ref networkNetTreeView, value);
			// The empty state is recomputed on every assignment, even when the view is unchanged.
			UpdateIsEmptyState();
		}
	}

	public NetworkNetTreeItemViewModel SelectedNetworkTreeItem
	{
		get => selectedNetworkTreeItem;
		set
		{
			if (Set(ref selectedNetworkTreeItem, value))
			{
				SetCurrentNetwork(value);
			}

			// Search text is cleared on every assignment, including when the same item is set
			// again.
			SearchNetText = null;
		}
	}

	public bool IsVisiblePdnaPanel => !IsEmptyData && !IsAnalyzeRunning;

	public bool IsEmptyData
	{
		get => isEmptyData;
		set
		{
			Set(ref isEmptyData, value);
			RaisePropertyChanged(nameof(IsVisiblePdnaPanel));
		}
	}

	public bool IsAnalyzeRunning
	{
		get => isAnalyzeRunning;
		set
		{
			// Starting an analysis forces IsEmptyData to false, and ending it recomputes the flag
			// from the current tree.
			Set(ref isAnalyzeRunning, value);
			if (value)
			{
				IsEmptyData = false;
			}
			else
			{
				UpdateIsEmptyState();
			}

			RaisePropertyChanged(nameof(IsVisiblePdnaPanel));
		}
	}

	public string SimulationMessage
	{
		get => simulationMessage;
		set => Set(ref simulationMessage, value);
	}

	public HeatmapSettingsViewModel HeatmapSettingsViewModel { get; set; }

	public InspectorGeneralSettingsViewModel GeneralSettingsViewModel { get; set; }

	#endregion

	#region Publik Methods

	public void SetDataAndShowHeatmap(INetworkDataModel network)
	{
		SetData(network);
		ShowHeatmap = true;
		repository.NavigateToPcb();
	}

	public void SetData(INetworkDataModel network)
	{
		// The field is cleared without going through the setter, so the repository is not touched
		// and UpdateNetworks has no old header to restore and chooses from network instead.
		selectedNetworkTreeItem = null;
		UpdateNetworks(network);
	}

	public void ChangeMeasurementSystem()
	{
		repository.SwitchUnitsSystem();
		Messenger.Send(new UnitSystemChangedMessage(this));
	}

	#endregion

	#region Commands

	public ICommand OpenPdnAnalyzerCommand
	{
		get { return openPdnAnalyzerCommand ??= new SimpleCommand(OpenPdnAnalyzer); }
	}

	public ICommand CancelAnalyzeCommand
	{
		get { return cancelAnalyzeCommand ??= new SimpleCommand(CancelAnalyze); }
	}

	#endregion

	#region Serviceable methods

	private void ClearData()
	{
		ShowHeatmap = false;
		NetworkNetTreeView = null;
		GeneralSettingsViewModel?.ClearData();
	}

	private void OpenPdnAnalyzer()
	{
		repository.NavigateToPdnAnalyzer(document);
	}

	private void SetCurrentNetwork(NetworkNetTreeItemViewModel value)
	{
		if (value == null)
		{
			repository.HideHeatMap(document);
			return;
		}

		// The wait cursor is reset in finally, so it is restored even if a lookup throws.
		Mouse.OverrideCursor = Cursors.Wait;
		try
		{
			var network = GetSelectedNetwork(value);
			// A net item yields a one-element array holding the power or ground net with that
			// exact name, or null if none matches; a network node yields only its power nets. For
			// a network with power nets VCC and VCC_A and ground GND, selecting GND gives [GND]
			// and selecting the node gives [VCC, VCC_A].
			var nets = value.IsNetItem ? new[] { network?.PowerNets.Concat(network.GroundNets).FirstOrDefault(net => net.Name.Equals(value.Header)) } : network?.PowerNets.ToArray();
			// The repository and child view models are updated only when the network or nets
			// differ from the last ones pushed.
			if (UpdateTargetNetwork(network, nets))
			{
				repository.SetCurrentNetsDataModel(document.VisualisationSettings, nets);
				HeatmapSettingsViewModel?.UpdateData();
				GeneralSettingsViewModel?.SetData(network, nets);
				repository.UpdateHeatMapView(document);
			}
		}
		finally
		{
			Mouse.OverrideCursor = null;
		}
	}

	private INetworkDataModel GetSelectedNetwork(NetworkNetTreeItemViewModel value)
	{
		if (value is null)
		{
			return null;
		}

		// A net item's network is its parent's header. A top-level item's header is matched against
		// the network's first power net name, which names the network node in the tree.
		var networkName = value.IsNetItem ? value.Parent.Header : value.Header;
		return document.Networks.FirstOrDefault(network => string.Equals(network.PowerNets.FirstOrDefault()?.Name, networkName, StringComparison.Ordinal));
	}

	public bool UpdateTargetNetwork(INetworkDataModel network, INetDataModel[] nets)
	{
		// Network Ids compare by ordinal, and two null Ids count as equal; nets match when both
		// are the same reference, including both null, or are equal element by element.
		if (string.Equals(targetNetwork?.Id, network?.Id, StringComparison.Ordinal)
			&& (nets == targetNets || (nets is not null && targetNets is not null && nets.SequenceEqual(targetNets))))
		{
			return false;
		}

		targetNetwork = network;
		targetNets = nets;
		return true;
	}

	private void UpdateNetworks(INetworkDataModel selectedNetwork = null)
	{
		// The panel is cleared when nothing was ever targeted and no network is given, when the
		// document has no simulation results, or when every network has missing nets, which also
		// holds for an empty network list.
		if ((targetNetwork == null && selectedNetwork == null)
			|| !document.HasSimulationResults() || document.Networks.All(network => network.HasMissingNets()))
		{
			ClearData();
			return;
		}

		// Only the header is kept because the rebuild creates new item objects, so the old item
		// cannot be found in the new tree.
		var selectedItemHeader = SelectedNetworkTreeItem?.Header;

		UpdateNetworksTree();

		var networkNetTreeItems = (NetworkNetTreeView.SourceCollection as IEnumerable<NetworkNetTreeItemViewModel>)?.ToArray();
		if (networkNetTreeItems is null)
		{
			return;
		}

		// A rebuilt item is a new object, so the setter normally sees a change and calls
		// SetCurrentNetwork; an empty tree after a null selection changes nothing.
		SelectedNetworkTreeItem = GetSelectedItem();

		NetworkNetTreeItemViewModel GetSelectedItem()
		{
			NetworkNetTreeItemViewModel selectedItem = null;
			if (selectedItemHeader is not null)
			{
				selectedItem = FindItemByName(networkNetTreeItems, selectedItemHeader);
			}
			else if (selectedNetwork is not null)
			{
				selectedItem = networkNetTreeItems.FirstOrDefault(viewModel => viewModel.Header.Equals(selectedNetwork.GetPowerNetName()));
			}

			// Falls back to the first network node, or null when the tree is empty.
			return selectedItem ?? networkNetTreeItems.FirstOrDefault();
		}
	}

	/// <summary>
	/// Called when populating the network and nets from the current selected PDNA_FILE and related simulation results.
	/// The function fetches network and assigned nets including PWR and GND nets without duplicates.
	/// </summary>
	private void UpdateNetworksTree()
	{
		var itemsSource = new List<NetworkNetTreeItemViewModel>();
		// Networks that appear in at least one simulation result, each listed once.
		var resultNetworks = document.SimulationResults.NetworksResult.Select(networkResult => networkResult.Network).Distinct().ToArray();

		foreach (var network in document.Networks)
		{
			if (!resultNetworks.Contains(network) || network.HasMissingNets())
			{
				continue;
			}

			var networkNets = network.PowerNets.Concat(network.GroundNets);
			// The violation filter applies only while the document has violations, and a network
			// left with no nets gets no node.
			var nets = HasViolations && ShowOnlyNetsWithViolations ? GetNetsWithViolations(networkNets).ToArray() : networkNets.ToArray();
			if (!nets.Any())
			{
				continue;
			}

			// The node header is the first power net's name, which GetSelectedNetwork relies on to
			// find the network again.
			var networkItem = new NetworkNetTreeItemViewModel(network.PowerNets.FirstOrDefault()?.Name);
			var children = nets.Select(net => new NetworkNetTreeItemViewModel(net.Name, networkItem));
			networkItem.Children = children;

			itemsSource.Add(networkItem);
		}

		if (NetworkNetTreeView != null)
		{
			// The old view loses its handler before it is replaced, so it no longer calls into
			// this instance.
			NetworkNetTreeView.Filter -= SearchNetFilter;
		}

		// Assigning through the property setter also updates IsEmptyData.
		NetworkNetTreeView = new ListCollectionView(itemsSource);
		NetworkNetTreeView.Filter += SearchNetFilter;
	}
	private bool SearchNetFilter(object item)
	{
		if (SearchNetText == null)
		{
			return true;
		}

		if (item is NetworkNetTreeItemViewModel networkNetTree)
		{
			// Matching ignores case and is applied only to top-level items, so a network node
			// stays visible if its own header or any child header contains the text. For example,
			// "gnd" keeps a "VCC" node that has a child "GND", and an empty search text keeps
			// every node.
			string searchText = SearchNetText.ToLower();
			if (networkNetTree.Header.ToLower().Contains(searchText)
				|| (networkNetTree.HasChildren && networkNetTree.Children.Any(child => child.Header.ToLower().Contains(searchText))))
			{
				return true;
			}
		}

		return false;
	}

	private void SwitchShowHeatmap(bool value)
	{
		if (value)
		{
			repository.ShowHeatMap(document);
		}
		else
		{
			repository.HideHeatMap(document);
		}
	}

	private void UpdateIsEmptyState()
	{
		IsEmptyData = NetworkNetTreeView is null
			|| (NetworkNetTreeView.SourceCollection is IEnumerable<NetworkNetTreeItemViewModel> items && !items.Any());
	}

	private void RegisterMessages()
	{
		// Each registration here is matched by an identical Unregister call in UnregisterMessages,
		// so new messages must be added to both lists.
		Messenger?.Register(this, new Action<NetworksStructureChangedMessage>(NetworksStructureChangedHandler));
		Messenger?.Register(this, new Action<UnitSystemChangedMessage>(OnUnitSystemChanged));
		Messenger?.Register(this, new Action<NetworksStructureChangedMessage>(NetworksStructureChangedHandler));
		Messenger?.Register(this, new Action<OutdatedGeometrySynchronizedMessage>(OutdatedGeometrySynchronizedHandler));
		Messenger?.Register(this, new Action<OpenedPdnaFileMessage>(OpenedPdnaFileHandler));
		Messenger?.Register(this, new Action<AnalyzeStartMessage>(AnalyzeStartHandler));
		Messenger?.Register(this, new Action<AnalyzeFinishMessage>(AnalyzeFinishHandler));
		Messenger?.Register(this, new Action<SimulationTextMessage>(SimulationTextHandler));
	}

	private void UnregisterMessages()
	{
		Messenger?.Unregister(this, new Action<NetworksStructureChangedMessage>(NetworksStructureChangedHandler));
		Messenger?.Unregister(this, new Action<UnitSystemChangedMessage>(OnUnitSystemChanged));
		Messenger?.Unregister(this, new Action<NetworksStructureChangedMessage>(NetworksStructureChangedHandler));
		Messenger?.Unregister(this, new Action<OutdatedGeometrySynchronizedMessage>(OutdatedGeometrySynchronizedHandler));
		Messenger?.Unregister(this, new Action<OpenedPdnaFileMessage>(OpenedPdnaFileHandler));
		Messenger?.Unregister(this, new Action<AnalyzeStartMessage>(AnalyzeStartHandler));
		Messenger?.Unregister(this, new Action<AnalyzeFinishMessage>(AnalyzeFinishHandler));
		Messenger?.Unregister(this, new Action<SimulationTextMessage>(SimulationTextHandler));
	}
	private void CancelAnalyze()
	{
		// Runs the command by its name string through the proxy, with no parameter.
		commandProxy.ExecuteCommand("CancelAnalyze", null);
	}

	private void SimulationTextHandler(SimulationTextMessage message)
	{
		if (message is not null)
		{
			this.SimulationMessage = message.MessageText;
		}
	}

	/// <summary>
	/// Lazily yields, in input order, the nets that are keys of the document's violations
	/// dictionary.
	/// </summary>
	private IEnumerable<INetDataModel> GetNetsWithViolations(IEnumerable<INetDataModel> networkNets)
	{
		foreach (var net in networkNets)
		{
			if (document.SimulationResults.Violations.ContainsKey(net))
			{
				yield return net;
			}
		}
	}

	#endregion
}
