/*
 * Converts network simulation results, via results, pin results and violations between XML and the
 * document's data model. ReadViolation picks a typed reader from the element's type attribute.
 * Each reader walks the child elements by local name, skips any it does not know, and resolves
 * references against the document or network. Reading a via result also adds the via to a geometry
 * cache on the simulation results, and the first via read creates that cache. On the writing side,
 * each WriteX method opens an element whose children come from a matching WriteXContent method,
 * and localized violations are grouped by net, with coordinates in mils.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ClipperLib;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Violations;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Serialization;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Objects;
using PDNAnalyzer.DataModel.Violations;

namespace PDNAnalyzer.Serialization;

public partial class PDNADocumentXmlSerializer_V2_1 : IPDNADocumentSerializer
{
    #region Deserialization

    /// <summary>
    /// Any type string not listed here, including a different spelling or casing, reaches the
    /// default branch and throws NotImplementedException, which stops reading of the enclosing data
    /// unless a caller catches it. The network argument is only forwarded to the pin current
    /// reader, which needs it to resolve pin details.
    /// </summary>
    private IPDNAViolation ReadViolation(XmlReader reader, PDNADocument document, INetworkDataModel? network)
    {
        var violationType = reader.ReadOptionalTypeAttribute();
        switch (violationType)
        {
            case "Excessive Current":
                return ReadExcessiveCurrentViolation(reader, document);
            case "Excessive Pin Current":
                return ReadExcessivePinCurrentViolation(reader, document, network);
            case "Excessive Power Dissipation":
                return ReadExcessivePowerViolation(reader, document);
            case "Failed Via: Excessive Current Density":
                return ReadExcessiveViaCurrentDensityViolation(reader, document);
            case "Failed Via: Excessive Current":
                return ReadExcessiveViaCurrentViolation(reader, document);
            case "Excessive Current Density":
                // This is the only case that reads without the document, because its values are
                // stored inline and no references need resolving.
                return ReadNonViaViolation(reader);
            case "Load Overload Voltage":
                return ReadVoltageOverLoadViolation(reader, document);
            case "Load Underload Voltage":
                return ReadVoltageUnderLoadViolation(reader, document);
            default:
                throw new NotImplementedException();
        }
    }
    
    /// <summary>
    /// Reads the ComponentPin child through ReadComponentPin, which uses the document to resolve
    /// it. If no ComponentPin element appears, the violation is returned with ComponentPin left at
    /// its default.
    /// </summary>
    private VoltageOverLoadViolation ReadVoltageOverLoadViolation(XmlReader reader, PDNADocument document)
    {
        var violation = new VoltageOverLoadViolation();
        reader.ReadChildElements(() =>
        {
            if (reader.LocalName == "ComponentPin")
            {
                violation.ComponentPin = ReadComponentPin(reader, document);
            }
            else
            {
                // XmlReader.Skip moves past the whole unrecognized element and its subtree, so
                // reading resumes at the next sibling instead of descending into unexpected
                // content.
                reader.Skip();
            }
        });

        return violation;
    }

    /// <summary>
    /// Has the same shape as ReadVoltageOverLoadViolation and differs only in the violation type
    /// created, so a change to how ComponentPin is read has to be made in both.
    /// </summary>
    private VoltageUnderLoadViolation ReadVoltageUnderLoadViolation(XmlReader reader, PDNADocument document)
    {
        var violation = new VoltageUnderLoadViolation();
        reader.ReadChildElements(() =>
        {
            if (reader.LocalName == "ComponentPin")
            {
                violation.ComponentPin = ReadComponentPin(reader, document);
            }
            else
            {
                reader.Skip();
            }
        });

        return violation;
    }

    /// <summary>
    /// The cast requires document.SimulationResults to be a SimulationResultsDataModel; any other
    /// implementation throws InvalidCastException here. Reading the ViaResult also registers the
    /// via in the shared via geometry cache as a side effect.
    /// </summary>
    private ExcessiveOldViaCurrentViolation ReadExcessiveViaCurrentViolation(XmlReader reader, PDNADocument document)
    {
        var violation = new ExcessiveOldViaCurrentViolation();
        reader.ReadChildElements(() =>
        {
            if (reader.LocalName == "ViaResult")
            {
                violation.ViaResult = ReadViaResult(reader, (SimulationResultsDataModel)document.SimulationResults);
            }
            else
            {
                reader.Skip();
            }
        });

        return violation;
    }

    /// <summary>
    /// Identical to ReadExcessiveViaCurrentViolation apart from the violation type. Each ViaResult
    /// occurrence creates a new via model and adds it to the cache, so a via that appears in
    /// several violations is indexed once per appearance.
    /// </summary>
    private ExcessiveOldViaCurrentDensityViolation ReadExcessiveViaCurrentDensityViolation(XmlReader reader, PDNADocument document)
    {
        var violation = new ExcessiveOldViaCurrentDensityViolation();
        reader.ReadChildElements(() =>
        {
            if (reader.LocalName == "ViaResult")
            {
                violation.ViaResult = ReadViaResult(reader, (SimulationResultsDataModel)document.SimulationResults);
            }
            else
            {
                reader.Skip();
            }
        });

        return violation;
    }

    /// <summary>
    /// Only the ComponentPin child is taken for a power dissipation violation; other children are
    /// skipped.
    /// </summary>
    private ExcessivePowerViolation ReadExcessivePowerViolation(XmlReader reader, PDNADocument document)
    {
        var violation = new ExcessivePowerViolation();
        reader.ReadChildElements(() =>
        {
            if (reader.LocalName == "ComponentPin")
            {
                violation.ComponentPin = ReadComponentPin(reader, document);
            }
            else
            {
                reader.Skip();
            }
        });

        return violation;
    }

    /// <summary>
    /// Only the ComponentPin child is taken for an excessive current violation; other children are
    /// skipped.
    /// </summary>
    private ExcessiveCurrentViolation ReadExcessiveCurrentViolation(XmlReader reader, PDNADocument document)
    {
        var excessiveComponentPinPinRole = new ExcessiveCurrentViolation();
        reader.ReadChildElements(() =>
        {
            if (reader.LocalName == "ComponentPin")
            {
                excessiveComponentPinPinRole.ComponentPin = ReadComponentPin(reader, document);
            }
            else
            {
                reader.Skip();
            }
        });

        return excessiveComponentPinPinRole;
    }

    /// <summary>
    /// Reads the ComponentPin and PinDetail children in whatever order they appear. PinDetail needs
    /// the network from ReadViolation because its pin result is looked up among that network's
    /// component pins.
    /// </summary>
    private ExcessivePinCurrentViolation ReadExcessivePinCurrentViolation(XmlReader reader, PDNADocument document, INetworkDataModel? network)
    {
        var excessivePinCurrentViolation = new ExcessivePinCurrentViolation();
        reader.ReadChildElements(() =>
        {
            switch (reader.LocalName)
            {
                case "ComponentPin":
                    excessivePinCurrentViolation.ComponentPin = ReadComponentPin(reader, document);
                    break;
                case "PinDetail":
                    excessivePinCurrentViolation.PinDetail = ReadPinDetailResultDataModel(reader, document, network);
                    break;
                default:
                    reader.Skip();
                    break;
            }
        });

        return excessivePinCurrentViolation;
    }

    /// <summary>
    /// All data for this violation is inline: the layer name, X, Y, Z, and the actual and maximum
    /// current density. An absent element leaves its property at the default, and
    /// ReadElementContentAsDouble throws if an element's text is not a valid double.
    /// </summary>
    private IPDNAViolation ReadNonViaViolation(XmlReader reader)
    {
        var nonViaViolation = new NonViaViolation();
        reader.ReadChildElements(() =>
        {
            switch (reader.LocalName)
            {
                case "Layer":
                    nonViaViolation.Layer = reader.ReadElementContentAsString();
                    break;
                case "X":
                    nonViaViolation.X = reader.ReadElementContentAsDouble();
                    break;
                case "Y":
                    nonViaViolation.Y = reader.ReadElementContentAsDouble();
                    break;
                case "Z":
                    nonViaViolation.Z = reader.ReadElementContentAsDouble();
                    break;
                case "ActualCurrentDensity":
                    nonViaViolation.ActualCurrentDensity = reader.ReadElementContentAsDouble();
                    break;
                case "MaxCurrentDensity":
                    nonViaViolation.MaxCurrentDensity = reader.ReadElementContentAsDouble();
                    break;
                default:
                    reader.Skip();
                    break;
            }
        });

        return nonViaViolation;
    }
    #endregion

    #region Serialization

    /// <summary>
    /// Writes one NetworkResult element whose children come from WriteNetworkResultContent;
    /// ReadNetworkResult reads those children back.
    /// </summary>
    private void WriteNetworkResult(XmlWriter writer, INetworkResultDataModel networkResult)
    {
        writer.WriteElement("NetworkResult", () => WriteNetworkResultContent(writer, networkResult));
    }

    private void WriteNetworkResultContent(XmlWriter writer, INetworkResultDataModel networkResult)
    {
        // The network is stored by name only and is written first. ReadNetworkResult resolves the
        // name to a network model as soon as it meets this element and passes that model into the
        // ComponentPinResults it reads afterwards.
        writer.WriteElement("Network", networkResult.Network.Name);
        writer.WriteElementsArray("NetResults", networkResult.NetResults, WriteNetResult);
        writer.WriteElementsArray("ComponentPinResults", networkResult.ComponentPinResults, WriteComponentPinResult);
        // PowerConsumption is written last, but the reader matches elements by name, so its
        // position does not matter when reading.
        writer.WriteElement("PowerConsumption", networkResult.PowerConsumption);
    }

    private void WriteComponentPinResult(XmlWriter writer, IComponentPinResultDataModel componentPinResult)
    {
        writer.WriteElement("ComponentPinResult", () => WriteComponentPinResultContent(writer, componentPinResult));
    }

    private void WriteComponentPinResultContent(XmlWriter writer, IComponentPinResultDataModel componentPinResult)
    {
        // The xsi:type attribute carries the concrete result type name. It must be written before
        // any child element, because XmlWriter only accepts attributes while the start tag is
        // still open.
        writer.WriteAttributeString("type", SchemaInstanceNs, componentPinResult.ModelTypeName);

        // The component pin is written as a reference, not as a copy, so reading it back depends
        // on that component pin existing in the document.
        WriteComponentPinReference(writer, componentPinResult.ComponentPin);

        writer.WriteElement("ReferenceDesignators", componentPinResult.ReferenceDesignators);

        // Each detail is written by WritePinDetailResults as a Terminal element plus a PinResult
        // element.
        writer.WriteElementsArray("PinDetailResults", componentPinResult.PinDetailResults, WritePinDetailResults);
    }

    /// <summary>
    /// Children are collected into locals, and NetworkResultDataModel is built only after the whole
    /// element is consumed, because its constructor needs the resolved network. The children may
    /// come in any order, except that Network must precede ComponentPinResults. Power consumption
    /// stays 0.0 when its element is absent.
    /// </summary>
    private INetworkResultDataModel ReadNetworkResult(XmlReader reader, PDNADocument document)
    {
        var powerConsumption = 0.0;
        INetResultDataModel[]? netResults = null;
        IComponentPinResultDataModel[]? componentPinResults = null;
        string networkName;
        INetworkDataModel network = null;
        
        reader.ReadChildElements(() =>
        {
            switch (reader.LocalName)
            {
                case "PowerConsumption":
                    powerConsumption = reader.ReadElementContentAsDouble();
                    break;
                case "Network":
                    networkName = reader.ReadElementContentAsString();
                    // network is a captured local. The ComponentPinResults lambda below reads it
                    // when it runs, so it sees the resolved network only if this element came
                    // earlier.
                    network = GetNetworkDataModel(document, networkName);
                    break;
                case "NetResults":
                    netResults = reader.ReadElementsArray("NetResult", xmlReader => ReadNetResult(xmlReader, document));
                    break;
                case "ComponentPinResults":
                    // Each component pin result is read with the network resolved so far. In the
                    // order written by WriteNetworkResultContent, that is the network named in the
                    // Network element.
                    componentPinResults = reader.ReadElementsArray("ComponentPinResult", xmlReader => ReadComponentPinResult(xmlReader, document, network));
                    break;
                default:
                    reader.Skip();
                    break;
            }
        });

        var networkResult = new NetworkResultDataModel(network)
        {
            PowerConsumption = powerConsumption
        };

        // Results are added to the collections owned by the new model. Net results are added
        // exactly as read.
        foreach (var netResult in netResults)
        {
            networkResult.NetResults.Add(netResult);
        }

        foreach (var componentPinResult in componentPinResults)
        {
            // Entries for which ReadComponentPinResult returned null are left out, so
            // ComponentPinResults can hold fewer items than the XML array had.
            if (componentPinResult != null)
            {
                networkResult.ComponentPinResults.Add(componentPinResult);
            }
        }

        return networkResult;
    }

    private void WriteViaResult(XmlWriter writer, IViaResultDataModel viaResult)
    {
        writer.WriteElement("ViaResult", () => WriteViaResultContent(writer, viaResult));
    }

    /// <summary>
    /// Writes the via fields and then a nested Position element with its own bounding box.
    /// ReadViaResult matches these names, so the order of the fields is not needed for reading.
    /// </summary>
    private void WriteViaResultContent(XmlWriter writer, IViaResultDataModel viaResult)
    {
        writer.WriteElement("Net", viaResult.Net);
        writer.WriteElement("LocationX", viaResult.LocationX);
        writer.WriteElement("LocationY", viaResult.LocationY);
        writer.WriteElement("StartLayer", viaResult.StartLayer);
        writer.WriteElement("EndLayer", viaResult.EndLayer);
        writer.WriteElement("StartLayerVoltage", viaResult.StartLayerVoltage);
        writer.WriteElement("EndLayerVoltage", viaResult.EndLayerVoltage);
        writer.WriteElement("Current", viaResult.Current);
        writer.WriteElement("MaxCurrentDensity", viaResult.MaxCurrentDensity);
        writer.WriteElement("MaxCurrentCriteria", viaResult.MaxCurrentCriteria);
        writer.WriteElement("MaxCurrentDensityCriteria", viaResult.MaxCurrentDensityCriteria);
        writer.WriteElement("ViaSize", viaResult.ViaSize);
        writer.WriteElement("Position", () => WriteViaPositionContent(writer, viaResult.Position));
    }

    /// <summary>
    /// Writes the center, the radius and the squared radius in mils, then the bounding box.
    /// RadiusSqrInMils is written as stored, not recomputed from RadiusInMils.
    /// ReadViaPositionResult reads the same element names back.
    /// </summary>
    private void WriteViaPositionContent(XmlWriter writer, ObjectPosition viaResultPosition)
    {
        writer.WriteElement("CenterXInMils", viaResultPosition.CenterXInMils);
        writer.WriteElement("CenterYInMils", viaResultPosition.CenterYInMils);
        writer.WriteElement("CenterZInMils", viaResultPosition.CenterZInMils);
        writer.WriteElement("RadiusInMils", viaResultPosition.RadiusInMils);
        writer.WriteElement("RadiusSqrInMils", viaResultPosition.RadiusSqrInMils);
        writer.WriteElement("BoundingBox", () => WriteBoundingBoxContent(writer, viaResultPosition.BoundingBox));
    }

    /// <summary>
    /// Writes the same via fields as WriteViaResult, but inside a ViaObject element and in a
    /// different order. The element names match those that ReadViaResult understands.
    /// </summary>
    private void WriteVia(XmlWriter writer, IViaResultDataModel viaResult)
    {
        writer.WriteElement("ViaObject", () => WriteViaContent(writer, viaResult));
    }

    private void WriteViaContent(XmlWriter writer, IViaResultDataModel viaResult)
    {
        writer.WriteElement("MaxCurrentCriteria", viaResult.MaxCurrentCriteria);
        writer.WriteElement("Current", viaResult.Current);
        writer.WriteElement("EndLayer", viaResult.EndLayer);
        writer.WriteElement("EndLayerVoltage", viaResult.EndLayerVoltage);
        writer.WriteElement("LocationX", viaResult.LocationX);
        writer.WriteElement("LocationY", viaResult.LocationY);
        writer.WriteElement("MaxCurrentDensity", viaResult.MaxCurrentDensity);
        writer.WriteElement("MaxCurrentDensityCriteria", viaResult.MaxCurrentDensityCriteria);
        writer.WriteElement("Net", viaResult.Net);
        writer.WriteElement("StartLayer", viaResult.StartLayer);
        writer.WriteElement("StartLayerVoltage", viaResult.StartLayerVoltage);
        writer.WriteElement("ViaSize", viaResult.ViaSize);
        writer.WriteElement("Position", () => WriteViaPositionContent(writer, viaResult.Position));
    }

    /// <summary>
    /// Reads one via result by element name and leaves any absent field at its default. After the
    /// element is consumed, the via is registered in simulationResults.ViasGeometryCache, which is
    /// shared by every via read into these simulation results.
    /// </summary>
    private IViaResultDataModel ReadViaResult(XmlReader reader, SimulationResultsDataModel simulationResults)
    {
        var viaResult = new ViaResultDataModel();

        reader.ReadChildElements(() =>
        {
            switch (reader.LocalName)
            {
                case "Net":
                    viaResult.Net = reader.ReadElementContentAsString();
                    break;
                case "LocationX":
                    viaResult.LocationX = reader.ReadElementContentAsDouble();
                    break;
                case "LocationY":
                    viaResult.LocationY = reader.ReadElementContentAsDouble();
                    break;
                case "StartLayer":
                    viaResult.StartLayer = reader.ReadElementContentAsString();
                    break;
                case "EndLayer":
                    viaResult.EndLayer = reader.ReadElementContentAsString();
                    break;
                case "StartLayerVoltage":
                    viaResult.StartLayerVoltage = reader.ReadElementContentAsDouble();
                    break;
                case "EndLayerVoltage":
                    viaResult.EndLayerVoltage = reader.ReadElementContentAsDouble();
                    break;
                case "Current":
                    viaResult.Current = reader.ReadElementContentAsDouble();
                    break;
                case "MaxCurrentDensity":
                    viaResult.MaxCurrentDensity = reader.ReadElementContentAsDouble();
                    break;
                case "MaxCurrentCriteria":
                    viaResult.MaxCurrentCriteria = reader.ReadElementContentAsDouble();
                    break;
                case "MaxCurrentDensityCriteria":
                    viaResult.MaxCurrentDensityCriteria = reader.ReadElementContentAsDouble();
                    break;
                case "ViaSize":
                    viaResult.ViaSize = reader.ReadElementContentAsDouble();
                    break;
                case "Position":
                    viaResult.Position = ReadViaPositionResult(reader);
                    break;
                default:
                    reader.Skip();
                    break;
            }
        });

        // The first via read creates the cache lazily. It spans the bounding box of the mesh
        // results in X, Y and Z, paired with the fixed arguments 40, 40 and 5. MeshResults must
        // therefore already be set before any via is read, and later vias go into the cache built
        // from that first box.
        if (simulationResults.ViasGeometryCache == null)
        {
            PDNAnalyzer.Contracts.DataModel.BoundingBox boundingBox = simulationResults.MeshResults.BoundingBox;
            simulationResults.ViasGeometryCache = new GeometryCacheDataModel<IViaResultDataModel>(
                boundingBox.DimensionX.Min, boundingBox.DimensionX.Max, 40,
                boundingBox.DimensionY.Min, boundingBox.DimensionY.Max, 40,
                boundingBox.DimensionZ.Min, boundingBox.DimensionZ.Max, 5);
        }

        // Only vias with a Position are added, using the position's bounding box. A via without a
        // Position is still returned but cannot be found through the cache.
        if (viaResult.Position != null)
        {
            simulationResults.ViasGeometryCache.AddRect(viaResult.Position.BoundingBox, 1, viaResult);
        }

        return viaResult;
    }

    /// <summary>
    /// Reads the elements written by WriteViaPositionContent. Absent values stay at the
    /// ObjectPosition defaults, and reading BoundingBox is handed to ReadBoundingBox.
    /// </summary>
    private ObjectPosition ReadViaPositionResult(XmlReader reader)
    {
        var result = new ObjectPosition();
        
        reader.ReadChildElements(() =>
        {
            switch (reader.LocalName)
            {
                case "CenterXInMils":
                    result.CenterXInMils = reader.ReadElementContentAsDouble();
                    break;
                case "CenterYInMils":
                    result.CenterYInMils = reader.ReadElementContentAsDouble();
                    break;
                case "CenterZInMils":
                    result.CenterZInMils = reader.ReadElementContentAsDouble();
                    break;
                case "RadiusInMils":
                    result.RadiusInMils = reader.ReadElementContentAsDouble();
                    break;
                case "RadiusSqrInMils":
                    result.RadiusSqrInMils = reader.ReadElementContentAsDouble();
                    break;
                case "BoundingBox":
                    result.BoundingBox = ReadBoundingBox(reader);
                    break;
                default:
                    reader.Skip();
                    break;
            }
        });

        return result;
    }

    /// <summary>
    /// The pin is written as a reference, followed by its voltage and current. ReadPinResult
    /// resolves that reference against a list of candidate pins.
    /// </summary>
    private void WritePinResultContent(XmlWriter writer, IPinResultDataModel pinDetailResult)
    {
        WritePinReference(writer, pinDetailResult.Pin);
        writer.WriteElement("Voltage", pinDetailResult.Voltage);
        writer.WriteElement("Current", pinDetailResult.Current);
    }

    private void WriteVirtualPinResult(XmlWriter writer, IVirtualPinResultDataModel virtualPinResult)
    {
        writer.WriteElement("VirtualPinResult", () => WriteVirtualPinResultContent(writer, virtualPinResult));
    }

    /// <summary>
    /// The component pin reference is written before the pin reference. ReadVirtualPinResult
    /// resolves the pin among all pins of its candidate component pins, not only among the pins of
    /// the component pin referenced here.
    /// </summary>
    private void WriteVirtualPinResultContent(XmlWriter writer, IVirtualPinResultDataModel virtualPinResult)
    {
        WriteComponentPinReference(writer, virtualPinResult.ComponentPin);

        WritePinReference(writer, virtualPinResult.Pin);

        writer.WriteElement("Voltage", virtualPinResult.Voltage);
        writer.WriteElement("Current", virtualPinResult.Current);
    }

    /// <summary>
    /// Writes one ByNet element for a net and its violations. The net is written as a reference,
    /// and the violations as a Violations array of ViolationObject elements.
    /// </summary>
    private void WriteLocalizedViolationsByNet(XmlWriter writer, KeyValuePair<INetDataModel, IEnumerable<IViolationDataModel>> violationsByNet)
    {
        writer.WriteElement("ByNet", () => WriteLocalizedViolationsByNetContent(writer, violationsByNet));
        
    }

    private void WriteLocalizedViolationsByNetContent(XmlWriter writer, KeyValuePair<INetDataModel, IEnumerable<IViolationDataModel>> violationsByNet)
    {
        WriteNetReference(writer, violationsByNet.Key);
        writer.WriteElementsArray("Violations", violationsByNet.Value, WriteLocalizedViolation);
    }

    private void WriteLocalizedViolation(XmlWriter writer, IViolationDataModel violation)
    {
        writer.WriteElement("ViolationObject", () => WriteLocalizedViolationContent(writer, violation));
    }

    private void WriteLocalizedViolationContent(XmlWriter writer, IViolationDataModel violation)
    {
        // ViolationType is written with ToString. IsVia is the inverse of IsMeshViolation, so any
        // violation that is not a mesh violation is recorded as a via violation.
        writer.WriteElement("ViolationType", violation.ViolationType.ToString());
        writer.WriteElement("IsVia", !violation.IsMeshViolation);
        writer.WriteElement("Value", violation.Value);
        writer.WriteElement("LayerName", violation.LayerName);
        // X and Y are cast to int before MathHelper.CoordToMils converts them to mils.
        writer.WriteElement("X", MathHelper.CoordToMils((int)violation.X));
        writer.WriteElement("Y", MathHelper.CoordToMils((int)violation.Y));
        // Only mesh violations carry an owner mesh item reference and contour geometry. For other
        // violations the element ends after the coordinates.
        if (violation is MeshViolationDataModel mesh)
        {
            WriteMeshItemReference(writer, mesh.OwnerMeshItem);

            // Each contour path becomes a Contour element made of Point elements, and every point
            // is converted to mils in the same way as X and Y above.
            writer.WriteElementsArray("ViolationArea", mesh.MeshContours.ContourPaths, WriteContours);
        }
    }

    private void WriteContours(XmlWriter writer, List<IntPoint> contours)
    {
        writer.WriteElementsArray("Contour", contours, WriteIntPoint);
    }

    private void WriteIntPoint(XmlWriter writer, IntPoint intPoint)
    {
        writer.WriteElement("Point", () => WriteIntPointContent(writer, intPoint));
    }

    /// <summary>
    /// Uses the same int cast and mils conversion as the violation coordinates, so contour points
    /// and violation locations share units.
    /// </summary>
    private void WriteIntPointContent(XmlWriter writer, IntPoint intPoint)
    {
        writer.WriteElement("X", MathHelper.CoordToMils((int)intPoint.X));
        writer.WriteElement("Y", MathHelper.CoordToMils((int)intPoint.Y));
    }

    private void WritePinResult(XmlWriter writer, IPinResultDataModel pinResult)
    {
        writer.WriteElement("PinResult", () => WritePinResultContent(writer, pinResult));
    }

    /// <summary>
    /// Resolves PinReference among componentPins. A missing reference leaves pin null, and a
    /// missing Voltage or Current stays 0.0. The result is built only after all children are read,
    /// so element order does not matter.
    /// </summary>
    private IPinResultDataModel ReadPinResult(XmlReader reader, IEnumerable<IPinDataModel> componentPins)
    {
        IPinDataModel pin = null;
        var voltage = 0.0;
        var current = 0.0;

        reader.ReadChildElements(() =>
        {
            switch (reader.LocalName)
            {
                case "PinReference":
                    pin = ReadPinByReference(reader, componentPins);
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

        return new PinResultDataModel(pin, voltage, current);
    }

    /// <summary>
    /// Reads an optional component pin result, terminal and pin result; any that are absent reach
    /// the constructor as null. The pin result is looked up among every pin of every component pin
    /// in network, flattened with SelectMany, so network has to be non-null whenever a PinResult
    /// child is present.
    /// </summary>
    private IPinDetailResultDataModel ReadPinDetailResultDataModel(XmlReader reader,
        PDNADocument document, INetworkDataModel network)
    {
        IComponentPinResultDataModel? componentPinResult = null;
        string? terminal = null;
        IPinResultDataModel? pinResult = null;

        reader.ReadChildElements(() =>
        {
            switch (reader.LocalName)
            {
                case "ComponentPinResult":
                    componentPinResult = ReadComponentPinResult(reader, document, network);
                    break;
                case "Terminal":
                    terminal = reader.ReadElementContentAsString();
                    break;
                case "PinResult":
                    pinResult = ReadPinResult(reader, network.ComponentPins.SelectMany(componentPin => componentPin.AllPins));
                    break;
                default:
                    reader.Skip();
                    break;
            }
        });

        return new PinDetailResultDataModel(componentPinResult, terminal, pinResult);
    }

    /// <summary>
    /// Resolves the component pin through the document and the pin among the flattened AllPins of
    /// componentPins. Either reference stays null when its element is absent, and voltage and
    /// current default to 0.0.
    /// </summary>
    private VirtualPinResultDataModel ReadVirtualPinResult(XmlReader reader,
        IPDNADocument document,
        IEnumerable<IComponentPinDataModel> componentPins)
    {
        IComponentPinDataModel componentPin = null;
        IPinDataModel pin = null;
        var voltage = 0.0;
        var current = 0.0;

        reader.ReadChildElements(() =>
        {
            switch (reader.LocalName)
            {
                case "ComponentPinReference":
                    componentPin = ReadComponentPinByReference(reader, document, componentPins);
                    break;
                case "PinReference":
                    pin = ReadPinByReference(reader, componentPins.SelectMany(c => c.AllPins));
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

        var returnValue = new VirtualPinResultDataModel(componentPin, pin, voltage, current);

        return returnValue;
    }

    /// <summary>
    /// Writes the terminal, then a PinResult element carrying the pin reference, voltage and
    /// current that ReadPinResult reads back.
    /// </summary>
    private void WritePinDetailResults(XmlWriter writer, IPinDetailResultDataModel pinDetailResult)
    {
        writer.WriteElement("Terminal", pinDetailResult.Terminal);
        writer.WriteElement("PinResult", () => WritePinResultContent(writer, pinDetailResult.PinResult));
    }

    #endregion
}
