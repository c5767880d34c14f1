/*
 * Queries and edits the networks of a document, with their component pins, nets and voltage
 * regulators. Networks form a tree through voltage regulators, matched by name: a regulator's
 * output network is a child of its input network, and roots are networks that no regulator outputs
 * into. The aggregate getters gather pins and nets across all networks. UpdateNetworks reconciles
 * the document's networks against a dictionary of net pairs, and UpdateNetworkSources syncs source
 * components and sends a message when they change. Unit helpers format sizes in the board's
 * display unit and set auto precisions.
 */
#region using

using System;
using Autofac;
using Melnotro;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Data.Dimensional;
using Infrastructure.Messaging.Interfaces;
using PCB;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.Helpers;
using PDNAnalyzer.UI.Messages;
using PDNA.Simulation.Contracts;

#endregion

namespace PDNAnalyzer.Repositories
{
  public partial class PDNARepository : IPDNARepository, IDisposable, ISimulationLogger
  {
    /// <summary>
    /// Reduces a network to its base: every series element is removed from its pins, and only the
    /// first power net and the first ground net are kept. Each collection is copied with ToArray
    /// first so it is not modified while it is being enumerated.
    /// </summary>
    public void CleanUpNetworkExtensions(INetworkDataModel network)
    {
      NetworkDataModel networkDataModel = (NetworkDataModel)network;
      foreach (SeriesElementDataModel componentPin in networkDataModel.ComponentPins.OfType<SeriesElementDataModel>().ToArray())
        networkDataModel.ComponentPins.Remove(componentPin);
      foreach (INetDataModel powerNet in networkDataModel.PowerNets.Skip(1).ToArray())
        networkDataModel.PowerNets.Remove(powerNet);
      foreach (INetDataModel groundNet in networkDataModel.GroundNets.Skip(1).ToArray())
        networkDataModel.GroundNets.Remove(groundNet);
    }

		/// <summary>
		/// Walks depth-first and lazily, yielding each child before its own descendants, so a
		/// parent always comes before its subtree.
		/// </summary>
		public IEnumerable<INetworkDataModel> GetAllNetworkChildren(IPDNADocument document, INetworkDataModel rootNetwork)
		{
			foreach (var child in GetNetworkChildren(document, rootNetwork))
			{
				yield return child;

				foreach (var grandChild in GetAllNetworkChildren(document, child))
				{
					yield return grandChild;
				}
			}
		}

    /// <summary>
    /// A child is found in two steps: first the regulators whose input network name equals this
    /// network's name, then the document network named like each regulator's output. Outputs with
    /// no such document network are dropped.
    /// </summary>
    public IEnumerable<INetworkDataModel> GetNetworkChildren(IPDNADocument document, INetworkDataModel network)
		{
			return document.VoltageRegulators
				.OfType<VoltageRegulatorDataModel>()
				.Where((vrm) => vrm.InNetwork?.Name == network.Name)
				.Select((vrm) =>
					document.Networks.FirstOrDefault((networkDataModel) =>
						networkDataModel.Name == vrm.OutNetwork?.Name))
				.Where((networkDataModel) => networkDataModel != null);
		}

		/// <summary>
		/// Returns the input network of the first regulator whose output has this network's name,
		/// or null when no regulator feeds it.
		/// </summary>
		public INetworkDataModel GetParentNetwork(IPDNADocument document, INetworkDataModel network)
		{
			return document.VoltageRegulators
				.FirstOrDefault((vrm) => vrm.OutNetwork?.Name == network.Name)?
				.InNetwork;
		}

		/// <summary>
		/// A network is a root when no VoltageRegulatorDataModel outputs into it by name. With no
		/// regulators, All is true on an empty sequence, so every network is a root.
		/// </summary>
		public IEnumerable<INetworkDataModel> GetRootNetworks(IPDNADocument document)
		{
			return document.Networks
				.Where((network) =>
					document.VoltageRegulators
						.OfType<VoltageRegulatorDataModel>()
						.All((vrm) =>
							(vrm.OutNetwork?.Name != network.Name)));
		}

    /// <summary>
    /// Wraps the Id, IconKey and Name of every IPDNASimulator registered in the Autofac container.
    /// With no container, the result is an empty sequence.
    /// </summary>
    public IEnumerable<ISimulatorInfo> GetAvailableSimulators()
    {
			var container = this.container;
			var resolve = container?.Resolve<IEnumerable<PDNA.Simulation.Contracts.IPDNASimulator>>();
			var simulatorInfos = resolve?.Select(x => new SimulatorInfoDataModel(x.Id)
			{
				IconKey = x.IconKey,
				Name = x.Name
			}).ToArray();
			return simulatorInfos ?? Enumerable.Empty<ISimulatorInfo>();
    }

    /// <summary>
    /// Concatenates the pins of every network. Distinct then drops a pin that appears in several
    /// networks, so each pin is returned once.
    /// </summary>
    public IEnumerable<IComponentPinDataModel> GetNetworkModels(IPDNADocument document)
    {
      List<IComponentPinDataModel> componentPinDataModelList = new List<IComponentPinDataModel>();
      foreach (INetworkDataModel network in document.Networks)
        componentPinDataModelList.AddRange(network.ComponentPins);
      return componentPinDataModelList.Distinct<IComponentPinDataModel>();
    }

		public IEnumerable<ISeriesElementDataModel> GetSeriesElementModels(IPDNADocument document)
		{
			return GetNetworkModels(document).OfType<ISeriesElementDataModel>();
		}

		public IEnumerable<IPassiveDataModel> GetNetWorkPassives(IPDNADocument document)
		{
			return GetNetworkModels(document).OfType<IPassiveDataModel>();
		}

    /// <summary>
    /// Returns the power nets of all networks plus the sense-plus net of each switched-mode sense
    /// regulator. Duplicates are not removed here, unlike in GetNetworkModels.
    /// </summary>
    public IEnumerable<INetDataModel> GetPowerNets(IPDNADocument document)
    {
      List<INetDataModel> netDataModelList = new List<INetDataModel>();
      foreach (INetworkDataModel network in document.Networks)
        netDataModelList.AddRange(network.PowerNets);
      foreach (IVoltageRegulatorDataModel voltageRegulator in document.VoltageRegulators)
      {
        if (voltageRegulator is ISwitchedModeSenseVRMDataModel modeSenseVrmDataModel)
          netDataModelList.Add(modeSenseVrmDataModel.SensePlusTerminal.Net);
      }
      return netDataModelList;
    }

    /// <summary>
    /// Mirrors GetPowerNets for ground nets, adding each sense regulator's sense-minus net instead.
    /// </summary>
    public IEnumerable<INetDataModel> GetGroundNets(IPDNADocument document)
    {
      List<INetDataModel> netDataModelList = new List<INetDataModel>();
      foreach (INetworkDataModel network in document.Networks)
        netDataModelList.AddRange(network.GroundNets);
      foreach (IVoltageRegulatorDataModel voltageRegulator in document.VoltageRegulators)
      {
        if (voltageRegulator is ISwitchedModeSenseVRMDataModel modeSenseVrmDataModel)
          netDataModelList.Add(modeSenseVrmDataModel.SenseMinusTerminal.Net);
      }
      return netDataModelList;
    }

    /// <summary>
    /// Returns the distinct network pins followed by every voltage regulator. A regulator that is
    /// also a network pin appears twice.
    /// </summary>
    public IEnumerable<IComponentPinDataModel> GetAllPinModels(IPDNADocument document)
    {
      List<IComponentPinDataModel> pinDataModelList = new List<IComponentPinDataModel>();
      pinDataModelList.AddRange(GetNetworkModels(document));
      pinDataModelList.AddRange(document.VoltageRegulators);
      return pinDataModelList;
    }

    /// <summary>
    /// Arguments that are not DimPreferences are ignored. For each Dimension and UnitSystem it sets
    /// a number-of-digits auto precision: Metric takes MetricDigits and every other unit system
    /// takes ImperialDigits.
    /// </summary>
    public void SetPrecisions(object dimPreferences)
    {
      if (!(dimPreferences is DimPreferences preferences))
        return;
      foreach (Dimension dimension in Enum.GetValues(typeof (Dimension)))
      {
        if (!preferences.UnitPreferences.TryGetByKey(dimension, out DimUnitPreferences unitPreferences))
          unitPreferences = new DimUnitPreferences(dimension);
        foreach (UnitSystem key in Enum.GetValues(typeof (UnitSystem)))
        {
          int digits = key == UnitSystem.Metric ? Melnotro.LayerStackManager.Module.PcbIntegration.PcbPrecisionProvider.MetricDigits : Melnotro.LayerStackManager.Module.PcbIntegration.PcbPrecisionProvider.ImperialDigits;
          unitPreferences.AutoPrecisions[key] = new DimUnitAutoPrecision(DimUnitAutoPrecisionType.NumberOfDigits, digits);
        }
      }
    }

    /// <summary>
    /// A null board gives "mil", because null never equals eMetric.
    /// </summary>
    public string GetBoardUnitSystemDesignator() => this.board?.GetState_DisplayUnit() == TUnit.eMetric ? "mm" : "mil";

    /// <summary>
    /// The value in mils is first turned into board coordinates and then formatted in mm or mils by
    /// display unit. Any other unit falls back to the plain number.
    /// </summary>
    public string ConvertSizeFromMilsToDisplay(double value)
    {
      switch (this.board.GetState_DisplayUnit())
      {
        case TUnit.eMetric:
          return EDP.Utils.CoordToMMStr(EDP.Utils.MilsToCoord(value));
        case TUnit.eImperial:
          return EDP.Utils.CoordToMilStr(EDP.Utils.MilsToCoord(value));
        default:
          return value.ToString();
      }
    }

    /// <summary>
    /// The value is already in coordinates. The int cast truncates it, so 12.7 is formatted as 12.
    /// </summary>
    public string ConvertSizeFromCoordsToDisplay(double value)
    {
      switch (this.board.GetState_DisplayUnit())
      {
        case TUnit.eMetric:
          return EDP.Utils.CoordToMMStr((int) value);
        case TUnit.eImperial:
          return EDP.Utils.CoordToMilStr((int) value);
        default:
          return value.ToString();
      }
    }

    /// <summary>
    /// Each dictionary key names a network, and its value is checked against that network's ground
    /// nets. Example: with networks A (ground G1) and B, and pairs {A→G2, C→G1}, B is removed, A is
    /// rebuilt with G2 and C is added.
    /// </summary>
    public void UpdateNetworks(IPDNADocument document, Dictionary<INetDataModel, INetDataModel> newNetsDictionary)
    {
      IList<INetworkDataModel> networks = ((PDNADocument) document).Networks;
      IEnumerable<string> newNetNames = newNetsDictionary.Keys.Select<INetDataModel, string>(netDataModel => netDataModel.Name);
      IEnumerable<string> documentNetworksNames = networks.Select<INetworkDataModel, string>(networkDataModel => networkDataModel.Name);
      // Removed networks are those whose name matches no key.
      INetworkDataModel[] removedNetworks = networks.Where<INetworkDataModel>(networkDataModel => !newNetNames.Contains<string>(networkDataModel.Name)).ToArray();
      // Rebuilt networks are those whose name matches a key (ordinal) but whose ground nets lack
      // that key's value.
      INetworkDataModel[] rebuiltNetworks = networks.Where<INetworkDataModel>(networkDataModel => newNetsDictionary.Any<KeyValuePair<INetDataModel, INetDataModel>>(keyValuePair => keyValuePair.Key.Name.Equals(networkDataModel.Name, StringComparison.Ordinal) && !networkDataModel.GroundNets.Contains<INetDataModel>(keyValuePair.Value))).ToArray();
      // ToArray fixes this set now, because documentNetworksNames is a lazy query over the live
      // list. Evaluated later, it would see the removals and additions made below.
      KeyValuePair<INetDataModel, INetDataModel>[] addedNetworkNets = newNetsDictionary.Where<KeyValuePair<INetDataModel, INetDataModel>>(pair => !documentNetworksNames.Contains<string>(pair.Key.Name)).ToArray();
      foreach (INetworkDataModel network in removedNetworks)
        this.RemoveNetworks(document, new INetworkDataModel[1]
        {
          network
        }, true);
      // A rebuilt network is removed and then recreated from the first pair with its name, so it
      // ends up at the end of the list.
      foreach (INetworkDataModel rebuiltNetwork in rebuiltNetworks)
      {
        this.RemoveNetworks(document, new INetworkDataModel[1]
        {
          rebuiltNetwork
        }, true);
        KeyValuePair<INetDataModel, INetDataModel> keyValuePair = newNetsDictionary.FirstOrDefault<KeyValuePair<INetDataModel, INetDataModel>>(pair => pair.Key.Name.Equals(rebuiltNetwork.Name, StringComparison.Ordinal));
        networks.Add(CreateNetworkDataModel(keyValuePair.Key.Name, keyValuePair.Key, keyValuePair.Value));
      }
      foreach (KeyValuePair<INetDataModel, INetDataModel> keyValuePair in addedNetworkNets)
        networks.Add(CreateNetworkDataModel(keyValuePair.Key.Name, keyValuePair.Key, keyValuePair.Value));
      this.MarkDocumentAsModifiedIfRequired(document);
    }

		/// <summary>
		/// Keeps the pins that report themselves as sources of this network, narrowed to
		/// ComponentPinDataModel.
		/// </summary>
		public IEnumerable<IComponentPinDataModel> GetSourcesForNetwork(IPDNADocument document, INetworkDataModel network)
		{
			return network.ComponentPins
				.Where(pin => pin.IsSource(network))
				.OfType<ComponentPinDataModel>();
		}

		/// <summary>
		/// Mirrors GetSourcesForNetwork, keeping the pins that report themselves as loads.
		/// </summary>
		public IEnumerable<IComponentPinDataModel> GetLoadsForNetwork(IPDNADocument document, INetworkDataModel model)
		{
			return model.ComponentPins
				.Where(x => x.IsLoad(model))
				.OfType<ComponentPinDataModel>();
		}

		/// <summary>
		/// Distinct keeps a regulator linking two listed networks to a single entry.
		/// </summary>
		public IEnumerable<IVoltageRegulatorDataModel> GetVRMsForNetworks(IPDNADocument document, IEnumerable<INetworkDataModel> networks)
		{
			return networks.SelectMany(networkDataModel => this.GetVRMsForNetwork(document, networkDataModel)).Distinct();
		}

		/// <summary>
		/// Compares network objects with Equals rather than by name. The flag picks the input or
		/// the output side, and a null model gives an empty result.
		/// </summary>
		public IEnumerable<IComponentPinDataModel> GetVRMsForNetwork(IPDNADocument document, INetworkDataModel model, bool isInNetwork)
		{
			if (model is null) return Enumerable.Empty<IComponentPinDataModel>();
			return document.VoltageRegulators.Where(x => isInNetwork ? model.Equals(x.InNetwork) : model.Equals(x.OutNetwork));
		}

		public IEnumerable<IVoltageRegulatorDataModel> GetVRMsForNetwork(IPDNADocument document, INetworkDataModel network)
		{
			if (network is null) return Enumerable.Empty<IVoltageRegulatorDataModel>();
			// Matches by name on either side. The && binds tighter than ||, so each null check
			// guards only its own comparison.
			return document.VoltageRegulators.Where(voltageRegulator =>
				voltageRegulator.InNetwork != null &&
				network.Name.Equals(voltageRegulator.InNetwork.Name, StringComparison.Ordinal) ||
				voltageRegulator.OutNetwork != null &&
				network.Name.Equals(voltageRegulator.OutNetwork.Name, StringComparison.Ordinal));
		}

    /// <summary>
    /// Sets the network's source components to selectedSources using set differences. Example:
    /// current {U1, U2} and selected {U2, U3} remove U1 and add U3 as a battery source.
    /// </summary>
    public void UpdateNetworkSources(IPDNADocument document, INetworkDataModel network, IReadOnlyList<IComponentDataModel> selectedSources)
    {
      NetworkDataModel networkDataModel = (NetworkDataModel) network;
      PDNADocument pdnaDocument = (PDNADocument) document;
      List<IComponentDataModel> currentSources = GetSourcesForNetwork(document, network).Select<IComponentPinDataModel, IComponentDataModel>(p => p.Component).ToList<IComponentDataModel>();
      List<IComponentDataModel> removedSources = currentSources.Except<IComponentDataModel>(selectedSources).ToList<IComponentDataModel>();
      List<IComponentDataModel> addedSources = selectedSources.Except<IComponentDataModel>(currentSources).ToList<IComponentDataModel>();
      RemoveComponentsFromNetwork(pdnaDocument, networkDataModel, true, removedSources.ToArray());
      foreach (IComponentDataModel componentDataModel in addedSources)
        this.AddBatterySource(network, componentDataModel);
      // The messenger is read once into a local so the null check and the send use the same
      // instance.
      var _messenger = this.Messenger;

			// A NetworkUpdatedMessage is sent only when something was added or removed.
			if (_messenger is not null && (addedSources.Any() || removedSources.Any()))
			{
				_messenger.Send( new NetworkUpdatedMessage(this, network));
			}
			this.MarkDocumentAsModifiedIfRequired(document);
		}
	}
}
