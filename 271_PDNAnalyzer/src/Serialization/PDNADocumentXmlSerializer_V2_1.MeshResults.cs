/*
 * Reads and writes the XML form of mesh simulation results, per-net results and violations for the
 * document serializer. Writers wrap each object in a named element and emit its fields as child
 * elements or arrays, and violation objects get a type attribute plus a body chosen by their
 * violation type string. Readers dispatch child elements by local name, skip unknown ones, and
 * accept the fields in any order. Cross-references to mesh items, vias, layers and nets are
 * resolved against objects already in the document, so the simulation results they point to must
 * be loaded first. A reference that cannot be resolved makes the reader return null instead of a
 * partly built object.
 */
using ClipperLib;
using PDNAnalyzer.Contracts;
using PDNAnalyzer.Contracts.Config;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Components;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Violations;
using PDNAnalyzer.Contracts.DataModel.Violations;
using PDNAnalyzer.Contracts.DataModel.Voltages;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Serialization;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.ComponentModels;
using PDNAnalyzer.DataModel.Components;
using PDNAnalyzer.DataModel.Misc;
using PDNAnalyzer.DataModel.Nets;
using PDNAnalyzer.DataModel.Parts;
using PDNAnalyzer.DataModel.Picks;
using PDNAnalyzer.DataModel.Primitives;
using PDNAnalyzer.DataModel.Results;
using PDNAnalyzer.DataModel.Stackup;
using PDNAnalyzer.DataModel.Terminals;
using PDNAnalyzer.DataModel.Vias;
using PDNAnalyzer.DataModel.Violations;
using PDNAnalyzer.DataModel.Voltages;
using PDNAnalyzer.Messages;
using System;
using System.Buffers;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace PDNAnalyzer.Serialization
{
    public partial class PDNADocumentXmlSerializer_V2_1 : IPDNADocumentSerializer
    {
        /// <summary>
        /// Collects every field first, because child elements may come in any order, and then
        /// builds either a via violation or a mesh violation. It returns null when the via or mesh
        /// item cannot be found in the document, so callers must handle a null entry.
        /// </summary>
        private IViolationDataModel ReadLocalizedViolation(XmlReader reader, PDNADocument document)
        {
            // These defaults stand when an element is absent: coordinates stay 0, value stays 0,
            // and violationContours stays null and is then passed to MeshContours as null.
            bool isVia = false;
            ViolationType violationType = default;
            string layerName = null;
            double value = 0;
            int x = 0;
            int y = 0;
            IMeshItemResultDataModel ownerMeshItem = null;
            List<List<IntPoint>> violationContours = null;

            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "ViolationType":
                        violationType = ParseEnumValue<ViolationType>(reader);
                        break;

                    case "IsVia":
                        isVia = reader.ReadElementContentAsBoolean();
                        break;

                    case "Value":
                        value = reader.ReadElementContentAsDouble();
                        break;

                    case "LayerName":
                        layerName = reader.ReadElementContentAsString();
                        break;

                    case "X":
                        // Positions are stored in the XML in mils and converted to the integer
                        // coordinate space used by the ClipperLib points and via locations.
                        x = MathHelper.MilsToCoord(reader.ReadElementContentAsDouble());
                        break;

                    case "Y":
                        y = MathHelper.MilsToCoord(reader.ReadElementContentAsDouble());
                        break;

                    case "MeshItemReference":
                        ownerMeshItem = ReadMeshItemReference(reader, document);
                        break;

                    case "ViolationArea":
                        violationContours = ReadContours(reader);
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });

            // The via branch wins whenever IsVia is true, so MeshItemReference and ViolationArea
            // are ignored for via violations. In this branch Value is used as the via current to
            // match against.
            if (isVia)
            {
                // Vias are not referenced by identity, so they are found again by position and
                // current, which makes this lookup depend on ViasResult already being loaded.
                IViaResultDataModel foundVia = FindViaResultDataModel(document, x, y, value);

                if (foundVia == null)
                {
                    return null;
                }

                return new ViaViolationDataModel(violationType, foundVia);
            }

            // A non-via violation needs its owning mesh item, and the contours are tied to that
            // same item.
            if (ownerMeshItem != null)
            {
                MeshContours meshContours = new MeshContours(violationContours, ownerMeshItem);
                return new MeshViolationDataModel(violationType, meshContours, value, ownerMeshItem);
            }

            return null;
        }

        /// <summary>
        /// Linear scan that returns the first via within a 100-unit square around (x, y) with a
        /// matching current. Example: a via at (1000, 2000) with current 1.5 matches x=1080,
        /// y=1950, current 1.5, but not x=1101. Because float.Epsilon is the smallest positive
        /// single value, the current test practically requires equal values. When several vias
        /// qualify, the earliest in ViasResult is returned.
        /// </summary>
        private IViaResultDataModel FindViaResultDataModel(PDNADocument document, int x, int y, double current)
        {
            return document.SimulationResults.ViasResult.Where(v => Math.Abs(v.LocationX - x) <= 100 && Math.Abs(v.LocationY - y) <= 100 && Math.Abs(v.Current - current) <= float.Epsilon).FirstOrDefault();
        }

        /// <summary>
        /// Returns an empty list, not null, when ViolationArea has no Contour children. Any other
        /// child element is skipped.
        /// </summary>
        private List<List<IntPoint>> ReadContours(XmlReader reader)
        {
            List<List<IntPoint>> result = new List<List<IntPoint>>();
            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == "Contour")
                {
                    result.Add(ReadContour(reader));
                }
                else
                {
                    reader.Skip();
                }
            });

            return result;
        }

        /// <summary>
        /// Each contour is read as an ordered list of points, and point order is kept as it appears
        /// in the XML.
        /// </summary>
        private List<IntPoint> ReadContour(XmlReader reader)
        {
            List<IntPoint> result = new List<IntPoint>();
            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == "Point")
                {
                    result.Add(ReadPoint(reader));
                }
                else
                {
                    reader.Skip();
                }
            });

            return result;
        }

        private IntPoint ReadPoint(XmlReader reader)
        {
            // A point missing its X or Y element keeps 0 for that axis.
            IntPoint result = new IntPoint(0, 0);

            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "X":
                        // Same mils-to-coordinate conversion as the violation X and Y, so contours
                        // and locations share one unit.
                        result.X = MathHelper.MilsToCoord(reader.ReadElementContentAsDouble());
                        break;

                    case "Y":
                        result.Y = MathHelper.MilsToCoord(reader.ReadElementContentAsDouble());
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });

            return result;
        }

        /// <summary>
        /// The reference holds only the layer name and net, which are the two keys
        /// ReadMeshItemReference uses to find the mesh item again on load.
        /// </summary>
        private void WriteMeshItemReference(XmlWriter writer, IMeshItemResultDataModel meshItemResult)
        {
            writer.WriteElement("MeshItemReference", () => WriteMeshItemReferenceContent(writer, meshItemResult));
        }

        private void WriteMeshItemReferenceContent(XmlWriter writer, IMeshItemResultDataModel meshItemResult)
        {
            // A mesh item without LayerInfo passes a null layer name, and on read such a reference
            // cannot be resolved.
            writer.WriteElement("Layer", meshItemResult.LayerInfo?.Name);
            writer.WriteElement("Net", meshItemResult.Net);
        }

        /// <summary>
        /// Resolves a written mesh item reference against the mesh results already loaded into the
        /// document. It returns null and logs a warning when nothing matches.
        /// </summary>
        private IMeshItemResultDataModel ReadMeshItemReference(XmlReader reader, PDNADocument document)
        {
            IMeshItemResultDataModel result = null;
            string layer = null;
            string net = null;

            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "Layer":
                        layer = reader.ReadElementContentAsString();
                        break;

                    case "Net":
                        net = reader.ReadElementContentAsString();
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });
            // Both keys are required. The first mesh item with the same layer name and net is
            // taken, so duplicate layer and net pairs resolve to the earliest child.
            if (!string.IsNullOrEmpty(layer) && !string.IsNullOrEmpty(net))
            {
                result = document.SimulationResults.MeshResults.Children.FirstOrDefault(m => m.LayerInfo?.Name == layer && m.Net == net);
            }

            // The warning is logged both when a key was missing and when no mesh item matched.
            if (result == null)
            {
                SystemLogger.Warn($"Mesh item on layer \"{layer}\" net \"{net}\" not found");
            }

            return result;
        }

        private void WriteMeshResults(XmlWriter writer, IMeshResultsDataModel meshResults)
        {
            writer.WriteElement("MeshResults", () => WriteMeshResultsContent(writer, meshResults));
        }

        /// <summary>
        /// A null results object is written as a nil element with no children, rather than being
        /// left out.
        /// </summary>
        private void WriteMeshResultsContent(XmlWriter writer, IMeshResultsDataModel meshResults)
        {
            if (meshResults == null)
            {
                writer.SetNilAttribute();
                return;
            }

            // Each child is wrapped in a MeshResult element, which is the item name
            // ReadMeshResults expects inside Children.
            writer.WriteElementsArray("Children", meshResults.Children, (w, child) => WriteMeshItemResult(w, child));
            writer.WriteElement("Project", meshResults.Project);
            writer.WriteElement("Simulation", meshResults.Simulation);
        }

        private void WriteMeshItemResult(XmlWriter writer, IMeshItemResultDataModel meshItemResult)
        {
            writer.WriteElement("MeshResult", () => WriteMeshItemResultContent(writer, meshItemResult));
        }

        /// <summary>
        /// Writes the scalar fields first, then the references, then the per-patch and per-vertex
        /// arrays. The reader matches by element name, so this order is not required on load.
        /// </summary>
        private void WriteMeshItemResultContent(XmlWriter writer, IMeshItemResultDataModel meshItemResult)
        {
            writer.WriteElement("Frequency", meshItemResult.Frequency);

            writer.WriteElement("LayerOdbName", meshItemResult.LayerOdbName);
            writer.WriteElement("Name", meshItemResult.Name);
            writer.WriteElement("Net", meshItemResult.Net);
            writer.WriteElement("Title", meshItemResult.Title);
            writer.WriteElement("Units", meshItemResult.Units);

            WriteNetReference(writer, meshItemResult.NetInfo);
            // The element name LayerReference must match the case in ReadMeshItemResult, which
            // prefers this reference over the LayerOdbName fallback.
            WriteLayerReference(writer, meshItemResult.LayerInfo, "LayerReference");

            // Patches is a list of integer lists, written as nested arrays, and it is read back
            // through ReadIntArray.
            writer.WriteElementsArray("Patches", meshItemResult.Patches, (w, p) => WriteIntList(w, p));
            writer.WriteElementsArray("Voltage", meshItemResult.Voltage, (w, v) => WriteDouble(w, v));

            writer.WriteElementsArray("CurrentDensityX", meshItemResult.VertexCurrentDensityX, (w, cd) => WriteDouble(w, cd));
            writer.WriteElementsArray("CurrentDensityY", meshItemResult.VertexCurrentDensityY, (w, cd) => WriteDouble(w, cd));
            writer.WriteElementsArray("CurrentDensityZ", meshItemResult.VertexCurrentDensityZ, (w, cd) => WriteDouble(w, cd));

            // The patch current density arrays are written only when the X array is non-empty, and
            // Y and Z are controlled by that same X check. When they are omitted, the reader
            // leaves those properties unset.
            if (meshItemResult.PatchCurrentDensityX != null && meshItemResult.PatchCurrentDensityX.Count > 0)
            {
                writer.WriteElementsArray("PatchCurrentDensityX", meshItemResult.PatchCurrentDensityX, (w, cd) => WriteDouble(w, cd));
                writer.WriteElementsArray("PatchCurrentDensityY", meshItemResult.PatchCurrentDensityY, (w, cd) => WriteDouble(w, cd));
                writer.WriteElementsArray("PatchCurrentDensityZ", meshItemResult.PatchCurrentDensityZ, (w, cd) => WriteDouble(w, cd));
            }

            writer.WriteElementsArray("CurrentDensity", meshItemResult.CurrentDensity, (w, cd) => WriteDouble(w, cd));
            writer.WriteElementsArray("Direction", meshItemResult.Direction, (w, cd) => WriteDoubleList(w, cd));
            writer.WriteElementsArray("Vertices", meshItemResult.Vertices, (w, cd) => WriteDoubleList(w, cd));
            // Islands is copied with ToArray before writing, so WriteElementsArray receives an
            // array.
            writer.WriteElementsArray("Islands", meshItemResult.Islands.ToArray(), (w, cd) => WriteIslandObject(w, cd));
        }

        /// <summary>
        /// Builds one mesh item from its child elements, then makes sure it has a layer. It returns
        /// null when no layer can be resolved, and ReadMeshResults drops those entries.
        /// </summary>
        private IMeshItemResultDataModel ReadMeshItemResult(XmlReader reader, PDNADocument document)
        {
            MeshItemResultDataModel result = new MeshItemResultDataModel();

            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "Frequency":
                        result.Frequency = reader.ReadElementContentAsString();
                        break;

                    case "LayerOdbName":
                    // An element named Layer is accepted as another name for LayerOdbName.
                    case "Layer":
                        result.LayerOdbName = reader.ReadElementContentAsString();
                        break;

                    case "Name":
                        result.Name = reader.ReadElementContentAsString();
                        break;

                    case "Net":
                        result.Net = reader.ReadElementContentAsString();
                        break;

                    case "Title":
                        result.Title = reader.ReadElementContentAsString();
                        break;

                    case "Units":
                        result.Units = reader.ReadElementContentAsString();
                        break;

                    case "NetReference":
                        result.NetInfo = ReadNetByReference(reader, document);
                        break;

                    case "LayerReference":
                        result.LayerInfo = ReadLayerReference(reader, document);
                        break;

                    case "Patches":
                        // The item element names passed here, IntArray, DoubleValue and
                        // DoubleArray, must match what the write helpers emit for each array.
                        result.Patches = reader.ReadElementsArray("IntArray", r => ReadIntArray(r));
                        break;

                    case "Voltage":
                        result.Voltage = reader.ReadElementsArray("DoubleValue", (r) => r.ReadElementContentAsDouble());
                        break;

                    case "CurrentDensityX":
                        result.VertexCurrentDensityX = reader.ReadElementsArray("DoubleValue", r => r.ReadElementContentAsDouble());
                        break;

                    case "CurrentDensityY":
                        result.VertexCurrentDensityY = reader.ReadElementsArray("DoubleValue", r => r.ReadElementContentAsDouble());
                        break;

                    case "CurrentDensityZ":
                        result.VertexCurrentDensityZ = reader.ReadElementsArray("DoubleValue", r => r.ReadElementContentAsDouble());
                        break;

                    case "PatchCurrentDensityX":
                        result.PatchCurrentDensityX = reader.ReadElementsArray("DoubleValue", r => r.ReadElementContentAsDouble());
                        break;

                    case "PatchCurrentDensityY":
                        result.PatchCurrentDensityY = reader.ReadElementsArray("DoubleValue", r => r.ReadElementContentAsDouble());
                        break;

                    case "PatchCurrentDensityZ":
                        result.PatchCurrentDensityZ = reader.ReadElementsArray("DoubleValue", r => r.ReadElementContentAsDouble());
                        break;

                    case "CurrentDensity":
                        result.CurrentDensity = reader.ReadElementsArray("DoubleValue", r => r.ReadElementContentAsDouble());
                        break;

                    case "Direction":
                        result.Direction = reader.ReadElementsArray("DoubleArray", r => ReadDoubleArray(r));
                        break;

                    case "Vertices":
                        result.Vertices = reader.ReadElementsArray("DoubleArray", r => ReadDoubleArray(r));
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });

            // Falls back to looking up the layer by its ODB name when there was no LayerReference
            // element or it did not resolve.
            if (result.LayerInfo == null && !string.IsNullOrEmpty(result.LayerOdbName))
            {
                result.LayerInfo = FindLayerByName(document, result.LayerOdbName);
            }

            // An item without a layer is discarded, because other readers find mesh items by layer
            // name.
            if (result.LayerInfo == null)
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Reads the mesh results container. Null children from unresolved layers are filtered out
        /// before they are added to the model.
        /// </summary>
        private IMeshResultsDataModel ReadMeshResults(XmlReader reader, PDNADocument document)
        {
            IMeshItemResultDataModel[] children = null;
            string project = null;
            string simulation = null;
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "Children":
                        children = reader.ReadElementsArray("MeshResult", xmlReader => ReadMeshItemResult(xmlReader, document));
                        break;

                    case "Project":
                        project = reader.ReadElementContentAsString();
                        break;

                    case "Simulation":
                        simulation = reader.ReadElementContentAsString();
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });
            // The container is created after reading, because Project and Simulation are
            // constructor arguments and may appear anywhere among the children.
            MeshResultsDataModel result = new MeshResultsDataModel(project, simulation);
            if (children != null)
            {
                // Skips nulls returned by ReadMeshItemResult. The remaining items keep their file
                // order, which decides the first-match results in ReadMeshItemReference.
                foreach (IMeshItemResultDataModel item in children.Where(m => m != null))
                {
                    result.Children.Add(item);
                }
            }

            return result;
        }

        private void WriteNetResult(XmlWriter writer, INetResultDataModel netResult)
        {
            writer.WriteElement("NetResultObject", () => WriteNetResultContent(writer, netResult));
        }

        /// <summary>
        /// Failed vias are written through WriteVia and other violations through WriteViolation,
        /// and these feed the FailedVias and NonViaViolations cases of ReadNetResult.
        /// </summary>
        private void WriteNetResultContent(XmlWriter writer, INetResultDataModel netResult)
        {
            writer.WriteElement("Net", netResult.Net);
            writer.WriteElementsArray("FailedVias", netResult.FailedVias, (w, v) => WriteVia(w, v));
            writer.WriteElementsArray("NonViaViolations", netResult.NonViaViolations, (w, v) => WriteViolation(w, v));
        }

        private void WriteViolation(XmlWriter writer, IPDNAViolation pdnaViolation)
        {
            writer.WriteElement("ViolationObject", () => WriteViolationContent(writer, pdnaViolation));
        }

        private void WriteViolationContent(XmlWriter writer, IPDNAViolation pdnaViolation)
        {
            // The violation type string is written as a type attribute in the SchemaInstanceNs
            // namespace, and the same string picks the writer below.
            writer.WriteAttributeString("type", SchemaInstanceNs, pdnaViolation.ViolationType);
            // The body layout depends on the exact type string, and each case casts to the
            // matching concrete class with as.
            switch (pdnaViolation.ViolationType)
            {
                case "Excessive Current":
                    WriteExcessiveCurrentViolation(writer, pdnaViolation as ExcessiveCurrentViolation);
                    break;

                case "Excessive Pin Current":
                    WriteExcessivePinCurrentViolation(writer, pdnaViolation as ExcessivePinCurrentViolation);
                    break;

                case "Excessive Power Dissipation":
                    WriteExcessivePowerViolation(writer, pdnaViolation as ExcessivePowerViolation);
                    break;

                case "Failed Via: Excessive Current Density":
                    WriteExcessiveViaCurrentDensityViolation(writer, pdnaViolation as ExcessiveOldViaCurrentDensityViolation);
                    break;

                case "Failed Via: Excessive Current":
                    WriteExcessiveViaCurrentViolation(writer, pdnaViolation as ExcessiveOldViaCurrentViolation);
                    break;

                case "Excessive Current Density":
                    WriteNonViaViolation(writer, pdnaViolation as NonViaViolation);
                    break;

                case "Load Overload Voltage":
                    WriteVoltageOverLoadViolation(writer, pdnaViolation as VoltageOverLoadViolation);
                    break;

                case "Load Underload Voltage":
                    WriteVoltageUnderLoadViolation(writer, pdnaViolation as VoltageUnderLoadViolation);
                    break;

                default:
                    // An unrecognized type string throws, which aborts the whole write instead of
                    // producing an entry that cannot be read back.
                    throw new NotSupportedException(pdnaViolation.ViolationType);
            }
        }

        private void WriteVoltageUnderLoadViolation(XmlWriter writer, VoltageUnderLoadViolation violation)
        {
            WriteComponentPin(writer, violation.ComponentPin);
        }

        private void WriteVoltageOverLoadViolation(XmlWriter writer, VoltageOverLoadViolation violation)
        {
            WriteComponentPin(writer, violation.ComponentPin);
        }

        /// <summary>
        /// Only this type writes its location, layer and current density values directly as child
        /// elements. The pin-based types below write a component pin instead.
        /// </summary>
        private void WriteNonViaViolation(XmlWriter writer, NonViaViolation violation)
        {
            writer.WriteElement("Layer", violation.Layer);

            writer.WriteElement("X", violation.X);
            writer.WriteElement("Y", violation.Y);
            writer.WriteElement("Z", violation.Z);
            writer.WriteElement("ActualCurrentDensity", violation.ActualCurrentDensity);
            writer.WriteElement("MaxCurrentDensity", violation.MaxCurrentDensity);
        }

        /// <summary>
        /// Writes the pin, then its detail results, in that order.
        /// </summary>
        private void WriteExcessivePinCurrentViolation(XmlWriter writer, ExcessivePinCurrentViolation violation)
        {
            WriteComponentPin(writer, violation.ComponentPin);
            WritePinDetailResults(writer, violation.PinDetail);
        }

        /// <summary>
        /// Both old via violation types wrap the via in a ViaResult element using the same via
        /// content writer.
        /// </summary>
        private void WriteExcessiveViaCurrentViolation(XmlWriter writer, ExcessiveOldViaCurrentViolation violation)
        {
            writer.WriteElement("ViaResult", () => WriteViaContent(writer, violation.ViaResult));
        }

        private void WriteExcessiveViaCurrentDensityViolation(XmlWriter writer, ExcessiveOldViaCurrentDensityViolation violation)
        {
            writer.WriteElement("ViaResult", () => WriteViaContent(writer, violation.ViaResult));
        }

        private void WriteExcessivePowerViolation(XmlWriter writer, ExcessivePowerViolation violation)
        {
            WriteComponentPin(writer, violation.ComponentPin);
        }

        private void WriteExcessiveCurrentViolation(XmlWriter writer, ExcessiveCurrentViolation violation)
        {
            WriteComponentPin(writer, violation.ComponentPin);
        }

        /// <summary>
        /// Reads one net result. The network model is looked up when Net is read and captured by
        /// the closure that reads NonViaViolations, so Net must come before NonViaViolations in the
        /// XML, or the violations are read with a null network.
        /// </summary>
        private INetResultDataModel ReadNetResult(XmlReader reader, PDNADocument document)
        {
            string net = null;
            IViaResultDataModel[] failedVias = null;
            IPDNAViolation[] violations = null;
            INetworkDataModel network = null;
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "Net":
                        net = reader.ReadElementContentAsString();
                        network = GetNetworkDataModel(document, net);
                        break;

                    case "FailedVias":
                        // ReadViaResult needs the concrete SimulationResultsDataModel, so a
                        // document whose SimulationResults is a different implementation makes
                        // this cast throw InvalidCastException.
                        failedVias = reader.ReadElementsArray("ViaObject", (rdr) => ReadViaResult(rdr, (SimulationResultsDataModel)document.SimulationResults));
                        break;

                    case "NonViaViolations":
                        violations = reader.ReadElementsArray("ViolationObject", (xmlReader) => ReadViolation(xmlReader, document, network));
                        break;

                    default:
                        reader.Skip();
                        break;
                }
            });

            // Violations and failed vias are copied in file order. When an array element was
            // missing, the matching collection is left empty.
            NetResultDataModel result = new NetResultDataModel(net);
            if (violations != null)
            {
                foreach (IPDNAViolation violation in violations)
                {
                    result.NonViaViolations.Add(violation);
                }
            }

            if (failedVias != null)
            {
                foreach (IViaResultDataModel foundVia in failedVias)
                {
                    result.FailedVias.Add(foundVia);
                }
            }

            return result;
        }
    }
}
