/*
 * Reads and writes a PDNA document as XML whose root element is SimulatorManager in a
 * data-contract namespace. CanDeserializeFrom probes a stream by checking the root element and its
 * FileVersion text, and Deserialize then builds a new document or fills a given one through
 * ReadXml. ReadXml hands each top-level section to a matching reader, in the order the sections
 * appear in the file. Net references are resolved against the document's available nets, so a Nets
 * section placed before the sections that refer to it lets those references find real nets.
 * Component pins carry an i:type attribute that picks the concrete model class on both write and
 * read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Serialization;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.Helper;
using ExtendNetTypeEnum = PDNAnalyzer.Contracts.DataModel.Enums.ExtendNetType;
using PdnaDocumentImpl = PDNAnalyzer.DataModel.PDNADocument;

namespace PDNAnalyzer.Serialization;

public partial class PDNADocumentXmlSerializer_V2_1 : IPDNADocumentSerializer
{
    /// <summary>
    /// Namespace of the root element; CanDeserializeFrom requires it, Serialize writes it, but
    /// Deserialize checks only the local name.
    /// </summary>
    public const string PdnAnalyzerSerializationNamespace = "http://schemas.datacontract.org/2004/07/PDNAnalyzer.Serialization.Data";
    public const string PdnAnalyzerDataSettingsNameSpace = "http://schemas.datacontract.org/2004/07/PDNAnalyzer.Data.Settings";
    /// <summary>
    /// The XML Schema instance namespace and the "i" prefix are used for the type attribute that
    /// tags each component pin with its model class.
    /// </summary>
    public const string SchemaInstanceNs = "http://www.w3.org/2001/XMLSchema-instance";
    public const string SchemaInstanceNsPrefix = "i";

    public const string DocumentElementName = "SimulatorManager";

    /// <summary>
    /// The capability flags report this serializer as able to read but not to write.
    /// </summary>
    public bool CanSerialize => false;
    public bool CanDeserialize => true;

    /// <summary>
    /// Returns true only when the root element has the expected name and namespace and a
    /// FileVersion child whose text equals ReaderVersion. Any exception while parsing, such as
    /// malformed XML, gives false instead of propagating. The probe reads from the stream, so its
    /// position is left past what the reader consumed.
    /// </summary>
    public bool CanDeserializeFrom(System.IO.Stream stream)
    {
        try
        {
            using (var reader = XmlReader.Create(stream))
            {
                reader.MoveToContent();
                if (reader.LocalName != DocumentElementName || reader.NamespaceURI != PdnAnalyzerSerializationNamespace)
                    return false;

                string? versionString = null;

                // Every branch consumes the current child, either reading its text or skipping it,
                // so the child loop keeps moving forward; if FileVersion appears twice, the last
                // value wins.
                reader.ReadChildElements(() =>
                {
                    if (reader.LocalName == "FileVersion")
                    {
                        versionString = reader.ReadElementString();
                    }
                    else
                    {
                        reader.Skip();
                    }
                });

                // A missing or empty FileVersion element counts as an unknown format.
                if (string.IsNullOrEmpty(versionString))
                    return false;

                // The check is an exact string match; for example, "2" and "2.0" do not match each
                // other.
                return ReaderVersion == versionString;
            }
        }
        catch
        {
            return false;
        }
    }


    /// <summary>
    /// Writes the root element with the "i" prefix declared once, then the document sections.
    /// OmitXmlDeclaration keeps the &lt;?xml ?&gt; header out even though WriteStartDocument is
    /// called, and OmitDuplicates drops repeated namespace declarations on child elements.
    /// </summary>
    public void Serialize(System.IO.Stream stream, IPDNADocument document)
    {
        var settings = new XmlWriterSettings
        {
            NamespaceHandling = NamespaceHandling.OmitDuplicates,
            OmitXmlDeclaration = true
        };

        using (var writer = XmlWriter.Create(stream, settings))
        {
            writer.WriteStartDocument();
            writer.WriteStartElement(DocumentElementName, PdnAnalyzerSerializationNamespace);
            // Declaring the prefix on the root makes the later type attributes written in
            // SchemaInstanceNs use "i:" rather than a generated prefix.
            writer.WriteAttributeString("xmlns", SchemaInstanceNsPrefix, null!, SchemaInstanceNs);

            WriteSimulatorManagerContent(writer, document);

            writer.WriteEndElement();
            writer.WriteEndDocument();
        }
    }

    /// <summary>
    /// Builds a fresh document from the stream. Only the root element's local name is validated, so
    /// a SimulatorManager root in another namespace is still read.
    /// </summary>
    public IPDNADocument Deserialize(System.IO.Stream stream)
    {
        using (var reader = XmlReader.Create(stream))
        {
            reader.MoveToContent();

            if (reader.LocalName != DocumentElementName)
                throw new System.Runtime.Serialization.SerializationException("Invalid PDNA document format");

            var document = new PdnaDocumentImpl();
            ReadXml(reader, document);

            return document;
        }
    }


    /// <summary>
    /// Fills a caller-supplied document. The target has to be the concrete PDNADocument type,
    /// because any other IPDNADocument implementation becomes null through the as cast before
    /// ReadXml uses it.
    /// </summary>
    public void Deserialize(System.IO.Stream stream, IPDNADocument document)
    {
        using var reader = XmlReader.Create(stream);
        reader.MoveToContent();

        if (reader.LocalName != DocumentElementName)
            throw new System.Runtime.Serialization.SerializationException("Invalid PDNA document format");

        ReadXml(reader, document as PdnaDocumentImpl);
    }

    /// <summary>
    /// Dispatches each child of the root to its section reader and skips unknown elements. Sections
    /// add to the document rather than replacing it; for example, layers are appended and networks
    /// are merged by name. If Networks comes before Nets, every net reference turns into a
    /// placeholder marked IsMissing.
    /// </summary>
    private void ReadXml(XmlReader reader, PdnaDocumentImpl document)
    {
        string? id = null;
        string? name = null;

        reader.ReadChildElements(() =>
        {
            switch (reader.LocalName)
            {
                case "Id":
                    id = reader.ReadElementString();
                    break;
                case "Name":
                    name = reader.ReadElementString();
                    break;
                case "Layers":
                    document.Layers.AddRange(ReadLayers(reader));
                    break;
                case "Nets":
                    ReadNets(reader, document);
                    break;
                case "Networks":
                    ReadNetworks(reader, document);
                    break;
                case "Settings":
                    ReadSettings(reader, document);
                    break;
                case "VoltageRegulators":
                    ReadVoltageRegulators(reader, document);
                    break;
                case "SimulationResults":
                    ReadSimulationResult(reader, document);
                    break;
                default:
                    reader.Skip();
                    break;
            }
        });

        // Id is assigned even when the element is absent, which sets it to null.
        document.Id = id;

        // An empty or absent Name leaves the document's existing name in place.
        if (!string.IsNullOrEmpty(name))
            document.DocumentName = name;
    }

    /// <summary>
    /// Writes the sections in a fixed order: Id, BoardFileName, FileVersion, Name, Layers,
    /// Networks, VoltageRegulators, Settings and SimulationResults. The readers match elements by
    /// name, so the order does not matter for reading.
    /// </summary>
    private void WriteSimulatorManagerContent(XmlWriter writer, IPDNADocument document)
    {
        writer.WriteElement("Id", document.Id);
        writer.WriteElement("BoardFileName", document.BoardFileName);

        // The version written is always the constant "2", whatever document is being saved.
        writer.WriteElement("FileVersion", "2");


        writer.WriteElement("Name", document.DocumentName);

        WriteLayers(writer, document.Layers);

        WriteNetworks(writer, document.Networks);

        WriteVoltageRegulators(writer, document.VoltageRegulators);

        WriteSettings(writer, document.SimulationSettings, document.VisualisationSettings, document.AutoRecognitionSettings);

        WriteSimulationResult(writer, document.SimulationResults);
    }

    private void WriteNetworks(XmlWriter writer, IEnumerable<INetworkDataModel> networks)
    {
        writer.WriteElementsArray("Networks", networks, WriteNetwork);
    }

    private void WriteNetwork(XmlWriter writer, INetworkDataModel network)
    {
        writer.WriteElement("NetworkModel", () => WriteNetworkContent(writer, network));
    }

    /// <summary>
    /// A network is stored with its ground and power nets as Id and Name references, not as full
    /// net objects, and its pins are written as typed ComponentPinModel elements.
    /// </summary>
    private void WriteNetworkContent(XmlWriter writer, INetworkDataModel network)
    {
        writer.WriteElementsArray("GroundNets", network.GroundNets, WriteNetReference);

        writer.WriteElement("Name", network.Name);

        writer.WriteElementsArray("PinModels", network.ComponentPins, WriteComponentPin);

        writer.WriteElementsArray("PowerNets", network.PowerNets, WriteNetReference);

        writer.WriteElement("DcDropLimit", network.DcDropLimit);

        // The drop-limit kind is written as the enum member name and parsed back by name in
        // ReadNetwork.
        writer.WriteElement("DcDropLimitKind", network.DcDropLimitKind.ToString());
    }

    /// <summary>
    /// Merges networks by exact name. When a network with the same name already exists, its
    /// DcDropLimit and DcDropLimitKind are overwritten and the file's pins and nets are appended
    /// without a duplicate check. For example, an existing "VCC" with 2 pins plus a file entry with
    /// 3 pins ends up with 5. The Cast requires every network already in the document to be a
    /// NetworkDataModel.
    /// </summary>
    private void ReadNetworks(XmlReader reader, PdnaDocumentImpl document)
    {
        reader.ReadChildElements(() =>
        {
            if (reader.LocalName == "NetworkModel")
            {
                var network = ReadNetwork(reader, document);

                var existingNetwork = document.Networks
                    .Cast<NetworkDataModel>()
                    .FirstOrDefault(networkDataModel => networkDataModel.Name == network.Name);

                if (existingNetwork != null)
                {
                    existingNetwork.DcDropLimit = network.DcDropLimit;
                    existingNetwork.DcDropLimitKind = network.DcDropLimitKind;

                    foreach (var componentPin in network.ComponentPins)
                    {
                        existingNetwork.ComponentPins.Add(componentPin);
                    }

                    foreach (var groundNet in network.GroundNets)
                    {
                        existingNetwork.GroundNets.Add(groundNet);
                    }

                    foreach (var powerNet in network.PowerNets)
                    {
                        existingNetwork.PowerNets.Add(powerNet);
                    }
                }
                else
                {
                    document.Networks.Add(network);
                }
            }
            else
            {
                reader.Skip();
            }
        });
    }

    /// <summary>
    /// Reads a single NetworkModel element in any child order. Ground and power net references are
    /// resolved through ReadNetByReference, and pins are read through ReadComponentPin, with the
    /// document passed along for lookups.
    /// </summary>
    private NetworkDataModel ReadNetwork(XmlReader reader, PdnaDocumentImpl document)
    {
        var network = new NetworkDataModel();

        reader.ReadChildElements(() =>
        {
            switch (reader.LocalName)
            {
                case "GroundNets":
                    {
                        // Each NetReference item in the wrapper is resolved to an available net or
                        // to a placeholder marked IsMissing, so this list contains no nulls.
                        var nets = reader.ReadElementsArray("NetReference", xmlReader => ReadNetByReference(xmlReader, document));

                        foreach (var net in nets)
                        {
                            network.GroundNets.Add(net);
                        }

                        break;
                    }

                case "PowerNets":
                    {
                        var nets = reader.ReadElementsArray("NetReference", xmlReader => ReadNetByReference(xmlReader, document));

                        foreach (var net in nets)
                        {
                            network.PowerNets.Add(net);
                        }

                        break;
                    }

                case "PinModels":
                    {
                        var componentPins = reader.ReadElementsArray("ComponentPinModel", xmlReader => ReadComponentPin(xmlReader, document));

                        foreach (var componentPin in componentPins)
                        {
                            // Unknown pin types come back as null from ReadComponentPin and are
                            // left out of the network.
                            if (componentPin != null)
                                network.ComponentPins.Add(componentPin);
                        }

                        break;
                    }

                case "Name":
                    network.Name = reader.ReadElementContentAsString();
                    break;

                case "DcDropLimit":
                    // ReadElementContentAsDouble throws when the text is not a valid xs:double,
                    // which aborts the whole deserialization.
                    network.DcDropLimit = reader.ReadElementContentAsDouble();
                    break;

                case "DcDropLimitKind":
                    network.DcDropLimitKind = ParseEnumValue<DropLimits>(reader);
                    break;

                default:
                    reader.Skip();
                    break;
            }
        });

        return network;
    }

    /// <summary>
    /// Returns null for a null or empty name; otherwise it returns the first network whose name
    /// matches exactly and case-sensitively, or null if none does.
    /// </summary>
    private INetworkDataModel? GetNetworkDataModel(PdnaDocumentImpl document, string? networkName)
    {
        if (string.IsNullOrEmpty(networkName))
        {
            return null;
        }
        else
        {
            return document.Networks.FirstOrDefault(networkDataModel => string.Equals(networkDataModel.Name, networkName));
        }
    }

    private void WriteNetReference(XmlWriter writer, INetDataModel net)
    {
        writer.WriteElement("NetReference", () => WriteNetReferenceContent(writer, net));
    }

    /// <summary>
    /// Both Id and Name are written because ReadNetByReference needs both of them to match an
    /// available net.
    /// </summary>
    private void WriteNetReferenceContent(XmlWriter writer, INetDataModel net)
    {
        writer.WriteElement("Id", net.Id);
        writer.WriteElement("Name", net.Name);
    }

    /// <summary>
    /// Adds each NetObject to the document's available nets unless a NetDataModel is already mapped
    /// under the same name. For example, if "GND" is already mapped as a NetDataModel, the file's
    /// GND is dropped; if it is mapped as another net type, the file's copy is added. A null name
    /// is looked up as the empty string.
    /// </summary>
    private void ReadNets(XmlReader reader, PdnaDocumentImpl document)
    {
        var nets = reader.ReadElementsArray("NetObject", ReadNet);

        foreach (var net in nets)
        {
            if (!document.AvailableNetsMap.TryGetValue(net?.Name ?? string.Empty, out var existingNet) 
                || existingNet is not NetDataModel)
            {
                // ReadNet always returns an instance, so the null-forgiving operator holds here.
                document.AddAvailableNet(net!);
            }
        }
    }

    /// <summary>
    /// Builds a net from whichever child elements are present. An absent Connections element leaves
    /// it at 0, an absent ConnectWithPolyAndPlanes leaves it false, and an absent Id or Name leaves
    /// it null.
    /// </summary>
    private NetDataModel ReadNet(XmlReader reader)
    {
        string? id = null;
        string? name = null;
        int connections = 0;
        bool connectWithPolyAndPlanes = false;

        reader.ReadChildElements(() =>
        {
            switch (reader.LocalName)
            {
                case "UniqueID":
                    id = reader.ReadElementContentAsString();
                    break;
                case "Name":
                    name = reader.ReadElementContentAsString();
                    break;
                case "Connections":
                    // Non-numeric or non-boolean text in these elements throws rather than falling
                    // back to the default.
                    connections = reader.ReadElementContentAsInt();
                    break;
                case "ConnectWithPolyAndPlanes":
                    connectWithPolyAndPlanes = reader.ReadElementContentAsBoolean();
                    break;
                default:
                    reader.Skip();
                    break;
            }
        });

        var net = new NetDataModel(id, name)
        {
            Connections = connections,
            ConnectWithPolyAndPlanes = connectWithPolyAndPlanes
        };

        return net;
    }

    /// <summary>
    /// Resolves a reference by scanning all available nets. A match needs the Id to be equal
    /// ignoring case and the Name to be equal with case. For example, Id "n1" matches "N1", but
    /// Name "gnd" does not match "GND". When the reference has no Id, Equals(null) is false and
    /// nothing matches.
    /// </summary>
    private INetDataModel ReadNetByReference(XmlReader reader, PdnaDocumentImpl document)
    {
        string? id = null;
        string? name = null;

        reader.ReadChildElements(() =>
        {
            switch (reader.LocalName)
            {
                case "Id":
                    id = reader.ReadElementContentAsString();
                    break;
                case "Name":
                    name = reader.ReadElementContentAsString();
                    break;
                default:
                    reader.Skip();
                    break;
            }
        });

        foreach (var availableNet in document.AvailableNets)
        {
            if (availableNet.Id.Equals(id, StringComparison.OrdinalIgnoreCase) && availableNet.Name.Equals(name))
            {
                return availableNet;
            }
        }

        // An unmatched reference yields a new net flagged IsMissing; it is returned only to the
        // caller and not added to the available nets here.
        return new NetDataModel(id, name)
        {
            IsMissing = true
        };
    }

    private void WriteComponentPin(XmlWriter writer, IComponentPinDataModel pin)
    {
        writer.WriteElement("ComponentPinModel", () => WriteComponentPinContent(writer, pin));
    }

    /// <summary>
    /// Picks the writer from DeviceType. A pin whose DeviceType matches none of the cases produces
    /// an empty ComponentPinModel element with no type attribute.
    /// </summary>
    private void WriteComponentPinContent(XmlWriter writer, IComponentPinDataModel componentPin)
    {
        switch (componentPin.DeviceType)
        {
            case DeviceType.VoltageSource:
                WriteBatterySourceDataModel(writer, componentPin as BatterySourceDataModel);
                break;

            case DeviceType.ICCurrent:
                WriteCurrentLoadModelData(writer, componentPin as CurrentLoadDataModel);
                break;

            case DeviceType.SeriesElement:
                WriteSeriesElementDataModel(writer, componentPin as SeriesElementDataModel);
                break;

            case DeviceType.Resistor:
                WriteResisterLoadDataModel(writer, componentPin as ResistorLoadDataModel);
                break;

            case DeviceType.LinearVoltageRegulator:
                WriteLinearVoltageRegulatorDataModel(writer, componentPin as LinearVoltageRegulatorDataModel);
                break;

            case DeviceType.SMPSVoltageRegulator:
                WriteSwitchedModeVoltageRegulatorDataModel(writer, componentPin as SwitchedModeVoltageRegulatorDataModel);
                break;

            case DeviceType.SMPSSenseVoltageRegulator:
                WriteSwitchedModeSenseVoltageRegulatorDataModel(writer, componentPin as SwitchedModeSenseVoltageRegulatorDataModel);
                break;
        }
    }

    private void WriteResisterLoadDataModel(XmlWriter writer, ResistorLoadDataModel resistorLoad)
    {
        // The type attribute must be written before any child element, because XmlWriter accepts
        // attributes only directly after a start tag. The value "ResisterLoadModelData" must match
        // ReadComponentPin exactly, including its spelling.
        writer.WriteAttributeString("type", SchemaInstanceNs, "ResisterLoadModelData");

        writer.WriteElement("Id", resistorLoad.Id);
        
        writer.WriteElement("PowerTerminal", () => WriteTerminal(writer, resistorLoad.PowerTerminal));

        writer.WriteElement("GroundTerminal", () => WriteTerminal(writer, resistorLoad.GroundTerminal));

        WriteComponentReference(writer, resistorLoad.Component);

        writer.WriteElement("MaxVoltageCriteria", resistorLoad.MaxVoltageCriteria);

        writer.WriteElement("MinVoltageCriteria", resistorLoad.MinVoltageCriteria);

        writer.WriteElement("ResistanceParameter", resistorLoad.Resistance);
    }

    private void WriteSeriesElementDataModel(XmlWriter writer, SeriesElementDataModel seriesElement)
    {
        writer.WriteAttributeString("type", SchemaInstanceNs, "SeriesElementModelData");

        writer.WriteElement("Id", seriesElement.Id);
        
        writer.WriteElement("InTerminal", () => WriteTerminal(writer, seriesElement.InTerminal));

        writer.WriteElement("OutTerminal", () => WriteTerminal(writer, seriesElement.OutTerminal));

        WriteComponentReference(writer, seriesElement.Component);

        writer.WriteElement("MaxCurrentCriteria", seriesElement.MaxCurrentCriteria);
        writer.WriteElement("VoltageParameter", seriesElement.Voltage);
        writer.WriteElement("ResistanceParameter", seriesElement.Resistance);
        // Written by enum member name; ReadSeriesElementDataModel parses it back with Enum.Parse,
        // which is case-sensitive.
        writer.WriteElement("ExtendNetType", seriesElement.ExtendNetType.ToString());
    }

    private void WriteCurrentLoadModelData(XmlWriter writer, CurrentLoadDataModel currentLoad)
    {
        writer.WriteAttributeString("type", SchemaInstanceNs, "CurrentLoadModelData");

        writer.WriteElement("Id", currentLoad.Id);

        writer.WriteElement("GroundTerminal", () => WriteTerminal(writer, currentLoad.GroundTerminal));

        writer.WriteElement("PowerTerminal", () => WriteTerminal(writer, currentLoad.PowerTerminal));

        WriteComponentReference(writer, currentLoad.Component);

        
        // Each pin-to-load pair becomes a PinLoad element holding a Pin and a Load; ToArray takes
        // a snapshot of the pairs before they are written.
        writer.WriteElementsArray("PinLoads", currentLoad.PinsLoadCurrent.ToArray(), (xmlWriter, pair) => WritePinLoad(writer, "PinLoad", pair));

        writer.WriteElement("MaxVoltageCriteria", currentLoad.MaxVoltageCriteria);

        writer.WriteElement("MinVoltageCriteria", currentLoad.MinVoltageCriteria);

        writer.WriteElement("LoadCurrentParameter", currentLoad.LoadCurrent);
    }

    /// <summary>
    /// The element name is passed in, so the same Pin and Load layout can appear under different
    /// wrapper names.
    /// </summary>
    private void WritePinLoad(XmlWriter writer, string netObjectName, KeyValuePair<string, double> pinLoad)
    {
        writer.WriteElement(netObjectName, () => WritePinLoadContent(writer, pinLoad));
    }

    private void WritePinLoadContent(XmlWriter writer, KeyValuePair<string, double> pinLoad)
    {
        writer.WriteElement("Pin", pinLoad.Key);
        writer.WriteElement("Load", pinLoad.Value);
    }

    private void WriteBatterySourceDataModel(XmlWriter writer, BatterySourceDataModel batterySource)
    {
        writer.WriteAttributeString("type", SchemaInstanceNs, "BatterySourceModelData");

        writer.WriteElement("Id", batterySource.Id);

        writer.WriteElement("GroundTerminal", () => WriteTerminal(writer, batterySource.GroundTerminal));

        writer.WriteElement("PowerTerminal", () => WriteTerminal(writer, batterySource.PowerTerminal));

        WriteComponentReference(writer, batterySource.Component);

        writer.WriteElement("MaxCurrentCriteria", batterySource.MaxCurrentCriteria);

        writer.WriteElement("MaxGndPinsCurrentCriteria", batterySource.MaxGndPinsCurrentCriteria);
        writer.WriteElement("MaxPowerPinsCurrentCriteria", batterySource.MaxPowerPinsCurrentCriteria);
        
        writer.WriteElement("ResistanceParameter", batterySource.Resistance);

        writer.WriteElement("VoltageParameter", batterySource.Voltage);
    }

    /// <summary>
    /// A null pin writes nothing, so readers must handle an absent ComponentPinId element.
    /// </summary>
    private void WriteComponentPinReference(XmlWriter writer, IComponentPinDataModel? componentPin)
    {
        if (componentPin != null)
        {
            writer.WriteElement("ComponentPinId", componentPin.Id);
        }
    }

    /// <summary>
    /// Reads the element's text as a pin Id and searches the given pins first, then the document's
    /// voltage regulators, both ignoring case. For example, "u1" finds a pin with Id "U1". Returns
    /// null when neither list has a match.
    /// </summary>
    private IComponentPinDataModel? ReadComponentPinByReference(XmlReader reader, IPDNADocument document, 
        IEnumerable<IComponentPinDataModel> componentPins)
    {
        var componentPinId = reader.ReadElementContentAsString();

        var diskRegulator = componentPins
            .FirstOrDefault(componentPin => componentPin.Id.Equals(componentPinId, StringComparison.OrdinalIgnoreCase));

        if (diskRegulator != null)
        {
            return diskRegulator;
        }
        else
        {
            return document.VoltageRegulators
                .FirstOrDefault(voltageRegulator => voltageRegulator.Id.Equals(componentPinId, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// The type attribute names here must match those written by the Write methods exactly. An
    /// unknown or missing type skips the whole element and returns null, and ReadNetwork then
    /// filters it out.
    /// </summary>
    private IComponentPinDataModel? ReadComponentPin(XmlReader reader, PdnaDocumentImpl document)
    {
        switch (reader.ReadOptionalTypeAttribute())
        {
            case "BatterySourceModelData":
                return ReadBatterySourceDataModel(reader, document);

            case "CurrentLoadModelData":
                return ReadCurrentLoadModelData(reader, document);

            case "SeriesElementModelData":
                return ReadSeriesElementDataModel(reader, document);

            case "ResisterLoadModelData":
                return ReadResisterLoadDataModel(reader, document);

            case "LinearVoltageRegulatorData":
                return ReadLinearVoltageRegulatorDataModel(reader, document);

            case "SwitchedModeVoltageRegulatorData":
                return ReadSwitchedModeVoltageRegulatorDataModel(reader, document);

            case "SwitchedModeSenseVoltageRegulatorData":
                return ReadSwitchedModeSenseVoltageRegulatorDataModel(reader, document);

            default:
                reader.Skip();
                return null;
        }
    }

    /// <summary>
    /// Children are matched by name, so their order in the file does not matter; absent criteria
    /// keep the model's defaults.
    /// </summary>
    private ResistorLoadDataModel ReadResisterLoadDataModel(XmlReader reader, PdnaDocumentImpl document)
    {
        var resistorLoad = new ResistorLoadDataModel();

        reader.ReadChildElements(() =>
        {
            switch (reader.LocalName)
            {
                case "Id":
                    resistorLoad.Id = reader.ReadElementContentAsString();
                    break;

                case "PowerTerminal":
                    resistorLoad.PowerTerminal = ReadTerminal(reader, document);
                    break;

                case "ComponentReference":
                    resistorLoad.Component = ReadComponentByReference(reader, document);
                    break;

                case "GroundTerminal":
                    resistorLoad.GroundTerminal = ReadTerminal(reader, document);
                    break;

                case "MaxVoltageCriteria":
                    resistorLoad.MaxVoltageCriteria = reader.ReadElementContentAsDouble();
                    break;

                case "MinVoltageCriteria":
                    resistorLoad.MinVoltageCriteria = reader.ReadElementContentAsDouble();
                    break;

                case "ResistanceParameter":
                    resistorLoad.Resistance = reader.ReadElementContentAsDouble();
                    break;
                default:
                    reader.Skip(); 
                    break;
            }
        });

        //v1.4 compatibility, could have no ComponentReference in the document
        if (resistorLoad.Component == null)
        {
            // If there is no PowerTerminal either, Component stays null.
            resistorLoad.Component = resistorLoad.PowerTerminal?.Component;
        }

        return resistorLoad;
    }

    private SeriesElementDataModel ReadSeriesElementDataModel(XmlReader reader, PdnaDocumentImpl document)
    {
        var seriesElement = new SeriesElementDataModel();

        reader.ReadChildElements(() =>
        {
            switch (reader.LocalName)
            {
                case "Id":
                    seriesElement.Id = reader.ReadElementContentAsString();
                    break;

                case "InTerminal":
                    seriesElement.InTerminal = ReadTerminal(reader, document);
                    break;

                case "ComponentReference":
                    seriesElement.Component = ReadComponentByReference(reader, document);
                    break;

                case "OutTerminal":
                    seriesElement.OutTerminal = ReadTerminal(reader, document);
                    break;

                case "MaxCurrentCriteria":
                    seriesElement.MaxCurrentCriteria = reader.ReadElementContentAsDouble();
                    break;

                case "VoltageParameter":
                    seriesElement.Voltage = reader.ReadElementContentAsDouble();
                    break;

                case "ResistanceParameter":
                    seriesElement.Resistance = reader.ReadElementContentAsDouble();
                    break;

                case "ExtendNetType":
                    // Enum.Parse is case-sensitive and throws ArgumentException for a name that
                    // the enum does not define.
                    seriesElement.ExtendNetType = (ExtendNetTypeEnum)Enum.Parse(typeof(ExtendNetTypeEnum), reader.ReadElementContentAsString());
                    break;
                default:
                    reader.Skip(); 
                    break;
            }
        });

        //v1.4 compatibility, could have no ComponentReference in the document
        if (seriesElement.Component == null)
        {
            // Falls back to the component of the in terminal; Component stays null when InTerminal
            // is also absent.
            seriesElement.Component = seriesElement.InTerminal?.Component;
        }

        return seriesElement;
    }
}
