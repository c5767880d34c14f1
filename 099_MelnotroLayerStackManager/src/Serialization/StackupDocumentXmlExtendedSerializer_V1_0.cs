/*
 * Writes a stackup document to a stream as indented UTF-8 XML in an extended, write-only format.
 * Serialize opens the namespaced root element, and the document-level WriteXml then writes the
 * document attributes, the feature set, the layer type extension metadata, one stackup and a fixed
 * table of layer type ids and names. The WriteXml overloads walk down the stackup: stacks to
 * layers and via and drill spans, impedance profiles to transmission lines and their electric
 * parameters, and branches to sections and section stacks. Layer properties, metadata default
 * values and enum values all go through WritePropertyValue, which splits collections into Item
 * elements and hands each scalar to WriteScalarPropertyValue. TypeToString supplies the names
 * written in Type and ItemType attributes, and reading is refused.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Melnotro.Data.Dimensional;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Service;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Features;
using Melnotro.ImpedanceCalculator;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;
using Extensions = Melnotro.LayerStackManager.LayerSchema.Extensions;

namespace Melnotro.LayerStackManager.Serialization
{
	/// <summary>
	/// A serializer for the extended <c>StackupDocument</c> XML format, kept for backwards compatibility.
	/// Deserialization is not supported.
	/// </summary>
	internal class StackupDocumentXmlExtendedSerializer_V1_0 : IStackupDocumentDataSerializerEngine
	{
		/// <summary>
		/// Its Version is written as the SerializerVersion attribute on the root element.
		/// </summary>
		public StackupDocumentFormat Format { get; } = StackupDocumentFormats.XmlExt_1_1;

		/// <summary>
		/// Only reported to callers; nothing in this class reads it while writing.
		/// </summary>
		public Version MinReaderVersion { get; } = new Version("1.1.0.0");

		public bool CanSerialize { get { return true; } }

		public bool CanDeserialize { get { return false; } }

		private readonly LengthMillimetreValue millimetreDimValue = new LengthMillimetreValue(0);

		/// <summary>
		/// Always false, so a caller that checks this first never passes a stream to this engine
		/// for reading.
		/// </summary>
		public bool CanDeserializeFrom(System.IO.Stream stream)
		{
			return false;
		}

		/// <summary>
		/// The writer is disposed at the end of the using block, which flushes it into the stream.
		/// The settings leave CloseOutput at its default, so the caller's stream stays open and
		/// remains the caller's to dispose.
		/// </summary>
		public void Serialize(System.IO.Stream stream, IStackupDocumentData document, IStackupData masterStackupData)
		{
			var settings = new XmlWriterSettings
			               {
				               Encoding = Encoding.UTF8,
				               ConformanceLevel = ConformanceLevel.Auto,
				               Indent = true,
			               };

			using (var writer = XmlWriter.Create(stream, settings))
			{
				// Child elements are written by local name only, so they fall under this default
				// namespace.
				writer.WriteStartElement("StackupDocument", "http://melnotro.com/ns/LayerStackManager");

				// Every root attribute, including the ones the nested WriteXml adds, must be
				// written before the first child element, because XmlWriter cannot add attributes
				// once content has started.
				writer.WriteAttributeString("SerializerVersion", Format.Version.ToString());
				
				this.WriteXml(writer, document, masterStackupData);
				
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Returns null to match CanDeserialize being false; no stream is read.
		/// </summary>
		public StackupDocumentData Deserialize(Stream stream)
		{
			return null;
		}

		/// <summary>
		/// Writes the remaining root attributes first and then the child sections in a fixed order:
		/// FeatureSet, TypeExtensions, Stackup and LayerTypes.
		/// </summary>
		private void WriteXml(XmlWriter writer, IStackupDocumentData document, IStackupData masterStackupData)
		{
			writer.WriteAttributeString("Version", document.Version.ToString());
			// GUIDs use the "D" format of 32 hex digits in hyphenated groups, and the revision
			// date uses the "o" round-trip format, which keeps fractional seconds and offset or
			// kind information.
			writer.WriteAttributeString("Id", document.DocumentId.ToString("D", CultureInfo.InvariantCulture));
			writer.WriteAttributeString("RevisionId", document.RevisionId.ToString("D", CultureInfo.InvariantCulture));
			writer.WriteAttributeString("RevisionDate", document.RevisionDate.ToString("o", CultureInfo.InvariantCulture));

			writer.WriteStartElement("FeatureSet");
			// Each feature becomes a Feature element whose Id is an attribute and whose display
			// name is the element text.
			foreach (var feature in document.FeatureSet)
			{
				writer.WriteStartElement("Feature");
				writer.WriteAttributeString("Id", feature.Id.ToString("D", CultureInfo.InvariantCulture));
				writer.WriteString(feature.DisplayName);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			writer.WriteStartElement("TypeExtensions");
			// The explicit element type in the foreach casts each item, so an extension that does
			// not implement ITypeExtensionMetadata throws InvalidCastException.
			foreach (ITypeExtensionMetadata typeExtension in document.LayerTypeExtensions)
			{
				writer.WriteStartElement("TypeExtension");
				this.WriteTypeExtensionMetadata(writer, typeExtension);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			writer.WriteStartElement("Stackup");
			// A supplied master stackup takes precedence; only when it is null is the document's
			// own stackup written.
			this.WriteXml(writer, masterStackupData ?? document.Stackup);
			writer.WriteEndElement();

			writer.WriteStartElement("LayerTypes");
			// This table is fixed and does not depend on the document, so every output carries the
			// same LayerTypes section.
			WriteLayerSchemaTypes(writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Write out the fixed set of layer schema types with their names.
		/// </summary>
		private void WriteLayerSchemaTypes(XmlWriter writer)
		{
			WriteLayerSchemaType(writer, BaseLayerSchemaTypes.AbstractLayerTypeId, "Abstract");
			WriteLayerSchemaType(writer, BaseLayerSchemaTypes.UnknownLayerTypeId, "Unknown");
			WriteLayerSchemaType(writer, BaseLayerSchemaTypes.PhysicalLayerTypeId, "Physical");
			WriteLayerSchemaType(writer, BaseLayerSchemaTypes.DielectricLayerTypeId, "Dielectric");
			WriteLayerSchemaType(writer, BaseLayerSchemaTypes.OverlayLayerTypeId, "Overlay");
			WriteLayerSchemaType(writer, BaseLayerSchemaTypes.SolderMaskLayerTypeId, "Solder Mask");
			WriteLayerSchemaType(writer, BaseLayerSchemaTypes.BikiniCoverlayLayerTypeId, "Bikini Coverlay");
			WriteLayerSchemaType(writer, BaseLayerSchemaTypes.PasteMaskTypeId, "Paste Mask");
			WriteLayerSchemaType(writer, BaseLayerSchemaTypes.MechanicalTypeId, "Mechanical");
			WriteLayerSchemaType(writer, StandardLayerSchemaTypes.FoilLayerTypeId, "Foil");
			WriteLayerSchemaType(writer, StandardLayerSchemaTypes.PlaneLayerTypeId, "Plane");
			WriteLayerSchemaType(writer, StandardLayerSchemaTypes.SignalLayerTypeId, "Signal");
			WriteLayerSchemaType(writer, StandardLayerSchemaTypes.SurfaceFinishLayerTypeId, "Surface Finish");
			WriteLayerSchemaType(writer, StandardLayerSchemaTypes.IsolationLayerTypeId, "Dielectric");
			WriteLayerSchemaType(writer, StandardLayerSchemaTypes.CoreLayerTypeId, "Core");
			WriteLayerSchemaType(writer, StandardLayerSchemaTypes.PrepregLayerTypeId, "Prepreg");
			WriteLayerSchemaType(writer, StandardLayerSchemaTypes.PlatingLayerTypeId, "Plating");
			WriteLayerSchemaType(writer, StandardLayerSchemaTypes.AdhesiveLayerTypeId, "Adhesive");
			WriteLayerSchemaType(writer, StandardLayerSchemaTypes.StiffenerLayerTypeId, "Stiffener");
			WriteLayerSchemaType(writer, StandardLayerSchemaTypes.MiscLayerTypeId, "Misc");
			WriteLayerSchemaType(writer, StandardLayerSchemaTypes.MarkingLayerTypeId, "Marking");
			WriteLayerSchemaType(writer, PELayerSchemaTypes.PELayerTypeId, "PE Layer");
			WriteLayerSchemaType(writer, PELayerSchemaTypes.PEConductiveLayerTypeId, "Conductive");
			WriteLayerSchemaType(writer, PELayerSchemaTypes.PENonConductiveLayerTypeId, "Non-Conductive");
			WriteLayerSchemaType(writer, PELayerSchemaTypes.PEIsolationLayerTypeId, "Dielectric");
			WriteLayerSchemaType(writer, PELayerSchemaTypes.PECoreLayerTypeId, "Core");
			WriteLayerSchemaType(writer, PELayerSchemaTypes.PEPrepregLayerTypeId, "Prepreg");
		}

		/// <summary>
		/// Each entry is an empty LayerType element with only the Id and Name attributes.
		/// </summary>
		private void WriteLayerSchemaType(XmlWriter writer, Guid typeId, string name)
		{
			writer.WriteStartElement("LayerType");
			writer.WriteAttributeString("Id", typeId.ToString("D", CultureInfo.InvariantCulture));
			writer.WriteAttributeString("Name", name);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the stackup-wide attributes, then the Stacks, ImpedanceProfiles and Branches
		/// sections. RealisticRatio uses the invariant culture, so its decimal separator is always
		/// '.' whatever the machine's culture.
		/// </summary>
		private void WriteXml(XmlWriter writer, IStackupData stackup)
		{
			writer.WriteAttributeString("Type", stackup.Type.ToString());
			writer.WriteAttributeString("RoughnessType", stackup.RoughnessModelType.ToString());
			writer.WriteAttributeString("RoughnessFactorSR", stackup.RoughnessFactorModelSR.ToInvariantAsIsString());
			writer.WriteAttributeString("RoughnessFactorRF", stackup.RoughnessFactorModelRF.ToInvariantAsIsString());
			writer.WriteAttributeString("RealisticRatio", stackup.RealisticRatio.ToString(CultureInfo.InvariantCulture));
			writer.WriteAttributeString("CopperResistance", stackup.CopperResistance.ToInvariantAsIsString());
			writer.WriteAttributeString("ViaPlatingThickness", stackup.ViaPlatingThickness.ToInvariantAsIsString());
			writer.WriteAttributeString("AmbientTemperature", stackup.AmbientTemperature.ToInvariantAsIsString());
			writer.WriteAttributeString("TemperatureRise", stackup.TemperatureRise.ToInvariantAsIsString());

			writer.WriteStartElement("Stacks");
			foreach (var layerStack in stackup.Stacks)
			{
				writer.WriteStartElement("Stack");
				// The stackup is passed down so that each layer can be checked against the stackup
				// type when IsSupported is decided.
				this.WriteXml(writer, layerStack, stackup);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			writer.WriteStartElement("ImpedanceProfiles");
			foreach (var impedanceProfile in stackup.ImpedanceProfiles)
			{
				writer.WriteStartElement("ImpedanceProfile");
				// The stackup is passed down because transmission lines are held on the stackup,
				// not on the profile, and are looked up there.
				this.WriteXml(writer, impedanceProfile, stackup);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			writer.WriteStartElement("Branches");
			foreach (var branch in stackup.Branches)
			{
				writer.WriteStartElement("Branch");
				this.WriteXml(writer, branch);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Optional attributes are written only when they differ from a default. Name is omitted
		/// when empty, and Type is omitted for BoardLayerStack. The boolean flags are written only
		/// when true, so an absent attribute stands for the default.
		/// </summary>
		private void WriteXml(XmlWriter writer, ILayerStackData layerStack, IStackupData stackup)
		{
			writer.WriteAttributeString("Id", layerStack.Id.ToString("D", CultureInfo.InvariantCulture));
			if (!string.IsNullOrEmpty(layerStack.Name))
			{
				writer.WriteAttributeString("Name", layerStack.Name);
			}
			if (layerStack.Type != LayerStackType.BoardLayerStack)
			{
				writer.WriteAttributeString("Type", layerStack.Type.ToString());
			}
			if (layerStack.IsSymmetric)
			{
				writer.WriteAttributeString("IsSymmetric", layerStack.IsSymmetric.ToString(CultureInfo.InvariantCulture));
			}
			if (layerStack.LibraryCompliance)
			{
				writer.WriteAttributeString("LibraryCompliance", layerStack.LibraryCompliance.ToString(CultureInfo.InvariantCulture));
			}
			if (layerStack.IsFlex)
			{
				writer.WriteAttributeString("IsFlex", layerStack.IsFlex.ToString(CultureInfo.InvariantCulture));
			}
			if (layerStack.IsManaged)
			{
				writer.WriteAttributeString("IsManaged", layerStack.IsManaged.ToString(CultureInfo.InvariantCulture));
			}
			if (layerStack.TemplateId.HasValue)
			{
				writer.WriteAttributeString("TemplateId", layerStack.TemplateId.Value.ToString("D", CultureInfo.InvariantCulture));
			}

			writer.WriteStartElement("Layers");
			// Board layer stacks write every layer, disabled ones included. Other stack types
			// write only enabled layers. For example, a non-board stack with five layers, one of
			// them disabled, produces four Layer elements.
			foreach (ILayerData layer in layerStack.Layers.Where(l => l.IsEnabled || layerStack.Type == LayerStackType.BoardLayerStack))
			{
				writer.WriteStartElement("Layer");
				this.WriteXml(writer, stackup, layer);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			writer.WriteStartElement("ViaSpans");
			foreach (var viaSpan in layerStack.ViaSpans)
			{
				writer.WriteStartElement("ViaSpan");
				this.WriteXml(writer, viaSpan);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			writer.WriteStartElement("DrillSpans");
			foreach (var drillSpan in layerStack.DrillSpans)
			{
				writer.WriteStartElement("DrillSpan");
				this.WriteXml(writer, drillSpan);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the layer attributes, with TypeId possibly remapped, before the Properties
		/// element, since attributes cannot follow child content. IsEnabled appears only as
		/// "False", while IsShared and IsSupported are always written.
		/// </summary>
		private void WriteXml(XmlWriter writer, IStackupData stackup, ILayerData layer)
		{
			writer.WriteAttributeString("Id", layer.Id.ToString("D", CultureInfo.InvariantCulture));

            WriteLayerType(writer, layer);

			if (!string.IsNullOrEmpty(layer.Name))
			{
				writer.WriteAttributeString("Name", layer.Name);
			}
			if (!layer.IsEnabled)
			{
				writer.WriteAttributeString("IsEnabled", layer.IsEnabled.ToString(CultureInfo.InvariantCulture));
			}
			writer.WriteAttributeString("IsShared", layer.IsShared.ToString(CultureInfo.InvariantCulture));
			
			// IsSupported is false only when the stackup is Printed and the layer type id is not
			// PE-compatible. Any layer in a stackup of another type is written as supported.
			if (stackup.Type == StackupType.Printed && !Extensions.IsPECompatibleLayerTypeId(layer.TypeId))
			{
				writer.WriteAttributeString("IsSupported", false.ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				writer.WriteAttributeString("IsSupported", true.ToString(CultureInfo.InvariantCulture));
			}

			writer.WriteStartElement("Properties");
			foreach (var property in layer.Properties)
			{
				// Properties with a null value are skipped entirely rather than written as empty
				// Property elements.
				if (property.Value != null)
				{
					writer.WriteStartElement("Property");
					writer.WriteAttributeString("Name", property.Key);
					// A CopperOrientation value is unboxed to int, which needs its underlying type
					// to be int. It then goes down the primitive path as Type "Int32" with numeric
					// text, instead of being written under the enum's own type name with the
					// member name as text.
					if (property.Value?.GetType() == typeof(CopperOrientation))
					{
						WritePropertyValue(writer, (int)property.Value);
					}
					else
					{
						WritePropertyValue(writer, property.Value);
					}
					writer.WriteEndElement();
				}
			}
			writer.WriteEndElement();
		}

        /// <summary>
        /// Five layer types are written under the Core or Prepreg type id with a marker attribute
        /// set to "True". The marker is the only thing that tells them apart in the output. For
        /// example, an Adhesive layer and a Plating layer both get Prepreg's TypeId, with
        /// IsAdhesive or IsPlating added. Each branch returns early, so exactly one TypeId
        /// attribute is written.
        /// </summary>
        private void WriteLayerType(XmlWriter writer, ILayerData layer)
        {
            //  Stiffener layers are written as core layers.
            if (layer.TypeId == StandardLayerSchemaTypes.StiffenerLayerTypeId)
            {
                writer.WriteAttributeString("TypeId", StandardLayerSchemaTypes.CoreLayerTypeId.ToString("D", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("IsStiffener", true.ToString(CultureInfo.InvariantCulture));
                return;
            }

            //  Adhesive layers are written as prepreg layers.
            if (layer.TypeId == StandardLayerSchemaTypes.AdhesiveLayerTypeId)
            {
                writer.WriteAttributeString("TypeId", StandardLayerSchemaTypes.PrepregLayerTypeId.ToString("D", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("IsAdhesive", true.ToString(CultureInfo.InvariantCulture));
                return;
            }

            //  Plating layers are written as prepreg layers.
            if (layer.TypeId == StandardLayerSchemaTypes.PlatingLayerTypeId)
            {
                writer.WriteAttributeString("TypeId", StandardLayerSchemaTypes.PrepregLayerTypeId.ToString("D", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("IsPlating", true.ToString(CultureInfo.InvariantCulture));
                return;
            }

            //  Misc layers are written as prepreg layers.
            if (layer.TypeId == StandardLayerSchemaTypes.MiscLayerTypeId)
            {
                writer.WriteAttributeString("TypeId", StandardLayerSchemaTypes.PrepregLayerTypeId.ToString("D", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("IsMisc", true.ToString(CultureInfo.InvariantCulture));
                return;
            }

            //  Marking layers are written as prepreg layers.
            if (layer.TypeId == StandardLayerSchemaTypes.MarkingLayerTypeId)
            {
                writer.WriteAttributeString("TypeId", StandardLayerSchemaTypes.PrepregLayerTypeId.ToString("D", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("IsMark", true.ToString(CultureInfo.InvariantCulture));
                return;
            }

            //  All other layer types are written as they are.
            writer.WriteAttributeString("TypeId", layer.TypeId.ToString("D", CultureInfo.InvariantCulture));
        }

		/// <summary>
		/// Id and Type are always written. The names and the start and stop layer ids appear only
		/// when present, and IsSymmetric appears only when true.
		/// </summary>
		private void WriteXml(XmlWriter writer, IViaSpanData viaSpan)
		{
			writer.WriteAttributeString("Id", viaSpan.Id.ToString("D", CultureInfo.InvariantCulture));
			if (!string.IsNullOrEmpty(viaSpan.AutoName))
			{
				writer.WriteAttributeString("AutoName", viaSpan.AutoName);
			}
			if (!string.IsNullOrEmpty(viaSpan.CustomName))
			{
				writer.WriteAttributeString("CustomName", viaSpan.CustomName);
			}
			writer.WriteAttributeString("Type", viaSpan.Type.ToString());
			if (viaSpan.StartLayerId.HasValue)
			{
				writer.WriteAttributeString("StartLayerId", viaSpan.StartLayerId.Value.ToString("D", CultureInfo.InvariantCulture));
			}
			if (viaSpan.StopLayerId.HasValue)
			{
				writer.WriteAttributeString("StopLayerId", viaSpan.StopLayerId.Value.ToString("D", CultureInfo.InvariantCulture));
			}
			if (viaSpan.IsSymmetric)
			{
				writer.WriteAttributeString("IsSymmetric", viaSpan.IsSymmetric.ToString(CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// Has the same shape and omission rules as the via span writer, applied to drill spans.
		/// </summary>
		private void WriteXml(XmlWriter writer, IDrillSpanData drillSpan)
		{
			writer.WriteAttributeString("Id", drillSpan.Id.ToString("D", CultureInfo.InvariantCulture));
			if (!string.IsNullOrEmpty(drillSpan.AutoName))
			{
				writer.WriteAttributeString("AutoName", drillSpan.AutoName);
			}
			if (!string.IsNullOrEmpty(drillSpan.CustomName))
			{
				writer.WriteAttributeString("CustomName", drillSpan.CustomName);
			}
			writer.WriteAttributeString("Type", drillSpan.Type.ToString());
			if (drillSpan.StartLayerId.HasValue)
			{
				writer.WriteAttributeString("StartLayerId", drillSpan.StartLayerId.Value.ToString("D", CultureInfo.InvariantCulture));
			}
			if (drillSpan.StopLayerId.HasValue)
			{
				writer.WriteAttributeString("StopLayerId", drillSpan.StopLayerId.Value.ToString("D", CultureInfo.InvariantCulture));
			}
			if (drillSpan.IsSymmetric)
			{
				writer.WriteAttributeString("IsSymmetric", drillSpan.IsSymmetric.ToString(CultureInfo.InvariantCulture));
			}
		}

		private void WriteXml(XmlWriter writer, IBranchData branch)
		{
			writer.WriteAttributeString("Id", branch.Id.ToString("D", CultureInfo.InvariantCulture));
			writer.WriteAttributeString("Name", branch.Name);
			writer.WriteAttributeString("Description", branch.Description);
			// Only nested branches carry ParentBranchId; top-level branches omit it.
			if (branch.ParentBranchId.HasValue)
			{
				writer.WriteAttributeString("ParentBranchId", branch.ParentBranchId.Value.ToString("D", CultureInfo.InvariantCulture));
			}

			writer.WriteStartElement("Sections");
			foreach (var section in branch.BranchSections)
			{
				writer.WriteStartElement("BranchSection");
				this.WriteXml(writer, section);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// A section can point to a parent section, and it lists its stacks under a Stacks element.
		/// </summary>
		private void WriteXml(XmlWriter writer, IBranchSectionData section)
		{
			writer.WriteAttributeString("Id", section.Id.ToString("D", CultureInfo.InvariantCulture));
			writer.WriteAttributeString("Name", section.Name);
			if (section.ParentSectionId.HasValue)
			{
				writer.WriteAttributeString("ParentSectionId", section.ParentSectionId.Value.ToString("D", CultureInfo.InvariantCulture));
			}

			writer.WriteStartElement("Stacks");
			foreach (var stack in section.Stacks)
			{
				writer.WriteStartElement("BranchSectionStack");
				this.WriteXml(writer, stack);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// ParentLayerId and LayerId are composite keys. Each is split into a layer id attribute
		/// and a stack id attribute, and LayerId is written under the Source prefix. The intrusion
		/// values and their link flags are always written.
		/// </summary>
		private void WriteXml(XmlWriter writer, IBranchSectionStackData stack)
		{
			writer.WriteAttributeString("Id", stack.Id.ToString("D", CultureInfo.InvariantCulture));
			if (stack.ParentLayerId.HasValue)
			{
				writer.WriteAttributeString("ParentLayerId", stack.ParentLayerId.Value.Id.ToString("D", CultureInfo.InvariantCulture));
				writer.WriteAttributeString("ParentLayerStackId", stack.ParentLayerId.Value.StackId.ToString("D", CultureInfo.InvariantCulture));
			}
			if (stack.LayerId.HasValue)
			{
				writer.WriteAttributeString("SourceLayerId", stack.LayerId.Value.Id.ToString("D", CultureInfo.InvariantCulture));
				writer.WriteAttributeString("SourceLayerStackId", stack.LayerId.Value.StackId.ToString("D", CultureInfo.InvariantCulture));
			}
			if (stack.LayerStackId.HasValue)
			{
				writer.WriteAttributeString("LayerStackId", stack.LayerStackId.Value.ToString("D", CultureInfo.InvariantCulture));
			}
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
		/// Impedance and Tolerance are omitted when their numeric value is exactly zero, so a zero
		/// target reads back as an absent attribute.
		/// </summary>
		private void WriteXml(XmlWriter writer, IImpedanceProfileData impedanceProfile, IStackupData stackup)
		{
			writer.WriteAttributeString("Id", impedanceProfile.Id.ToString("D", CultureInfo.InvariantCulture));
			if (!string.IsNullOrEmpty(impedanceProfile.AutoName))
			{
				writer.WriteAttributeString("AutoName", impedanceProfile.AutoName);
			}
			if (!string.IsNullOrEmpty(impedanceProfile.CustomName))
			{
				writer.WriteAttributeString("CustomName", impedanceProfile.CustomName);
			}
			writer.WriteAttributeString("Type", impedanceProfile.Type.ToString());
			if (impedanceProfile.Impedance.Value != 0)
			{
				writer.WriteAttributeString("Impedance", impedanceProfile.Impedance.ToInvariantAsIsString());
			}
			if (impedanceProfile.Tolerance.Value != 0)
			{
				writer.WriteAttributeString("Tolerance", impedanceProfile.Tolerance.ToInvariantAsIsString());
			}

			writer.WriteStartElement("TransmissionLines");
			// Selects enabled lines that belong to this profile from the stackup-wide collection.
			// Each stack and layer pair of the profile can contribute a line.
			foreach (ITransmissionLineData transmissionLine in stackup.TransmissionLines.Where(
				line => line.IsEnabled && line.Id.ProfileId == impedanceProfile.Id
				)
			)
			{
				// Skips lines whose stack is no longer in the stackup. Among the rest, only lines
				// on an enabled layer of that stack are written. For example, an enabled line on a
				// disabled layer produces no TransmissionLine element.
				if (stackup.Stacks.ContainsKey(transmissionLine.Id.StackId))
				{
					if (stackup.Stacks.GetByKey(transmissionLine.Id.StackId).Layers.GetByKey(transmissionLine.Id.LayerId).IsEnabled)
					{
						writer.WriteStartElement("TransmissionLine");
						this.WriteXml(writer, transmissionLine);
						writer.WriteEndElement();
					}
				}
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the layer and stack ids of the line's key, but not its profile id, because the
		/// enclosing ImpedanceProfile already supplies it. Nullable geometry values appear only
		/// when set.
		/// </summary>
		private void WriteXml(XmlWriter writer, ITransmissionLineData transmissionLine)
		{
			writer.WriteAttributeString("LayerId", transmissionLine.Id.LayerId.ToString("D", CultureInfo.InvariantCulture));
			writer.WriteAttributeString("StackId", transmissionLine.Id.StackId.ToString("D", CultureInfo.InvariantCulture));
			if (!transmissionLine.IsEnabled)
			{
				writer.WriteAttributeString("IsEnabled", transmissionLine.IsEnabled.ToString(CultureInfo.InvariantCulture));
			}
			if (transmissionLine.IsDifferential)
			{
				writer.WriteAttributeString("IsDifferential", transmissionLine.IsDifferential.ToString(CultureInfo.InvariantCulture));
			}
			if (!string.IsNullOrEmpty(transmissionLine.TLTypeName))
			{
				writer.WriteAttributeString("TLTypeName", transmissionLine.TLTypeName);
			}
			writer.WriteAttributeString("CalcMode", transmissionLine.CalcMode.ToString());
			if (transmissionLine.TopRefLayerId.HasValue)
			{
				writer.WriteAttributeString("TopRefLayerId", transmissionLine.TopRefLayerId.Value.ToString("D", CultureInfo.InvariantCulture));
			}
			if (transmissionLine.BottomRefLayerId.HasValue)
			{
				writer.WriteAttributeString("BottomRefLayerId", transmissionLine.BottomRefLayerId.Value.ToString("D", CultureInfo.InvariantCulture));
			}
			if (transmissionLine.TraceWidth.HasValue)
			{
				writer.WriteAttributeString("TraceWidth", transmissionLine.TraceWidth.Value.ToInvariantAsIsString());
			}
			if (transmissionLine.EtchFactor.HasValue)
			{
				writer.WriteAttributeString("EtchFactor", transmissionLine.EtchFactor.Value.ToInvariantAsIsString());
			}
			if (transmissionLine.TraceGap.HasValue)
			{
				writer.WriteAttributeString("TraceGap", transmissionLine.TraceGap.Value.ToInvariantAsIsString());
			}
			if (transmissionLine.ImpedanceError.HasValue)
			{
				writer.WriteAttributeString("ImpedanceError", transmissionLine.ImpedanceError.Value.ToInvariantAsIsString());
			}
			if (transmissionLine.HasPlating)
			{
				writer.WriteAttributeString("HasPlating", transmissionLine.HasPlating.ToString(CultureInfo.InvariantCulture));
			}
			// UseSolderMask is always written, while HasPlating appears only when true.
			writer.WriteAttributeString("UseSolderMask", transmissionLine.UseSolderMask.ToString(CultureInfo.InvariantCulture));
			if (transmissionLine.CoatedHeight1.HasValue)
			{
				writer.WriteAttributeString("CoatedHeight1", transmissionLine.CoatedHeight1.Value.ToInvariantAsIsString());
			}
			if (transmissionLine.CoatedHeight2.HasValue)
			{
				writer.WriteAttributeString("CoatedHeight2", transmissionLine.CoatedHeight2.Value.ToInvariantAsIsString());
			}
			if (transmissionLine.ClearanceToPlane.HasValue)
			{
				writer.WriteAttributeString("ClearanceToPlane", transmissionLine.ClearanceToPlane.Value.ToInvariantAsIsString());
			}

			// The ElectricParameters child element exists only when the parameters object is
			// non-null.
			if (transmissionLine.ElectricParameters != null)
			{
				writer.WriteStartElement("ElectricParameters");
				WriteXml(writer, transmissionLine.ElectricParameters);
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Each electric value is written only when it has a value. If all six are null, the result
		/// is an ElectricParameters element with no attributes.
		/// </summary>
		private void WriteXml(XmlWriter writer, TLElectricParameters tlelectricParameters)
		{
			if (tlelectricParameters.Z.HasValue)
			{
				writer.WriteAttributeString("Z", tlelectricParameters.Z.Value.ToInvariantAsIsString());
			}

			if (tlelectricParameters.Ze.HasValue)
			{
				writer.WriteAttributeString("Ze", tlelectricParameters.Ze.Value.ToInvariantAsIsString());
			}

			if (tlelectricParameters.Zo.HasValue)
			{
				writer.WriteAttributeString("Zo", tlelectricParameters.Zo.Value.ToInvariantAsIsString());
			}

			if (tlelectricParameters.TP.HasValue)
			{
				writer.WriteAttributeString("TP", tlelectricParameters.TP.Value.ToInvariantAsIsString());
			}

			if (tlelectricParameters.L.HasValue)
			{
				writer.WriteAttributeString("L", tlelectricParameters.L.Value.ToInvariantAsIsString());
			}

			if (tlelectricParameters.C.HasValue)
			{
				writer.WriteAttributeString("C", tlelectricParameters.C.Value.ToInvariantAsIsString());
			}
		}

		/// <summary>
		/// Writes the extension's identity as attributes and then one Property element per property
		/// definition.
		/// </summary>
		private void WriteTypeExtensionMetadata(XmlWriter writer, ITypeExtensionMetadata typeExtensionMetadata)
		{
			writer.WriteAttributeString("Id", typeExtensionMetadata.Id.ToString());
			writer.WriteAttributeString("ExtendedTypeId", typeExtensionMetadata.ExtendedTypeId.ToString());

			writer.WriteStartElement("Properties");
			foreach (var property in typeExtensionMetadata.Properties)
			{
				writer.WriteStartElement("Property");
				this.WritePropertyMetadata(writer, property);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Dimension is written only for DimValue-typed properties that have one set. Boolean flags
		/// appear only when true, and DefaultOrdering only when non-zero. Child elements follow in
		/// a fixed order: DisplayName, Description, Range, DimUnitPreferences, EnumValues,
		/// DefaultValue.
		/// </summary>
		private void WritePropertyMetadata(XmlWriter writer, IPropertyDefinition propertyDefinition)
		{
			writer.WriteAttributeString("Name", propertyDefinition.PropertyName);
			writer.WriteAttributeString("Type", this.TypeToString(propertyDefinition.PropertyType));
			if (propertyDefinition.PropertyType == typeof(DimValue))
			{
				if (propertyDefinition.Dimension.HasValue)
				{
					writer.WriteAttributeString("Dimension", propertyDefinition.Dimension.Value.ToString());
				}
			}
			if (propertyDefinition.IsEnum)
			{
				writer.WriteAttributeString("IsEnum", propertyDefinition.IsEnum.ToString());
			}
			if (propertyDefinition.IsOptional)
			{
				writer.WriteAttributeString("IsOptional", propertyDefinition.IsOptional.ToString());
			}
			if (propertyDefinition.IsCollection)
			{
				writer.WriteAttributeString("IsCollection", propertyDefinition.IsCollection.ToString());
			}
			if (propertyDefinition.IsSet)
			{
				writer.WriteAttributeString("IsSet", propertyDefinition.IsSet.ToString());
			}
			if (propertyDefinition.IsReadOnly)
			{
				writer.WriteAttributeString("IsReadOnly", propertyDefinition.IsReadOnly.ToString());
			}
			if (propertyDefinition.AllowFreeText)
			{
				writer.WriteAttributeString("AllowFreeText", propertyDefinition.AllowFreeText.ToString());
			}
			if (propertyDefinition.ExtensibleTypeId.HasValue)
			{
				writer.WriteAttributeString("ExtensibleTypeId", propertyDefinition.ExtensibleTypeId.Value.ToString());
			}
			if (propertyDefinition.DefaultOrdering != 0)
			{
				writer.WriteAttributeString("DefaultOrdering", propertyDefinition.DefaultOrdering.ToString());
			}

			if (propertyDefinition.DisplayName != null)
			{
				writer.WriteStartElement("DisplayName");
				// The display name object writes its own XML content inside the wrapper element.
				propertyDefinition.DisplayName.WriteXml(writer);
				writer.WriteEndElement();
			}

			if (propertyDefinition.Description != null)
			{
				writer.WriteStartElement("Description");
				propertyDefinition.Description.WriteXml(writer);
				writer.WriteEndElement();
			}

			// A Range element is written when at least one bound exists, and each bound only if
			// set. For example, a property with only MinValue gets a Range element carrying just
			// Min.
			if (propertyDefinition.MinValue.HasValue || propertyDefinition.MaxValue.HasValue)
			{
				writer.WriteStartElement("Range");
				if (propertyDefinition.MinValue.HasValue)
				{
					writer.WriteAttributeString("Min", propertyDefinition.MinValue.Value.ToString(CultureInfo.InvariantCulture, null, false));
				}
				if (propertyDefinition.MaxValue.HasValue)
				{
					writer.WriteAttributeString("Max", propertyDefinition.MaxValue.Value.ToString(CultureInfo.InvariantCulture, null, false));
				}
				writer.WriteEndElement();
			}

			if (propertyDefinition.DimUnitPreferences != null)
			{
				writer.WriteStartElement("DimUnitPreferences");
				// The preferences are wrapped in a new DimUnitPreferences, and that wrapper writes
				// the XML content.
				new DimUnitPreferences(propertyDefinition.DimUnitPreferences).WriteXml(writer);
				writer.WriteEndElement();
			}

			// An empty enum value list produces no EnumValues element at all, the same as a null
			// one.
			if (propertyDefinition.EnumValues != null && propertyDefinition.EnumValues.Any())
			{
				writer.WriteStartElement("EnumValues");
				foreach (var enumValue in propertyDefinition.EnumValues)
				{
					writer.WriteStartElement("EnumValue");
					this.WriteEnumValue(writer, enumValue);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}

			if (propertyDefinition.DefaultValue != null)
			{
				writer.WriteStartElement("DefaultValue");
				// The default value goes through the same path as layer property values, so a
				// collection default becomes Item child elements.
				WritePropertyValue(writer, propertyDefinition.DefaultValue);
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// DefaultOrdering is omitted when zero. The Value element is always written, but it stays
		/// empty when the value is null.
		/// </summary>
		private void WriteEnumValue(XmlWriter writer, IEnumValue enumValue)
		{
			if (enumValue.DefaultOrdering != 0)
			{
				writer.WriteAttributeString("DefaultOrdering", enumValue.DefaultOrdering.ToString());
			}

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
		/// Strings are sent to the scalar path first, because string implements IEnumerable and
		/// would otherwise be split into characters. A null value is not IEnumerable either, so it
		/// also reaches the scalar path, which writes nothing.
		/// </summary>
		private void WritePropertyValue(XmlWriter writer, object propertyValue)
		{
			string itemTypeString;
			Type itemType;

			if (propertyValue is string || !(propertyValue is IEnumerable))
			{
				this.WriteScalarPropertyValue(writer, propertyValue);
				return;
			}

			// From here, propertyValue is an instance of an IEnumerable type.
			Type propertyType = propertyValue.GetType();
			itemType = typeof(object);
			var isSet = false;
			// Scans every interface of the runtime type. The item type is the T of IEnumerable<T>,
			// and if several are implemented, the last one in GetInterfaces order wins. For
			// example, List<int> gives Int32, HashSet<string> gives String with IsSet, and a
			// non-generic collection keeps object.
			foreach (var iface in propertyType.GetInterfaces())
			{
				if (iface.IsGenericType
				    &&
				    iface.GetGenericTypeDefinition() == typeof(IEnumerable<>))
				{
					// IEnumerable<T> is inherited directly
					itemType = iface.GenericTypeArguments[0];
				}
				if (iface.IsGenericType
					&&
					iface.GetGenericTypeDefinition() == typeof(ISet<>))
				{
					// ISet<T> is inherited directly
					isSet = true;
				}
			}

			// ItemType is written even for an empty collection, which then has no Item children.
			itemTypeString = TypeToString(itemType);
			writer.WriteAttributeString("ItemType", itemTypeString);

			if (isSet)
			{
				writer.WriteAttributeString("IsSet", isSet.ToString());
			}

			// Passing itemType lets items of exactly that type omit their own Type attribute,
			// while items of another runtime type still carry one. For example, a List<object>
			// holding the int 5 writes an Item with Type "Int32" and text "5".
			foreach (var node in (IEnumerable)propertyValue)
			{
				writer.WriteStartElement("Item");
				this.WriteScalarPropertyValue(writer, node, itemType);
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// A null value writes neither a Type attribute nor text, which leaves the enclosing
		/// element empty.
		/// </summary>
		private void WriteScalarPropertyValue(XmlWriter writer, object propertyValue, Type omitTypeMetadata = null)
		{
			if (propertyValue == null)
			{
				return;
			}

			Type propertyType = propertyValue.GetType();

			if (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
			{
				propertyType = Nullable.GetUnderlyingType(propertyType);
				propertyValue = Convert.ChangeType(propertyValue, propertyType);
			}

			// With the default null for omitTypeMetadata, the Type attribute is always written.
			if (propertyType != omitTypeMetadata)
			{
				writer.WriteAttributeString("Type", this.TypeToString(propertyType));
			}

			// The branch order matters: strings, then primitives and enums, then dimensional
			// values, then entity references, then a two-way string converter, then a Parse
			// method, and finally the serializer fallbacks.
			if (propertyValue is string)
			{
				writer.WriteString((string)propertyValue);
			}
			else if (propertyType.IsPrimitive || propertyType.IsEnum)
			{
				// Invariant formatting keeps the text independent of the current culture. For
				// example, the double 1.5 becomes "1.5" rather than "1,5", and an enum value is
				// written by its member name.
				writer.WriteString(Convert.ToString(propertyValue, CultureInfo.InvariantCulture));
			}
			else if (propertyValue is IDimValue)
			{
				// Human-readable serialization of DimValue instances
				var dimValue = (IDimValue)propertyValue;
				// Only exact DimValue and LengthValue get the extra Dimension attribute. Length
				// values also get their value converted to mils and millimetres, so both readings
				// are present in the output.
				if (propertyType == typeof(DimValue) || propertyType == typeof(LengthValue))
				{
					writer.WriteAttributeString("Dimension", dimValue.DimUnit.Dimension.ToString());
					if (dimValue.DimUnitId.Dimension == Dimension.Length)
					{
						writer.WriteAttributeString("ValueInMils", dimValue.ConvertTo(LengthUnit.Mil).ToString(CultureInfo.InvariantCulture));
						writer.WriteAttributeString("ValueInMms", dimValue.ConvertTo(LengthUnit.Millimetre).ToString(CultureInfo.InvariantCulture));
					}
				}
				writer.WriteString(dimValue.ToString(null, CultureInfo.InvariantCulture));
			}
			else if (propertyValue is EntityReference)
			{
				var entityReference = (EntityReference)propertyValue;
				writer.WriteString(entityReference.ToSerializationString());
			}
			else
			{
				// The converter path is taken only when the converter converts both to and from
				// string. A plain class gets the base TypeConverter, which can convert to string
				// but not from it, so such a class falls through to the Parse check.
				var converter = TypeDescriptor.GetConverter(propertyValue);
				if (converter != null && converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string)))
				{
					writer.WriteString(converter.ConvertToInvariantString(propertyValue));
				}
				else
				{
					// GetMethod finds any public method named Parse with a single string
					// parameter, static or instance. The text then comes from Convert.ToString,
					// using the invariant culture where the value supports formatting.
					if (propertyType.GetMethod("Parse", new[] { typeof(string) }) != null)
					{
						writer.WriteString(Convert.ToString(propertyValue, CultureInfo.InvariantCulture));
					}
					else
					{
						// Tries DataContractSerializer, then XmlSerializer, then BinaryFormatter.
						// The first one that succeeds writes a SerializationMethod attribute
						// naming it and returns, and each failure is kept for the final exception.
						var exceptions = new List<Exception>();

						try
						{
							var dataContractSerializer = new DataContractSerializer(propertyType);
							using (var memoryStream = new MemoryStream())
							{
								dataContractSerializer.WriteObject(memoryStream, propertyValue);
								// The stream is rewound so that the reader starts at the beginning
								// of the XML just written.
								memoryStream.Position = 0;
								using (var xmlReader = XmlReader.Create(memoryStream))
								{
									// MoveToContent skips the XML declaration, so WriteNode copies
									// only the serialized root element into this element's
									// content.
									xmlReader.MoveToContent();
									// The attribute has to be written before WriteNode adds child
									// content, because XmlWriter cannot add attributes after that
									// point.
									writer.WriteAttributeString("SerializationMethod", PropertyValueSerializationMethod.DataContract.ToString());
									writer.WriteNode(xmlReader, false);
									return;
								}
							}
						}
						catch (Exception ex)
						{
							exceptions.Add(ex);
						}

						try
						{
							var xmlSerializer = new XmlSerializer(propertyType);
							using (var memoryStream = new MemoryStream())
							{
								xmlSerializer.Serialize(memoryStream, propertyValue);
								memoryStream.Position = 0;
								using (var xmlReader = XmlReader.Create(memoryStream))
								{
									xmlReader.MoveToContent();
									writer.WriteAttributeString("SerializationMethod", PropertyValueSerializationMethod.Xml.ToString());
									writer.WriteNode(xmlReader, false);
									return;
								}

							}
						}
						catch (Exception ex)
						{
							exceptions.Add(ex);
						}

						try
						{
							// The binary bytes are stored as Base64 text in the element, with no
							// nested XML.
							var binaryFormatter = new BinaryFormatter();

							using (var memoryStream = new MemoryStream())
							{
								binaryFormatter.Serialize(memoryStream, propertyValue);
								writer.WriteAttributeString("SerializationMethod", PropertyValueSerializationMethod.Binary.ToString());
								writer.WriteString(Convert.ToBase64String(memoryStream.ToArray()));
								return;
							}
						}
						catch (Exception ex)
						{
							exceptions.Add(ex);
						}
						// Reached only when all three serializers threw. The AggregateException
						// holds their three exceptions in the order the serializers were tried.
						throw new SerializationException($"Can not serialize value of type {propertyType}", new AggregateException(exceptions));
					}
				}
			}
		}

		/// <summary>
		/// Types with a non-object TypeCode are named by that code, for example int as "Int32",
		/// string as "String" and DateTime as "DateTime". DimValue, types registered in
		/// DimUnitRepository and EntityReference are named by their short name. Types from an
		/// assembly whose full name starts with "mscorlib" use FullName, and everything else goes
		/// to TypeHelper.GetFQTypeNameWithoutVersion.
		/// </summary>
		private string TypeToString(Type type)
		{
			TypeCode typeCode = Type.GetTypeCode(type);
			// The IsEnum check is needed because GetTypeCode returns an enum's underlying code;
			// without it an int-based enum would be named "Int32". TypeCode.Empty, which comes
			// from a null type, also skips this branch.
			if (!type.IsEnum && typeCode != TypeCode.Object && typeCode != TypeCode.Empty)
			{
				return Enum.GetName(typeof(TypeCode), typeCode);
			}

			if (type == typeof(DimValue) || DimUnitRepository.DescriptorsByType.ContainsKey(type))
			{
				return type.Name;
			}

			if (type == typeof(EntityReference))
			{
				return type.Name;
			}

			if (type.Assembly.FullName.StartsWith("mscorlib"))
			{
				return type.FullName;
			}

			return TypeHelper.GetFQTypeNameWithoutVersion(type);
		}
	}
}
