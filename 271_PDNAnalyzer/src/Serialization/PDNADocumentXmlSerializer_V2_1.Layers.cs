/*
 * Reads and writes the XML form of voltage regulators, simulation results, layers and per-net
 * violations. Each reader walks the child elements, switches on the local name to fill a model,
 * and skips unknown elements so extra tags do not stop the read. ReadSimulationResult fills the
 * document's existing results object in place. It takes its pin lookups from document.Networks and
 * document.VoltageRegulators, so those must be loaded before it runs. Layers read here go into the
 * same collection that ReadLayerReference and FindLayerByName search, and the writer emits Layers
 * before every other result element.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml;

using PDNAnalyzer.Contracts;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Interfaces;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Violations;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Serialization;
using PDNAnalyzer.DataModel;

namespace PDNAnalyzer.Serialization;

public partial class PDNADocumentXmlSerializer_V2_1 : IPDNADocumentSerializer
{
	/// <summary>
	/// Builds a switched-mode regulator from its child elements in any order. A property whose
	/// element is absent keeps its default value. Network elements carry only an id string, which
	/// GetNetworkDataModel resolves against networks already present in the document.
	/// </summary>
	private SwitchedModeVoltageRegulatorDataModel ReadSwitchedModeVoltageRegulatorDataModel(XmlReader reader, PDNADocument document)
	{
		SwitchedModeVoltageRegulatorDataModel voltageRegulator = new();

		reader.ReadChildElements(() =>
		{
			switch (reader.LocalName)
			{
				case "Id":
					voltageRegulator.Id = reader.ReadElementContentAsString();
					break;
				case "InPlusTerminal":
					voltageRegulator.InPlusTerminal = ReadTerminal(reader, document);
					break;
				case "InMinusTerminal":
					voltageRegulator.InMinusTerminal = ReadTerminal(reader, document);
					break;
				case "OutPlusTerminal":
					voltageRegulator.OutPlusTerminal = ReadTerminal(reader, document);
					break;
				case "OutMinusTerminal":
					voltageRegulator.OutMinusTerminal = ReadTerminal(reader, document);
					break;
				case "InNetwork":
					// The element content is a network source id rather than an inline network, so
					// the regulator shares the document's network instance.
					string networkSourceIdIn = reader.ReadElementContentAsString();
					voltageRegulator.InNetwork = GetNetworkDataModel(document, networkSourceIdIn);
					break;
				case "OutNetwork":
					string networkSourceIdOut = reader.ReadElementContentAsString();
					voltageRegulator.OutNetwork = GetNetworkDataModel(document, networkSourceIdOut);
					break;
				case "ComponentReference":
					voltageRegulator.Component = ReadComponentByReference(reader, document);
					break;
				case "Voltage":
					voltageRegulator.Voltage = reader.ReadElementContentAsDouble();
					break;
				case "Resistance":
					voltageRegulator.Resistance = reader.ReadElementContentAsDouble();
					break;
				default:
					// Skip moves past the whole unknown element, including its subtree, so the
					// loop resumes at the next sibling instead of descending into it.
					reader.Skip();
					break;
			}
		});

		return voltageRegulator;
	}

	/// <summary>
	/// Same reading scheme as the plain switched-mode regulator, with two extra sense terminals
	/// read through the same ReadTerminal path.
	/// </summary>
	private SwitchedModeSenseVoltageRegulatorDataModel ReadSwitchedModeSenseVoltageRegulatorDataModel(XmlReader reader, PDNADocument document)
	{
		SwitchedModeSenseVoltageRegulatorDataModel voltageRegulator = new();

		reader.ReadChildElements(() =>
		{
			switch (reader.LocalName)
			{
				case "Id":
					voltageRegulator.Id = reader.ReadElementContentAsString();
					break;
				case "InPlusTerminal":
					voltageRegulator.InPlusTerminal = ReadTerminal(reader, document);
					break;
				case "InMinusTerminal":
					voltageRegulator.InMinusTerminal = ReadTerminal(reader, document);
					break;
				case "OutPlusTerminal":
					voltageRegulator.OutPlusTerminal = ReadTerminal(reader, document);
					break;
				case "OutMinusTerminal":
					voltageRegulator.OutMinusTerminal = ReadTerminal(reader, document);
					break;
				case "SensePlusTerminal":
					voltageRegulator.SensePlusTerminal = ReadTerminal(reader, document);
					break;
				case "SenseMinusTerminal":
					voltageRegulator.SenseMinusTerminal = ReadTerminal(reader, document);
					break;
				case "InNetwork":
					string networkSourceIdIn = reader.ReadElementContentAsString();
					voltageRegulator.InNetwork = GetNetworkDataModel(document, networkSourceIdIn);
					break;
				case "OutNetwork":
					string networkSourceIdOut = reader.ReadElementContentAsString();
					voltageRegulator.OutNetwork = GetNetworkDataModel(document, networkSourceIdOut);
					break;
				case "ComponentReference":
					voltageRegulator.Component = ReadComponentByReference(reader, document);
					break;
				case "Voltage":
					voltageRegulator.Voltage = reader.ReadElementContentAsDouble();
					break;
				case "Resistance":
					voltageRegulator.Resistance = reader.ReadElementContentAsDouble();
					break;
				default:
					reader.Skip();
					break;
			}
		});

		return voltageRegulator;
	}

	/// <summary>
	/// Linear regulators have a single input, output and reference terminal instead of plus/minus
	/// pairs, and also carry a quiescent current.
	/// </summary>
	private LinearVoltageRegulatorDataModel ReadLinearVoltageRegulatorDataModel(XmlReader reader, PDNADocument document)
	{
		LinearVoltageRegulatorDataModel voltageRegulator = new();

		reader.ReadChildElements(() =>
		{
			switch (reader.LocalName)
			{
				case "Id":
					voltageRegulator.Id = reader.ReadElementContentAsString();
					break;
				case "InTerminal":
					voltageRegulator.InTerminal = ReadTerminal(reader, document);
					break;
				case "OutTerminal":
					voltageRegulator.OutTerminal = ReadTerminal(reader, document);
					break;
				case "RefTerminal":
					voltageRegulator.RefTerminal = ReadTerminal(reader, document);
					break;
				case "InNetwork":
					string networkSourceIdIn = reader.ReadElementContentAsString();
					voltageRegulator.InNetwork = GetNetworkDataModel(document, networkSourceIdIn);
					break;
				case "OutNetwork":
					string networkSourceIdOut = reader.ReadElementContentAsString();
					voltageRegulator.OutNetwork = GetNetworkDataModel(document, networkSourceIdOut);
					break;
				case "ComponentReference":
					voltageRegulator.Component = ReadComponentByReference(reader, document);
					break;
				case "Voltage":
					voltageRegulator.Voltage = reader.ReadElementContentAsDouble();
					break;
				case "Resistance":
					voltageRegulator.Resistance = reader.ReadElementContentAsDouble();
					break;
				case "QuiescentCurrent":
					voltageRegulator.QuiescentCurrent = reader.ReadElementContentAsDouble();
					break;
				default:
					reader.Skip();
					break;
			}
		});

		return voltageRegulator;
	}

	/// <summary>
	/// Wraps the result content in a SimulationResults element; WriteSimulationResultContent writes
	/// only the children.
	/// </summary>
	private void WriteSimulationResult(XmlWriter writer, ISimulationResultsDataModel simulationResults)
	{
		writer.WriteElement("SimulationResults", () =>
		{
			WriteSimulationResultContent(writer, simulationResults);
		});
	}

	/// <summary>
	/// Layers are written first, so when the reader meets later elements that look up layers by id,
	/// the layers are already in the results collection.
	/// </summary>
	private void WriteSimulationResultContent(XmlWriter writer, ISimulationResultsDataModel simulationResults)
	{
		WriteLayers(writer, simulationResults.Layers);
		WriteMeshResults(writer, simulationResults.MeshResults);
		writer.WriteElementsArray("NetsResult", simulationResults.NetsResult, WriteNetResult);
		writer.WriteElementsArray("NetworksResult", simulationResults.NetworksResult, WriteNetworkResult);
		writer.WriteElementsArray("ViasResult", simulationResults.ViasResult, WriteViaResult);
		writer.WriteElementsArray("PinsResult", simulationResults.PinsResult, WritePinResult);
		writer.WriteElementsArray("VirtualPinsResult", simulationResults.VirtualPinsResult, WriteVirtualPinResult);
		writer.WriteElement("TotalPowerConsumption", simulationResults.TotalPowerConsumption);
		writer.WriteElementsArray("Violations", simulationResults.Violations, WriteLocalizedViolationsByNet);
	}

	/// <summary>
	/// Throws an ArgumentException with no message when SimulationResults is null or is not the
	/// concrete SimulationResultsDataModel, because the collections it fills belong to that type.
	/// </summary>
	private void ReadSimulationResult(XmlReader reader, PDNADocument document)
	{
		if (document.SimulationResults is not SimulationResultsDataModel result)
		{
			throw new ArgumentException();
		}

		// Flattens every pin of every component pin across all networks, with voltage regulators
		// counted as component pins. It is built once here so that each PinResult lookup does not
		// rebuild it.
		IPinDataModel[] allPins = document.Networks.SelectMany(network => network.ComponentPins).Concat(document.VoltageRegulators).SelectMany(componentPin => componentPin.AllPins).ToArray();

		// The same set as above before it is flattened to pins; virtual pin results are matched
		// against component pins rather than individual pins.
		IComponentPinDataModel[] allComponentPins = document.Networks
			.SelectMany(networkDataModel => networkDataModel.ComponentPins)
			.Concat(document.VoltageRegulators)
			.ToArray();

		reader.ReadChildElements(() =>
		{
			switch (reader.LocalName)
			{
				case "TotalPowerConsumption":
					result.TotalPowerConsumption = reader.ReadElementContentAsDouble();
					break;
				case "VirtualPinsResult":
					VirtualPinResultDataModel[] virtualPinsResult = reader.ReadElementsArray("VirtualPinResult", (xmlReader) => ReadVirtualPinResult(xmlReader, document, allComponentPins));

					// Items are appended to the existing collection, so a second VirtualPinsResult
					// element would add to the first instead of replacing it.
					for (int i = 0; i < virtualPinsResult.Length; i++)
					{
						result.VirtualPinsResult.Add(virtualPinsResult[i]);
					}

					break;
				case "PinsResult":
					IPinResultDataModel[] pinsResult = reader.ReadElementsArray("PinResult", (xmlReader) => ReadPinResult(xmlReader, allPins));

					for (int i = 0; i < pinsResult.Length; i++)
					{
						result.PinsResult.Add(pinsResult[i]);
					}

					break;
				case "ViasResult":
					// Passes the same results object that is being filled, cast again from
					// document.SimulationResults.
					IViaResultDataModel[] viasResult = reader.ReadElementsArray("ViaResult", rdr => ReadViaResult(rdr, (SimulationResultsDataModel)document.SimulationResults));

					for (int i = 0; i < viasResult.Length; i++)
					{
						result.ViasResult.Add(viasResult[i]);
					}

					break;
				case "NetworksResult":
					INetworkResultDataModel[] networksResult = reader.ReadElementsArray("NetworkResult", (xmlReader) => ReadNetworkResult(reader, document));

					for (int i = 0; i < networksResult.Length; i++)
					{
						var networkResult = networksResult[i];

						// Entries whose Network is null are dropped, so NetworksResult holds only
						// results that are tied to a network.
						if (networkResult.Network != null)
						{
							result.NetworksResult.Add(networkResult);
						}
					}

					break;
				case "NetsResult":
					INetResultDataModel[] netsResult = reader.ReadElementsArray("NetResult", xmlReader => ReadNetResult(xmlReader, document));

					for (int i = 0; i < netsResult.Length; i++)
					{
						INetResultDataModel resultDataModel = netsResult[i];
						result.NetsResult.Add(resultDataModel);
					}

					break;
				case "MeshResults":
					result.MeshResults = ReadMeshResults(reader, document);
					break;
				case "Layers":
					// The layers land in result.Layers, which is the collection that
					// ReadLayerReference searches by id and FindLayerByName searches by name.
					StringHelper.AddRange(result.Layers, ReadLayers(reader));
					break;
				case "Violations":
					// Each ByNet entry becomes one net-to-violations pair in result.Violations.
					StringHelper.AddRange(result.Violations, ReadLocalizedViolationsByNet(reader, document));
					break;
				default:
					reader.Skip();
					break;
			}
		});
	}

	private void WriteLayers(XmlWriter writer, IEnumerable<ILayerDataModel> layers)
	{
		writer.WriteElementsArray("Layers", layers, (xmlWriter, layer) =>
		{
			WriteLayer(xmlWriter, layer);
		});
	}

	/// <summary>
	/// The default element name LayerObject is the name ReadLayers expects, so layers written with
	/// the default read back through ReadLayers.
	/// </summary>
	private void WriteLayer(XmlWriter writer, ILayerDataModel layer, string layerObjectName = "LayerObject")
	{
		writer.WriteElement(layerObjectName, () =>
		{
			WriteLayerContent(writer, layer);
		});
	}

	private void WriteLayerContent(XmlWriter writer, ILayerDataModel layer)
	{
		// For a null layer the element is still emitted, empty and marked with a nil attribute,
		// rather than being left out.
		if (layer == null)
		{
			writer.SetNilAttribute();
			return;
		}

		writer.WriteElement("Name", layer.Name);
		writer.WriteElement("Id", layer.Id);
		writer.WriteElement("IsElectrical", layer.IsElectrical);
		writer.WriteElement("Color", layer.Color);
		writer.WriteElement("DisplayName", layer.DisplayName);
		writer.WriteElement("NameByPartition", layer.NameByPartition);
		writer.WriteElement("Z", layer.Z);
		writer.WriteElement("Z2D", layer.Z2D);
		writer.WriteElement("Thickness", layer.Thickness);
		writer.WriteElement("OdbName", layer.OdbName);
		writer.WriteElement("DielectricConst", layer.DielectricConst);
		writer.WriteElement("IsSynthetic", layer.IsSynthetic);
		writer.WriteElement("PresentedInResults", layer.PresentedInResults);
		writer.WriteElement("IsElectricalLayer", layer.IsElectricalLayer);
		writer.WriteElement("IsInternalLayer", layer.IsInternalLayer);
	}

	/// <summary>
	/// Unlike WriteLayer, a null layer here writes nothing at all, not even the wrapper element.
	/// </summary>
	private void WriteLayerReference(XmlWriter writer, ILayerDataModel layer, string layerObjectName = "LayerReference")
	{
		if (layer == null)
		{
			return;
		}

		writer.WriteElement(layerObjectName, () =>
		{
			WriteLayerReferenceContent(writer, layer);
		});
	}

	/// <summary>
	/// Only Name and Id are written. The reader resolves the layer by Id alone and uses Name only
	/// in its warning message.
	/// </summary>
	private void WriteLayerReferenceContent(XmlWriter writer, ILayerDataModel layer)
	{
		writer.WriteElement("Name", layer.Name);
		writer.WriteElement("Id", layer.Id);
	}

	private IEnumerable<ILayerDataModel> ReadLayers(XmlReader reader)
	{
		// Returns the array that ReadElementsArray builds from each LayerObject child, with
		// ReadLayer parsing one layer.
		return reader.ReadElementsArray("LayerObject", ReadLayer);
	}

	[SuppressMessage("Usage","SA1000:Keywords should be spaced correctly", Justification = "Usage required by tools")]
	private ILayerDataModel ReadLayerReference(XmlReader reader, PDNADocument document)
	{
		string? name = null;
		// Stays 0 when the Id element is missing, so the lookup below then matches a layer whose
		// id is 0, if there is one.
		uint id = 0;

		reader.ReadChildElements(() =>
		{
			switch (reader.LocalName)
			{
				case "Name":
					name = reader.ReadElementContentAsString();
					break;
				case "Id":
					// Parsed as int and then cast, so a negative value wraps: -1 becomes
					// 4294967295. Values above 2147483647 fail to parse.
					id = (uint)reader.ReadElementContentAsInt();
					break;
				default:
					reader.Skip();
					break;
			}
		});

		// Matching is by id only. If no layer has that id, a warning naming both values is logged
		// and null is returned, so callers must handle null.
		ILayerDataModel? layer = document.SimulationResults.Layers.FirstOrDefault(layer => layer.Id.Equals(id));

		if (layer is null)
		{
			string message = $"Layer \"{name}\" with id {id} not found in document layers";
			SystemLogger.Warn(message);
		}

		return layer;
	}

	private ILayerDataModel? FindLayerByName(PDNADocument document, string layerName)
	{
		// Compares names with InvariantCultureIgnoreCase and returns the first match, so "top"
		// finds a layer named "TOP". Returns null when no layer matches.
		return document.SimulationResults.Layers.FirstOrDefault(layer => layer.Name.Equals(layerName, StringComparison.InvariantCultureIgnoreCase));
	}

	[SuppressMessage("Usage","SA1000:Keywords should be spaced correctly", Justification = "Usage required by tools")]
	private LayerDataModel ReadLayer(XmlReader reader)
	{
		string? name = null;
		string? displayName = null;
		uint id = 0;

		bool isElectrical = false;
		uint color = 0;
		string? nameByPartition = null;
		double z = default;
		bool isElectricalLayer = false;
		bool isInternalLayer = false;
		bool isSynthetic = false;
		bool presentedInResults = false;
		double z2d = 0;
		double thickness = 0;
		string? odbName = null;
		string? dielectricConst = null;

		reader.ReadChildElements(() =>
		{
			switch (reader.LocalName)
			{
				case "Name":
					name = reader.ReadElementContentAsString();
					break;
				case "Id":
					id = (uint)reader.ReadElementContentAsInt();
					break;
				case "IsElectrical":
					isElectrical = reader.ReadElementContentAsBoolean();
					break;
				case "Color":
					// Read as long and then cast, so colors up to 4294967295 parse.
					// ReadElementContentAsInt would reject anything above 2147483647.
					color = (uint)reader.ReadElementContentAsLong();
					break;
				case "IsElectricalLayer":
					isElectricalLayer = reader.ReadElementContentAsBoolean();
					break;
				case "IsInternalLayer":
					isInternalLayer = reader.ReadElementContentAsBoolean();
					break;
				case "IsSynthetic":
					isSynthetic = reader.ReadElementContentAsBoolean();
					break;
				case "DisplayName":
					displayName = reader.ReadElementContentAsString();
					break;
				case "NameByPartition":
					nameByPartition = reader.ReadElementContentAsString();
					break;
				case "Z":
					z = reader.ReadElementContentAsDouble();
					break;
				case "PresentedInResults":
					presentedInResults = reader.ReadElementContentAsBoolean();
					break;
				case "Z2D":
					z2d = reader.ReadElementContentAsDouble();
					break;
				case "Thickness":
					thickness = reader.ReadElementContentAsDouble();
					break;
				case "OdbName":
					odbName = reader.ReadElementContentAsString();
					break;
				case "DielectricConst":
					dielectricConst = reader.ReadElementContentAsString();
					break;
				default:
					reader.Skip();
					break;
			}
		});

		// The layer is created only after all children have been read, so the order of child
		// elements does not matter.
		return new LayerDataModel(id) { Name = name, NameByPartition = nameByPartition, IsElectrical = isElectrical, Color = color,
			DisplayName = displayName, Z = z, IsElectricalLayer = isElectricalLayer, IsInternalLayer = isInternalLayer,
			IsSynthetic = isSynthetic, PresentedInResults = presentedInResults, Z2D = z2d, Thickness = thickness,
			OdbName = odbName, DielectricConst = dielectricConst };
	}


	private IEnumerable<KeyValuePair<INetDataModel, IEnumerable<IViolationDataModel>>> ReadLocalizedViolationsByNet(XmlReader reader, PDNADocument document)
	{
		// Reads each ByNet child into one pair whose key is the net and whose value is that net's
		// violations.
		return reader.ReadElementsArray("ByNet", xmlReader => ReadLocalizedViolations(xmlReader, document));
	}

	/// <summary>
	/// If NetReference is missing, the pair's key is null. If the Violations element is missing,
	/// the value is null rather than an empty sequence.
	/// </summary>
	private KeyValuePair<INetDataModel, IEnumerable<IViolationDataModel>> ReadLocalizedViolations(XmlReader reader, PDNADocument document)
	{
		INetDataModel? netInfo = null;
		IEnumerable<IViolationDataModel>? violations = null;

		reader.ReadChildElements(() =>
		{
			switch (reader.LocalName)
			{
				case "NetReference":
					netInfo = ReadNetByReference(reader, document);
					break;
				case "Violations":
					// Null results from ReadLocalizedViolation are filtered out. The Where runs
					// lazily over the array that has already been read, so the reader is not
					// touched again when the sequence is enumerated.
					violations = reader.ReadElementsArray("ViolationObject", xmlReader => ReadLocalizedViolation(xmlReader, document)).Where(v => v is not null);
					break;
				default:
					reader.Skip();
					break;
			}
		});

		return new KeyValuePair<INetDataModel, IEnumerable<IViolationDataModel>>(netInfo, violations);
	}
}
