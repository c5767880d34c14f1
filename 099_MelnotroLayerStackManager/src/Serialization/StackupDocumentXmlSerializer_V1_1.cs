/*
 * Reads and writes a layer stackup document as namespaced XML. The document is a versioned root
 * element holding the feature set, the layer-type extension metadata and a stackup tree of stacks,
 * layers, spans, impedance profiles with their transmission lines, and branches. WriteXml and
 * ReadXml come in mirrored overloads, one pair per element kind. On write, the caller opens and
 * closes the element and the overload adds its attributes and children. On read, the overload
 * starts on the element's start tag, reads attributes first, then walks the children by name and
 * skips unknown ones. Property values and type names share helpers that choose a text conversion
 * or fall back to serializers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Melnotro.Infrastructure.Features;
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Service;
using Melnotro.ImpedanceCalculator;
using Melnotro.Infrastructure;
using Melnotro.LayerStackManager.Component.Configuration;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Model.CoreComponent;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.Model;
using TypeHelper = Melnotro.Dxp.Classes.Utils.TypeHelper;
using Melnotro.LayerStackManager.Implementation.DataSource;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Globalization;

namespace Melnotro.LayerStackManager.Serialization
{
    /// <summary>
    /// Holds no mutable state apart from its read-only format properties, so one instance can
    /// handle several documents in turn.
    /// </summary>
    internal class StackupDocumentXmlSerializer_V1_1 : IStackupDocumentDataSerializerEngine
    {
        public StackupDocumentFormat Format { get; } = StackupDocumentFormats.Xml_1_1;
        /// <summary>
        /// A document whose SerializerVersion is below this value is refused, unless that version
        /// equals Format.Version exactly; CanDeserializeFrom and Deserialize both apply this test.
        /// </summary>
        public Version MinReaderVersion { get; } = new Version("1.1.0.0");
        /// <summary>
        /// The root element must match both this local name and XmlNamespace before anything else
        /// in the stream is looked at.
        /// </summary>
        public const string DocumentElementName = "StackupDocument";
        public const string XmlNamespace = "http://melnotro.com/ns/LayerStackManager";

        public bool CanSerialize { get { return true; } }
        public bool CanDeserialize { get { return true; } }

        /// <summary>
        /// Answers by examining only the root element, using the same name, namespace and version
        /// tests as Deserialize. It returns false instead of throwing on any failure, including
        /// malformed XML or an unparsable version string.
        /// </summary>
        public bool CanDeserializeFrom(Stream stream)
        {
            try
            {
                using (var reader = XmlReader.Create(stream))
                {
                    // MoveToContent skips the XML declaration, comments and whitespace, so the
                    // checks below see the root element.
                    reader.MoveToContent();
                    if (reader.LocalName != DocumentElementName || reader.NamespaceURI != XmlNamespace) { return false; }

                    var readerVersion = reader.ReadOptionalAttribute("SerializerVersion", v => Version.Parse(v), new Version("1.0.0.0"));
                    if (Format.Version != readerVersion && readerVersion < MinReaderVersion) { return false; }
                    return true;
                }
            }
            catch
            {
                // Any exception, whether from the XML reader or from Version.Parse, is taken to
                // mean the stream is not in this format.
                return false;
            }
        }

        /// <summary>
        /// Writes the whole document as one root element. When masterStackupData is supplied, it is
        /// written in place of document.Stackup, while the features and type extensions still come
        /// from document.
        /// </summary>
        public void Serialize(Stream stream, IStackupDocumentData document, IStackupData masterStackupData)
        {
            // The output is UTF-8 and indented. ConformanceLevel.Auto lets the writer infer
            // document rules from what is written, and here that is a single root element.
            var settings = new XmlWriterSettings()
            {
                Encoding = Encoding.UTF8,
                ConformanceLevel = ConformanceLevel.Auto,
                Indent = true,
            };

            // Disposing the writer flushes its buffered output into the stream. The stream itself
            // stays open, because CloseOutput defaults to false.
            using (var writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartElement(DocumentElementName, XmlNamespace);
                // The root needs all its attributes in place before the first child element,
                // because XmlWriter refuses attributes once content has started. For that reason
                // SerializerVersion is written here and WriteXml adds the remaining root
                // attributes before it opens FeatureSet.
                writer.WriteAttributeString("SerializerVersion", Format.Version.ToString());
                WriteXml(writer, document, masterStackupData);
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Applies the same root and version tests as CanDeserializeFrom, but throws
        /// SerializationException when they fail. Parse failures further down propagate out of the
        /// nested readers unchanged.
        /// </summary>
        public StackupDocumentData Deserialize(Stream stream)
        {
            using (var reader = XmlReader.Create(stream))
            {
                reader.MoveToContent();
                if (reader.LocalName != DocumentElementName || reader.NamespaceURI != XmlNamespace)
                {
                    throw new SerializationException("Invalid stackup document format");
                }

                var readerVersion = reader.ReadOptionalAttribute("SerializerVersion", v => Version.Parse(v), new Version("1.0.0.0"));
                if (Format.Version != readerVersion && readerVersion < MinReaderVersion)
                {
                    throw new SerializationException($"Stackup document format has version {readerVersion} which is not supported");
                }

                // A fresh StackupDocumentData is filled by ReadXml, and nothing is merged into
                // existing data.
                var document = new StackupDocumentData();
                ReadXml(reader, document);
                return document;
            }
        }

        #region serialization of document

        /// <summary>
        /// Writes the root attributes, then the FeatureSet, TypeExtensions and Stackup children in
        /// that order. The reader accepts these children in any order because it dispatches on the
        /// element name.
        /// </summary>
        private void WriteXml(XmlWriter writer, IStackupDocumentData document, IStackupData masterStackupData)
        {
            writer.WriteAttributeString("Version", document.Version.ToString());
            writer.WriteAttributeString("Id", document.DocumentId.ToString("D", CultureInfo.InvariantCulture));
            writer.WriteAttributeString("RevisionId", document.RevisionId.ToString("D", CultureInfo.InvariantCulture));
            // The round-trip "o" format writes an ISO 8601 timestamp with full precision, which
            // DateTime.Parse on the read side accepts.
            writer.WriteAttributeString("RevisionDate", document.RevisionDate.ToString("o", CultureInfo.InvariantCulture));

            writer.WriteStartElement("FeatureSet");
            // Records whether the advanced rigid-flex feature was seen, so the plain rigid-flex
            // feature is appended once after the loop rather than once per match.
            var hasRigidFlexAdvanced = false;

            foreach (var feature in document.FeatureSet)
            {
                WriteFeature(writer, feature);
                if (feature.Id == FeatureDescriptors.RigidFlexAdvancedFeature.Id)
                {
                    hasRigidFlexAdvanced = true; //to avoid duplicating rigid-flex feature
                }
            }

            // Example round trip: a feature set holding only the advanced feature is written as
            // two Feature elements, advanced then plain. The reader sees both Ids and drops the
            // plain one, so the loaded set again holds only the advanced feature.
            if (hasRigidFlexAdvanced)
            {
                // backward compatibility since previous builds of the StackupDocument expected given features to be present in the FeatureSet
                WriteFeature(writer, FeatureDescriptors.RigidFlexFeature);
                
            }
            writer.WriteEndElement();

            // Each TypeExtension element gets its extension Id, the extended type Id and its
            // property definitions from WriteTypeExtensionMetadata.
            writer.WriteStartElement("TypeExtensions");
            foreach (var typeExtension in document.LayerTypeExtensions)
            {
                writer.WriteStartElement("TypeExtension");
                WriteTypeExtensionMetadata(writer, typeExtension);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("Stackup");
            // When no master stackup is passed, the document's own stackup is written.
            WriteXml(writer, masterStackupData ?? document.Stackup);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the Id as an attribute and the display name as text. The reader uses that text to
        /// build a placeholder descriptor for Ids it does not recognise.
        /// </summary>
        private void WriteFeature(XmlWriter writer, IFeatureDescriptor featureDescriptor)
        {
            writer.WriteStartElement("Feature");
            writer.WriteAttributeString("Id", featureDescriptor.Id.ToString("D", CultureInfo.InvariantCulture));
            writer.WriteString(featureDescriptor.DisplayName);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Expects the reader on the root start tag. The four root attributes are required: a
        /// missing one reaches Version.Parse, Guid.Parse or DateTime.Parse as null and throws.
        /// Child elements with unrecognised names are skipped.
        /// </summary>
        private void ReadXml(XmlReader reader, StackupDocumentData document)
        {
            document.Version = Version.Parse(reader.GetAttribute("Version"));
            document.DocumentId = Guid.Parse(reader.GetAttribute("Id"));
            document.RevisionId = Guid.Parse(reader.GetAttribute("RevisionId"));
            document.RevisionDate = DateTime.Parse(reader.GetAttribute("RevisionDate"));

            // Each child is handled by its local name, so the order of FeatureSet, TypeExtensions
            // and Stackup in the file does not matter.
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "FeatureSet":
                        {
                            // Keyed by feature Id, so repeated Feature elements collapse to their
                            // first occurrence before anything reaches the document.
                            var descriptorsToAdd = new Dictionary<Guid, IFeatureDescriptor>();

                            reader.ReadChildElements(() =>
                            {
                                if (reader.LocalName == "Feature")
                                {
                                    // The Id attribute must be read before
                                    // ReadElementContentAsString, which consumes the whole element
                                    // and moves the reader past it.
                                    var featureId = Guid.Parse(reader.GetAttribute("Id"));
                                    var displayName = reader.ReadElementContentAsString();
                                    var featureDescriptor = FeatureDescriptors.AllDescriptors.FirstOrDefault(fd => fd.Id == featureId);
                                    // An Id not found in FeatureDescriptors.AllDescriptors becomes
                                    // a new descriptor with the stored display name. It is
                                    // disabled, can be enabled by the user and has no component
                                    // references, so unknown features survive a load and are
                                    // written back out.
                                    if (featureDescriptor == null)
                                    {
                                        featureDescriptor = new FeatureDescriptor(featureId, displayName, 
                                            isEnabled: false, canBeEnabledByUser: true, 
                                            references: Array.Empty<FeatureComponentReference>());
                                    }
                                    if (!descriptorsToAdd.ContainsKey(featureId))
                                    {
                                        descriptorsToAdd.Add(featureId, featureDescriptor);
                                    }
                                }
                                else
                                {
                                    reader.Skip();
                                }
                            });
                            // The check runs only after the whole FeatureSet element has been
                            // read, so the order in which the two rigid-flex features appear in
                            // the file does not matter.
                            if (descriptorsToAdd.ContainsKey(FeatureDescriptors.RigidFlexAdvancedFeature.Id) && 
                                descriptorsToAdd.ContainsKey(FeatureDescriptors.RigidFlexFeature.Id))
                            {
                                //to avoid enabling both rigid-flex and rigid-flex advanced
                                descriptorsToAdd.Remove(FeatureDescriptors.RigidFlexFeature.Id);
                            }

                            // Features reach the document only after the duplicate collapse and
                            // the rigid-flex removal above.
                            foreach (var descriptor in descriptorsToAdd)
                            {
                                document.FeatureSet.Add(descriptor.Value);
                            }
                            break;
                        }
                    case "TypeExtensions":
                        {
                            reader.ReadChildElements(() =>
                            {
                                if (reader.LocalName == "TypeExtension")
                                {
                                    // ReadTypeExtensionMetadata starts on the TypeExtension start
                                    // tag and consumes that element. Its result is wrapped in a
                                    // TypeExtensionMetadataView before joining the document.
                                    var typeExtensionMetadata = ReadTypeExtensionMetadata(reader);
                                    document.LayerTypeExtensions.Add(new TypeExtensionMetadataView(typeExtensionMetadata));
                                }
                                else
                                {
                                    reader.Skip();
                                }
                            });
                            break;
                        }
                    case "Stackup":
                        {
                            // A new StackupData replaces whatever the document held, so if Stackup
                            // appeared twice, only the last one would remain.
                            document.Stackup = new StackupData();
                            ReadXml(reader, document.Stackup);
                            break;
                        }
                    default:
                        {
                            reader.Skip();
                            break;
                        }
                }
            });
        }

        #region IStackupData serialization

        /// <summary>
        /// Writes the stackup-wide physical settings as attributes, then the Stacks,
        /// ImpedanceProfiles and Branches elements. Dimensional values use ToInvariantAsIsString,
        /// and the reader parses them with the invariant culture. Transmission lines have no
        /// element at this level; each impedance profile writes its own lines.
        /// </summary>
        private void WriteXml(XmlWriter writer, IStackupData stackup)
        {
            writer.WriteAttributeString("Type", stackup.Type.ToString());
            writer.WriteAttributeString("RoughnessType", stackup.RoughnessModelType.ToString());
            writer.WriteAttributeString("RoughnessFactorSR", stackup.RoughnessFactorModelSR.ToInvariantAsIsString());
            writer.WriteAttributeString("RoughnessFactorRF", stackup.RoughnessFactorModelRF.ToInvariantAsIsString());
            // The flag is written as the text "True" or "False", which bool.Parse reads back
            // regardless of case.
            writer.WriteAttributeString("RealisticRatio", stackup.RealisticRatio.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("CopperResistance", stackup.CopperResistance.ToInvariantAsIsString());
            writer.WriteAttributeString("ViaPlatingThickness", stackup.ViaPlatingThickness.ToInvariantAsIsString());
            writer.WriteAttributeString("AmbientTemperature", stackup.AmbientTemperature.ToInvariantAsIsString());
            writer.WriteAttributeString("TemperatureRise", stackup.TemperatureRise.ToInvariantAsIsString());

            writer.WriteStartElement("Stacks");
            foreach (var layerStack in stackup.Stacks)
            {
                writer.WriteStartElement("Stack");
                WriteXml(writer, layerStack, stackup);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("ImpedanceProfiles");
            foreach (var profile in stackup.ImpedanceProfiles)
            {
                writer.WriteStartElement("ImpedanceProfile");
                WriteXml(writer, profile, stackup);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("Branches");
            foreach (var branch in stackup.Branches)
            {
                writer.WriteStartElement("Branch");
                WriteXml(writer, branch);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Every stackup attribute is optional. A missing one falls back to a fixed default, mostly
        /// taken from StackupDefaultSettings. Enum.Parse is called without ignoreCase, so stored
        /// enum names must match exactly.
        /// </summary>
        private void ReadXml(XmlReader reader, StackupData stackup)
        {
            stackup.Type = reader.ReadOptionalAttribute("Type", a => (StackupType)Enum.Parse(typeof(StackupType), a), StackupType.Standard);
            stackup.IsSymmetric = reader.ReadOptionalAttribute("IsSymmetric", a => bool.Parse(a), defaultValue: false);
            stackup.RoughnessModelType = reader.ReadOptionalAttribute("RoughnessType", a => (RoughnessModelType)Enum.Parse(typeof(RoughnessModelType), a), RoughnessModelType.NoRoughness);
            stackup.RoughnessFactorModelSR = reader.ReadOptionalAttribute("RoughnessFactorSR", a => LengthValue.Parse(a, CultureInfo.InvariantCulture, null), StackupDefaultSettings.MinimumRoughnessFactorModelSR);
            stackup.RoughnessFactorModelRF = reader.ReadOptionalAttribute("RoughnessFactorRF", a => RelativePercentValue.Parse(a, CultureInfo.InvariantCulture, null), StackupDefaultSettings.RoughnessFactorModelRF);
            stackup.RealisticRatio = reader.ReadOptionalAttribute("RealisticRatio", a => bool.Parse(a), true);
            stackup.CopperResistance = reader.ReadOptionalAttribute("CopperResistance", a => ElectricResistanceValue.Parse(a, CultureInfo.InvariantCulture, null), StackupDefaultSettings.CopperResistance);
            stackup.ViaPlatingThickness = reader.ReadOptionalAttribute("ViaPlatingThickness", a => LengthValue.Parse(a, CultureInfo.InvariantCulture, null), StackupDefaultSettings.ViaPlatingThickness);
            stackup.AmbientTemperature = reader.ReadOptionalAttribute("AmbientTemperature", a => TemperatureValue.Parse(a, CultureInfo.InvariantCulture, null), StackupDefaultSettings.AmbientTemperature);
            stackup.TemperatureRise = reader.ReadOptionalAttribute("TemperatureRise", a => TemperatureValue.Parse(a, CultureInfo.InvariantCulture, null), StackupDefaultSettings.TemperatureRise);

            // Children are appended in document order. Names other than Stacks, ImpedanceProfiles
            // and Branches are skipped.
            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "Stacks":
                        {
                            reader.ReadChildElements(() =>
                            {
                                if (reader.LocalName == "Stack")
                                {
                                    LayerStackData data = new LayerStackData();
                                    // Nothing read for stacks, profiles or branches looks up the
                                    // other collections, so these three elements may come in any
                                    // order.
                                    ReadXml(reader, data, stackup);
                                    stackup.Stacks.Add(data);
                                }
                                else
                                {
                                    reader.Skip();
                                }
                            });
                            break;
                        }
                    case "ImpedanceProfiles":
                        {
                            reader.ReadChildElements(() =>
                            {
                                if (reader.LocalName == "ImpedanceProfile")
                                {
                                    ImpedanceProfileData data = new ImpedanceProfileData();
                                    // Profiles receive the stackup so that their nested
                                    // TransmissionLine elements go into stackup.TransmissionLines.
                                    // That is the flat collection the writer later filters by
                                    // profile Id.
                                    ReadXml(reader, data, stackup);
                                    stackup.ImpedanceProfiles.Add(data);
                                }
                                else
                                {
                                    reader.Skip();
                                }
                            });
                            break;
                        }
                    case "Branches":
                        {
                            reader.ReadChildElements(() =>
                            {
                                if (reader.LocalName == "Branch")
                                {
                                    BranchData data = new BranchData();
                                    ReadXml(reader, data);
                                    stackup.Branches.Add(data);
                                }
                                else
                                {
                                    reader.Skip();
                                }
                            });
                            break;
                        }
                    default:
                        {
                            reader.Skip();
                            break;
                        }
                }
            });
        }

        #endregion

        #region ILayerStackData serialization

        /// <summary>
        /// Omits Name when it is empty, Type when it is BoardLayerStack, each flag when it is false
        /// and TemplateId when it is null. The reader's defaults restore exactly these values.
        /// </summary>
        private void WriteXml(XmlWriter writer, ILayerStackData layerStack, IStackupData stackup)
        {
            writer.WriteAttributeString("Id", layerStack.Id.ToString("D", CultureInfo.InvariantCulture));
            if (!string.IsNullOrEmpty(layerStack.Name)) { writer.WriteAttributeString("Name", layerStack.Name); }
            if (layerStack.Type != LayerStackType.BoardLayerStack) { writer.WriteAttributeString("Type", layerStack.Type.ToString()); }
            if (layerStack.IsSymmetric) { writer.WriteAttributeString("IsSymmetric", layerStack.IsSymmetric.ToString(CultureInfo.InvariantCulture)); }
            if (layerStack.LibraryCompliance) { writer.WriteAttributeString("LibraryCompliance", layerStack.LibraryCompliance.ToString(CultureInfo.InvariantCulture)); }
            if (layerStack.IsFlex) { writer.WriteAttributeString("IsFlex", layerStack.IsFlex.ToString(CultureInfo.InvariantCulture)); }
            if (layerStack.IsManaged) { writer.WriteAttributeString("IsManaged", layerStack.IsManaged.ToString(CultureInfo.InvariantCulture)); }
            if (layerStack.TemplateId != null) { writer.WriteAttributeString("TemplateId", layerStack.TemplateId.Value.ToString("D", CultureInfo.InvariantCulture)); }

            writer.WriteStartElement("Layers");
            // Disabled layers are kept only in a board layer stack. Example: a non-board stack
            // with layer A enabled and layer B disabled writes only A. A BoardLayerStack writes
            // both, with IsEnabled="False" on B.
            foreach (var layer in layerStack.Layers.Where(l => l.IsEnabled || layerStack.Type == LayerStackType.BoardLayerStack))
            {
                writer.WriteStartElement("Layer");
                WriteXml(writer, layer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("ViaSpans");
            foreach (var viaSpan in layerStack.ViaSpans)
            {
                writer.WriteStartElement("ViaSpan");
                WriteXml(writer, viaSpan);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("DrillSpans");
            foreach (var drillSpan in layerStack.DrillSpans)
            {
                writer.WriteStartElement("DrillSpan");
                WriteXml(writer, drillSpan);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Id is required, because Guid.Parse throws on a missing value; every other attribute
        /// defaults as described for the writer. Layers, ViaSpans and DrillSpans are filled in
        /// document order, and other children are skipped.
        /// </summary>
        private void ReadXml(XmlReader reader, LayerStackData layerStack, StackupData stackup)
        {
            layerStack.Id = Guid.Parse(reader.GetAttribute("Id"));
            layerStack.Name = reader.ReadOptionalAttribute("Name", a => a, defaultValue: null);
            layerStack.Type = reader.ReadOptionalAttribute("Type", a => (LayerStackType)Enum.Parse(typeof(LayerStackType), a), LayerStackType.BoardLayerStack);
            layerStack.IsSymmetric = reader.ReadOptionalAttribute("IsSymmetric", a => bool.Parse(a), defaultValue: false);
            layerStack.LibraryCompliance = reader.ReadOptionalAttribute("LibraryCompliance", a => bool.Parse(a), defaultValue: false);
            layerStack.IsFlex = reader.ReadOptionalAttribute("IsFlex", a => bool.Parse(a), defaultValue: false);
            layerStack.IsManaged = reader.ReadOptionalAttribute("IsManaged", a => bool.Parse(a), defaultValue: false);
            layerStack.TemplateId = reader.ReadOptionalAttribute("TemplateId", a => (Guid?)Guid.Parse(a), null);

            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "Layers":
                        {
                            reader.ReadChildElements(() =>
                            {
                                if (reader.LocalName == "Layer")
                                {
                                    LayerData data = new LayerData();
                                    ReadXml(reader, data, layerStack);
                                    layerStack.Layers.Add(data);
                                }
                                else
                                {
                                    reader.Skip();
                                }
                            });
                            break;
                        }
                    case "ViaSpans":
                        {
                            reader.ReadChildElements(() =>
                            {
                                if (reader.LocalName == "ViaSpan")
                                {
                                    ViaSpanData data = new ViaSpanData();
                                    ReadXml(reader, data);
                                    layerStack.ViaSpans.Add(data);
                                }
                                else
                                {
                                    reader.Skip();
                                }
                            });
                            break;
                        }
                    case "DrillSpans":
                        {
                            reader.ReadChildElements(() =>
                            {
                                if (reader.LocalName == "DrillSpan")
                                {
                                    DrillSpanData data = new DrillSpanData();
                                    ReadXml(reader, data);
                                    layerStack.DrillSpans.Add(data);
                                }
                                else
                                {
                                    reader.Skip();
                                }
                            });
                            break;
                        }
                    default:
                        {
                            reader.Skip();
                            break;
                        }
                }
            });
        }

        #endregion

        #region ILayerData serialization

        /// <summary>
        /// Writes the Id, the encoded type, the Name when set, IsEnabled only when false, and
        /// IsShared always. It then writes one Property element for each non-null value under
        /// Properties.
        /// </summary>
        private void WriteXml(XmlWriter writer, ILayerData layer)
        {
            writer.WriteAttributeString("Id", layer.Id.ToString("D", CultureInfo.InvariantCulture));
            WriteLayerType(writer, layer);
            if (!string.IsNullOrEmpty(layer.Name)) { writer.WriteAttributeString("Name", layer.Name); }
            if (!layer.IsEnabled) { writer.WriteAttributeString("IsEnabled", layer.IsEnabled.ToString(CultureInfo.InvariantCulture)); }
            writer.WriteAttributeString("IsShared", layer.IsShared.ToString(CultureInfo.InvariantCulture));

            writer.WriteStartElement("Properties");
            foreach (var property in layer.Properties)
            {
                // A null value gets no Property element at all, so the key does not appear in the
                // file.
                if (property.Value != null)
                {
                    writer.WriteStartElement("Property");
                    writer.WriteAttributeString("Name", property.Key);
                    // CopperOrientation values are cast to int, so the Type attribute records
                    // Int32 and the reader hands back a plain int. All other enums keep their own
                    // type name.
                    if(property.Value?.GetType() == typeof(Melnotro.LayerStackManager.LayerSchema.CopperOrientation)) {
                        WritePropertyValue(writer, (int)property.Value);
                    } else {
                        WritePropertyValue(writer, property.Value);
                    }
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Each mapping written here needs a matching flag test in ReadLayerType. Without one, the
        /// layer would load back as a plain core or prepreg layer.
        /// </summary>
        private void WriteLayerType(XmlWriter writer, ILayerData layer)
        {
            if (layer.TypeId == StandardLayerSchemaTypes.StiffenerLayerTypeId)
            {
                //stiffeners are frearables of type "core" with property "IsSiffener" set to "true"
                writer.WriteAttributeString("TypeId", StandardLayerSchemaTypes.CoreLayerTypeId.ToString("D", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("IsStiffener", true.ToString(CultureInfo.InvariantCulture));
            }
            else if (layer.TypeId == StandardLayerSchemaTypes.AdhesiveLayerTypeId)
            {
                //adhesives are preregs with property "IsAdhesive" set to "true"
                writer.WriteAttributeString("TypeId", StandardLayerSchemaTypes.PrepregLayerTypeId.ToString("D", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("IsAdhesive", true.ToString(CultureInfo.InvariantCulture));
            }
            else if (layer.TypeId == StandardLayerSchemaTypes.PlatingLayerTypeId)
            {
                //platings are prepregs with property "IsPlating" set to "true"
                writer.WriteAttributeString("TypeId", StandardLayerSchemaTypes.PrepregLayerTypeId.ToString("D", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("IsPlating", true.ToString(CultureInfo.InvariantCulture));
            }
            else if (layer.TypeId == StandardLayerSchemaTypes.MiscLayerTypeId)
            {
                //miscs are prepregs with property "IsMisc" set to "true"
                writer.WriteAttributeString("TypeId", StandardLayerSchemaTypes.PrepregLayerTypeId.ToString("D", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("IsMisc", true.ToString(CultureInfo.InvariantCulture));
            }
            else if (layer.TypeId == StandardLayerSchemaTypes.MarkingLayerTypeId)
            {
                //markings are prepregs with property "IsMark" set to "true"
                writer.WriteAttributeString("TypeId", StandardLayerSchemaTypes.PrepregLayerTypeId.ToString("D", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("IsMark", true.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                writer.WriteAttributeString("TypeId", layer.TypeId.ToString("D", CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Id is required. Name defaults to null, and IsEnabled and IsShared default to true. Only
        /// the Properties child is read; anything else is skipped.
        /// </summary>
        private void ReadXml(XmlReader reader, LayerData layer, LayerStackData stack)
        {
            layer.Id = Guid.Parse(reader.GetAttribute("Id"));
            ReadLayerType(reader, layer);
            layer.Name = reader.ReadOptionalAttribute("Name", a => a, defaultValue: null);
            layer.IsEnabled = reader.ReadOptionalAttribute("IsEnabled", a => bool.Parse(a), defaultValue: true);
            layer.IsShared = reader.ReadOptionalAttribute("IsShared", a => bool.Parse(a), defaultValue: true);

            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == "Properties")
                {
                    reader.ReadChildElements(() =>
                    {
                        if (reader.LocalName == "Property")
                        {
                            var name = reader.GetAttribute("Name");
                            var value = ReadPropertyValue(reader);

                            // Values are stored by name, so a repeated Property name keeps the
                            // last value read.
                            layer.Properties[name] = value;
                        }
                        else
                        {
                            reader.Skip();
                        }
                    });
                }
                else
                {
                    reader.Skip();
                }
            });

        }

        /// <summary>
        /// The flags are tested in a fixed order, stiffener first, and any flag that is set
        /// overrides the TypeId attribute. Example: TypeId set to the prepreg Id together with
        /// IsPlating="True" loads as PlatingLayerTypeId. With no flags set, TypeId is required and
        /// is parsed as it stands.
        /// </summary>
        private void ReadLayerType(XmlReader reader, LayerData layer)
        {
            var isStiffener = reader.ReadOptionalAttribute("IsStiffener", bool.Parse, false);
            var isAdhesive = reader.ReadOptionalAttribute("IsAdhesive", bool.Parse, false);
            var isPlating = reader.ReadOptionalAttribute("IsPlating", bool.Parse, false);
            var isMisc = reader.ReadOptionalAttribute("IsMisc", bool.Parse, false);
            var isMark = reader.ReadOptionalAttribute("IsMark", bool.Parse, false);

            if (isStiffener)
            {
                layer.TypeId = StandardLayerSchemaTypes.StiffenerLayerTypeId;
            }
            else if (isAdhesive)
            {
                layer.TypeId = StandardLayerSchemaTypes.AdhesiveLayerTypeId;
            }
            else if (isPlating)
            {
                layer.TypeId = StandardLayerSchemaTypes.PlatingLayerTypeId;
            }
            else if (isMisc)
            {
                layer.TypeId = StandardLayerSchemaTypes.MiscLayerTypeId;
            }
            else if (isMark)
            {
                layer.TypeId = StandardLayerSchemaTypes.MarkingLayerTypeId;
            }
            else
            {
                layer.TypeId = Guid.Parse(reader.GetAttribute("TypeId"));
            }
        }

        #endregion

        #region IViaSpanData serialization
        /// <summary>
        /// Id and Type are always written. AutoName and CustomName are written only when non-empty,
        /// the start and stop layer Ids only when present, and IsSymmetric only when true.
        /// </summary>
        private void WriteXml(XmlWriter writer, IViaSpanData viaSpan)
        {
            writer.WriteAttributeString("Id", viaSpan.Id.ToString("D", CultureInfo.InvariantCulture));
            if (!string.IsNullOrEmpty(viaSpan.AutoName)) { writer.WriteAttributeString("AutoName", viaSpan.AutoName); }
            if (!string.IsNullOrEmpty(viaSpan.CustomName)) { writer.WriteAttributeString("CustomName", viaSpan.CustomName); }
            writer.WriteAttributeString("Type", viaSpan.Type.ToString());
            if (viaSpan.StartLayerId != null) { writer.WriteAttributeString("StartLayerId", viaSpan.StartLayerId.Value.ToString("D", CultureInfo.InvariantCulture)); }
            if (viaSpan.StopLayerId != null) { writer.WriteAttributeString("StopLayerId", viaSpan.StopLayerId.Value.ToString("D", CultureInfo.InvariantCulture)); }
            if (viaSpan.IsSymmetric) { writer.WriteAttributeString("IsSymmetric", viaSpan.IsSymmetric.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Type is required, and Enum.Parse throws when it is missing or unknown. The trailing
        /// ReadChildElements skips any child content, so the element is consumed whether or not it
        /// has children.
        /// </summary>
        private void ReadXml(XmlReader reader, ViaSpanData viaSpan)
        {
            viaSpan.Id = Guid.Parse(reader.GetAttribute("Id"));
            viaSpan.AutoName = reader.ReadOptionalAttribute("AutoName", a => a, defaultValue: null);
            viaSpan.CustomName = reader.ReadOptionalAttribute("CustomName", a => a, defaultValue: null);
            viaSpan.Type = (ViaSpanType)Enum.Parse(typeof(ViaSpanType), reader.GetAttribute("Type"));
            viaSpan.StartLayerId = reader.ReadOptionalAttribute("StartLayerId", a => (Guid?)Guid.Parse(a), defaultValue: null);
            viaSpan.StopLayerId = reader.ReadOptionalAttribute("StopLayerId", a => (Guid?)Guid.Parse(a), defaultValue: null);
            viaSpan.IsSymmetric = reader.ReadOptionalAttribute("IsSymmetric", a => bool.Parse(a), defaultValue: false);
            reader.ReadChildElements(() => { reader.Skip(); });
        }

        #endregion

        #region IDrillSpanData serialization
        /// <summary>
        /// Uses the same attribute layout as a via span, with DrillSpanType taking the place of
        /// ViaSpanType.
        /// </summary>
        private void WriteXml(XmlWriter writer, IDrillSpanData drillSpan)
        {
            writer.WriteAttributeString("Id", drillSpan.Id.ToString("D", CultureInfo.InvariantCulture));
            if (!string.IsNullOrEmpty(drillSpan.AutoName)) { writer.WriteAttributeString("AutoName", drillSpan.AutoName); }
            if (!string.IsNullOrEmpty(drillSpan.CustomName)) { writer.WriteAttributeString("CustomName", drillSpan.CustomName); }
            writer.WriteAttributeString("Type", drillSpan.Type.ToString());
            if (drillSpan.StartLayerId != null) { writer.WriteAttributeString("StartLayerId", drillSpan.StartLayerId.Value.ToString("D", CultureInfo.InvariantCulture)); }
            if (drillSpan.StopLayerId != null) { writer.WriteAttributeString("StopLayerId", drillSpan.StopLayerId.Value.ToString("D", CultureInfo.InvariantCulture)); }
            if (drillSpan.IsSymmetric) { writer.WriteAttributeString("IsSymmetric", drillSpan.IsSymmetric.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Mirrors the via span reader: Id and Type are required, names and layer Ids default to
        /// null, and IsSymmetric defaults to false.
        /// </summary>
        private void ReadXml(XmlReader reader, DrillSpanData drillSpan)
        {
            drillSpan.Id = Guid.Parse(reader.GetAttribute("Id"));
            drillSpan.AutoName = reader.ReadOptionalAttribute("AutoName", a => a, defaultValue: null);
            drillSpan.CustomName = reader.ReadOptionalAttribute("CustomName", a => a, defaultValue: null);
            drillSpan.Type = (DrillSpanType)Enum.Parse(typeof(DrillSpanType), reader.GetAttribute("Type"));
            drillSpan.StartLayerId = reader.ReadOptionalAttribute("StartLayerId", a => (Guid?)Guid.Parse(a), defaultValue: null);
            drillSpan.StopLayerId = reader.ReadOptionalAttribute("StopLayerId", a => (Guid?)Guid.Parse(a), defaultValue: null);
            drillSpan.IsSymmetric = reader.ReadOptionalAttribute("IsSymmetric", a => bool.Parse(a), defaultValue: false);
            reader.ReadChildElements(() => { reader.Skip(); });
        }

        #endregion

        #region IBranchData serialization

        /// <summary>
        /// Id, Name and Description are always written. ParentBranchId is written only for a branch
        /// with a parent, and the reader turns its absence back into null. Sections are nested as
        /// BranchSection elements.
        /// </summary>
        private void WriteXml(XmlWriter writer, IBranchData branch)
        {
            writer.WriteAttributeString("Id", branch.Id.ToString("D", CultureInfo.InvariantCulture));
            writer.WriteAttributeString("Name", branch.Name);
            writer.WriteAttributeString("Description", branch.Description);
            if (branch.ParentBranchId != null) { writer.WriteAttributeString("ParentBranchId", branch.ParentBranchId.Value.ToString("D", CultureInfo.InvariantCulture)); }

            writer.WriteStartElement("Sections");
            foreach (var branchSection in branch.BranchSections)
            {
                writer.WriteStartElement("BranchSection");
                WriteXml(writer, branchSection);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Id is required, and the other attributes default to null. Only the Sections child is
        /// read, and its BranchSection entries are appended in document order.
        /// </summary>
        private void ReadXml(XmlReader reader, BranchData branch)
        {
            branch.Id = Guid.Parse(reader.GetAttribute("Id"));
            branch.Name = reader.ReadOptionalAttribute("Name", a => a, null);
            branch.Description = reader.ReadOptionalAttribute("Description", a => a, null);
            branch.ParentBranchId = reader.ReadOptionalAttribute("ParentBranchId", a => (Guid?)Guid.Parse(a), null);

            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == "Sections")
                {
                    reader.ReadChildElements(() =>
                    {
                        if (reader.LocalName == "BranchSection")
                        {
                            BranchSectionData data = new BranchSectionData();
                            ReadXml(reader, data);
                            branch.BranchSections.Add(data);
                        }
                        else
                        {
                            reader.Skip();
                        }
                    });
                }
                else
                {
                    reader.Skip();
                }
            });
        }

        #endregion

        #region IBranchSectionData serialization

        /// <summary>
        /// The section's stacks are written as BranchSectionStack elements inside a Stacks element,
        /// and ParentSectionId only when it is set.
        /// </summary>
        private void WriteXml(XmlWriter writer, IBranchSectionData section)
        {
            writer.WriteAttributeString("Id", section.Id.ToString("D", CultureInfo.InvariantCulture));
            writer.WriteAttributeString("Name", section.Name);
            if (section.ParentSectionId != null) { writer.WriteAttributeString("ParentSectionId", section.ParentSectionId.Value.ToString("D", CultureInfo.InvariantCulture)); }

            writer.WriteStartElement("Stacks");
            foreach (var stack in section.Stacks)
            {
                writer.WriteStartElement("BranchSectionStack");
                WriteXml(writer, stack);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Id is required, and Name and ParentSectionId default to null. Stack entries are appended
        /// in document order.
        /// </summary>
        private void ReadXml(XmlReader reader, BranchSectionData section)
        {
            section.Id = Guid.Parse(reader.GetAttribute("Id"));
            section.Name = reader.ReadOptionalAttribute("Name", a => a, null);
            section.ParentSectionId = reader.ReadOptionalAttribute("ParentSectionId", a => (Guid?)Guid.Parse(a), null);

            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == "Stacks")
                {
                    reader.ReadChildElements(() =>
                    {
                        if (reader.LocalName == "BranchSectionStack")
                        {
                            BranchSectionStackData data = new BranchSectionStackData();
                            ReadXml(reader, data);
                            section.Stacks.Add(data);
                        }
                        else
                        {
                            reader.Skip();
                        }
                    });
                }
                else
                {
                    reader.Skip();
                }
            });
        }

        #endregion

        #region IBranchSectionStackData serialization

        /// <summary>
        /// Each optional LayerId combines a layer Id and a stack Id, so it is written as a pair of
        /// attributes: ParentLayerId with ParentLayerStackId, and SourceLayerId with
        /// SourceLayerStackId. The intrusion values and their link flags are always written.
        /// </summary>
        private void WriteXml(XmlWriter writer, IBranchSectionStackData stack)
        {
            writer.WriteAttributeString("Id", stack.Id.ToString("D", CultureInfo.InvariantCulture));
            if (stack.ParentLayerId != null)
            {
                writer.WriteAttributeString("ParentLayerId", stack.ParentLayerId.Value.Id.ToString("D", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("ParentLayerStackId", stack.ParentLayerId.Value.StackId.ToString("D", CultureInfo.InvariantCulture));
            }
            if (stack.LayerId != null)
            {
                writer.WriteAttributeString("SourceLayerId", stack.LayerId.Value.Id.ToString("D", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("SourceLayerStackId", stack.LayerId.Value.StackId.ToString("D", CultureInfo.InvariantCulture));
            }
            if (stack.LayerStackId != null) { writer.WriteAttributeString("LayerStackId", stack.LayerStackId.Value.ToString("D", CultureInfo.InvariantCulture)); }
            writer.WriteAttributeString("Description", stack.Description);
            writer.WriteAttributeString("MaterialUsage", stack.MaterialUsage.ToString());
            writer.WriteAttributeString("Source", stack.Source.ToString());
            writer.WriteAttributeString("IsLeftIntrusionsLinked", stack.IsLeftIntrusionsLinked.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("IntrusionLeftBottom", stack.IntrusionLeftBottom.ToInvariantAsIsString());
            writer.WriteAttributeString("IntrusionLeftTop", stack.IntrusionLeftTop.ToInvariantAsIsString());
            writer.WriteAttributeString("IsRightIntrusionsLinked", stack.IsRightIntrusionsLinked.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("IntrusionRightBottom", stack.IntrusionRightBottom.ToInvariantAsIsString());
            writer.WriteAttributeString("IntrusionRightTop", stack.IntrusionRightTop.ToInvariantAsIsString());
        }

        /// <summary>
        /// A LayerId is rebuilt only when both attributes of its pair are present. Example:
        /// ParentLayerId present but ParentLayerStackId missing leaves ParentLayerId unassigned on
        /// the new object. MaterialUsage and Source are required and throw when missing.
        /// </summary>
        private void ReadXml(XmlReader reader, BranchSectionStackData stack)
        {
            var parentLayerId = reader.ReadOptionalAttribute("ParentLayerId", a => (Guid?)Guid.Parse(a), (Guid?)null);
            var parentLayerStackId = reader.ReadOptionalAttribute("ParentLayerStackId", a => (Guid?)Guid.Parse(a), (Guid?)null);
            if (parentLayerId != null && parentLayerStackId != null)
            {
                stack.ParentLayerId = new LayerId(parentLayerId.Value, parentLayerStackId.Value);
            }
            var layerId = reader.ReadOptionalAttribute("SourceLayerId", a => (Guid?)Guid.Parse(a), (Guid?)null);
            var layerStackId = reader.ReadOptionalAttribute("SourceLayerStackId", a => (Guid?)Guid.Parse(a), (Guid?)null);
            if (layerId != null && layerStackId != null)
            {
                stack.LayerId = new LayerId(layerId.Value, layerStackId.Value);
            }
            stack.Id = Guid.Parse(reader.GetAttribute("Id"));
            stack.LayerStackId = reader.ReadOptionalAttribute("LayerStackId", a => (Guid?)Guid.Parse(a), (Guid?)null);
            stack.Description = reader.ReadOptionalAttribute("Description", a => a, null);
            stack.MaterialUsage = (MaterialUsage)Enum.Parse(typeof(MaterialUsage), reader.GetAttribute("MaterialUsage"));
            stack.Source = (SubStackSource)Enum.Parse(typeof(SubStackSource), reader.GetAttribute("Source"));
            stack.IsLeftIntrusionsLinked = reader.ReadOptionalAttribute("IsLeftIntrusionsLinked", a => bool.Parse(a), false);
            // A missing intrusion falls back to default(LengthValue), and a missing link flag
            // falls back to false.
            stack.IntrusionLeftBottom = reader.ReadOptionalAttribute("IntrusionLeftBottom", a => LengthValue.Parse(a, CultureInfo.InvariantCulture, null), default(LengthValue));
            stack.IntrusionLeftTop = reader.ReadOptionalAttribute("IntrusionLeftTop", a => LengthValue.Parse(a, CultureInfo.InvariantCulture, null), default(LengthValue));
            stack.IsRightIntrusionsLinked = reader.ReadOptionalAttribute("IsRightIntrusionsLinked", a => bool.Parse(a), false);
            stack.IntrusionRightBottom = reader.ReadOptionalAttribute("IntrusionRightBottom", a => LengthValue.Parse(a, CultureInfo.InvariantCulture, null), default(LengthValue));
            stack.IntrusionRightTop = reader.ReadOptionalAttribute("IntrusionRightTop", a => LengthValue.Parse(a, CultureInfo.InvariantCulture, null), default(LengthValue));
            reader.ReadChildElements(() => { reader.Skip(); });
        }

        #endregion

        #region IImpedanceProfileData serialization
        /// <summary>
        /// Impedance and Tolerance are omitted when their Value is zero. Transmission lines are not
        /// held by the profile; they are picked from stackup.TransmissionLines by matching
        /// ProfileId.
        /// </summary>
        private void WriteXml(XmlWriter writer, IImpedanceProfileData impedanceProfile, IStackupData stackup)
        {
            writer.WriteAttributeString("Id", impedanceProfile.Id.ToString("D", CultureInfo.InvariantCulture));
            if (!string.IsNullOrEmpty(impedanceProfile.AutoName)) { writer.WriteAttributeString("AutoName", impedanceProfile.AutoName); }
            if (!string.IsNullOrEmpty(impedanceProfile.CustomName)) { writer.WriteAttributeString("CustomName", impedanceProfile.CustomName); }
            writer.WriteAttributeString("Type", impedanceProfile.Type.ToString());
            if (impedanceProfile.Impedance.Value != 0) { writer.WriteAttributeString("Impedance", impedanceProfile.Impedance.ToInvariantAsIsString()); }
            if (impedanceProfile.Tolerance.Value != 0) { writer.WriteAttributeString("Tolerance", impedanceProfile.Tolerance.ToInvariantAsIsString()); }

            writer.WriteStartElement("TransmissionLines");
            // A line is written only if it is enabled, belongs to this profile, its stack exists
            // in stackup.Stacks, and its layer in that stack is enabled. Example: an enabled line
            // on a disabled layer is dropped. A line whose stack is gone is dropped without the
            // layer being looked up.
            foreach (var transmissionLine in stackup.TransmissionLines.Where(line => line.IsEnabled && line.Id.ProfileId == impedanceProfile.Id))
            {
                if (stackup.Stacks.ContainsKey(transmissionLine.Id.StackId))
                {
                    if (stackup.Stacks.GetByKey(transmissionLine.Id.StackId).Layers.GetByKey(transmissionLine.Id.LayerId).IsEnabled)
                    {
                        writer.WriteStartElement("TransmissionLine");
                        WriteXml(writer, transmissionLine);
                        writer.WriteEndElement();
                    }
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Impedance and Tolerance default to zero, matching the writer, which leaves them out at
        /// zero. Tolerance is parsed as a RelativeValue and then cast to RelativePercentValue.
        /// </summary>
        private void ReadXml(XmlReader reader, ImpedanceProfileData impedanceProfile, StackupData stackup)
        {
            impedanceProfile.Id = Guid.Parse(reader.GetAttribute("Id"));
            impedanceProfile.AutoName = reader.ReadOptionalAttribute("AutoName", a => a, defaultValue: null);
            impedanceProfile.CustomName = reader.ReadOptionalAttribute("CustomName", a => a, defaultValue: null);
            impedanceProfile.Type = (ImpedanceProfileType)Enum.Parse(typeof(ImpedanceProfileType), reader.GetAttribute("Type"));
            impedanceProfile.Impedance = reader.ReadOptionalAttribute("Impedance", a => ElectricResistanceValue.Parse(a, CultureInfo.InvariantCulture, null), ElectricResistanceValue.Zero);
            impedanceProfile.Tolerance = (RelativePercentValue)reader.ReadOptionalAttribute("Tolerance", a => RelativeValue.Parse(a, CultureInfo.InvariantCulture, null), RelativeValue.Zero);

            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == "TransmissionLines")
                {
                    reader.ReadChildElements(() =>
                    {
                        if (reader.LocalName == "TransmissionLine")
                        {
                            TransmissionLineData data = new TransmissionLineData();
                            // Each line takes its Id from this profile's Id plus its own LayerId
                            // and StackId attributes. It is added to the stackup-wide collection
                            // rather than to the profile.
                            ReadXml(reader, data, impedanceProfile);
                            stackup.TransmissionLines.Add(data);
                        }
                        else
                        {
                            reader.Skip();
                        }
                    });
                }
                else
                {
                    reader.Skip();
                }
            });
        }

        #endregion

        #region ITransmissionLineData serialization
        /// <summary>
        /// The enclosing profile's Id completes the line's key, so only LayerId and StackId are
        /// written here. IsEnabled is written only when false and UseSolderMask always; the other
        /// optional values only when set or true. Electric parameters, when present, become a child
        /// element.
        /// </summary>
        private void WriteXml(XmlWriter writer, ITransmissionLineData transmissionLine)
        {
            writer.WriteAttributeString("LayerId", transmissionLine.Id.LayerId.ToString("D", CultureInfo.InvariantCulture));
            writer.WriteAttributeString("StackId", transmissionLine.Id.StackId.ToString("D", CultureInfo.InvariantCulture));
            if (!transmissionLine.IsEnabled) { writer.WriteAttributeString("IsEnabled", transmissionLine.IsEnabled.ToString(CultureInfo.InvariantCulture)); }
            if (transmissionLine.IsDifferential) { writer.WriteAttributeString("IsDifferential", transmissionLine.IsDifferential.ToString(CultureInfo.InvariantCulture)); }
            if (!string.IsNullOrEmpty(transmissionLine.TLTypeName)) { writer.WriteAttributeString("TLTypeName", transmissionLine.TLTypeName); }
            writer.WriteAttributeString("CalcMode", transmissionLine.CalcMode.ToString());
            if (transmissionLine.TopRefLayerId != null) { writer.WriteAttributeString("TopRefLayerId", transmissionLine.TopRefLayerId.Value.ToString("D", CultureInfo.InvariantCulture)); }
            if (transmissionLine.BottomRefLayerId != null) { writer.WriteAttributeString("BottomRefLayerId", transmissionLine.BottomRefLayerId.Value.ToString("D", CultureInfo.InvariantCulture)); }
            if (transmissionLine.TraceWidth != null) { writer.WriteAttributeString("TraceWidth", transmissionLine.TraceWidth.Value.ToInvariantAsIsString()); }
            if (transmissionLine.EtchFactor != null) { writer.WriteAttributeString("EtchFactor", transmissionLine.EtchFactor.Value.ToInvariantAsIsString()); }
            if (transmissionLine.TraceGap != null) { writer.WriteAttributeString("TraceGap", transmissionLine.TraceGap.Value.ToInvariantAsIsString()); }
            if (transmissionLine.ImpedanceError != null) { writer.WriteAttributeString("ImpedanceError", transmissionLine.ImpedanceError.Value.ToInvariantAsIsString()); }
            if (transmissionLine.HasPlating) { writer.WriteAttributeString("HasPlating", transmissionLine.HasPlating.ToString(CultureInfo.InvariantCulture)); }
            writer.WriteAttributeString("UseSolderMask", transmissionLine.UseSolderMask.ToString(CultureInfo.InvariantCulture));
            if (transmissionLine.CoatedHeight1 != null) { writer.WriteAttributeString("CoatedHeight1", transmissionLine.CoatedHeight1.Value.ToInvariantAsIsString()); }
            if (transmissionLine.CoatedHeight2 != null) { writer.WriteAttributeString("CoatedHeight2", transmissionLine.CoatedHeight2.Value.ToInvariantAsIsString()); }
            if (transmissionLine.ClearanceToPlane != null) { writer.WriteAttributeString("ClearanceToPlane", transmissionLine.ClearanceToPlane.Value.ToInvariantAsIsString()); }
            if (transmissionLine.ElectricParameters != null)
            {
                writer.WriteStartElement("ElectricParameters");
                WriteXml(writer, transmissionLine.ElectricParameters);
                writer.WriteEndElement();
            }

        }

        /// <summary>
        /// LayerId, StackId and CalcMode are required. IsEnabled and UseSolderMask default to true,
        /// IsDifferential and HasPlating to false, and the dimensional values to null. The only
        /// child read is ElectricParameters.
        /// </summary>
        private void ReadXml(XmlReader reader, TransmissionLineData transmissionLine, ImpedanceProfileData impedanceProfile)
        {
            var layerId = Guid.Parse(reader.GetAttribute("LayerId"));
            var stackId = Guid.Parse(reader.GetAttribute("StackId"));
            transmissionLine.Id = new TransmissionLineId(impedanceProfile.Id, layerId, stackId);
            transmissionLine.IsEnabled = reader.ReadOptionalAttribute("IsEnabled", a => bool.Parse(a), defaultValue: true);
            transmissionLine.IsDifferential = reader.ReadOptionalAttribute("IsDifferential", a => bool.Parse(a), defaultValue: false);
            transmissionLine.TLTypeName = reader.ReadOptionalAttribute<string>("TLTypeName", a => a, defaultValue: null);
            transmissionLine.CalcMode = (TLCalculationMode)Enum.Parse(typeof(TLCalculationMode), reader.GetAttribute("CalcMode"));
            transmissionLine.TopRefLayerId = reader.ReadOptionalAttribute("TopRefLayerId", a => (Guid?)Guid.Parse(a), defaultValue: null);
            transmissionLine.BottomRefLayerId = reader.ReadOptionalAttribute("BottomRefLayerId", a => (Guid?)Guid.Parse(a), defaultValue: null);
            transmissionLine.TraceWidth = reader.ReadOptionalAttribute("TraceWidth", a => (LengthValue?)LengthValue.Parse(a, CultureInfo.InvariantCulture, null), defaultValue: null);
            transmissionLine.EtchFactor = reader.ReadOptionalAttribute("EtchFactor", a => (DimensionlessValue?)DimensionlessValue.Parse(a, CultureInfo.InvariantCulture, null), defaultValue: null);
            transmissionLine.TraceGap = reader.ReadOptionalAttribute("TraceGap", a => (LengthValue?)LengthValue.Parse(a, CultureInfo.InvariantCulture, null), defaultValue: null);
            transmissionLine.ImpedanceError = reader.ReadOptionalAttribute("ImpedanceError", a => (RelativePercentValue?)RelativePercentValue.Parse(a, CultureInfo.InvariantCulture, null), defaultValue: null);
            transmissionLine.HasPlating = reader.ReadOptionalAttribute("HasPlating", a => bool.Parse(a), defaultValue: false);
            transmissionLine.UseSolderMask = reader.ReadOptionalAttribute("UseSolderMask", a => bool.Parse(a), defaultValue: true);
            transmissionLine.CoatedHeight1 = reader.ReadOptionalAttribute("CoatedHeight1", a => (LengthValue?)LengthValue.Parse(a, CultureInfo.InvariantCulture, null), defaultValue: null);
            transmissionLine.CoatedHeight2 = reader.ReadOptionalAttribute("CoatedHeight2", a => (LengthValue?)LengthValue.Parse(a, CultureInfo.InvariantCulture, null), defaultValue: null);
            transmissionLine.ClearanceToPlane = reader.ReadOptionalAttribute("ClearanceToPlane", a => (LengthValue?)LengthValue.Parse(a, CultureInfo.InvariantCulture, null), defaultValue: null);

            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == "ElectricParameters")
                {
                    TLElectricParameters data = new TLElectricParameters();
                    ReadXml(reader, ref data);
                    transmissionLine.ElectricParameters = data;
                }
                else
                {
                    reader.Skip();
                }
            });
        }

        /// <summary>
        /// Each parameter is written only when it has a value, and the reader restores a missing
        /// one as null.
        /// </summary>
        private void WriteXml(XmlWriter writer, TLElectricParameters tlelectricParameters)
        {
            if (tlelectricParameters.Z != null) { writer.WriteAttributeString("Z", tlelectricParameters.Z.Value.ToInvariantAsIsString()); }
            if (tlelectricParameters.Ze != null) { writer.WriteAttributeString("Ze", tlelectricParameters.Ze.Value.ToInvariantAsIsString()); }
            if (tlelectricParameters.Zo != null) { writer.WriteAttributeString("Zo", tlelectricParameters.Zo.Value.ToInvariantAsIsString()); }
            if (tlelectricParameters.TP != null) { writer.WriteAttributeString("TP", tlelectricParameters.TP.Value.ToInvariantAsIsString()); }
            if (tlelectricParameters.L != null) { writer.WriteAttributeString("L", tlelectricParameters.L.Value.ToInvariantAsIsString()); }
            if (tlelectricParameters.C != null) { writer.WriteAttributeString("C", tlelectricParameters.C.Value.ToInvariantAsIsString()); }
        }

        /// <summary>
        /// Takes the parameters by ref, so the assignments land in the caller's local, which the
        /// caller then stores on the line. Each value is parsed with its type's single-argument
        /// Parse.
        /// </summary>
        private void ReadXml(XmlReader reader, ref TLElectricParameters tlelectricParameters)
        {
            tlelectricParameters.Z = reader.ReadOptionalAttribute("Z", a => (ElectricResistanceValue?)ElectricResistanceValue.Parse(a), defaultValue: null);
            tlelectricParameters.Ze = reader.ReadOptionalAttribute("Ze", a => (ElectricResistanceValue?)ElectricResistanceValue.Parse(a), defaultValue: null);
            tlelectricParameters.Zo = reader.ReadOptionalAttribute("Zo", a => (ElectricResistanceValue?)ElectricResistanceValue.Parse(a), defaultValue: null);
            tlelectricParameters.TP = reader.ReadOptionalAttribute("TP", a => (PropagationDelayValue?)PropagationDelayValue.Parse(a), defaultValue: null);
            tlelectricParameters.L = reader.ReadOptionalAttribute("L", a => (ElectricInductancePerUnitLengthValue?)ElectricInductancePerUnitLengthValue.Parse(a), defaultValue: null);
            tlelectricParameters.C = reader.ReadOptionalAttribute("C", a => (ElectricCapacitancePerUnitLengthValue?)ElectricCapacitancePerUnitLengthValue.Parse(a), defaultValue: null);
            reader.ReadChildElements(() => { reader.Skip(); });
        }

        #endregion
        #endregion

        #region serialization of property metadata

        /// <summary>
        /// Writes the extension Id and the Id of the type it extends, then one Property element per
        /// definition. The Guids use their default ToString format, which Guid.Parse accepts.
        /// </summary>
        private void WriteTypeExtensionMetadata(XmlWriter writer, ITypeExtensionMetadata typeExtensionMetadata)
        {
            writer.WriteAttributeString("Id", typeExtensionMetadata.Id.ToString());
            writer.WriteAttributeString("ExtendedTypeId", typeExtensionMetadata.ExtendedTypeId.ToString());

            writer.WriteStartElement("Properties");
            foreach (var propertyDefinition in typeExtensionMetadata.Properties)
            {
                writer.WriteStartElement("Property");
                WritePropertyMetadata(writer, propertyDefinition);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// MoveToContent makes sure the reader sits on the TypeExtension start tag. Every property
        /// Id combines ExtendedTypeId with this extension's Id, so ExtendedTypeId must be set
        /// before the Properties child is read, as it is here.
        /// </summary>
        private TypeExtensionMetadata ReadTypeExtensionMetadata(XmlReader reader)
        {
            reader.MoveToContent();
            var id = Guid.Parse(reader.GetAttribute("Id"));
            var typeExtensionMetadata = new TypeExtensionMetadata(id);
            typeExtensionMetadata.ExtendedTypeId = Guid.Parse(reader.GetAttribute("ExtendedTypeId"));

            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == "Properties")
                {
                    reader.ReadChildElements(() =>
                    {
                        if (reader.LocalName == "Property")
                        {
                            typeExtensionMetadata.Properties.Add(ReadPropertyMetadata(reader, typeExtensionMetadata.ExtendedTypeId, typeExtensionMetadata.Id));
                        }
                        else
                        {
                            reader.Skip();
                        }
                    });
                }
                else
                {
                    reader.Skip();
                }
            });
            return typeExtensionMetadata;
        }

        /// <summary>
        /// Attributes come first, then the optional DisplayName, Description, Range,
        /// DimUnitPreferences, EnumValues and DefaultValue children, each left out when null or
        /// empty. Flags appear only when true, and DefaultOrdering only when non-zero.
        /// </summary>
        private void WritePropertyMetadata(XmlWriter writer, IPropertyDefinition propertyDefinition)
        {
            writer.WriteAttributeString("Name", propertyDefinition.PropertyName);
            writer.WriteAttributeString("Type", TypeToString(propertyDefinition.PropertyType));
            
            // Dimension is stored only for the generic DimValue type. For other types, the reader
            // derives it from the property type through DimUnitRepository.
            if (propertyDefinition.PropertyType == typeof(DimValue))
            {
                if (propertyDefinition.Dimension != null)
                {
                    writer.WriteAttributeString("Dimension", propertyDefinition.Dimension.Value.ToString());
                }
            }
            // bool.ToString() gives "True", which bool.Parse on the read side accepts.
            if (propertyDefinition.IsEnum) { writer.WriteAttributeString("IsEnum", propertyDefinition.IsEnum.ToString()); }
            if (propertyDefinition.IsOptional) { writer.WriteAttributeString("IsOptional", propertyDefinition.IsOptional.ToString()); }
            if (propertyDefinition.IsCollection) { writer.WriteAttributeString("IsCollection", propertyDefinition.IsCollection.ToString()); }
            if (propertyDefinition.IsSet) { writer.WriteAttributeString("IsSet", propertyDefinition.IsSet.ToString()); }
            if (propertyDefinition.IsReadOnly) { writer.WriteAttributeString("IsReadOnly", propertyDefinition.IsReadOnly.ToString()); }
            if (propertyDefinition.AllowFreeText) { writer.WriteAttributeString("AllowFreeText", propertyDefinition.AllowFreeText.ToString()); }
            if (propertyDefinition.ExtensibleTypeId != null) { writer.WriteAttributeString("ExtensibleTypeId", propertyDefinition.ExtensibleTypeId.Value.ToString()); }
            if (propertyDefinition.DefaultOrdering != 0) { writer.WriteAttributeString("DefaultOrdering", propertyDefinition.DefaultOrdering.ToString()); }

            if (propertyDefinition.DisplayName != null)
            {
                writer.WriteStartElement("DisplayName");
                propertyDefinition.DisplayName.WriteXml(writer);
                writer.WriteEndElement();
            }

            if (propertyDefinition.Description != null)
            {
                writer.WriteStartElement("Description");
                propertyDefinition.Description.WriteXml(writer);
                writer.WriteEndElement();
            }

            // Range is written when either bound is set. Each bound is its own attribute, so a
            // one-sided range carries only Min or only Max.
            if (propertyDefinition.MinValue != null || propertyDefinition.MaxValue != null)
            {
                writer.WriteStartElement("Range");
                if (propertyDefinition.MinValue != null) { writer.WriteAttributeString("Min", propertyDefinition.MinValue.Value.ToString(CultureInfo.InvariantCulture, (IDimPreferences)null, false)); }
                if (propertyDefinition.MaxValue != null) { writer.WriteAttributeString("Max", propertyDefinition.MaxValue.Value.ToString(CultureInfo.InvariantCulture, (IDimPreferences)null, false)); }
                writer.WriteEndElement();
            }

            if (propertyDefinition.DimUnitPreferences != null)
            {
                writer.WriteStartElement("DimUnitPreferences");
                // The preferences are wrapped in a new DimUnitPreferences whose WriteXml writes
                // them; the reader builds a DimUnitPreferences and lets it read its own content.
                new DimUnitPreferences(propertyDefinition.DimUnitPreferences).WriteXml(writer);
                writer.WriteEndElement();
            }

            if (propertyDefinition.EnumValues != null && propertyDefinition.EnumValues.Any())
            {
                writer.WriteStartElement("EnumValues");
                foreach (var enumValue in propertyDefinition.EnumValues)
                {
                    writer.WriteStartElement("EnumValue");
                    WriteEnumValue(writer, enumValue);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }

            // The default value uses the same Type and SerializationMethod form as any layer
            // property value.
            if (propertyDefinition.DefaultValue != null)
            {
                writer.WriteStartElement("DefaultValue");
                WritePropertyValue(writer, propertyDefinition.DefaultValue);
                writer.WriteEndElement();
            }

        }

        /// <summary>
        /// The PropertyId combines the property name with the owning type Id and extension Id
        /// passed in. Attributes are read first, then the dimension is inferred, then the children
        /// are read. That order matters because parsing a Range needs the dimension.
        /// </summary>
        private PropertyMetadata ReadPropertyMetadata(XmlReader reader, Guid typeId, Guid? typeExtensionId)
        {
            reader.MoveToContent();
            var name = reader.GetAttribute("Name");
            var propertyMetadata = new PropertyMetadata(new PropertyId(typeId, typeExtensionId, name));
            propertyMetadata.PropertyType = TypeFromString(reader.GetAttribute("Type"));
            propertyMetadata.Dimension = reader.ReadOptionalAttribute("Dimension", a => (Dimension?)(Dimension)Enum.Parse(typeof(Dimension), a), null);
            propertyMetadata.IsEnum = reader.ReadOptionalAttribute("IsEnum", a => bool.Parse(a), defaultValue: false);
            propertyMetadata.IsOptional = reader.ReadOptionalAttribute("IsOptional", a => bool.Parse(a), defaultValue: false);
            propertyMetadata.IsCollection = reader.ReadOptionalAttribute("IsCollection", a => bool.Parse(a), defaultValue: false);
            propertyMetadata.IsSet = reader.ReadOptionalAttribute("IsSet", a => bool.Parse(a), defaultValue: false);
            propertyMetadata.IsReadOnly = reader.ReadOptionalAttribute("IsReadOnly", a => bool.Parse(a), defaultValue: false);
            propertyMetadata.AllowFreeText = reader.ReadOptionalAttribute("AllowFreeText", a => bool.Parse(a), defaultValue: false);
            propertyMetadata.ExtensibleTypeId = reader.ReadOptionalAttribute("ExtensibleTypeId", a => (Guid?)Guid.Parse(a), defaultValue: null);
            propertyMetadata.DefaultOrdering = reader.ReadOptionalAttribute("DefaultOrdering", a => int.Parse(a), defaultValue: 0);

            // With no Dimension attribute, the dimension is looked up by property type, first
            // among the dimension descriptors and then among the units. A type found in neither,
            // such as string, keeps a null Dimension.
            if (propertyMetadata.Dimension == null)
            {
                IDimDescriptor descriptor;
                if (DimUnitRepository.DescriptorsByType.TryGetValue(propertyMetadata.PropertyType, out descriptor))
                {
                    propertyMetadata.Dimension = descriptor.Dimension;
                }
                else
                {
                    IDimUnit unit;
                    if (DimUnitRepository.UnitsByType.TryGetValue(propertyMetadata.PropertyType, out unit))
                    {
                        propertyMetadata.Dimension = unit.Dimension;
                    }
                }
            }

            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "DisplayName":
                        {
                            propertyMetadata.DisplayName = LString.FromXml(reader);
                            break;
                        }
                    case "Description":
                        {
                            propertyMetadata.Description = LString.FromXml(reader);
                            break;
                        }
                    case "Range":
                        {
                            // With a known dimension, both bounds are parsed in that dimension;
                            // otherwise the single-argument DimValue.Parse is used.
                            if (propertyMetadata.Dimension != null)
                            {
                                propertyMetadata.MinValue = reader.ReadOptionalAttribute("Min", a => DimValue.Parse(a, propertyMetadata.Dimension.Value), default(DimValue?));
                                propertyMetadata.MaxValue = reader.ReadOptionalAttribute("Max", a => DimValue.Parse(a, propertyMetadata.Dimension.Value), default(DimValue?));
                            }
                            else
                            {
                                propertyMetadata.MinValue = reader.ReadOptionalAttribute("Min", a => DimValue.Parse(a), default(DimValue?));
                                propertyMetadata.MaxValue = reader.ReadOptionalAttribute("Max", a => DimValue.Parse(a), default(DimValue?));
                            }
                            // Range holds only attributes, so Skip consumes the element after they
                            // have been read.
                            reader.Skip();
                            break;
                        }
                    case "DimUnitPreferences":
                        {
                            // Passing true to Activator.CreateInstance allows a non-public
                            // parameterless constructor. The new instance then reads its own XML
                            // content.
                            propertyMetadata.DimUnitPreferences = (DimUnitPreferences)Activator.CreateInstance(typeof(DimUnitPreferences), true);
                            propertyMetadata.DimUnitPreferences.ReadXml(reader);
                            break;
                        }
                    case "EnumValues":
                        {
                            reader.ReadChildElements(() =>
                            {
                                if (reader.LocalName == "EnumValue")
                                {
                                    propertyMetadata.EnumValues.Add(ReadEnumValue(reader));
                                }
                                else
                                {
                                    reader.Skip();
                                }
                            });
                            break;
                        }
                    case "DefaultValue":
                        {
                            // DefaultValue holds a value in the same form as a layer Property, so
                            // ReadPropertyValue handles both the collection and the scalar case.
                            propertyMetadata.DefaultValue = ReadPropertyValue(reader);
                            break;
                        }
                    default:
                        {
                            reader.Skip();
                            break;
                        }
                }
            });

            return propertyMetadata;
        }
        /// <summary>
        /// Ordering and localised strings are optional. A Value element is always written and holds
        /// the entry's value through WritePropertyValue.
        /// </summary>
        private void WriteEnumValue(XmlWriter writer, IEnumValue enumValue)
        {
            if (enumValue.DefaultOrdering != 0) { writer.WriteAttributeString("DefaultOrdering", enumValue.DefaultOrdering.ToString()); }
            if (enumValue.DisplayName != null)
            {
                writer.WriteStartElement("DisplayName");
                enumValue.DisplayName.WriteXml(writer);
                writer.WriteEndElement();
            }
            if (enumValue.Description != null)
            {
                writer.WriteStartElement("Description");
                enumValue.Description.WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteStartElement("Value");
            WritePropertyValue(writer, enumValue.Value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Children may come in any order, and a missing Value element leaves Value unset.
        /// </summary>
        private EnumValue ReadEnumValue(XmlReader reader)
        {
            reader.MoveToContent();
            var enumValue = new EnumValue();
            enumValue.DefaultOrdering = reader.ReadOptionalAttribute("DefaultOrdering", a => int.Parse(a), 0);

            reader.ReadChildElements(() =>
            {
                switch (reader.LocalName)
                {
                    case "DisplayName":
                        {
                            enumValue.DisplayName = LString.FromXml(reader);
                            break;
                        }
                    case "Description":
                        {
                            enumValue.Description = LString.FromXml(reader);
                            break;
                        }
                    case "Value":
                        {
                            enumValue.Value = ReadPropertyValue(reader);
                            break;
                        }
                    default:
                        {
                            reader.Skip();
                            break;
                        }
                }
            });
            return enumValue;
        }

        /// <summary>
        /// Chooses between the collection and scalar forms. Strings are excluded first because
        /// string itself implements IEnumerable. A collection becomes an ItemType attribute, an
        /// optional IsSet attribute and one Item element per entry.
        /// </summary>
        private void WritePropertyValue(XmlWriter writer, object propertyValue)
        {
            if (!(propertyValue is string) && propertyValue is IEnumerable enumerable)
            {
                var elementType = propertyValue.GetType();
                var itemType = (Type)typeof(object);
                var isSet = false;

                // The item type comes from an IEnumerable<T> interface of the runtime type, and
                // the set flag from ISet<T>. Example: a HashSet<int> gives ItemType "Int32" and
                // IsSet "True". A non-generic ArrayList implements neither, so the item type stays
                // object.
                foreach (var iface in elementType.GetInterfaces())
                {
                    if (iface.IsGenericType && iface.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                    {
                        itemType = iface.GenericTypeArguments[0];
                    }
                    if (iface.IsGenericType && iface.GetGenericTypeDefinition() == typeof(ISet<>))
                    {
                        isSet = true;
                    }
                }

                writer.WriteAttributeString("ItemType", TypeToString(itemType));
                if (isSet)
                {
                    writer.WriteAttributeString("IsSet", isSet.ToString());
                }

                foreach (var item in enumerable)
                {
                    writer.WriteStartElement("Item");
                    // Passing itemType lets an Item drop its Type attribute when the entry has
                    // exactly that type. Example: a List<int> writes bare Item elements, while a
                    // List<object> holding a string writes Type="String" on that item.
                    WriteScalarPropertyValue(writer, item, omitTypeMetadata: itemType);
                    writer.WriteEndElement();
                }
            }
            else
            {
                WriteScalarPropertyValue(writer, propertyValue);
            }
        }

        /// <summary>
        /// An ItemType attribute marks a collection. It is rebuilt as a HashSet&lt;T&gt; when IsSet
        /// is true and as a List&lt;T&gt; otherwise, whatever concrete type was written, and
        /// entries are added through the reflected Add(T) in document order.
        /// </summary>
        private object ReadPropertyValue(XmlReader reader)
        {
            var itemType = reader.ReadOptionalAttribute("ItemType", a => TypeFromString(a), defaultValue: null);
            if (itemType != null)
            {
                var isSet = reader.ReadOptionalAttribute("IsSet", a => bool.Parse(a), defaultValue: false);
                var collectionType = isSet ? typeof(HashSet<>).MakeGenericType(itemType) : typeof(List<>).MakeGenericType(itemType);
                var collection = Activator.CreateInstance(collectionType);
                var addMethod = collectionType.GetMethod("Add", new[] { itemType });
                reader.ReadChildElements(() =>
                {
                    if (reader.LocalName == "Item")
                    {
                        // The item is parsed as itemType, so its own Type attribute is not
                        // consulted.
                        var item = ReadScalarPropertyValue(reader, itemType);
                        addMethod.Invoke(collection, new object[] { item });
                    }
                    else
                    {
                        reader.Skip();
                    }
                });
                return collection;
            }
            else
            {
                return ReadScalarPropertyValue(reader);
            }
        }

        /// <summary>
        /// Writes a Type attribute plus content and tries the options in order: plain text for
        /// strings, primitives and enums; invariant text for dimensional values and
        /// EntityReference; a TypeConverter that works both ways with strings; a public
        /// Parse(string) with ToString. Only after that does it use other serializers. A null value
        /// writes nothing.
        /// </summary>
        private void WriteScalarPropertyValue(XmlWriter writer, object propertyValue, Type omitTypeMetadata = null)
        {
            if (propertyValue == null) { return; }
            var propertyType = propertyValue.GetType();
            if (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                propertyType = Nullable.GetUnderlyingType(propertyType);
                propertyValue = Convert.ChangeType(propertyValue, propertyType);
            }
            
            // The Type attribute is left out only when the caller passed a collection's item type
            // and the value has exactly that type.
            if (propertyType != omitTypeMetadata)
            {
                writer.WriteAttributeString("Type", TypeToString(propertyType));
            }

            if (propertyValue is string str)
            {
                writer.WriteString(str);
            }
            else if (propertyType.IsPrimitive || propertyType.IsEnum)
            {
                // With the invariant culture, numbers use a dot as the decimal separator and enums
                // are written by member name. Convert.ChangeType and Enum.Parse read these back on
                // load.
                writer.WriteString(Convert.ToString(propertyValue, CultureInfo.InvariantCulture));
            }
            else if (propertyValue is IDimValue dimValue)
            {
                // Only the generic DimValue records its Dimension, because its type name alone
                // names no dimension. Specific dimensional types are recognised by type name on
                // read.
                if (propertyType == typeof(DimValue))
                {
                    writer.WriteAttributeString("Dimension", dimValue.DimUnit.Dimension.ToString());
                }
                writer.WriteString(((IFormattable)dimValue).ToString(null, CultureInfo.InvariantCulture));
            }
            else if (propertyValue is EntityReference entityReference)
            {
                // The reader turns this text back with
                // EntityReference.ParseFromSerializationString.
                writer.WriteString(entityReference.ToSerializationString());
            }
            else if (TypeDescriptor.GetConverter(propertyValue) is TypeConverter typeConverter&& typeConverter.CanConvertTo(typeof(string)) && typeConverter.CanConvertFrom(typeof(string)))
            {
                // Both conversion directions are required, so the reader's TypeConverter branch
                // can turn the text back into a value.
                writer.WriteString(typeConverter.ConvertToInvariantString(propertyValue));
            }
            else if (propertyType.GetMethod("Parse", new[] { typeof(string) }) != null)
            {
                // Pairs with the reader's final Conversion step, which calls the same
                // Parse(string) through reflection.
                writer.WriteString(Convert.ToString(propertyValue, CultureInfo.InvariantCulture));
            }
            else
            {
                // The remaining methods are tried in order and the first success returns. Each one
                // serializes into a memory stream before touching the document, so a failure
                // inside its Serialize call leaves the output unchanged. Every failure is
                // collected for the final exception.
                var serializationExceptions = new List<Exception>();
                try
                {
                    DataContractSerializer dctSerializer = new DataContractSerializer(propertyType);
                    using (MemoryStream memStream = new MemoryStream())
                    {
                        dctSerializer.WriteObject(memStream, propertyValue);
                        memStream.Position = 0;
                        using (XmlReader memStreamReader = XmlReader.Create(memStream))
                        {
                            // MoveToContent skips the XML declaration of the serialized output, so
                            // only its root element is copied.
                            memStreamReader.MoveToContent();

                            // This attribute must be written before WriteNode, because the copied
                            // element is content and no attribute may follow it.
                            writer.WriteAttributeString("SerializationMethod", PropertyValueSerializationMethod.DataContract.ToString());
                            // WriteNode copies the serialized root element as a child of the
                            // current element. Passing false means default attributes from a DTD
                            // are not added.
                            writer.WriteNode(memStreamReader, false);
                        }
                        return;
                    }
                }
                catch (Exception e)
                {
                    serializationExceptions.Add(e);
                }

                try
                {
                    XmlSerializer xSerializer = new XmlSerializer(propertyType);
                    using (MemoryStream memStream = new MemoryStream())
                    {
                        xSerializer.Serialize(memStream, propertyValue);
                        memStream.Position = 0;
                        using (XmlReader memStreamReader = XmlReader.Create(memStream))
                        {
                            memStreamReader.MoveToContent();

                            writer.WriteAttributeString("SerializationMethod", PropertyValueSerializationMethod.Xml.ToString());
                            writer.WriteNode(memStreamReader, false);
                        }
                        return;
                    }
                }
                catch (Exception e)
                {
                    serializationExceptions.Add(e);
                }

                try
                {
                    BinaryFormatter binFormatter = new BinaryFormatter();
                    using (MemoryStream memStream = new MemoryStream())
                    {
                        binFormatter.Serialize(memStream, propertyValue);

                        writer.WriteAttributeString("SerializationMethod", PropertyValueSerializationMethod.Binary.ToString());
                        writer.WriteString(Convert.ToBase64String(memStream.ToArray()));
                        return;
                    }
                }
                catch (Exception e)
                {
                    serializationExceptions.Add(e);
                }

                // Reached only when every method has failed. The inner AggregateException lists
                // the failures in the order they were tried.
                throw new SerializationException($"Can not serialize value of type {propertyType}", new AggregateException(serializationExceptions));
            }
        }

        /// <summary>
        /// The value's type is the caller's valueType when one is given, otherwise the Type
        /// attribute. SerializationMethod defaults to Conversion, since values written as text
        /// carry no such attribute.
        /// </summary>
        private object ReadScalarPropertyValue(XmlReader reader, Type valueType = null)
        {
            object value;
            var valueTypeString = reader.GetAttribute("Type");
            var propertyType = valueType ?? TypeFromString(valueTypeString);
            var serializationMethod = reader.ReadOptionalAttribute("SerializationMethod", a => (PropertyValueSerializationMethod)Enum.Parse(typeof(PropertyValueSerializationMethod), a), PropertyValueSerializationMethod.Conversion);
            var dimension = reader.ReadOptionalAttribute("Dimension", a => (Dimension?)Enum.Parse(typeof(Dimension), a), null);

            switch (serializationMethod)
            {
                case PropertyValueSerializationMethod.Conversion:
                    {

                        // All attributes are read above because this call consumes the element.
                        var valueText = reader.ReadElementContentAsString();
                        // Conversion follows the writer's order of choices. Any failure keeps the
                        // raw text as the value instead of throwing. Example: a value typed Int32
                        // whose text is "abc" comes back as the string "abc".
                        try
                        {
                            // Enum.Parse takes the member name the writer produced with the
                            // invariant culture.
                            if (propertyType.IsEnum)
                            {
                                value = Enum.Parse(propertyType, valueText);
                            }
                            else if (propertyType.IsPrimitive)
                            {
                                value = Convert.ChangeType(valueText, propertyType, CultureInfo.InvariantCulture);
                            }
                            else if (propertyType == typeof(DimValue))
                            {
                                // The Dimension attribute is present only for generic DimValue
                                // values; without it, the single-argument Parse is used.
                                if (dimension != null)
                                {
                                    value = DimValue.Parse(valueText, dimension.Value);
                                }
                                else
                                {
                                    value = DimValue.Parse(valueText);
                                }
                            }
                            else if (propertyType == typeof(EntityReference))
                            {
                                value = EntityReference.ParseFromSerializationString(valueText);
                            }
                            else if (TypeDescriptor.GetConverter(propertyType) is TypeConverter typeConverter && typeConverter.CanConvertFrom(typeof(string)))
                            {
                                value = typeConverter.ConvertFromInvariantString(valueText);
                            }
                            else
                            {
                                // This is the last resort. If the type has no public
                                // Parse(string), the null lookup fails inside the try, and the
                                // text is kept by the catch above.
                                value = propertyType.GetMethod("Parse", new[] { typeof(string) }).Invoke(null, new object[] { valueText });
                            }
                        }
                        catch
                        {
                            value = valueText;
                        }
                        return value;
                    }
                case PropertyValueSerializationMethod.DataContract:
                    {
                        // ReadStartElement steps inside the wrapper element (Property, Item,
                        // DefaultValue or Value), so the serializer sees the nested root it wrote.
                        // ReadEndElement then closes the wrapper and leaves the reader after it.
                        reader.ReadStartElement();
                        reader.MoveToContent();
                        var deserialized = new DataContractSerializer(propertyType).ReadObject(reader);
                        reader.MoveToContent();
                        reader.ReadEndElement();
                        return deserialized;
                    }
                case PropertyValueSerializationMethod.Xml:
                    {
                        // Uses the same wrapper handling as the DataContract case, with
                        // XmlSerializer reading the nested element.
                        reader.ReadStartElement();
                        reader.MoveToContent();
                        var xSerializer = new XmlSerializer(propertyType);
                        var deserialized = xSerializer.Deserialize(reader);
                        reader.MoveToContent();
                        reader.ReadEndElement();
                        return deserialized;
                    }
                case PropertyValueSerializationMethod.Binary:
                    {
                        var base64Str = reader.ReadElementContentAsString();
                        throw new SerializationException($"Serialization method {serializationMethod} is not supported for reading values of type {propertyType}");
                    }
                default:
                    {
                        throw new Exception($"Unknown serialization method: {serializationMethod}");
                    }
            }
        }



        /// <summary>
        /// Produces the text stored in Type and ItemType attributes. Types whose TypeCode is
        /// neither Object nor Empty use the TypeCode name. Enums join the object path even though
        /// their TypeCode is that of the underlying integer. Dimensional types and EntityReference
        /// use their short name, mscorlib types their full name, and others the name from
        /// TypeHelper.GetFQTypeNameWithoutVersion.
        /// </summary>
        private string TypeToString(Type type)
        {
            var typeCode = Type.GetTypeCode(type);
            if (type.IsEnum || typeCode == TypeCode.Object || typeCode == TypeCode.Empty)
            {
                if (type == typeof(DimValue) || DimUnitRepository.DescriptorsByType.ContainsKey(type))
                {
                    // Short names work because TypeFromString matches them against DimValue,
                    // EntityReference and the Name of each DescriptorsByType key.
                    return type.Name;
                }
                else if (type == typeof(EntityReference))
                {
                    return type.Name;
                }
                // Types whose assembly name starts with mscorlib can be resolved by Type.GetType
                // from the full name alone. Example: on such a runtime, Guid is written as
                // "System.Guid".
                if (type.Assembly.FullName.StartsWith("mscorlib"))
                {
                    return type.FullName;
                }
                return TypeHelper.GetFQTypeNameWithoutVersion(type);
            }
            // Example: int has TypeCode.Int32 and is written "Int32"; string is written "String".
            return Enum.GetName(typeof(TypeCode), typeCode);
        }
        /// <summary>
        /// Reverses TypeToString. A TypeCode name other than Object or Empty maps to the System
        /// type of that name, so "Double" becomes System.Double. Next come the fixed names DimValue
        /// and EntityReference, then a match on the Name of a DescriptorsByType key, and finally
        /// Type.GetType. If nothing resolves, an Exception naming the type is thrown.
        /// </summary>
        private Type TypeFromString(string typeName)
        {
            TypeCode typeCode;
            if (Enum.TryParse(typeName, out typeCode) && typeCode != TypeCode.Object && typeCode != TypeCode.Empty)
            {
                return Type.GetType("System." + Enum.GetName(typeof(TypeCode), typeCode));
            }
            else if (typeName == "DimValue")
            {
                return typeof(DimValue);
            }
            else if (typeName == "EntityReference")
            {
                return typeof(EntityReference);
            }
            // When several descriptor types share a short Name, the first key returned wins.
            var unitTypeName = DimUnitRepository.DescriptorsByType.Keys.Where(x => x.Name == typeName).FirstOrDefault();
            if (unitTypeName != null)
            {
                return unitTypeName;
            }
            var type = Type.GetType(typeName);
            if (type == null)
            {
                throw new System.Exception("Can not resolve property type (" + typeName + ")");
            }
            return type;
        }
        #endregion
    }
}
