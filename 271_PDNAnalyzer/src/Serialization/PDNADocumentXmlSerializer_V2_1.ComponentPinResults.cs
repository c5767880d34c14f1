/*
 * Reads component pin results and geometry from XML into data-model objects, and writes integer,
 * double, island and bounding-box data back out. ReadComponentPinResult chooses a reader from the
 * element's xsi:type attribute. Each reader walks the child elements with ReadChildElements,
 * resolves the ComponentPinId reference against the network's component pins, and wraps that pin
 * in a typed result model. Every child handler has to consume its element, either by reading its
 * content or by calling Skip, so that the shared loop moves forward. The island and bounding-box
 * writers emit the element names that ReadIsland, ReadBoundingBox, ReadBoundLine and ReadIntArray
 * look for when reading them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Serialization;
using PDNAnalyzer.DataModel;

namespace PDNAnalyzer.Serialization
{
    public partial class PDNADocumentXmlSerializer_V2_1 : IPDNADocumentSerializer, ISerializer<IPDNADocument>
    {
        /// <summary>
        /// Starts as "2" and can be changed only from inside the assembly.
        /// </summary>
        public string ReaderVersion { get; internal set; } = "2";

        /// <summary>
        /// Dispatches on the xsi:type attribute of the current element. Matching is exact and
        /// case-sensitive, so "SMPS_S" and "SMPS" go to different readers. A missing type or an
        /// unknown one skips the whole element, subtree included, and returns null, so callers must
        /// be ready for a null result.
        /// </summary>
        private IComponentPinResultDataModel ReadComponentPinResult(XmlReader reader, PDNADocument document, INetworkDataModel network)
        {
            var type = reader.ReadOptionalTypeAttribute();
            switch (type)
            {
                case "Series":
                    return this.ReadSeriesElementResult(reader, document, network);
                case "Resistor":
                    return this.ReadResisterLoadResult(reader, document, network);
                case "Current":
                    return this.ReadCurrentLoadResult(reader, document, network);
                case "Linear":
                    return this.ReadLinearVrmSourceResult(reader, document, network);
                case "SMPS_S":
                    return this.ReadSwitchedModeSenseVrmSourceResult(reader, document, network);

                case "SMPS":
                    return this.ReadSwitchedModeVrmSourceResult(reader, document, network);

                case "Voltage Source":
                    return this.ReadVoltageSourceResult(reader, document, network);

                default:
                    reader.Skip();
                    return null;
            }
        }

        /// <summary>
        /// Unlike the other result readers, this one returns null when no ComponentPinId child
        /// resolved to a pin, rather than building a result around a null pin.
        /// </summary>
        private VoltageSourceResultDataModel ReadVoltageSourceResult(XmlReader reader, IPDNADocument document, INetworkDataModel network)
        {
            IComponentPinDataModel componentPin = null;
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "ComponentPinId":
                        componentPin = this.ReadComponentPinByReference(reader, document, network.ComponentPins);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            });

            if (componentPin == null)
            {
                return null;
            }

            // The resolved pin must implement IBatterySourceDataModel; a pin of any other type
            // makes this cast throw InvalidCastException.
            return new VoltageSourceResultDataModel((IBatterySourceDataModel)componentPin);
        }

        private SwitchedModeVRMSourceResultDataModel ReadSwitchedModeVrmSourceResult(XmlReader reader, IPDNADocument document, INetworkDataModel network)
        {
            IComponentPinDataModel componentPin = null;
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "ComponentPinId":
                        componentPin = this.ReadComponentPinByReference(reader, document, network.ComponentPins);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            });

            // A null pin passes through the cast unchanged, so a result is built even when
            // ComponentPinId was absent. A pin of the wrong type throws InvalidCastException.
            return new SwitchedModeVRMSourceResultDataModel((ISwitchedModeVRMDataModel)componentPin);
        }

        private SwitchedModeSenseVRMSourceResultDataModel ReadSwitchedModeSenseVrmSourceResult(XmlReader reader, IPDNADocument document, INetworkDataModel network)
        {
            IComponentPinDataModel componentPin = null;
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "ComponentPinId":
                        componentPin = this.ReadComponentPinByReference(reader, document, network.ComponentPins);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            });

            // Same rule as the plain switched-mode reader: null passes through, but the pin must
            // implement ISwitchedModeSenseVRMDataModel or the cast throws.
            return new SwitchedModeSenseVRMSourceResultDataModel((ISwitchedModeSenseVRMDataModel)componentPin);
        }

        /// <summary>
        /// Reads the pin plus four measured values. A value whose element is absent stays 0. If an
        /// element appears twice, the later one wins, because each case simply overwrites its
        /// local.
        /// </summary>
        private SeriesElementResultDataModel ReadSeriesElementResult(XmlReader reader, IPDNADocument document, INetworkDataModel network)
        {
            var actualVoltage = 0.0;
            var actualCurrent = 0.0;
            double currentMargin = 0;
            double currentMarginInPercent = 0;
            IComponentPinDataModel seriesElement = null;

            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "ComponentPinId":
                        seriesElement = this.ReadComponentPinByReference(reader, document, network.ComponentPins);
                        break;

                    case "ActualVoltage":
                        actualVoltage = reader.ReadElementContentAsDouble();
                        break;

                    case "ActualCurrent":
                        actualCurrent = reader.ReadElementContentAsDouble();
                        break;

                    case "CurrentMargin":
                        currentMargin = reader.ReadElementContentAsDouble();
                        break;

                    case "CurrentMarginInPercent":
                        currentMarginInPercent = reader.ReadElementContentAsDouble();
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });

            // The pin must implement ISeriesElementDataModel or the cast throws. The four values
            // are assigned after construction through the object initializer.
            var componentPinResult = new SeriesElementResultDataModel((ISeriesElementDataModel)seriesElement)
            {
                ActualVoltage = actualVoltage,
                ActualCurrent = actualCurrent,
                CurrentMargin = currentMargin,
                CurrentMarginInPercent = currentMarginInPercent
            };
            return componentPinResult;
        }

        /// <summary>
        /// Reads only ComponentPinId; every other child of the element is skipped.
        /// </summary>
        private ResistorLoadResultDataModel ReadResisterLoadResult(XmlReader reader, IPDNADocument document, INetworkDataModel network)
        {
            IComponentPinDataModel componentPin = null;
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "ComponentPinId":
                        componentPin = this.ReadComponentPinByReference(reader, document, network.ComponentPins);
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });

            var componentPinResult = new ResistorLoadResultDataModel((IResistorLoadDataModel)componentPin);

            return componentPinResult;
        }

        /// <summary>
        /// Reads the pin and ActualAverageVoltage, which stays 0 when its element is missing. The
        /// voltage is set on the model after construction.
        /// </summary>
        private CurrentLoadResultDataModel ReadCurrentLoadResult(XmlReader reader, IPDNADocument document, INetworkDataModel network)
        {
            IComponentPinDataModel componentPin = null;
            double actualAverageVoltage = 0.0;
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "ComponentPinId":
                        componentPin = this.ReadComponentPinByReference(reader, document, network.ComponentPins);
                        break;
                    case "ActualAverageVoltage":
                        actualAverageVoltage = reader.ReadElementContentAsDouble();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            });

            var componentPinResult = new CurrentLoadResultDataModel((ICurrentLoadDataModel)componentPin);
            componentPinResult.ActualAverageVoltage = actualAverageVoltage;

            return componentPinResult;
        }

        /// <summary>
        /// Takes the concrete PDNADocument and, alone among these readers, rejects a null document
        /// with ArgumentNullException before the reader is touched.
        /// </summary>
        private LinearVRMSourceResultDataModel ReadLinearVrmSourceResult(XmlReader reader, PDNADocument document, INetworkDataModel network)
        {
            if (document == null)
                throw new ArgumentNullException(nameof(document));

            IComponentPinDataModel componentPin = null;
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "ComponentPinId":
                        componentPin = this.ReadComponentPinByReference(reader, document, network.ComponentPins);
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });

            var componentPinResult = new LinearVRMSourceResultDataModel((ILinearVoltageRegulatorDataModel)componentPin);

            return componentPinResult;
        }

        /// <summary>
        /// Writes the list as an IntArray element with one IntValue child per item. A null or empty
        /// list becomes an IntArray marked xsi:nil with no children, which ReadIntArray reads back
        /// as an empty array rather than null.
        /// </summary>
        private void WriteIntList(XmlWriter writer, IList<int> intList)
        {
            writer.WriteElementsArray("IntArray", intList, this.WriteInt);
        }

        private void WriteInt(XmlWriter writer, int value)
        {
            writer.WriteElement("IntValue", value);
        }

        /// <summary>
        /// Same layout as WriteIntList but with DoubleArray and DoubleValue, matching the child
        /// name that ReadDoubleArray collects.
        /// </summary>
        private void WriteDoubleList(XmlWriter writer, IList<double> intList)
        {
            writer.WriteElementsArray("DoubleArray", intList, this.WriteDouble);
        }

        private void WriteDouble(XmlWriter writer, double value)
        {
            writer.WriteElement("DoubleValue", value);
        }

        /// <summary>
        /// Writes one island as an IslandObject element holding its BoundingBox and an IslandValues
        /// list. For values 3 and 5 the output is IslandObject containing BoundingBox, then
        /// IslandValues with IntValue 3 and IntValue 5. ReadIsland parses that content back as a
        /// Tuple instead of a KeyValuePair.
        /// </summary>
        private void WriteIslandObject(XmlWriter writer, KeyValuePair<BoundingBox, IList<int>> island)
        {
            writer.WriteElement("IslandObject", () => { this.WriteIslandObjectContent(writer, island); });
        }

        private void WriteIslandObjectContent(XmlWriter writer, KeyValuePair<BoundingBox, IList<int>> island)
        {
            this.WriteBoundingBox(writer, "BoundingBox", island.Key);
            // The method group resolves to the int overload of WriteIslandObject, because
            // WriteElementsArray needs an Action of XmlWriter and int here. Each value therefore
            // becomes an IntValue element, as ReadIntArray expects.
            writer.WriteElementsArray("IslandValues", island.Value, this.WriteIslandObject);
        }

        /// <summary>
        /// Per-value writer for IslandValues; it emits the same IntValue element as WriteInt.
        /// </summary>
        private void WriteIslandObject(XmlWriter writer, int islandInt)
        {
            writer.WriteElement("IntValue", islandInt);
        }

        /// <summary>
        /// Wraps the three BoundLine elements DimensionX, DimensionY and DimensionZ under the given
        /// element name; ReadBoundingBox reads them back by those names.
        /// </summary>
        private void WriteBoundingBox(XmlWriter writer, string elementName, BoundingBox boundingBox)
        {
            writer.WriteElement(elementName, () => { this.WriteBoundingBoxContent(writer, boundingBox); });
        }

        private void WriteBoundingBoxContent(XmlWriter writer, BoundingBox boundingBox)
        {
            this.WriteBoundLine(writer, "DimensionX", boundingBox.DimensionX);
            this.WriteBoundLine(writer, "DimensionY", boundingBox.DimensionY);
            this.WriteBoundLine(writer, "DimensionZ", boundingBox.DimensionZ);
        }

        private void WriteBoundLine(XmlWriter writer, string elementName, BoundLine boundLine)
        {
            writer.WriteElement(elementName, () => { this.WriteBoundLineContent(writer, boundLine); });
        }

        /// <summary>
        /// Writes Center and Size alongside Inited, Max and Min. ReadBoundLine reads only Inited,
        /// Min and Max and skips the other two, rebuilding the line from its end points.
        /// </summary>
        private void WriteBoundLineContent(XmlWriter writer, BoundLine boundLine)
        {
            writer.WriteElement("Inited", boundLine.Inited);
            writer.WriteElement("Center", boundLine.Center);
            writer.WriteElement("Max", boundLine.Max);
            writer.WriteElement("Min", boundLine.Min);
            writer.WriteElement("Size", boundLine.Size);
        }

        /// <summary>
        /// Collects the content of the IntValue children of the current element and skips any other
        /// child; an empty or nil element yields an empty array.
        /// </summary>
        private IList<int> ReadIntArray(XmlReader reader)
        {
            return reader.ReadElementsArray("IntValue", xmlReader => xmlReader.ReadElementContentAsInt());
        }

        private IList<double> ReadDoubleArray(XmlReader reader)
        {
            return reader.ReadElementsArray("DoubleValue", xmlReader => xmlReader.ReadElementContentAsDouble());
        }

        /// <summary>
        /// A missing dimension element leaves null, which is passed as it is to the BoundingBox
        /// constructor.
        /// </summary>
        private BoundingBox ReadBoundingBox(XmlReader reader)
        {
            BoundLine dimensionX = null, dimensionY = null, dimensionZ = null;
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "DimensionX":
                        dimensionX = this.ReadBoundLine(reader);
                        break;
                    case "DimensionY":
                        dimensionY = this.ReadBoundLine(reader);
                        break;
                    case "DimensionZ":
                        dimensionZ = this.ReadBoundLine(reader);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            });
            return new BoundingBox(dimensionX, dimensionY, dimensionZ);
        }

        /// <summary>
        /// Rebuilds the line from its end points instead of restoring stored fields. When Inited is
        /// true, AddPoint is called with Min and then Max; otherwise a fresh BoundLine is returned
        /// and any Min or Max values read are dropped. For example, Inited false with Min 1 and Max
        /// 4 gives an untouched BoundLine. Inited is captured in the loop and applied afterwards,
        /// so child order does not matter.
        /// </summary>
        private BoundLine ReadBoundLine(XmlReader reader)
        {
            double min = 0.0, max = 0.0;
            bool inited = false;
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "Min":
                        min = reader.ReadElementContentAsDouble();
                        break;
                    case "Max":
                        max = reader.ReadElementContentAsDouble();
                        break;
                    case "Inited":
                        inited = reader.ReadElementContentAsBoolean();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            });
            var result = new BoundLine();
            if (inited)
            {
                result.AddPoint(min);
                result.AddPoint(max);
            }
            return result;
        }

        /// <summary>
        /// Returns a Tuple whose items stay null when the BoundingBox or IslandValues element is
        /// missing.
        /// </summary>
        private Tuple<BoundingBox, IList<int>> ReadIsland(XmlReader reader)
        {
            BoundingBox boundingBox = null;
            IList<int> values = null;
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "BoundingBox":
                        boundingBox = this.ReadBoundingBox(reader);
                        break;
                    case "IslandValues":
                        values = this.ReadIntArray(reader);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            });
            return new Tuple<BoundingBox, IList<int>>(boundingBox, values);
        }

        /// <summary>
        /// Reads a ComponentPin result, a Terminal string and a PinResult. Order matters: PinResult
        /// is resolved against the pin of a result read from an earlier ComponentPin element. If
        /// none came first, or its type was unknown, the candidate sequence passed on is empty.
        /// </summary>
        private void ReadComponentPinWithResult(XmlReader reader, PDNADocument document, INetworkDataModel network, params IComponentPinDataModel[] componentPins)
        {
            IComponentPinResultDataModel componentPinResult = null;
            string terminal = null;
            IPinResultDataModel pinResult = null;
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "ComponentPin":
                        componentPinResult = this.ReadComponentPinResult(reader, document, network);
                        break;

                    case "Terminal":
                        terminal = reader.ReadElementContentAsString();
                        break;

                    case "PinResult":
                        // Wraps the possibly null pin in a one-item array and filters out null, so
                        // ReadVirtualPinResult receives either zero or one candidate pin.
                        pinResult = this.ReadVirtualPinResult(reader, document, new[] { componentPinResult?.ComponentPin }.Where(pin => pin != null));
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });
        }

        /// <summary>
        /// Resolves ComponentPinId among the pins passed in, then looks up PinReference among that
        /// pin's AllPins. ComponentPinId must come before PinReference; otherwise null is passed as
        /// the pin list. Voltage and Current stay 0 when absent.
        /// </summary>
        private void ReadPinReference(XmlReader reader, PDNADocument document, INetworkDataModel network, params IComponentPinDataModel[] componentPins)
        {
            IComponentPinDataModel componentPin = null;
            IPinDataModel pin = null;
            double voltage = default;
            double current = default;

            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "ComponentPinId":
                        componentPin = this.ReadComponentPinByReference(reader, document, componentPins);
                        break;

                    case "PinReference":
                        pin = this.ReadPinByReference(reader, componentPin?.AllPins);
                        break;

                    case "Voltage":
                        voltage = reader.ReadElementContentAsDouble();
                        break;

                    case "Current":
                        current = reader.ReadElementContentAsDouble();
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });
        }
    }
}
