/*
 * Reads and writes a power-distribution document as XML under a single SimulatorManager root
 * element. The document holds networks with their nets and component pin models, simulation and
 * visualisation settings, and voltage regulators. Reading walks the tree one level at a time: each
 * Read method switches on a child's local name, fills a model object and skips names it does not
 * know. Components, nets and pins in the file are matched against objects the target document
 * already holds, and references with no match become new objects flagged IsMissing. Networks with
 * the same name are merged, several current loads on one component are folded into one, and
 * regulators reach networks by name, creating any that are absent. Each Read method has a Write
 * counterpart, and the order in which terminal children are written (component before pins) lets
 * the reader resolve pins.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Xml;
using System.Runtime.Serialization;

using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.Serialization;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Objects;

namespace PDNAnalyzer.Serialization
{
    /// <summary>
    /// Implements IPDNADocumentSerializer for the format whose FileVersion equals ReaderVersion.
    /// ReaderVersion is its only state, so one instance can serve any number of calls.
    /// </summary>
    public class PDNADocumentXmlSerializer_V2_0 : IPDNADocumentSerializer
    {
        /// <summary>
        /// Namespace that CanDeserializeFrom requires on the root element. Serialize writes the
        /// root in this namespace, so its own output passes that check.
        /// </summary>
        public const string PdnAnalyzerSerializationNamespace = "http://schemas.datacontract.org/2004/07/PDNAnalyzer.Serialization.Data";
        /// <summary>
        /// Namespace given to the Settings, Conductors, SimulationMesh and DrillMaxCurrentSettings
        /// elements through the namespace-taking WriteElement overload.
        /// </summary>
        public const string PdnAnalyzerDataSettingsNameSpace = "http://schemas.datacontract.org/2004/07/PDNAnalyzer.Data.Settings";
        /// <summary>
        /// Serialize declares this namespace on the root with the prefix below. The type attributes
        /// that mark pin-model and regulator subtypes are written in it, and ReadComponentPin and
        /// ReadVoltageRegulator dispatch on them.
        /// </summary>
        public const string SchemaInstanceNs = "http://www.w3.org/2001/XMLSchema-instance";
        public const string SchemaInstanceNsPrefix = "i";
        /// <summary>
        /// Root element local name. Both Deserialize overloads reject a stream whose root has any
        /// other local name.
        /// </summary>
        public const string DocumentElementName = "SimulatorManager";

        /// <summary>
        /// The only FileVersion text CanDeserializeFrom accepts, compared as an exact string.
        /// WriteSimulatorManagerContent writes the literal "1", so with this default the writer's
        /// output is accepted. Only code in the same assembly can change it.
        /// </summary>
        public string ReaderVersion { get; internal set; } = "1";

        #region ISerializer<IPdnaDocument> implementation
        /// <summary>
        /// Capability flags: writing is reported as not offered and reading as offered. Serialize
        /// is implemented below whatever this flag says.
        /// </summary>
        public bool CanSerialize => false;

        public bool CanDeserialize => true;

        /// <summary>
        /// Checks whether the stream can be read without building a document. The root must be
        /// SimulatorManager in the serialization namespace and must hold a non-empty FileVersion
        /// child equal to ReaderVersion. Any exception, such as malformed XML or a FileVersion with
        /// element content, gives false instead of propagating. The reader consumes the stream, so
        /// a caller that then deserializes the same stream has to move it back to the start first.
        /// </summary>
        public bool CanDeserializeFrom(Stream stream)
        {
            try
            {
                // With default settings, disposing the XmlReader leaves the underlying stream
                // open; only the reader is released here.
                using (var reader = XmlReader.Create(stream))
                {
                    // MoveToContent skips the declaration, comments and whitespace, so LocalName
                    // and NamespaceURI below describe the root element.
                    reader.MoveToContent();

                    if (reader.LocalName != DocumentElementName || reader.NamespaceURI != PdnAnalyzerSerializationNamespace)
                    {
                        return false;
                    }

                    string versionString = null;

                    // Each child is either read or skipped, which moves the reader on to the next
                    // sibling. If FileVersion appears more than once, the last value wins.
                    reader.ReadChildElements(() =>
                    {
                        if (reader.LocalName == "FileVersion")
                        {
                            // ReadElementString returns the raw text, surrounding whitespace
                            // included, and throws if the element has child elements. That
                            // exception lands in the catch below.
                            versionString = reader.ReadElementString();
                        }
                        else
                        {
                            reader.Skip();
                        }
                    });

                    // A missing or empty FileVersion counts as unknown rather than as version 1.
                    if (string.IsNullOrEmpty(versionString))
                    {
                        return false;
                    } 
                    // Ordinal string comparison, so "1.0" or " 1" does not match "1".
                    return ReaderVersion == versionString;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the whole document under one SimulatorManager root and declares the
        /// schema-instance prefix once on the root so nested type attributes reuse it. No XML
        /// declaration is emitted because OmitXmlDeclaration is set, even though WriteStartDocument
        /// is called. Disposing the writer flushes it into the stream, and with default settings
        /// the stream itself stays open for the caller.
        /// </summary>
        public void Serialize(Stream stream, IPDNADocument document)
        {
            // OmitDuplicates drops a namespace declaration on a nested element when the same
            // declaration is already in scope, such as the settings namespace repeated on
            // Conductors inside Settings.
            var settings = new XmlWriterSettings()
            {
                NamespaceHandling = NamespaceHandling.OmitDuplicates,
                OmitXmlDeclaration = true
            };

            using (var writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement(DocumentElementName, PdnAnalyzerSerializationNamespace);
                // Binds prefix i to the schema-instance namespace on the root. Later
                // WriteAttributeString calls in that namespace find this binding, so their
                // attributes come out as i:type.
                writer.WriteAttributeString("xmlns", SchemaInstanceNsPrefix, null, SchemaInstanceNs);
                WriteSimulatorManagerContent(writer, document);
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Builds a new PDNADocument and fills it from the stream. Only the root's local name is
        /// checked here; the namespace and FileVersion are checked only by CanDeserializeFrom. A
        /// wrong root raises SerializationException, and malformed XML raises whatever XmlReader
        /// throws.
        /// </summary>
        public IPDNADocument Deserialize(Stream stream)
        {
            using (var reader = XmlReader.Create(stream))
            {
                reader.MoveToContent();

                if (reader.LocalName != DocumentElementName)
                {
                    throw new SerializationException("Invalid PDNA document format");
                }

                // ReadComponent, ReadNet and ReadPin look up references in this new document, so
                // any reference it does not already hold is created as a missing object.
                var document = new PDNADocument();

                ReadXml(reader, document);

                return document;
            }
        }

        /// <summary>
        /// Fills a document the caller supplies instead of a new one. Components and nets it
        /// already holds are reused by reference, networks with the same name are merged, and
        /// regulators are appended after existing ones.
        /// </summary>
        public void Deserialize(Stream stream, IPDNADocument document)
        {
            using (var reader = XmlReader.Create(stream))
            {
                reader.MoveToContent();

                if (reader.LocalName != DocumentElementName)
                {
                    throw new SerializationException("Invalid PDNA document format");
                }

                // The cast is needed because ReadXml and every reader below take the concrete
                // PDNADocument.
                var pdnaDocument = document as PDNADocument;

                ReadXml(reader, pdnaDocument);
            }
        }
        #endregion

        #region SimulatorManager

        /// <summary>
        /// Writes the root's children. It must be called while the root element is open, as
        /// Serialize does. Components and Nets are written only as nil placeholders, and ReadXml
        /// skips both. FileVersion is the literal "1" rather than ReaderVersion.
        /// </summary>
        public void WriteSimulatorManagerContent(XmlWriter writer, IPDNADocument document)
        {
            writer.WriteElement("BoardFileName", document.BoardFileName);
            writer.WriteElementWithNilAttribute("Components");
            writer.WriteElement("FileVersion", "1");
            writer.WriteElement("Name", document.DocumentName);
            writer.WriteElementWithNilAttribute("Nets");
            WriteNetworks(writer, document.Networks);
            WriteSettings(writer, document.SimulationSettings, document.VisualisationSettings);
            WriteVoltageRegulators(writer, document.VoltageRegulators);
        }

        /// <summary>
        /// Dispatches on each child of the root. VoltageRegulators look networks up by name and
        /// create any that are missing. If that section is read before Networks, ReadNetworks later
        /// merges the file's networks into those created ones by name. Name is applied only when
        /// non-empty, so an empty or missing Name keeps the document's current name.
        /// </summary>
        private void ReadXml(XmlReader reader, PDNADocument document)
        {
            string documentName = null;

            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "Name":
                        documentName = reader.ReadElementContentAsString();
                        break;

                    case "Networks":
                        ReadNetworks(reader, document);
                        break;

                    case "Settings":
                        // Both settings objects are filled in place. No new settings objects are
                        // created, so values absent from the file keep what the document already
                        // had.
                        ReadSettings(reader, document.SimulationSettings as SimulationSettings, document.VisualisationSettings as VisualisationSettings);
                        break;

                    case "VoltageRegulators":
                        ReadVoltageRegulators(reader, document);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            });

            if (!string.IsNullOrEmpty(documentName))
            {
                document.DocumentName = documentName;
            }
        }
        #endregion

        #region Networks

        /// <summary>
        /// Each network becomes a NetworkModel element inside Networks, which is the child name
        /// ReadNetworks looks for.
        /// </summary>
        private void WriteNetworks(XmlWriter writer, IEnumerable<INetworkDataModel> networks)
        {
            writer.WriteElementsArray("Networks", networks, WriteNetwork);
        }

        private void WriteNetwork(XmlWriter writer, INetworkDataModel network)
        {
            writer.WriteElement("NetworkModel", () => WriteNetworkContent(writer, network));
        }

        /// <summary>
        /// Ground and power nets are both written as NetObject elements, the name ReadNets expects.
        /// They are told apart only by their GroundNets or PowerNets parent element.
        /// </summary>
        private void WriteNetworkContent(XmlWriter writer, INetworkDataModel network)
        {
            writer.WriteElementsArray("GroundNets", network.GroundNets, (xmlWriter, netDataModel) => WriteNet(writer, "NetObject", netDataModel));
            writer.WriteElement("Name", network.Name);
            writer.WriteElementsArray("PinModels", network.ComponentPins, WriteComponentPinModel);
            writer.WriteElementsArray("PowerNets", network.PowerNets, (xmlWriter, netDataModel) => WriteNet(writer, "NetObject", netDataModel));
        }

        /// <summary>
        /// Each NetworkModel is first read into a separate NetworkDataModel. It is then either
        /// added to the document or merged into an existing network whose Name matches exactly
        /// (ordinal, case-sensitive). A merge copies the drop-limit values across and appends pins
        /// and nets; nothing here checks for duplicates.
        /// </summary>
        private void ReadNetworks(XmlReader reader, PDNADocument document)
        {
            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == "NetworkModel")
                {
                    var network = new NetworkDataModel();

                    // Reading fully before looking up the existing network is required, because
                    // the name is known only after the Name child has been read, and it may follow
                    // the nets and pins.
                    ReadNetworkXml(reader, network, document);

                    // Cast<NetworkDataModel> throws InvalidCastException if the document's
                    // Networks holds any other INetworkDataModel type.
                    var networkInCollection = document.Networks.Cast<NetworkDataModel>().FirstOrDefault(networkDataModel => networkDataModel.Name == network.Name);

                    if (networkInCollection != null)
                    {
                        // Network already exists, need to merge
                        networkInCollection.DcDropLimit = network.DcDropLimit;
                        networkInCollection.DcDropLimitKind = network.DcDropLimitKind;

                        foreach (var pin in network.ComponentPins)
                        {
                            networkInCollection.ComponentPins.Add(pin);
                        }
                        foreach (var net in network.GroundNets)
                        {
                            networkInCollection.GroundNets.Add(net);
                        }
                        foreach (var net in network.PowerNets)
                        {
                            networkInCollection.PowerNets.Add(net);
                        }
                    }
                    else
                    {
                        // With no match, the freshly read network object itself becomes the
                        // document's network.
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
        /// Fills one network from a NetworkModel element. Nets arrive already matched against the
        /// document by ReadNet. Pin models pass through MergeLoadComponentPins before they are
        /// added, so one PinModels element never adds two current loads for the same component.
        /// </summary>
        private void ReadNetworkXml(XmlReader reader, NetworkDataModel network, PDNADocument document)
        {
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "GroundNets":
                        // ReadNets is a lazy iterator. Enumerating it here, inside the callback
                        // while the reader sits on GroundNets, is what actually reads the element.
                        foreach (var net in ReadNets(reader, document))
                        {
                            network.GroundNets.Add(net);
                        }
                        break;

                    case "PowerNets":
                        foreach (var net in ReadNets(reader, document))
                        {
                            network.PowerNets.Add(net);
                        }

                        break;

                    case "PinModels":
                        // ReadComponentPins returns a fully read list, which
                        // MergeLoadComponentPins edits in place before anything reaches the
                        // network.
                        var componentPinsList = ReadComponentPins(reader, document);
                        MergeLoadComponentPins(componentPinsList);

                        foreach (var pinModel in componentPinsList)
                        {
                            network.ComponentPins.Add(pinModel);
                        }

                        break;
                    case "Name":
                        network.Name = reader.ReadElementContentAsString();
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });
        }

        /// <summary>
        /// Replaces each group of two or more CurrentLoadDataModel entries that share a Component
        /// with a single merged load, editing the list in place. Grouping uses the components'
        /// default equality. Other pin-model types, and components with only one load, are left as
        /// they are. Merged loads are appended at the end, so order changes: [loadA(U1), battery,
        /// loadB(U1)] becomes [battery, merged(U1)].
        /// </summary>
        private void MergeLoadComponentPins(ICollection<IComponentPinDataModel> componentPinsList)
        {
            // The loads are snapshotted into an array, so the later Remove and Add calls on
            // componentPinsList do not disturb the grouping source.
            var loads = componentPinsList.OfType<CurrentLoadDataModel>().ToArray();

            if (!loads.Any())
            {
                return;
            }

            var groups = loads
                .GroupBy(currentLoad => currentLoad.Component)
                .Where(currentLoad => currentLoad.Count() > 1).Select(currentLoad => currentLoad.ToArray())
                .ToArray();

            if (!groups.Any())
            {
                return;
            }

            foreach (var groupCurrentLoads in groups)
            {
                // The group is merged before its members are removed, because the merge reads
                // their terminals and criteria.
                var mergedCurrentLoads = MergeCurrentLoadDataModels(groupCurrentLoads.ToArray());

                foreach (var currentLoad in groupCurrentLoads)
                {
                    componentPinsList.Remove(currentLoad);
                }

                // The originals are removed before the merged load is added, so the Remove loop
                // cannot take the merged load out again.
                componentPinsList.Add(mergedCurrentLoads);
            }
        }

        /// <summary>
        /// Builds one load from several on the same component. LoadCurrent is their sum, and each
        /// original's current is split evenly over its own power pins. The new power terminal
        /// gathers all those pins on the first load's net and component, and its ground terminal is
        /// the first load's. Voltage criteria take the tightest positive bounds, with 0 or less
        /// meaning unset. Example: 2 on pins 1 and 2 (min 1.0, max 1.3) plus 1 on pin 3 (min 1.1,
        /// max 0) gives 3, pins 1, 2 and 3 at 1 each, min 1.1, max 1.3.
        /// </summary>
        private CurrentLoadDataModel MergeCurrentLoadDataModels(CurrentLoadDataModel[] dataModels)
        {
            var wholeLoadCurrent = 0.0;
            var maxMinCriteria = 0.0;
            var minMaxCriteria = 0.0;

            // One entry per power pin of every original load, in input order. It supplies both the
            // merged pin list and the per-pin currents.
            var pinCurrents = new List<Tuple<IPinDataModel, double>>();

            foreach (var currentLoad in dataModels)
            {
                // Keeps the highest positive minimum; it stays 0 when no load has a positive
                // minimum.
                if (currentLoad.MinVoltageCriteria > 0 && currentLoad.MinVoltageCriteria > maxMinCriteria)
                {
                    maxMinCriteria = currentLoad.MinVoltageCriteria;
                }

                // Keeps the lowest positive maximum. minMaxCriteria <= 0 means none has been seen
                // yet, so the first positive value is taken as is. Example: maxima 0, 1.5 and 1.3
                // leave 0, then 1.5, then 1.3.
                if (currentLoad.MaxVoltageCriteria > 0 && (minMaxCriteria <= 0 || currentLoad.MaxVoltageCriteria < minMaxCriteria))
                {
                    minMaxCriteria = currentLoad.MaxVoltageCriteria;
                }

                wholeLoadCurrent += currentLoad.LoadCurrent;
                // Splits this load's current evenly over its own pins, so 2 over 2 pins gives 1
                // per pin. Values from different loads are not rescaled against each other, so the
                // per-pin values still add up to wholeLoadCurrent.
                var pinIncrement = currentLoad.LoadCurrent / currentLoad.PowerTerminal.Pins.Count();
                foreach (var pin in currentLoad.PowerTerminal.Pins)
                {
                    pinCurrents.Add(Tuple.Create(pin, pinIncrement));
                }

            }

            // The first load supplies the power net, component and ground terminal. If other loads
            // in the group differ in these, their values are not carried over.
            var cloneLoad = dataModels.First();

            // A pin listed by more than one original load appears here once per listing.
            var pinsMerged = pinCurrents
                .Select(tuple => tuple.Item1)
                .ToArray();

            var newLoad = new CurrentLoadDataModel()
            {
                LoadCurrent = wholeLoadCurrent
            };

            foreach (var tuple in pinCurrents)
            {
                newLoad.PinsLoadCurrent.Add(tuple.Item1.Designator, tuple.Item2);
            }

            // The new TerminalDataModel replaces every original power terminal, so the merged load
            // is no longer tied to any of the original terminal objects.
            newLoad.PowerTerminal = new TerminalDataModel(cloneLoad.PowerNet, cloneLoad.Component, pinsMerged);
            newLoad.Component = cloneLoad.Component;
            newLoad.LoadCurrent = wholeLoadCurrent;
            newLoad.GroundTerminal = cloneLoad.GroundTerminal;
            // The names cross over: minMaxCriteria holds the lowest maximum and maxMinCriteria the
            // highest minimum.
            newLoad.MaxVoltageCriteria = minMaxCriteria;
            newLoad.MinVoltageCriteria = maxMinCriteria;

            return newLoad;
        }

        /// <summary>
        /// elementName lets the same net content be written as NetObject inside net lists and as
        /// Net inside a terminal.
        /// </summary>
        private void WriteNet(XmlWriter writer, string elementName, INetDataModel net)
        {
            writer.WriteElement(elementName, () => WriteNetContent(writer, net));
        }

        /// <summary>
        /// UniqueID and Name form the pair ReadNet matches on. Connections and
        /// ConnectWithPolyAndPlanes are used on read only when the net is not found in the
        /// document.
        /// </summary>
        private void WriteNetContent(XmlWriter writer, INetDataModel net)
        {
            writer.WriteElement("UniqueID", net.Id);
            writer.WriteElement("ConnectWithPolyAndPlanes", net.ConnectWithPolyAndPlanes);
            writer.WriteElement("Connections", net.Connections);
            writer.WriteElement("Name", net.Name);
        }

        /// <summary>
        /// Lazy iterator over the NetObject children. Nothing is read until the caller enumerates
        /// it, so enumeration must happen while the reader is positioned on the list element.
        /// </summary>
        private IEnumerable<INetDataModel> ReadNets(XmlReader reader, IPDNADocument document)
        {
            foreach (var net in reader.ReadElementsArray("NetObject", xmlReader => ReadNet(xmlReader, document)))
            {
                yield return net;
            }
        }

        /// <summary>
        /// Reads a net reference and resolves it against document.AvailableNets, matching Id
        /// case-insensitively and Name exactly. On a match it returns the document's own net and
        /// discards the file's Connections and ConnectWithPolyAndPlanes. Otherwise it returns a new
        /// NetDataModel flagged IsMissing that carries the file's values. The new net is not added
        /// to the document here. ReadTerminal registers the nets it reads, while nets in network
        /// lists are held only by their network.
        /// </summary>
        private INetDataModel ReadNet(XmlReader reader, IPDNADocument document)
        {
            string id = null;
            string name = null;
            // These defaults apply to a missing net when the file has no Connections or
            // ConnectWithPolyAndPlanes element.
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

            // Name uses the default Equals, which is ordinal and case-sensitive, unlike the
            // case-insensitive Id comparison.
            var net = document.AvailableNets.FirstOrDefault(x => x.Id.Equals(id, StringComparison.OrdinalIgnoreCase) && x.Name.Equals(name));

            if (net != null)
            {
                return net;
            }

            // This net not present in document, create new one

            return new NetDataModel(id, name)
            {
                IsMissing = true,
                Connections = connections,
                ConnectWithPolyAndPlanes = connectWithPolyAndPlanes
            };
        }

        #endregion

        #region ComponentPinModels

        /// <summary>
        /// Dispatches on the full name of the exact runtime type, so only these four concrete
        /// classes can be written. Any other implementation, including a subclass of one of them,
        /// throws NotSupportedException. The strings must be kept in step if one of these classes
        /// is renamed or moved to another namespace. Each case writes a CompPinModel element whose
        /// type attribute names the subtype for ReadComponentPin.
        /// </summary>
        private void WriteComponentPinModel(XmlWriter writer, IComponentPinDataModel componentPin)
        {
            switch (componentPin.GetType().ToString())
            {
                case "PDNAnalyzer.DataModel.BatterySourceDataModel":
                    writer.WriteElement("CompPinModel", () => WriteComponentPinContent(writer, componentPin as BatterySourceDataModel));
                    break;
                case "PDNAnalyzer.DataModel.CurrentLoadDataModel":
                    writer.WriteElement("CompPinModel", () => WriteComponentPinContent(writer, componentPin as CurrentLoadDataModel));
                    break;
                case "PDNAnalyzer.DataModel.SeriesElementDataModel":
                    writer.WriteElement("CompPinModel", () => WriteComponentPinContent(writer, componentPin as SeriesElementDataModel));
                    break;
                case "PDNAnalyzer.DataModel.ResistorLoadDataModel":
                    writer.WriteElement("CompPinModel", () => WriteComponentPinContent(writer, componentPin as ResistorLoadDataModel));
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        private void WriteComponentPinContent(XmlWriter writer, ResistorLoadDataModel resistorLoad)
        {
            // This type value must match the case label in ReadComponentPin character for
            // character, or the model is skipped on read.
            writer.WriteAttributeString("type", SchemaInstanceNs, "ResisterLoadModelData");
            WriteTerminal(writer, "GroundTerminal", resistorLoad.GroundTerminal);
            WriteTerminal(writer, "PowerTerminal", resistorLoad.PowerTerminal);
            writer.WriteElement("MaxVoltageCriteria", resistorLoad.MaxVoltageCriteria);
            writer.WriteElement("MinVoltageCriteria", resistorLoad.MinVoltageCriteria);
            writer.WriteElement("ResistanceParameter", resistorLoad.Resistance);
        }

        /// <summary>
        /// Component is not written. On read it comes from the component of InTerminal.
        /// </summary>
        private void WriteComponentPinContent(XmlWriter writer, SeriesElementDataModel seriesElement)
        {
            writer.WriteAttributeString("type", SchemaInstanceNs, "SeriesElementModelData");
            WriteTerminal(writer, "InTerminal", seriesElement.InTerminal);
            writer.WriteElement("MaxCurrentCriteria", seriesElement.MaxCurrentCriteria);
            WriteTerminal(writer, "OutTerminal", seriesElement.OutTerminal);
            writer.WriteElement("VoltageParameter", seriesElement.Voltage);
            writer.WriteElement("ResistanceParameter", seriesElement.Resistance);
            // ExtendNetType is written as the enum member name, which ReadSeriesElementDataModel
            // turns back into the enum with Enum.Parse.
            writer.WriteElement("ExtendNetType", seriesElement.ExtendNetType.ToString());
        }

        /// <summary>
        /// Only the total LoadCurrent is written. The per-pin PinsLoadCurrent split is rebuilt on
        /// read from the number of pins in the power terminal.
        /// </summary>
        private void WriteComponentPinContent(XmlWriter writer, CurrentLoadDataModel currentLoad)
        {
            writer.WriteAttributeString("type", SchemaInstanceNs, "CurrentLoadModelData");
            WriteTerminal(writer, "GroundTerminal", currentLoad.GroundTerminal);
            WriteTerminal(writer, "PowerTerminal", currentLoad.PowerTerminal);
            writer.WriteElement("MaxVoltageCriteria", currentLoad.MaxVoltageCriteria);
            writer.WriteElement("MinVoltageCriteria", currentLoad.MinVoltageCriteria);
            writer.WriteElement("LoadCurrentParameter", currentLoad.LoadCurrent);
        }

        /// <summary>
        /// Component is not written separately. On read it is taken from the power terminal's
        /// component.
        /// </summary>
        private void WriteComponentPinContent(XmlWriter writer, BatterySourceDataModel batterySource)
        {
            writer.WriteAttributeString("type", SchemaInstanceNs, "BatterySourceModelData");
            WriteTerminal(writer, "GroundTerminal", batterySource.GroundTerminal);
            WriteTerminal(writer, "PowerTerminal", batterySource.PowerTerminal);
            writer.WriteElement("MaxCurrentCriteria", batterySource.MaxCurrentCriteria);
            writer.WriteElement("MaxGndPinsCurrentCriteria", batterySource.MaxGndPinsCurrentCriteria);
            writer.WriteElement("MaxPowerPinsCurrentCriteria", batterySource.MaxPowerPinsCurrentCriteria);
            writer.WriteElement("ResistanceParameter", batterySource.Resistance);
            writer.WriteElement("VoltageParameter", batterySource.Voltage);
        }

        /// <summary>
        /// Pin models of an unknown type come back as null from ReadComponentPin and are left out
        /// of the list.
        /// </summary>
        private List<IComponentPinDataModel> ReadComponentPins(XmlReader reader, PDNADocument document)
        {
            // Returned as a List so the caller can remove and add entries during the load merge.
            var componentPins = new List<IComponentPinDataModel>();

            foreach (var componentPinDataModel in reader.ReadElementsArray("CompPinModel", xmlReader => ReadComponentPin(xmlReader, document)))
            {
                // Pin models of an unknown type come back as null and are left out.
                if (componentPinDataModel != null)
                    componentPins.Add(componentPinDataModel);
            }

            return componentPins;
        }

        /// <summary>
        /// Chooses a reader from the type attribute on the CompPinModel element. Any value not
        /// listed, null included, skips the whole element and returns null.
        /// </summary>
        private IComponentPinDataModel ReadComponentPin(XmlReader reader, PDNADocument document)
        {
            var type = reader.ReadOptionalTypeAttribute();

            switch (type)
            {
                case "BatterySourceModelData":
                    return ReadBatterySourceDataModel(reader, document);

                case "CurrentLoadModelData":
                    return ReadCurrentLoadModelData(reader, document);

                case "SeriesElementModelData":
                    return ReadSeriesElementDataModel(reader, document);

                case "ResisterLoadModelData":
                    return ReadResisterLoadDataModel(reader, document);

                default:
                    reader.Skip();
                    return null;
            }
        }

        /// <summary>
        /// Children may appear in any order. Component is set from the power terminal, so a battery
        /// without a PowerTerminal element keeps the new model's initial Component.
        /// </summary>
        private BatterySourceDataModel ReadBatterySourceDataModel(XmlReader reader, PDNADocument document)
        {
            var batterySource = new BatterySourceDataModel();

            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "GroundTerminal":
                        batterySource.GroundTerminal = ReadTerminal(reader, document);
                        break;

                    case "PowerTerminal":
                        batterySource.PowerTerminal = ReadTerminal(reader, document);
                        batterySource.Component = batterySource.PowerTerminal.Component;
                        break;

                    case "MaxCurrentCriteria":
                        batterySource.MaxCurrentCriteria = reader.ReadElementContentAsDouble();
                        break;

                    case "MaxGndPinsCurrentCriteria":
                        batterySource.MaxGndPinsCurrentCriteria = reader.ReadElementContentAsDouble();
                        break;

                    case "MaxPowerPinsCurrentCriteria":
                        batterySource.MaxPowerPinsCurrentCriteria = reader.ReadElementContentAsDouble();
                        break;

                    case "ResistanceParameter":
                        batterySource.Resistance = reader.ReadElementContentAsDouble();
                        break;

                    case "VoltageParameter":
                        batterySource.Voltage = reader.ReadElementContentAsDouble();
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });

            return batterySource;
        }

        /// <summary>
        /// After all children are read, the load current is split evenly over the power terminal's
        /// pins into PinsLoadCurrent, keyed by designator: 3 over 4 pins gives 0.75 each. Because
        /// the split runs after the loop, LoadCurrentParameter may come before or after
        /// PowerTerminal in the file. The method reads PowerTerminal.Pins, so the element needs a
        /// PowerTerminal child.
        /// </summary>
        private CurrentLoadDataModel ReadCurrentLoadModelData(XmlReader reader, PDNADocument document)
        {
            var currentLoad = new CurrentLoadDataModel();

            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "GroundTerminal":
                        currentLoad.GroundTerminal = ReadTerminal(reader, document);
                        break;

                    case "PowerTerminal":
                        currentLoad.PowerTerminal = ReadTerminal(reader, document);
                        currentLoad.Component = currentLoad.PowerTerminal.Component;
                        break;

                    case "MaxVoltageCriteria":
                        currentLoad.MaxVoltageCriteria = reader.ReadElementContentAsDouble();
                        break;

                    case "MinVoltageCriteria":
                        currentLoad.MinVoltageCriteria = reader.ReadElementContentAsDouble();
                        break;

                    case "LoadCurrentParameter":
                        currentLoad.LoadCurrent = reader.ReadElementContentAsDouble();
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });

            // Pins holds only the pins ReadTerminal could match on the component, so the divisor
            // counts resolved pins, not every PinObject in the file. With zero resolved pins the
            // loop below never runs, so no division result is stored.
            var pinCount = currentLoad.PowerTerminal.Pins.Count();

            foreach (var pin in currentLoad.PowerTerminal.Pins)
            {
                currentLoad.PinsLoadCurrent.Add(pin.Designator, currentLoad.LoadCurrent / pinCount);
            }

            return currentLoad;
        }

        /// <summary>
        /// Component is taken from InTerminal. ExtendNetType is parsed case-sensitively with
        /// Enum.Parse, which throws for a name the enum does not have and so stops the whole read.
        /// </summary>
        private SeriesElementDataModel ReadSeriesElementDataModel(XmlReader reader, PDNADocument document)
        {
            var seriesElement = new SeriesElementDataModel();

            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "InTerminal":
                        seriesElement.InTerminal = ReadTerminal(reader, document);
                        seriesElement.Component = seriesElement.InTerminal.Component;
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
                        seriesElement.ExtendNetType = (ExtendNetType)Enum.Parse(typeof(ExtendNetType), reader.ReadElementContentAsString());
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });

            return seriesElement;
        }

        /// <summary>
        /// Follows the same pattern as the current-load reader but has no per-pin split. Component
        /// comes from PowerTerminal, so GroundTerminal may appear before or after it.
        /// </summary>
        private ResistorLoadDataModel ReadResisterLoadDataModel(XmlReader reader, PDNADocument document)
        {
            var resistorLoad = new ResistorLoadDataModel();

            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "PowerTerminal":
                        resistorLoad.PowerTerminal = ReadTerminal(reader, document);
                        resistorLoad.Component = resistorLoad.PowerTerminal.Component;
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

            return resistorLoad;
        }

        #endregion

        #region Terminals

        /// <summary>
        /// terminalName is the element name, such as GroundTerminal or InTerminal, that the owning
        /// model's reader switches on.
        /// </summary>
        private void WriteTerminal(XmlWriter writer, string terminalName, ITerminalDataModel terminal)
        {
            writer.WriteElement(terminalName, () => WriteTerminalContent(writer, terminal));
        }

        /// <summary>
        /// Component must be written before Pins. ReadTerminal resolves pins against the component
        /// it has already read, so with the order reversed no pin could be resolved on read.
        /// </summary>
        private void WriteTerminalContent(XmlWriter writer, ITerminalDataModel terminal)
        {
            WriteComponent(writer, terminal.Component);

            // Written as Net rather than NetObject. ReadTerminal reads it with the same ReadNet
            // used for net lists.
            WriteNet(writer, "Net", terminal.Net);

            writer.WriteElementsArray("Pins", terminal.Pins, WritePin);
        }

        /// <summary>
        /// Rebuilds a terminal from its Component, Net and Pins children and resolves each one
        /// against the document. Pins are looked up among the component's pins, which needs the
        /// Component element to have been read already. Pins with no match are left out of the
        /// terminal.
        /// </summary>
        private TerminalDataModel ReadTerminal(XmlReader reader, PDNADocument document)
        {
            IComponentDataModel componentData = null;
            INetDataModel netData = null;
            List<IPinDataModel> pins = new List<IPinDataModel>();

            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "Component":
                        // ReadComponent returns the document's component object when one matches,
                        // so terminals that name the same component share that object.
                        componentData = ReadComponent(reader, document);

                        break;

                    case "Net":
                        var netDataModel = ReadNet(reader, document);
                        // A second lookup, by name only, in the document's net map. A NetDataModel
                        // found there takes precedence over the object ReadNet returned.
                        var nets = document.AvailableNetsMap;

                        // The ?? string.Empty keeps a null key out of the map lookup when the net
                        // has no Name.
                        if (nets.TryGetValue(netDataModel?.Name ?? string.Empty, out var networkDataModel) && networkDataModel is NetDataModel netModel)
                        {
                            netData = netModel;
                        }
                        else
                        {
                            // A net not found in the map, including a missing net ReadNet has just
                            // created, is registered with the document through AddAvailableNet.
                            document.AddAvailableNet(netDataModel);
                            netData = netDataModel;
                        }
                        break;

                    case "Pins":
                        // Debug.Assert fires only in debug builds. In release builds a missing
                        // component reaches ReadPin as null, and every pin of this terminal is
                        // dropped.
                        System.Diagnostics.Debug.Assert(componentData != null);

                        foreach (var pin in reader.ReadElementsArray("PinObject", xmlReader => ReadPin(xmlReader, componentData?.Pins)))
                        {

                            // Null marks a pin that could not be matched on the component, and
                            // such pins are left out.
                            if (pin != null)
                            {
                                pins.Add(pin);
                            }
                        }

                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });

            // Terminals built here are always new objects, even when their component and net are
            // objects the document already holds.
            return new TerminalDataModel(netData, componentData, pins);
        }
        #endregion

        #region Components

        private void WriteComponent(XmlWriter writer, IComponentDataModel component)
        {
            writer.WriteElement("Component", () => WriteComponentContent(writer, component));
        }

        /// <summary>
        /// UniqueID and Designator form the pair ReadComponent matches on. ReadComponent does not
        /// read the Pins element back.
        /// </summary>
        private void WriteComponentContent(XmlWriter writer, IComponentDataModel component)
        {
            writer.WriteElement("UniqueID", component.Id);
            writer.WriteElement("Description", component.Description);
            writer.WriteElement("Designator", component.Designator);
            writer.WriteElementsArray("Pins", component.Pins, WritePin);
            writer.WriteElement("Resistance", component.Resistance);
            writer.WriteElement("Value", component.Value);
            writer.WriteElement("X", component.Location.X);
            writer.WriteElement("Y", component.Location.Y);
        }

        /// <summary>
        /// Adds components from a list of ComponentObject elements to the document unless one
        /// already matches by Id or by Designator, both compared case-insensitively. A match on
        /// either one is enough to leave the item out.
        /// </summary>
        private void ReadComponents(XmlReader reader, PDNADocument document)
        {
            var components = reader.ReadElementsArray("ComponentObject", xmlReader => ReadComponent(xmlReader, document));

            foreach (var item in components)
            {
                var foundById = document.Components.FirstOrDefault(componentDataModel => string.Equals(componentDataModel.Id, item.Id, StringComparison.OrdinalIgnoreCase));
                var foundByName = document.Components.FirstOrDefault(componentDataModel => string.Equals(componentDataModel.Designator, item.Designator, StringComparison.OrdinalIgnoreCase));

                if (foundById == null && foundByName == null )
                {
                    document.Components.Add(item);
                }
            }
        }

        /// <summary>
        /// Returns the document's own component when both Id and Designator match
        /// case-insensitively. Otherwise it builds a component flagged IsMissing from the file's
        /// values, with X and Y defaulting to 0 when absent. A new object is made on every such
        /// call and is not added to the document, so two references to the same absent component
        /// give two separate objects.
        /// </summary>
        private IComponentDataModel ReadComponent(XmlReader reader, IPDNADocument document)
        {
            string id = null;
            string designator = null;
            string description = null;
            string value = null;
            int x = 0;
            int y = 0;
            double resistance = 0;

            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "UniqueID":
                        id = reader.ReadElementContentAsString();
                        break;

                    case "Description":
                        description = reader.ReadElementContentAsString();
                        break;

                    case "Designator":
                        designator = reader.ReadElementContentAsString();
                        break;

                    case "Value":
                        value = reader.ReadElementContentAsString();
                        break;

                    case "Resistance":
                        resistance = reader.ReadElementContentAsDouble();
                        break;

                    case "X":
                        x = reader.ReadElementContentAsInt();
                        break;

                    case "Y":
                        y = reader.ReadElementContentAsInt();
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });

            foreach (var item in document.Components)
            {
                if (item.Id.Equals(id, StringComparison.OrdinalIgnoreCase) && item.Designator.Equals(designator, StringComparison.OrdinalIgnoreCase))
                {
                    return item;
                }
            }

            // This component not present in document, create it and mark as Missing

            return new ComponentDataModel(id, designator, description, value, new LocationDataModel(x,y))
            {
                IsMissing = true,
                Resistance = resistance
            };
        }

        /// <summary>
        /// Resolves a pin reference to one of the given component pins, matching Id and Designator
        /// case-insensitively. It returns null when nothing matches and never creates pins.
        /// </summary>
        private IPinDataModel ReadPin(XmlReader reader, IEnumerable<IPinDataModel> componentPins)
        {
            if (componentPins == null)
            {
                return null;
            }

            string id = null;
            string designator = null;

            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "UniqueID":
                        id = reader.ReadElementContentAsString();
                        break;

                    case "Designator":
                        designator = reader.ReadElementContentAsString();
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });
            // Descriptor, Name, Net, X and Y written by WritePinContent are not used when
            // matching; only UniqueID and Designator are.
            return componentPins.FirstOrDefault(pin => pin.Id.Equals(id, StringComparison.OrdinalIgnoreCase) && pin.Designator.Equals(designator, StringComparison.OrdinalIgnoreCase));

        }

        private void WritePin(XmlWriter writer, IPinDataModel pin)
        {
            writer.WriteElement("PinObject", () => WritePinContent(writer, pin));
        }

        private void WritePinContent(XmlWriter writer, IPinDataModel pin)
        {
            writer.WriteElement("UniqueID", pin.Id);
            writer.WriteElement("Descriptor", pin.Descriptor);
            writer.WriteElement("Designator", pin.Designator);
            writer.WriteElement("Name", pin.Name);
            writer.WriteElement("Net", pin.NetName);
            writer.WriteElement("X", pin.Location.X);
            writer.WriteElement("Y", pin.Location.Y);
        }

        #endregion

        #region Settings
        /// <summary>
        /// The reader matches these settings elements by local name only, so their namespace does
        /// not affect reading.
        /// </summary>
        private void WriteSettings(XmlWriter writer, ISimulationSettings simulationSettings, IVisualisationSettings visualisationSettings)
        {
            writer.WriteElement("Settings", PdnAnalyzerDataSettingsNameSpace, () => WriteSettingsContent(writer, simulationSettings, visualisationSettings));
        }

        /// <summary>
        /// No Voltage element is written, while ReadSettings accepts one and discards its contents.
        /// </summary>
        private void WriteSettingsContent(XmlWriter writer, ISimulationSettings simulationSettings, IVisualisationSettings visualisationSettings)
        {
            WriteConductors(writer, simulationSettings);
            WriteSimulationMeshParams(writer, simulationSettings);
            WriteVisualisation(writer, simulationSettings, visualisationSettings);
        }

        private void WriteConductors(XmlWriter writer, ISimulationSettings simulationSettings)
        {
            writer.WriteElement("Conductors", PdnAnalyzerDataSettingsNameSpace, () => WriteConductorsContent(writer, simulationSettings));
        }

        private void WriteSimulationMeshParams(XmlWriter writer, ISimulationSettings simulationSettings)
        {
            writer.WriteElement("SimulationMesh", PdnAnalyzerDataSettingsNameSpace, () => WriteSimulationMeshParamsContent(writer, simulationSettings));
        }

        private void WriteConductorsContent(XmlWriter writer, ISimulationSettings simulationSettings)
        {
            WriteConductivitySettings(writer, simulationSettings);
            WriteDrillMaxCurrentSettings(writer, simulationSettings);
            writer.WriteElement("InternalLayersMaxCurrentDensity", simulationSettings.InternalLayersMaxCurrentDensity);
            writer.WriteElement("SurfaceLayersMaxCurrentDensity", simulationSettings.SurfaceLayersMaxCurrentDensity);
            writer.WriteElement("ViaMaxCurrentDensity", simulationSettings.ViaMaxCurrentDensity);
            writer.WriteElement("ViaWallThickness", simulationSettings.ViaPlatingThickness);
        }

        private void WriteSimulationMeshParamsContent(XmlWriter writer, ISimulationSettings simulationSettings)
        {
            writer.WriteElement("SimulationMeshSize", simulationSettings.SimulationMeshSize);
            writer.WriteElement("UseSimulationMeshSize", simulationSettings.UseSimulationMeshSize);
            writer.WriteElement("SkipGround", simulationSettings.SkipGround);
        }

        private void WriteDrillMaxCurrentSettings(XmlWriter writer, ISimulationSettings simulationSettings)
        {
            writer.WriteElement("DrillMaxCurrentSettings", PdnAnalyzerDataSettingsNameSpace,
                () => WriteDrillMaxCurrentSettingsContent(writer, simulationSettings));
        }

        /// <summary>
        /// The Via1 and Via2 settings are stored under templateDrill element names, and
        /// ReadDrillMaxCurrentSettings maps them back to the same properties.
        /// </summary>
        private void WriteDrillMaxCurrentSettingsContent(XmlWriter writer, ISimulationSettings simulationSettings)
        {
            writer.WriteElement("templateDrill1MaxCurrent", simulationSettings.Via1MaxCurrent);
            writer.WriteElement("templateDrill1Size", simulationSettings.Via1Size);
            writer.WriteElement("templateDrill2MaxCurrent", simulationSettings.Via2MaxCurrent);
            writer.WriteElement("templateDrill2Size", simulationSettings.Via2Size);
        }

        private void WriteVisualisation(XmlWriter writer, ISimulationSettings simulationSettings, IVisualisationSettings visualisationSettings)
        {
            writer.WriteElement("Visualisation", () => WriteVisualisationContent(writer, simulationSettings, visualisationSettings));
        }

        /// <summary>
        /// Both enums are written with ToString. Their member names must stay in step with the
        /// string cases in ReadVisualisation, or reading throws.
        /// </summary>
        private void WriteVisualisationContent(XmlWriter writer, ISimulationSettings simulationSettings, IVisualisationSettings visualisationSettings)
        {
            writer.WriteElement("CurrentDensityUnits", visualisationSettings.CurrentDensityUnit.ToString());
            writer.WriteElement("CurrentOverlayMode", visualisationSettings.VisualOverlayMode.ToString());
            writer.WriteElement("EnableCurrentDensityNoiseFiltering", simulationSettings.EnableCurrentDensityNoiseFiltering);
        }

        private void WriteConductivitySettings(XmlWriter writer, ISimulationSettings settings)
        {
            writer.WriteElement("ConductivitySettings", () => WriteConductivitySettingsContent(writer, settings));
        }

        /// <summary>
        /// Alpha carries TemperatureCompensation. Each element name here must match the case labels
        /// in ReadConductivitySettings exactly, CustomBaseConductiviy included. ConductivitySource
        /// is written as its enum member name.
        /// </summary>
        private void WriteConductivitySettingsContent(XmlWriter writer, ISimulationSettings settings)
        {
            writer.WriteElement("Alpha", settings.TemperatureCompensation);
            writer.WriteElement("ConductivitySource", settings.ConductivitySource.ToString());
            writer.WriteElement("CustomBaseConductiviy", settings.CustomBaseConductivity);
            writer.WriteElement("CustomBaseTemperature", settings.CustomBaseTemperature);
            writer.WriteElement("WorkTemperature", settings.WorkTemperature);
        }

        /// <summary>
        /// Fills the given settings objects in place. Any element absent from the file leaves the
        /// matching property unchanged.
        /// </summary>
        private void ReadSettings(XmlReader reader, SimulationSettings simulationSettings, VisualisationSettings visualisationSettings)
        {
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "Conductors":
                        ReadConductors(reader, simulationSettings);
                        break;

                    case "SimulationMesh":
                        ReadSimulationMeshParams(reader, simulationSettings);
                        break;

                    case "Visualisation":
                        ReadVisualisation(reader, visualisationSettings, simulationSettings);
                        break;

                    case "Voltage":
                        ReadVoltage(reader);
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });

        }

        /// <summary>
        /// Stores nothing in the model. The whole Voltage element, CurrentVoltageOffset included,
        /// is consumed and thrown away so the loop in ReadSettings can move on.
        /// </summary>
        private void ReadVoltage(XmlReader reader)
        {
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "CurrentVoltageOffset":
                        reader.Skip();
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });
        }

        /// <summary>
        /// An unrecognised unit or overlay-mode string throws ArgumentOutOfRangeException and stops
        /// the whole deserialization. Matching is exact and case-sensitive, so "aPerMM2" is
        /// rejected.
        /// </summary>
        private void ReadVisualisation(XmlReader reader, VisualisationSettings visualisationSettings, SimulationSettings simulationSettings)
        {
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "CurrentDensityUnits":
                        var currentDensityUnit = reader.ReadElementContentAsString();
                        switch (currentDensityUnit)
                        {
                            case "APerMM2":
                                visualisationSettings.CurrentDensityUnit = CurrentDensityUnit.APerMM2;
                                break;
                            case "APerM2":
                                visualisationSettings.CurrentDensityUnit = CurrentDensityUnit.APerM2;
                                break;
                            case "APerMil2":
                                visualisationSettings.CurrentDensityUnit = CurrentDensityUnit.APerMil2;
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }
                        break;

                    case "CurrentOverlayMode":
                        var currentOverlayMode = reader.ReadElementContentAsString();
                        switch (currentOverlayMode)
                        {
                            case "Disabled":
                                visualisationSettings.VisualOverlayMode = VisualOverlayMode.Disabled;
                                break;
                            case "Enabled":
                                visualisationSettings.VisualOverlayMode = VisualOverlayMode.Enabled;
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }
                        break;

                    case "EnableCurrentDensityNoiseFiltering":
                        simulationSettings.EnableCurrentDensityNoiseFiltering = reader.ReadElementContentAsBoolean();
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });
        }

        /// <summary>
        /// Nested ConductivitySettings and DrillMaxCurrentSettings go to their own readers.
        /// UseFinishedHoleDiameters is consumed without storing a value.
        /// </summary>
        private void ReadConductors(XmlReader reader, SimulationSettings simulationSettings)
        {
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "ConductivitySettings":
                        ReadConductivitySettings(reader, simulationSettings);
                        break;

                    case "DrillMaxCurrentSettings":
                        ReadDrillMaxCurrentSettings(reader, simulationSettings);
                        break;

                    case "InternalLayersMaxCurrentDensity":
                        simulationSettings.InternalLayersMaxCurrentDensity = reader.ReadElementContentAsDouble();
                        break;

                    case "SurfaceLayersMaxCurrentDensity":
                        simulationSettings.SurfaceLayersMaxCurrentDensity = reader.ReadElementContentAsDouble();
                        break;

                    case "UseFinishedHoleDiameters":
                        reader.Skip();
                        break;

                    case "ViaMaxCurrentDensity":
                        simulationSettings.ViaMaxCurrentDensity = reader.ReadElementContentAsDouble();
                        break;

                    case "UseViaWallThickness":
                        simulationSettings.ViaPlatingThickness = reader.ReadElementContentAsDouble();
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });
        }

        /// <summary>
        /// UseSimulationMeshSize and SkipGround must be valid xs:boolean text ("true", "false", "1"
        /// or "0"), or ReadElementContentAsBoolean throws.
        /// </summary>
        private void ReadSimulationMeshParams(XmlReader reader, SimulationSettings simulationSettings)
        {
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "SimulationMeshSize":
                        simulationSettings.SimulationMeshSize = reader.ReadElementContentAsDouble();
                        break;

                    case "UseSimulationMeshSize":
                        simulationSettings.UseSimulationMeshSize = reader.ReadElementContentAsBoolean();
                        break;
                    case "SkipGround":
                        simulationSettings.SkipGround = reader.ReadElementContentAsBoolean();
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });
        }

        /// <summary>
        /// cachedCoeff and cachedDeltaSize are consumed but not stored. The templateDrill values
        /// map to the Via1 and Via2 settings.
        /// </summary>
        private void ReadDrillMaxCurrentSettings(XmlReader reader, SimulationSettings simulationSettings)
        {
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "cachedCoeff":
                        reader.Skip();
                        break;

                    case "cachedDeltaSize":
                        reader.Skip();
                        break;

                    case "templateDrill1MaxCurrent":
                        simulationSettings.Via1MaxCurrent = reader.ReadElementContentAsDouble();
                        break;

                    case "templateDrill1Size":
                        simulationSettings.Via1Size = reader.ReadElementContentAsDouble();
                        break;

                    case "templateDrill2MaxCurrent":
                        simulationSettings.Via2MaxCurrent = reader.ReadElementContentAsDouble();
                        break;

                    case "templateDrill2Size":
                        simulationSettings.Via2Size = reader.ReadElementContentAsDouble();
                        break;

                    default:
                        reader.Skip();
                        break;

                }
            });
        }

        /// <summary>
        /// An unrecognised ConductivitySource string is consumed and leaves the current
        /// ConductivitySource unchanged. ReadVisualisation, by contrast, throws on an unknown enum
        /// string.
        /// </summary>
        private void ReadConductivitySettings(XmlReader reader, SimulationSettings simulationSettings)
        {
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "Alpha":
                        simulationSettings.TemperatureCompensation = reader.ReadElementContentAsDouble();
                        break;

                    case "ConductivitySource":
                        var conductivitySource = reader.ReadElementContentAsString();
                        switch (conductivitySource)
                        {
                            case "PCBCopper":
                                simulationSettings.ConductivitySource = ConductivitySourceType.PCBCopper;
                                break;
                            case "PureCopper":
                                simulationSettings.ConductivitySource = ConductivitySourceType.PureCopper;
                                break;
                            case "Custom":
                                simulationSettings.ConductivitySource = ConductivitySourceType.Custom;
                                break;
                        }

                        break;

                    case "CustomBaseConductiviy":
                        simulationSettings.CustomBaseConductivity = reader.ReadElementContentAsDouble();
                        break;

                    case "CustomBaseTemperature":
                        simulationSettings.CustomBaseTemperature = reader.ReadElementContentAsDouble();
                        break;

                    case "WorkTemperature":
                        simulationSettings.WorkTemperature = reader.ReadElementContentAsDouble();
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });
        }

        #endregion

        #region VoltageRegulators

        private void WriteVoltageRegulators(XmlWriter writer, IEnumerable<IVoltageRegulatorDataModel> voltageRegulators)
        {
            writer.WriteElementsArray("VoltageRegulators", voltageRegulators, WriteVoltageRegulator);
        }

        /// <summary>
        /// Networks are written by name only. On read, GetOrCreateNetworkDataModel turns each name
        /// back into a document network and creates it if absent. This variant writes two sense
        /// terminals after the four power terminals.
        /// </summary>
        private void WriteVrmContent(XmlWriter writer, SwitchedModeSenseVoltageRegulatorDataModel voltageRegulator)
        {
            writer.WriteAttributeString("type", SchemaInstanceNs, "SwitchedModeSenseVRMModelData");
            writer.WriteElement("InNetwork", voltageRegulator.InNetwork.Name);
            writer.WriteElement("MaxCurrentCriteria", voltageRegulator.MaxCurrentCriteria);
            writer.WriteElement("MaxGndPinsCurrentCriteria", voltageRegulator.MaxGndPinsCurrentCriteria);
            writer.WriteElement("MaxPowerPinsCurrentCriteria", voltageRegulator.MaxPowerPinsCurrentCriteria);
            writer.WriteElement("OutNetwork", voltageRegulator.OutNetwork.Name);
            writer.WriteElement("ResistanceParameter", voltageRegulator.Resistance);
            writer.WriteElement("VoltageParameter", voltageRegulator.Voltage);
            writer.WriteElement("EfficiencyParameter", voltageRegulator.Efficiency);
            writer.WriteElement("EnableEfficiency", voltageRegulator.EnableEfficiency);
            writer.WriteElement("FixedCurrentParameter", voltageRegulator.FixedCurrent);
            WriteTerminal(writer, "InMinusTerminal", voltageRegulator.InMinusTerminal);
            WriteTerminal(writer, "InPlusTerminal", voltageRegulator.InPlusTerminal);
            WriteTerminal(writer, "OutMinusTerminal", voltageRegulator.OutMinusTerminal);
            WriteTerminal(writer, "OutPlusTerminal", voltageRegulator.OutPlusTerminal);
            WriteTerminal(writer, "SenseMinusTerminal", voltageRegulator.SenseMinusTerminal);
            WriteTerminal(writer, "SensePlusTerminal", voltageRegulator.SensePlusTerminal);
        }

        /// <summary>
        /// Unlike the sense variant, this one has no sense terminals and ends with a Component
        /// element, which ReadSwitchedModeVrmModelData reads back.
        /// </summary>
        private void WriteVrmContent(XmlWriter writer, SwitchedModeVoltageRegulatorDataModel voltageRegulator)
        {
            writer.WriteAttributeString("type", SchemaInstanceNs, "SwitchedModeVRMModelData");
            writer.WriteElement("InNetwork", voltageRegulator.InNetwork.Name);
            writer.WriteElement("MaxCurrentCriteria", voltageRegulator.MaxCurrentCriteria);
            writer.WriteElement("MaxGndPinsCurrentCriteria", voltageRegulator.MaxGndPinsCurrentCriteria);
            writer.WriteElement("MaxPowerPinsCurrentCriteria", voltageRegulator.MaxPowerPinsCurrentCriteria);
            writer.WriteElement("OutNetwork", voltageRegulator.OutNetwork.Name);
            writer.WriteElement("ResistanceParameter", voltageRegulator.Resistance);
            writer.WriteElement("VoltageParameter", voltageRegulator.Voltage);
            writer.WriteElement("EfficiencyParameter", voltageRegulator.Efficiency);
            writer.WriteElement("EnableEfficiency", voltageRegulator.EnableEfficiency);
            writer.WriteElement("FixedCurrentParameter", voltageRegulator.FixedCurrent);
            WriteTerminal(writer, "InMinusTerminal", voltageRegulator.InMinusTerminal);
            WriteTerminal(writer, "InPlusTerminal", voltageRegulator.InPlusTerminal);
            WriteTerminal(writer, "OutMinusTerminal", voltageRegulator.OutMinusTerminal);
            WriteTerminal(writer, "OutPlusTerminal", voltageRegulator.OutPlusTerminal);
            WriteComponent(writer, voltageRegulator.Component);
        }

        /// <summary>
        /// The linear variant has In, Out and Ref terminals and no Component element. On read its
        /// component comes from InTerminal.
        /// </summary>
        private void WriteVrmContent(XmlWriter writer, LinearVoltageRegulatorDataModel voltageRegulator)
        {
            writer.WriteAttributeString("type", SchemaInstanceNs, "LinearVRMModelData");
            writer.WriteElement("InNetwork", voltageRegulator.InNetwork.Name);
            writer.WriteElement("MaxCurrentCriteria", voltageRegulator.MaxCurrentCriteria);
            writer.WriteElement("MaxGndPinsCurrentCriteria", voltageRegulator.MaxGndPinsCurrentCriteria );
            writer.WriteElement("MaxPowerPinsCurrentCriteria", voltageRegulator.MaxPowerPinsCurrentCriteria);
            writer.WriteElement("OutNetwork", voltageRegulator.OutNetwork.Name);
            writer.WriteElement("ResistanceParameter", voltageRegulator.Resistance);
            writer.WriteElement("VoltageParameter", voltageRegulator.Voltage);
            WriteTerminal(writer, "InTerminal", voltageRegulator.InTerminal);
            writer.WriteElement("MaxPowerDissipationCriteria", voltageRegulator.MaxPowerDissipationCriteria);
            WriteTerminal(writer, "OutTerminal", voltageRegulator.OutTerminal);
            writer.WriteElement("QuiescentCurrentParameter", voltageRegulator.QuiescentCurrent);
            WriteTerminal(writer, "RefTerminal", voltageRegulator.RefTerminal);
        }


        /// <summary>
        /// Dispatches on DeviceType, not on the runtime type, so for each case the object must be
        /// of the matching class. Any other DeviceType writes nothing, and such a regulator does
        /// not appear in the file.
        /// </summary>
        private void WriteVoltageRegulator(XmlWriter writer, IVoltageRegulatorDataModel voltageRegulator)
        {
            switch (voltageRegulator.DeviceType)
            {
                case DeviceType.LinearVoltageRegulator:
                    writer.WriteElement("VRMModelData", () => WriteVrmContent(writer, voltageRegulator as LinearVoltageRegulatorDataModel));
                    break;

                case DeviceType.SMPSVoltageRegulator:
                    writer.WriteElement("VRMModelData", () => WriteVrmContent(writer, voltageRegulator as SwitchedModeVoltageRegulatorDataModel));
                    break;
                case DeviceType.SMPSSenseVoltageRegulator:
                    writer.WriteElement("VRMModelData", () => WriteVrmContent(writer, voltageRegulator as SwitchedModeSenseVoltageRegulatorDataModel));
                    break;
            }
        }

        /// <summary>
        /// Appends each regulator read to document.VoltageRegulators. Nothing is matched against
        /// regulators the document already holds.
        /// </summary>
        private void ReadVoltageRegulators(XmlReader reader, PDNADocument document)
        {
            foreach (var voltageRegulator in reader.ReadElementsArray("VRMModelData", xmlReader => ReadVoltageRegulator(xmlReader, document)))
            {
                document.VoltageRegulators.Add(voltageRegulator);
            }
        }

        /// <summary>
        /// Dispatches on the type attribute of the VRMModelData element. A value not listed skips
        /// the element and returns null.
        /// </summary>
        private IVoltageRegulatorDataModel ReadVoltageRegulator(XmlReader reader, PDNADocument document)
        {
            var type = reader.ReadOptionalTypeAttribute();

            switch (type)
            {
                case "LinearVRMModelData":
                    return ReadLinearVrmModelData(reader, document);

                case "SwitchedModeVRMModelData":
                    return ReadSwitchedModeVrmModelData(reader, document);

                case "SwitchedModeSenseVRMModelData":
                    return ReadSwitchedModeSenseVrmModelData(reader, document);

                default:
                    reader.Skip();
                    return null;
            }
        }

        /// <summary>
        /// Each terminal is resolved against the document through ReadTerminal. Network names go
        /// through GetOrCreateNetworkDataModel, so reading a regulator can add networks to the
        /// document.
        /// </summary>
        private SwitchedModeSenseVoltageRegulatorDataModel ReadSwitchedModeSenseVrmModelData(XmlReader reader, PDNADocument document)
        {
            var voltageRegulator = new SwitchedModeSenseVoltageRegulatorDataModel();

            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "InNetwork":
                        var inNetwork = reader.ReadElementContentAsString();
                        // An empty InNetwork element leaves InNetwork null, because
                        // GetOrCreateNetworkDataModel returns null for an empty name.
                        voltageRegulator.InNetwork = GetOrCreateNetworkDataModel(document, inNetwork);
                        break;

                    case "MaxCurrentCriteria":
                        voltageRegulator.MaxCurrentCriteria = reader.ReadElementContentAsDouble();
                        break;

                    case "MaxGndPinsCurrentCriteria":
                        voltageRegulator.MaxGndPinsCurrentCriteria = reader.ReadElementContentAsDouble();
                        break;

                    case "MaxPowerPinsCurrentCriteria":
                        voltageRegulator.MaxPowerPinsCurrentCriteria = reader.ReadElementContentAsDouble();
                        break;

                    case "OutNetwork":
                        var outNetwork = reader.ReadElementContentAsString();
                        voltageRegulator.OutNetwork = GetOrCreateNetworkDataModel(document, outNetwork);
                        break;

                    case "ResistanceParameter":
                        voltageRegulator.Resistance = reader.ReadElementContentAsDouble();
                        break;

                    case "VoltageParameter":
                        voltageRegulator.Voltage = reader.ReadElementContentAsDouble();
                        break;

                    case "EfficiencyParameter":
                        voltageRegulator.Efficiency = reader.ReadElementContentAsDouble();
                        break;

                    case "EnableEfficiency":
                        voltageRegulator.EnableEfficiency = reader.ReadElementContentAsBoolean();
                        break;

                    case "FixedCurrentParameter":
                        voltageRegulator.FixedCurrent = reader.ReadElementContentAsDouble();
                        break;

                    case "InMinusTerminal":
                        voltageRegulator.InMinusTerminal = ReadTerminal(reader, document);
                        break;

                    case "InPlusTerminal":
                        voltageRegulator.InPlusTerminal = ReadTerminal(reader, document);
                        break;

                    case "OutMinusTerminal":
                        voltageRegulator.OutMinusTerminal = ReadTerminal(reader, document);
                        break;

                    case "OutPlusTerminal":
                        voltageRegulator.OutPlusTerminal = ReadTerminal(reader, document);
                        break;

                    case "SenseMinusTerminal":
                        voltageRegulator.SenseMinusTerminal = ReadTerminal(reader, document);
                        break;

                    case "SensePlusTerminal":
                        voltageRegulator.SensePlusTerminal = ReadTerminal(reader, document);
                        break;

                    case "Component":
                        voltageRegulator.Component = ReadComponent(reader, document);
                        break;
                }
            });

            return voltageRegulator;

        }


        /// <summary>
        /// Same fields as the sense reader minus the sense terminals. Component is read directly
        /// from its own element instead of being taken from a terminal.
        /// </summary>
        private SwitchedModeVoltageRegulatorDataModel ReadSwitchedModeVrmModelData(XmlReader reader, PDNADocument document)
        {
            var voltageRegulator = new SwitchedModeVoltageRegulatorDataModel();

            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "InNetwork":
                        var inNetwork = reader.ReadElementContentAsString();
                        voltageRegulator.InNetwork = GetOrCreateNetworkDataModel(document, inNetwork);
                        break;

                    case "MaxCurrentCriteria":
                        voltageRegulator.MaxCurrentCriteria = reader.ReadElementContentAsDouble();
                        break;

                    case "MaxGndPinsCurrentCriteria":
                        voltageRegulator.MaxGndPinsCurrentCriteria = reader.ReadElementContentAsDouble();
                        break;

                    case "MaxPowerPinsCurrentCriteria":
                        voltageRegulator.MaxPowerPinsCurrentCriteria = reader.ReadElementContentAsDouble();
                        break;

                    case "OutNetwork":
                        var outNetwork = reader.ReadElementContentAsString();
                        voltageRegulator.OutNetwork = GetOrCreateNetworkDataModel(document, outNetwork);
                        break;

                    case "ResistanceParameter":
                        voltageRegulator.Resistance = reader.ReadElementContentAsDouble();
                        break;

                    case "VoltageParameter":
                        voltageRegulator.Voltage = reader.ReadElementContentAsDouble();
                        break;

                    case "EfficiencyParameter":
                        voltageRegulator.Efficiency = reader.ReadElementContentAsDouble();
                        break;

                    case "EnableEfficiency":
                        voltageRegulator.EnableEfficiency = reader.ReadElementContentAsBoolean();
                        break;

                    case "FixedCurrentParameter":
                        voltageRegulator.FixedCurrent = reader.ReadElementContentAsDouble();
                        break;

                    case "InMinusTerminal":
                        voltageRegulator.InMinusTerminal = ReadTerminal(reader, document);
                        break;

                    case "InPlusTerminal":
                        voltageRegulator.InPlusTerminal = ReadTerminal(reader, document);
                        break;

                    case "Component":
                        voltageRegulator.Component = ReadComponent(reader, document);
                        break;

                    case "OutMinusTerminal":
                        voltageRegulator.OutMinusTerminal = ReadTerminal(reader, document);
                        break;

                    case "OutPlusTerminal":
                        voltageRegulator.OutPlusTerminal = ReadTerminal(reader, document);
                        break;
                }
            });


            return voltageRegulator;
        }

        /// <summary>
        /// Component is set both from InTerminal and from a Component element if one is present.
        /// Whichever comes later in the file wins.
        /// </summary>
        private LinearVoltageRegulatorDataModel ReadLinearVrmModelData(XmlReader reader, PDNADocument document)
        {
            var voltageRegulator = new LinearVoltageRegulatorDataModel();

            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "InNetwork":
                        var inNetwork = reader.ReadElementContentAsString();
                        voltageRegulator.InNetwork = GetOrCreateNetworkDataModel(document, inNetwork);
                        break;

                    case "OutNetwork":
                        var outNetwork = reader.ReadElementContentAsString();
                        voltageRegulator.OutNetwork = GetOrCreateNetworkDataModel(document, outNetwork);
                        break;

                    case "InTerminal":
                        voltageRegulator.InTerminal = ReadTerminal(reader, document);
                        voltageRegulator.Component = voltageRegulator.InTerminal.Component;
                        break;

                    case "RefTerminal":
                        voltageRegulator.RefTerminal = ReadTerminal(reader, document);
                        break;

                    case "OutTerminal":
                        voltageRegulator.OutTerminal = ReadTerminal(reader, document);
                        break;

                    case "MaxCurrentCriteria":
                        voltageRegulator.MaxCurrentCriteria = reader.ReadElementContentAsDouble();
                        break;

                    case "MaxGndPinsCurrentCriteria":
                        voltageRegulator.MaxGndPinsCurrentCriteria = reader.ReadElementContentAsDouble();
                        break;

                    case "MaxPowerPinsCurrentCriteria":
                        voltageRegulator.MaxPowerPinsCurrentCriteria = reader.ReadElementContentAsDouble();
                        break;

                    case "VoltageParameter":
                        voltageRegulator.Voltage = reader.ReadElementContentAsDouble();
                        break;

                    case "ResistanceParameter":
                        voltageRegulator.Resistance = reader.ReadElementContentAsDouble();
                        break;

                    case "MaxPowerDissipationCriteria":
                        voltageRegulator.MaxPowerDissipationCriteria = reader.ReadElementContentAsDouble();
                        break;

                    case "QuiescentCurrentParameter":
                        voltageRegulator.QuiescentCurrent = reader.ReadElementContentAsDouble();
                        break;

                    case "Component":
                        voltageRegulator.Component = ReadComponent(reader, document);
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });

            return voltageRegulator;
        }

        /// <summary>
        /// Finds a network by exact, case-sensitive Name, or creates an empty NetworkDataModel with
        /// that name and adds it to the document. A network created here can later absorb a
        /// NetworkModel of the same name through the merge in ReadNetworks.
        /// </summary>
        private NetworkDataModel GetOrCreateNetworkDataModel(PDNADocument document, string networkName)
        {
            // A null or empty name creates nothing and leaves the regulator's network reference
            // null.
            if (string.IsNullOrEmpty(networkName))
            {
                return null;
            }

            // The as cast gives null when the matching network is not a NetworkDataModel. In that
            // case the code falls through and adds a new network with the same name.
            var network = document.Networks.FirstOrDefault(networkDataModel => string.Equals(networkDataModel.Name, networkName)) as NetworkDataModel;

            if (network != null)
            {
                return network;
            }

            network = new NetworkDataModel(networkName);
            document.Networks.Add(network);
            return network;
        }
        #endregion
    }
}
