using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Service;
using Melnotro.Data.Dimensional;
using Melnotro.ImpedanceCalculator;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Features;
using Melnotro.LayerStackManager.Component;
using Melnotro.LayerStackManager.Component.Configuration;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Implementation.DataSource;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Globalization;

namespace Melnotro.LayerStackManager.Module.Serialization
{
	/// <summary>
	/// Represents a serializer for the KVL lsm document format.
	/// </summary>
	/// <seealso cref="Melnotro.LayerStackManager.Module.Serialization.StackupDocumentKvlSerializerBase" />
	internal class StackupDocumentKvlSerializer_V8_0 : StackupDocumentKvlSerializerBase
	{
		/// <summary>
		/// The key used to identify version information in the document.
		/// </summary>
		private const string VersionKey = "STACKUPVERSION";

		/// <summary>
		/// The prefix used for document-level properties.
		/// </summary>
		private const string DocumentPrefix = "STACKUPDOCUMENT";

		/// <summary>
		/// The prefix used for feature flags.
		/// </summary>
		private const string FeaturePrefix = "FEATURE";

		/// <summary>
		/// The prefix used for master stack properties.
		/// </summary>
		private const string MasterStackPrefix = "LAYERMASTERSTACK_V8";

		/// <summary>
		/// The prefix used for stack properties.
		/// </summary>
		private const string StackPrefix = "LAYERSUBSTACK_V8";

		/// <summary>
		/// The prefix used for layer properties.
		/// </summary>
		private const string LayerPrefix = "LAYER_V8";

		/// <summary>
		/// The prefix used for LSM-specific layer properties.
		/// </summary>
		private const string LsmLayerPropertyPrefix = "$LSM$";

		/// <summary>
		/// The prefix used for via span properties.
		/// </summary>
		private const string ViaSpanPrefix = "VIASPAN_V8";

		/// <summary>
		/// The prefix used for drill pair properties.
		/// </summary>
		private const string DrillSpanPrefix = "DRILLPAIR_V8";

		/// <summary>
		/// The prefix used for impedance profile properties.
		/// </summary>
		private const string ImpedanceProfilePrefix = "IMPEDANCEPROFILE_V8";

		/// <summary>
		/// The prefix used for trace impedance properties.
		/// </summary>
		private const string TraceImpedancePrefix = "TRACEIMPEDANCE_V8";

		/// <summary>
		/// The prefix used for electric parameters.
		/// </summary>
		private const string ElectricParamsPrefix = "ELECTRICPARAMS";

		/// <summary>
		/// The prefix used for user property metadata.
		/// </summary>
		private const string UserPropertyPrefix = "USERPROPERTY";

		/// <summary>
		/// The key used to store the vault id.
		/// </summary>
		private const string VaultIdPrefix = "VAULTID";

		/// <summary>
		/// The key used to store the vault item id.
		/// </summary>
		private const string VaultItemIdPrefix = "VAULTITEMID";

		/// <summary>
		/// The key used to store the vault revision id.
		/// </summary>
		private const string VaultRevisionPrefix = "VAULTREVID";

		/// <summary>
		/// Gets the version of the document format.
		/// </summary>
		/// <value>
		/// The version of the document format.
		/// </value>
		public override StackupDocumentFormat Format { get; }
			= StackupDocumentFormats.Kvl_8_0;

		/// <summary>
		/// Initializes a new instance of the <see cref="StackupDocumentKvlSerializer_V8_0" /> class.
		/// </summary>
		/// <param name="layerSchema">The layer schema to use for this serializer.</param>
		public StackupDocumentKvlSerializer_V8_0(
			Melnotro.ExtensibleLibraries.ITypeMetadataProvider layerSchema)
		: base(layerSchema)
		{
		}

		/// <summary>
		/// Gets a value indicating whether this serializer supports the ability to serialize documents.
		/// </summary>
		/// <returns><c>true</c>, if supported; otherwise, <c>false</c>.</returns>
		public override bool CanSerialize => true;

		/// <summary>
		/// Gets a value indicating whether this serializer supports the ability to read documents.
		/// </summary>
		/// <returns><c>true</c>, if supported; otherwise, <c>false</c>.</returns>
		public override bool CanDeserialize => true;

		/// <summary>
		/// Determines whether the specified reader can deserialize this document.
		/// </summary>
		/// <param name="reader">The reader to use.</param>
		/// <returns>
		/// <c>true</c>, if the document can be read, otherwise <c>false</c>.
		/// </returns>
		protected override bool CanDeserializeImpl(KvlReader reader)
			=> reader.Properties.ContainsKey($"{MasterStackPrefix}ID");

		/// <summary>
		/// Serializes the given document to the specified writer using the KVL format.
		/// </summary>
		/// <param name="writer">The KVL writer.</param>
		/// <param name="document">The document.</param>
		protected override void SerializeImpl(
			KvlWriter writer, IStackupDocumentData document)
		{
			WriteDocumentProperties(writer, document);
			WriteUserPropertiesMetadata(writer, document);
			WriteFeatureSet(writer, document);
			WriteMasterStackProperties(writer, document);
			WriteStacks(writer, document);
			WriteLayers(writer, document);
			WriteViaSpans(writer, document);
			WriteDrillSpans(writer, document);
			WriteImpedanceProfiles(writer, document);
			WriteTransmissionLines(writer, document);
		}

		/// <summary>
		/// Writes the document properties.
		/// </summary>
		/// <param name="writer">The KvlWriter.</param>
		/// <param name="document">The document.</param>
		private void WriteDocumentProperties(
			KvlWriter writer,
			IStackupDocumentData document)
		{
			writer.WriteProperty(VersionKey, (int)1);
			writer.WriteProperty($"{DocumentPrefix}ID", document.DocumentId);
			writer.WriteProperty($"{DocumentPrefix}REVISIONID", document.RevisionId);
			writer.WriteProperty($"{DocumentPrefix}REVISIONDATE", document.RevisionDate);

			writer.WriteProperty($"{DocumentPrefix}VAULTID", document.VaultGuid);
			writer.WriteProperty($"{DocumentPrefix}VAULTITEMID", document.VaultItemGuid);
			writer.WriteProperty($"{DocumentPrefix}VAULTREVID", document.VaultRevisionGuid);
		}

		/// <summary>
		/// Writes the user properties metadata.
		/// </summary>
		/// <param name="writer">The KvlWriter.</param>
		/// <param name="document">The document.</param>
		private void WriteUserPropertiesMetadata(
			KvlWriter writer,
			IStackupDocumentData document)
		{
			// The index runs across all extensions, so the USERPROPERTY keys form one flat list.
			int index = 0;

			foreach (var extensionMetadata in document.LayerTypeExtensions)
			{
				foreach (var propertyMetadata in extensionMetadata.Properties)
				{
					string propertyPrefix = $"{UserPropertyPrefix}_{index}";
					writer.WriteProperty($"{propertyPrefix}TYPEEXTENSIONID", extensionMetadata.Id);
					writer.WriteProperty($"{propertyPrefix}EXTENDEDTYPEID", extensionMetadata.ExtendedTypeId);
					writer.WriteProperty($"{propertyPrefix}PROPERTYNAME", propertyMetadata.PropertyName);
					writer.WriteProperty($"{propertyPrefix}DISPLAYNAME", (string)propertyMetadata.DisplayName);
					writer.WriteProperty($"{propertyPrefix}DEFAULTORDERING", propertyMetadata.DefaultOrdering);
					index++;
				}
			}
		}

		/// <summary>
		/// Writes the document features.
		/// </summary>
		/// <param name="writer">The KvlWriter.</param>
		/// <param name="document">The document.</param>
		private void WriteFeatureSet(
			KvlWriter writer,
			IStackupDocumentData document)
		{
			int index = 0;

			foreach (var feature in document.FeatureSet)
			{
				string featurePrefix = $"{FeaturePrefix}_{index}";
				writer.WriteProperty($"{featurePrefix}ID", feature.Id);
				writer.WriteProperty($"{featurePrefix}NAME", feature.DisplayName);
				index++;
			}
		}

		/// <summary>
		/// Writes the master stack properties.
		/// </summary>
		/// <param name="writer">The KvlWriter.</param>
		/// <param name="document">The document.</param>
		private void WriteMasterStackProperties(
			KvlWriter writer,
			IStackupDocumentData document)
		{
			var stackup = document.Stackup;

			// The master stack is written with the document id. CanDeserializeImpl detects the
			// format by this key, and the reader falls back to it for the document id.
			writer.WriteProperty(
				$"{MasterStackPrefix}ID",
				document.DocumentId);

			writer.WriteProperty(
				$"{MasterStackPrefix}TYPE",
				stackup.Type);

			writer.WriteProperty(
				$"{MasterStackPrefix}NAME",
				"Master layer stack");

			writer.WriteProperty(
				$"{MasterStackPrefix}ISFLEX",
				false);

			writer.WriteProperty(
				$"{MasterStackPrefix}SHOWTOPDIELECTRIC",
				false);

			writer.WriteProperty(
				$"{MasterStackPrefix}SHOWBOTTOMDIELECTRIC",
				false);

			writer.WriteProperty(
				$"{MasterStackPrefix}STYLE",
				3);

			writer.WriteProperty(
				"DISPLAYUNIT",
				1);

			writer.WriteProperty(
				$"{MasterStackPrefix}SYMMETRIC",
				stackup.IsSymmetric);

			writer.WriteProperty(
				$"{MasterStackPrefix}LIBRARYCOMPLIED",
				stackup.Stacks.FirstOrDefault()?.LibraryCompliance == true);

			writer.WriteProperty(
				$"{MasterStackPrefix}ROUGHNESSTYPE",
				stackup.RoughnessModelType.ToString());

			writer.WriteProperty(
				$"{MasterStackPrefix}ROUGHNESSFACTORSR",
				stackup.RoughnessFactorModelSR.ToInvariantAsIsString());

			writer.WriteProperty(
				$"{MasterStackPrefix}ROUGHNESSFACTORRF",
				stackup.RoughnessFactorModelRF.ToInvariantAsIsString());

			writer.WriteProperty(
				$"{MasterStackPrefix}COPPERRESISTANCE",
				stackup.CopperResistance.ToInvariantAsIsString());

			// Via plating thickness is always written in mils, whatever unit it is held in.
			writer.WriteProperty(
				$"{MasterStackPrefix}VIAPLATINGTHICKNESS",
				stackup.ViaPlatingThickness
					.ConvertTo(LengthUnit.Mil).ToInvariantAsIsString());

			writer.WriteProperty(
				$"{MasterStackPrefix}AMBIENTTEMPERATURE",
				stackup.AmbientTemperature.ToInvariantAsIsString());

			writer.WriteProperty(
				$"{MasterStackPrefix}TEMPERATURERISE",
				stackup.TemperatureRise.ToInvariantAsIsString());
		}

		/// <summary>
		/// Writes the stacks.
		/// </summary>
		/// <param name="writer">The KvlWriter.</param>
		/// <param name="document">The document.</param>
		private void WriteStacks(
			KvlWriter writer,
			IStackupDocumentData document)
		{
			var stackup = document.Stackup;

			for (int stackIndex = 0; stackIndex < stackup.Stacks.Count; stackIndex++)
			{
				var stack = stackup.Stacks[stackIndex];
				string stackPrefix = $"{StackPrefix}_{stackIndex}";
				writer.WriteProperty($"{stackPrefix}ID", stack.Id);
				writer.WriteProperty($"{stackPrefix}NAME", stack.Name);
				writer.WriteProperty($"{stackPrefix}SYMMETRIC", stack.IsSymmetric);
				writer.WriteProperty($"{stackPrefix}ISFLEX", stack.IsFlex);
				writer.WriteProperty($"{stackPrefix}SHOWTOPDIELECTRIC", false);
				writer.WriteProperty($"{stackPrefix}SHOWBOTTOMDIELECTRIC", false);
				writer.WriteProperty($"{stackPrefix}TYPE", stack.Type);
				writer.WriteProperty($"{stackPrefix}USEDBYPRIMS", false);
				writer.WriteProperty($"{stackPrefix}SERVICE", stack.IsManaged);
			}
		}

		/// <summary>
		/// Writes the layers.
		/// </summary>
		/// <param name="writer">The KvlWriter.</param>
		/// <param name="document">The document.</param>
		private void WriteLayers(
			KvlWriter writer,
			IStackupDocumentData document)
		{
			var stackup = document.Stackup;
			var defaultStack = stackup.Stacks.FirstOrDefault();

			if (defaultStack == null)
			{
				// No stacks yet, nothing to do.
				return;
			}

			// Every layer of the first stack must have an entry here, or the indexer below throws.
			// CreateLayerDataIdMap guarantees this by mapping any layer left unassigned to
			// NoLayer.
			var layerDataIdMap = this.CreateLayerDataIdMap(stackup, defaultStack);

			for (int layerIndex = 0; layerIndex < defaultStack.Layers.Count; layerIndex++)
			{
				var layer = defaultStack.Layers[layerIndex];
				string layerPrefix = $"{LayerPrefix}_{layerIndex}";

				var layerType = this.LayerSchema.GetTypeMetadata(layer.TypeId);
				// LAYERID carries the legacy numeric layer code so that older readers can place
				// the layer. The reader uses it only when TYPEID is missing.
				writer.WriteProperty($"{layerPrefix}LAYERID", layerDataIdMap[layer.Id]);
				writer.WriteProperty($"{layerPrefix}ID", layer.Id);

				WriteLayerType(writer, layer, layerPrefix);

				writer.WriteProperty($"{layerPrefix}NAME", layer.Name);
				writer.WriteProperty($"{layerPrefix}ISHIDDEN", layerType.IsHidden());

				WriteLayerProperties(writer, layer, layerPrefix);
				WriteSublayers(writer, document, layer.Id, layerPrefix);
			}
		}

		/// <summary>
		/// Writes the layer type.
		/// </summary>
		/// <param name="writer">The KvlWriter.</param>
		/// <param name="layer">The layer to serialize.</param>
		/// <param name="layerPrefix">The layer prefix, used together with the property name to build the serialization property key names.</param>
		private void WriteLayerType(KvlWriter writer, ILayerData layer, string layerPrefix)
		{
			// Each flag is written only in its own branch, where the comparison is always true, so
			// the other flags are simply absent from the key set and read back as false.
			if (layer.TypeId == StandardLayerSchemaTypes.StiffenerLayerTypeId)
			{
				// Lsm doesn't have the concept of a stiffener layer type. A stiffener layer is actually a core
				// layer with the Stiffener property enabled.
				writer.WriteProperty(
					$"{layerPrefix}TYPEID",
					StandardLayerSchemaTypes.CoreLayerTypeId);

				writer.WriteProperty(
					$"{layerPrefix}ISSTIFFENER",
					layer.TypeId == StandardLayerSchemaTypes.StiffenerLayerTypeId);
			}
			else if (layer.TypeId == StandardLayerSchemaTypes.AdhesiveLayerTypeId)
			{
				// Lsm doesn't have the concept of a Adhesive layer type. A Adhesive layer is actually a Prepreg
				// layer with the Adhesive property enabled.
				writer.WriteProperty(
					$"{layerPrefix}TYPEID",
					StandardLayerSchemaTypes.PrepregLayerTypeId);

				writer.WriteProperty(
					$"{layerPrefix}ISADHESIVE",
					layer.TypeId == StandardLayerSchemaTypes.AdhesiveLayerTypeId);
			}
			else if (layer.TypeId == StandardLayerSchemaTypes.PlatingLayerTypeId)
			{
				// Lsm doesn't have the concept of a plating layer type. A plating layer is actually a Prepreg
				// layer with the plating property enabled.
				writer.WriteProperty(
					$"{layerPrefix}TYPEID",
					StandardLayerSchemaTypes.PrepregLayerTypeId);

				writer.WriteProperty(
					$"{layerPrefix}ISPLATING",
					layer.TypeId == StandardLayerSchemaTypes.PlatingLayerTypeId);
			}
			else if (layer.TypeId == StandardLayerSchemaTypes.SurfaceFinishLayerTypeId)
			{
				writer.WriteProperty(
					$"{layerPrefix}TYPEID",
					StandardLayerSchemaTypes.SurfaceFinishLayerTypeId);

				writer.WriteProperty(
					$"{layerPrefix}ISSURFACEFINISH",
					layer.TypeId == StandardLayerSchemaTypes.SurfaceFinishLayerTypeId);
			}
			else if (layer.TypeId == StandardLayerSchemaTypes.MiscLayerTypeId)
			{
				// Lsm doesn't handle misc layers. Misc layers will be handled as Prepreg layers.
				writer.WriteProperty(
					$"{layerPrefix}TYPEID",
					StandardLayerSchemaTypes.PrepregLayerTypeId);

				writer.WriteProperty(
					$"{layerPrefix}ISMISC",
					layer.TypeId == StandardLayerSchemaTypes.MiscLayerTypeId);
			}
			else
			{
				writer.WriteProperty(
					$"{layerPrefix}TYPEID",
					layer.TypeId);
			}
		}

		/// <summary>
		/// Writes the layer properties.
		/// </summary>
		/// <param name="writer">The KvlWriter.</param>
		/// <param name="layer">The layer.</param>
		/// <param name="layerPrefix">The layer prefix used together with the property name to build the serialization property key names.</param>
		private void WriteLayerProperties(KvlWriter writer, ILayerData layer, string layerPrefix)
		{
			// The type comes from the layer object, then the schema, then the unknown type, so the
			// Is* checks never see null.
			var layerType = (layer as ILayer)?.Type ?? this.LayerSchema.GetTypeMetadata(layer.TypeId) ?? this.LayerSchema.GetTypeMetadata(BaseLayerSchemaTypes.UnknownLayerTypeId);

			writer.WriteProperty($"{layerPrefix}USEDBYPRIMS", layer.HasPrimitives);

			// Electric and dielectric layers get the legacy fixed keys as well. The full property
			// set is written again below under the LSM prefix.
			if (layerType.IsElectric())
			{
				WriteLayerProperty(writer, $"{layerPrefix}COPTHICK", layer, nameof(ILayer2.Thickness));
				WriteLayerProperty(writer, $"{layerPrefix}COMPONENTPLACEMENT", layer, nameof(ILayer2.ComponentPlacement));
				WriteLayerProperty(writer, $"{layerPrefix}PULLBACKDISTANCE", layer, nameof(ILayer2.PullbackDistance));
				WriteLayerProperty(writer, $"{layerPrefix}COPPERORIENTATION", layer, nameof(ILayer2.CopperOrientation));
			}
			else if (layerType.IsIsolation() || layerType.IsSolderMask())
			{
				// Solder mask is also written as a dielectric with its own type, so
				// GetDielectricType must handle it.
				writer.WriteProperty($"{layerPrefix}DIELTYPE", this.GetDielectricType(layerType));
				WriteLayerProperty(writer, $"{layerPrefix}DIELHEIGHT", layer, nameof(ILayer2.Thickness));
				WriteLayerProperty(writer, $"{layerPrefix}DIELCONST", layer, nameof(ILayer2.DielectricConstant));
				writer.WriteProperty($"{layerPrefix}DIELMATERIAL", this.GetMaterialName(layer));
			}

			if (layerType.IsSurfaceFinish() || layerType.IsMisc() || layerType.IsPlating())
			{
				writer.WriteProperty($"{layerPrefix}ISADVANCED", true);
			}

			// Write the LSM extension and Layer type-specific properties.
			foreach (var property in layer.Properties)
			{
				// Export weight as a value that can be read by previous compilers: "0.5 Oz"
				if (property.Key == nameof(ILayer2.Weight))
				{
					var weightValue = property.Value;
					// Imperial mass becomes ounces rounded to 3 places. For example, 0.49999 oz is
					// written as 0.5 oz. Metric mass values and other types pass through
					// unchanged.
					if (property.Value is IDimValue dimValue && (dimValue.DimUnit.Dimension == Dimension.Mass) && (dimValue.DimUnit.System == UnitSystem.Imperial))
					{
						weightValue = new MassOunceValue(Math.Round(dimValue.ConvertTo(MassUnit.Ounce).Value, 3));
					}
					else if (property.Value is string && MassValue.TryParse((string)property.Value, out var massValue))
					{
						weightValue = new MassOunceValue(Math.Round(massValue.ConvertTo(MassUnit.Ounce).Value, 3));
					}

					writer.WriteProperty($"{layerPrefix}{LsmLayerPropertyPrefix}{property.Key}", weightValue);
				}
				else
				{
					writer.WriteProperty($"{layerPrefix}{LsmLayerPropertyPrefix}{property.Key}", property.Value);
				}
			}
		}

		/// <summary>
		/// Writes the layer property.
		/// </summary>
		/// <param name="writer">The KvlWriter.</param>
		/// <param name="key">The key.</param>
		/// <param name="layer">The layer.</param>
		/// <param name="propertyName">The name of the property.</param>
		private void WriteLayerProperty(KvlWriter writer, string key, ILayerData layer, string propertyName)
		{
			// A missing or null property writes no key, and the reader leaves that property unset.
			if (layer.Properties.TryGetValue(
				propertyName,
				out var property) &&
				(property != null))
			{
				// Imperial lengths are written in millimetres and metric lengths in mils. For
				// example, 1.4 mil becomes about 0.0356 mm, and 0.035 mm becomes about 1.378 mil.
				if (property is IDimValue dimValue && (dimValue.DimUnit.Dimension == Dimension.Length))
				{
					if (dimValue.DimUnit.System == UnitSystem.Imperial)
					{
						property = dimValue.ConvertTo(LengthUnit.Millimeter);
					}
					else
					{
						property = dimValue.ConvertTo(LengthUnit.Mil);
					}
				}

				writer.WriteProperty(key, property);
			}
		}

		/// <summary>
		/// Converts the given layer type to an RT_PCB dielectric type as used in the serialized
		/// documents.
		/// </summary>
		/// <param name="layerType">Type of the layer.</param>
		/// <returns>The <see cref="RT_PCB.TDielectricType"/> matching to the given layer type.</returns>
		private RT_PCB.TDielectricType GetDielectricType(ITypeMetadata layerType)
		{
			// Adhesive is grouped with prepreg and stiffener with core, which mirrors the TYPEID
			// substitution in WriteLayerType.
			if (layerType.IsIsolationPrepreg() || layerType.IsAdhesive())
			{
				return RT_PCB.TDielectricType.ePrePreg;
			}

			if (layerType.IsIsolationCore() || layerType.IsStiffener())
			{
				return RT_PCB.TDielectricType.eCore;
			}

			if (layerType.IsSolderMask())
			{
				return RT_PCB.TDielectricType.eSurfaceMaterial;
			}

			return RT_PCB.TDielectricType.eNoDielectric;
		}

		/// <summary>
		/// Gets the name of the material name associated with the layer.
		/// </summary>
		/// <param name="layer">The layer.</param>
		/// <returns>The material name, or <c>null</c>, if no material name found.</returns>
		private string GetMaterialName(ILayerData layer)
		{
			if (layer.Properties.TryGetValue(StandardCoreLayerProperties.Material, out var value) &&
				(value != null))
			{
				return value.ToString();
			}

			return null;
		}

		/// <summary>
		/// Writes the sublayers.
		/// </summary>
		/// <param name="writer">The KvlWriter.</param>
		/// <param name="document">The document.</param>
		/// <param name="layerId">The layer id.</param>
		/// <param name="layerPrefix">The layer prefix.</param>
		private void WriteSublayers(
			KvlWriter writer,
			IStackupDocumentData document,
			Guid layerId,
			string layerPrefix)
		{
			var stackup = document.Stackup;
			var defaultStack = stackup.Stacks.FirstOrDefault();
			var defaultStackLayer = defaultStack.Layers.GetOrDefault(layerId);

			foreach (var stack in stackup.Stacks)
			{
				var stackLayer = stack.Layers.GetOrDefault(layerId);
				string sublayerPrefix = layerPrefix + "_" + stack.Id.ToString("B").ToUpperInvariant();

				// Every stack gets CONTEXT, USEDBYPRIMS and NAME even when it lacks the layer, so
				// a reader can tell absent or disabled (1) from enabled (0).
				writer.WriteProperty($"{sublayerPrefix}CONTEXT", stackLayer != null && stackLayer.IsEnabled ? 0 : 1);
				writer.WriteProperty($"{sublayerPrefix}USEDBYPRIMS", stackLayer != null && stackLayer.HasPrimitives);
				writer.WriteProperty($"{sublayerPrefix}NAME", stackLayer?.Name);

				if ((stackLayer != null) && (stack != defaultStack))
				{
					string lsmSublayerPropertyPrefix = $"{sublayerPrefix}{LsmLayerPropertyPrefix}";

					// Only a type that differs from the first stack's is stored. The rest is
					// implied by the layer entry itself.
					if (stackLayer.TypeId != defaultStackLayer.TypeId)
					{
						writer.WriteProperty($"{lsmSublayerPropertyPrefix}TYPEID", stackLayer.TypeId);
					}

					foreach (var stackLayerProperty in stackLayer.Properties)
					{
						writer.WriteProperty($"{lsmSublayerPropertyPrefix}{stackLayerProperty.Key}", stackLayerProperty.Value);
					}
				}
			}
		}

		/// <summary>
		/// Writes the via spans.
		/// </summary>
		/// <param name="writer">The KvlWriter.</param>
		/// <param name="document">The document.</param>
		private void WriteViaSpans(KvlWriter writer, IStackupDocumentData document)
		{
			foreach (var stack in document.Stackup.Stacks)
			{
				for (int viaIndex = 0; viaIndex < stack.ViaSpans.Count; viaIndex++)
				{
					var viaSpan = stack.ViaSpans[viaIndex];
					// Span keys include the stack id in braced upper-case form, and the index
					// restarts at 0 for each stack. The reader builds the same string.
					string viaSpanPrefix = $"{ViaSpanPrefix}_{stack.Id.ToString("B").ToUpperInvariant()}_{viaIndex}";

					writer.WriteProperty($"{viaSpanPrefix}ID", viaSpan.Id);
					writer.WriteProperty($"{viaSpanPrefix}NAME", viaSpan.AutoName);
					writer.WriteProperty($"{viaSpanPrefix}CUSTOMNAME", viaSpan.CustomName);
					writer.WriteProperty($"{viaSpanPrefix}TYPE", viaSpan.Type);
					writer.WriteProperty($"{viaSpanPrefix}FIRSTLAYERID", viaSpan.StartLayerId);
					writer.WriteProperty($"{viaSpanPrefix}LASTLAYERID", viaSpan.StopLayerId);
					writer.WriteProperty($"{viaSpanPrefix}SYMMETRIC", viaSpan.IsSymmetric);
				}
			}
		}

		/// <summary>
		/// Writes the drill spans.
		/// </summary>
		/// <param name="writer">The KvlWriter.</param>
		/// <param name="document">The document.</param>
		private void WriteDrillSpans(KvlWriter writer, IStackupDocumentData document)
		{
			foreach (var stack in document.Stackup.Stacks)
			{
				for (int drillIndex = 0; drillIndex < stack.DrillSpans.Count; drillIndex++)
				{
					var drillSpan = stack.DrillSpans[drillIndex];
					string drillPrefix = $"{DrillSpanPrefix}_{stack.Id.ToString("B").ToUpperInvariant()}_{drillIndex}";

					writer.WriteProperty($"{drillPrefix}ID", drillSpan.Id);
					writer.WriteProperty($"{drillPrefix}NAME", drillSpan.AutoName);
					writer.WriteProperty($"{drillPrefix}CUSTOMNAME", drillSpan.CustomName);
					writer.WriteProperty($"{drillPrefix}FIRSTLAYERID", drillSpan.StartLayerId);
					writer.WriteProperty($"{drillPrefix}LASTLAYERID", drillSpan.StopLayerId);
					writer.WriteProperty($"{drillPrefix}BACKDRILL", drillSpan.Type == DrillSpanType.BackDrill);
					writer.WriteProperty($"{drillPrefix}SYMMETRIC", drillSpan.IsSymmetric);
				}
			}
		}

		/// <summary>
		/// Writes the impedance profiles.
		/// </summary>
		/// <param name="writer">The KvlWriter.</param>
		/// <param name="document">The document.</param>
		private void WriteImpedanceProfiles(KvlWriter writer, IStackupDocumentData document)
		{
			for (int profileIndex = 0; profileIndex < document.Stackup.ImpedanceProfiles.Count; profileIndex++)
			{
				var profile = document.Stackup.ImpedanceProfiles[profileIndex];
				string profilePrefix = $"{ImpedanceProfilePrefix}_{profileIndex}";

				writer.WriteProperty($"{profilePrefix}ID", profile.Id);
				writer.WriteProperty($"{profilePrefix}NAME", profile.AutoName);
				writer.WriteProperty($"{profilePrefix}DESCRIPTION", profile.CustomName);
				writer.WriteProperty($"{profilePrefix}TYPE", profile.Type);
				writer.WriteProperty($"{profilePrefix}IMPEDANCE", profile.Impedance);
				writer.WriteProperty($"{profilePrefix}TOLERANCE", profile.Tolerance);
			}
		}

		/// <summary>
		/// Writes the transmission lines.
		/// </summary>
		/// <param name="writer">The KvlWriter.</param>
		/// <param name="document">The document.</param>
		private void WriteTransmissionLines(KvlWriter writer, IStackupDocumentData document)
		{
			int transmissionLineIndex = 0;

			// Disabled lines are skipped, and lines on disabled layers are skipped as well. The
			// index counts only written lines, so the keys stay contiguous, because the reader
			// stops at the first gap.
			foreach (var transmissionLine in document.Stackup.TransmissionLines
				.Where(line => line.IsEnabled))
			{
				// GetByKey is used, so the stack and layer referenced by the line must exist.
				var layer = document.Stackup.Stacks.GetByKey(transmissionLine.Id.StackId).Layers
					.GetByKey(transmissionLine.Id.LayerId);

				if (!layer.IsEnabled)
				{
					continue;
				}

				string transmissionLinePrefix = $"{TraceImpedancePrefix}_{transmissionLineIndex}";

				writer.WriteProperty($"{transmissionLinePrefix}LAYERID", transmissionLine.Id.LayerId);
				writer.WriteProperty($"{transmissionLinePrefix}SUBSTACKID", transmissionLine.Id.StackId);
				writer.WriteProperty($"{transmissionLinePrefix}PROFILEID", transmissionLine.Id.ProfileId);
				writer.WriteProperty($"{transmissionLinePrefix}DIFFERENTIAL", transmissionLine.IsDifferential);
				writer.WriteProperty($"{transmissionLinePrefix}TOPREFID", transmissionLine.TopRefLayerId);
				writer.WriteProperty($"{transmissionLinePrefix}BOTREFID", transmissionLine.BottomRefLayerId);
				writer.WriteProperty($"{transmissionLinePrefix}WIDTH", transmissionLine.TraceWidth);
				writer.WriteProperty($"{transmissionLinePrefix}GAP", transmissionLine.TraceGap);
				writer.WriteProperty($"{transmissionLinePrefix}ETCH", transmissionLine.EtchFactor);
				writer.WriteProperty($"{transmissionLinePrefix}CALCMODE", transmissionLine.CalcMode);
				writer.WriteProperty($"{transmissionLinePrefix}IMPEDANCEERROR", transmissionLine.ImpedanceError);
				writer.WriteProperty($"{transmissionLinePrefix}TLTYPENAME", transmissionLine.TLTypeName);
				writer.WriteProperty($"{transmissionLinePrefix}HASPLATING", transmissionLine.HasPlating);
				writer.WriteProperty($"{transmissionLinePrefix}USESOLDERMASK", transmissionLine.UseSolderMask);
				writer.WriteProperty($"{transmissionLinePrefix}COATEDHEIGHT1", transmissionLine.CoatedHeight1);
				writer.WriteProperty($"{transmissionLinePrefix}COATEDHEIGHT2", transmissionLine.CoatedHeight2);
				writer.WriteProperty($"{transmissionLinePrefix}CLEARANCETOPLANE", transmissionLine.ClearanceToPlane);

				var ep = transmissionLine.ElectricParameters;

				if (ep != null)
				{
					string electricParamsPrefix = transmissionLinePrefix + $"_{ElectricParamsPrefix}_";

					// Only present values are written. Zdif is written but not read back by
					// ReadTLElectricParameters.
					if (ep.Z.HasValue) writer.WriteProperty($"{electricParamsPrefix}Z", ep.Z);
					if (ep.Zdif.HasValue) writer.WriteProperty($"{electricParamsPrefix}Zdif", ep.Zdif);
					if (ep.Zo.HasValue) writer.WriteProperty($"{electricParamsPrefix}Zo", ep.Zo);
					if (ep.Ze.HasValue) writer.WriteProperty($"{electricParamsPrefix}Ze", ep.Ze);
					if (ep.TP.HasValue) writer.WriteProperty($"{electricParamsPrefix}TP", ep.TP);
					if (ep.L.HasValue) writer.WriteProperty($"{electricParamsPrefix}L", ep.L);
					if (ep.C.HasValue) writer.WriteProperty($"{electricParamsPrefix}C", ep.C);
				}

				transmissionLineIndex++;
			}
		}

		/// <summary>
		/// Creates the layer data identifier map.
		/// </summary>
		/// <param name="stackup">The stackup.</param>
		/// <param name="defaultStack">The default stack.</param>
		/// <returns>The dictionary from layer guid to data id.</returns>
		private Dictionary<Guid, int> CreateLayerDataIdMap(IStackupData stackup, ILayerStackData defaultStack)
		{
			Dictionary<Guid, int> map = new Dictionary<Guid, int>();

			// Stacks are visited in order and the first mapping of a layer id wins, since later
			// stacks skip ids already present. A layer disabled in one stack can therefore still
			// get its code from a later stack where it is enabled.
			foreach (var stack in stackup.Stacks)
			{
				this.FillLayerDataIdMap(stack, map);
			}

			var defaultLayerList = defaultStack.Layers
				.Select(l =>
				{
					var layerType = (l as ILayer)?.Type ?? this.LayerSchema.GetTypeMetadata(l.TypeId) ?? this.LayerSchema.GetTypeMetadata(BaseLayerSchemaTypes.UnknownLayerTypeId);
					return new { Id = l.Id, Type = layerType };
				})
				.ToList();

			// Layers of the first stack that are disabled in every stack get the NoLayer code.
			foreach (var noLayer in defaultLayerList
				.Where(x => !map.ContainsKey(x.Id))
				.ToList())
			{
				map.Add(noLayer.Id, PCB.V7_Layer.NoLayer().ToInteger_ForSave());
			}

			return map;
		}

		/// <summary>
		/// Fills the layer data identifier map for a stack.
		/// </summary>
		/// <param name="stackData">The stack data.</param>
		/// <param name="map">The dictionary from layer guid to data id.</param>
		private void FillLayerDataIdMap(ILayerStackData stackData, Dictionary<Guid, int> map)
		{
			if (stackData == null)
			{
				// Nothing to do.
				return;
			}

			// Only enabled layers are numbered, so positions (top, bottom, Nth signal) count
			// enabled layers of this stack only.
			var layerList = stackData.Layers
				.Where(layer => layer.IsEnabled)
				.Select(l =>
				{
					var layerType = (l as ILayer)?.Type ?? this.LayerSchema.GetTypeMetadata(l.TypeId) ?? this.LayerSchema.GetTypeMetadata(BaseLayerSchemaTypes.UnknownLayerTypeId);
					return new { Id = l.Id, Type = layerType };
				}).ToList();

			// The first overlay found is top and every later one is bottom. The same rule applies
			// to paste and solder mask, so a third overlay would share the bottom code.
			layerList.Where(x => x.Type.IsOverlay())
				.ForEach((x, i) =>
				{
					if (!map.ContainsKey(x.Id))
					{
						map.Add(
							x.Id,
							i == 0
							? PCB.V7_Layer.TopOverlay().ToInteger_ForSave()
							: PCB.V7_Layer.BottomOverlay().ToInteger_ForSave());
					}
				});

			layerList.Where(x => x.Type.IsPasteMask())
				.ForEach((x, i) =>
				{
					if (!map.ContainsKey(x.Id))
					{
						map.Add(
							x.Id,
							i == 0
							? PCB.V7_Layer.TopPaste().ToInteger_ForSave()
							: PCB.V7_Layer.BottomPaste().ToInteger_ForSave());
					}
				});

			layerList.Where(x => x.Type.IsSolderMask())
				.ForEach((x, i) =>
				{
					if (!map.ContainsKey(x.Id))
					{
						map.Add(
							x.Id,
							i == 0
							? PCB.V7_Layer.TopSolder().ToInteger_ForSave()
							: PCB.V7_Layer.BottomSolder().ToInteger_ForSave());
					}
				});

			// Example with 4 enabled signal layers: index 0 becomes top, 3 becomes bottom, and 1
			// and 2 become SignalLayer(2) and SignalLayer(3). With a single signal layer, index 0
			// is top, because the top test comes first.
			int signalLayerCount = layerList.Where(x => x.Type.IsElectricSignals()).Count();

			layerList.Where(x => x.Type.IsElectricSignals())
				.ForEach((x, i) =>
				{
					if (!map.ContainsKey(x.Id))
					{
						map.Add(
							x.Id,
							i == 0 ?
								PCB.V7_Layer.TopLayer().ToInteger_ForSave() :
								i == signalLayerCount - 1 ?
									PCB.V7_Layer.BottomLayer().ToInteger_ForSave() :
									PCB.V7_Layer.SignalLayer((ulong)i + 1).ToInteger_ForSave());
					}
				});

			layerList.Where(x => x.Type.IsElectricPlane())
				.ForEach((x, i) =>
				{
					if (!map.ContainsKey(x.Id))
					{
						map.Add(
							x.Id,
							PCB.V7_Layer.InternalPlaneLayer((ulong)i + 1).ToInteger_ForSave());
					}
				});

			// Dielectric numbers start at 1 and follow the order of the enabled isolation layers
			// in this stack.
			layerList.Where(x => x.Type.IsIsolation())
				.ForEach((x, i) =>
				{
					if (!map.ContainsKey(x.Id))
					{
						map.Add(x.Id, GetDielectricV7Layer(i + 1).ToInteger_ForSave());
					}
				});

			layerList.Where(x => x.Type.IsMechanical())
				.ForEach((x, i) =>
				{
					if (!map.ContainsKey(x.Id))
					{
						map.Add(
							x.Id,
							PCB.V7_Layer.MechanicalLayer((ulong)i + 1).ToInteger_ForSave());
					}
				});
		}

		/// <summary>
		/// Gets the V7 layer for dielectric numbers. Dielectric layers need to have their N set.
		/// </summary>
		/// <param name="number">The dielectric number starting with 1.</param>
		/// <returns>The dielectric layer.</returns>
		private PCB.V7_Layer GetDielectricV7Layer(int number)
		{
			// The flags value is fixed and N carries the dielectric number, which
			// GetLayeTypeIdFromDataIdForSave relies on to recognise a dielectric.
			return new PCB.V7_Layer
			{
				Flags = 0x201,
				N = (ushort)number,
			};
		}

		/// <summary>
		/// Deserializes the specified KVL document.
		/// </summary>
		/// <param name="reader">The KvlReader containing the document.</param>
		/// <returns>The deserialized data.</returns>
		protected override StackupDocumentData DeserializeImpl(KvlReader reader)
		{
			var document = new StackupDocumentData
			{
				Stackup = new StackupData()
			};

			this.ReadDocumentProperties(reader, document);
			this.ReadUserPropertiesMetadata(reader, document);
			this.ReadFeatureSet(reader, document);

			if (!this.ReadMasterStackProperties(reader, document))
			{
				throw new Exception("Invalid stackup document");
			}

			this.ReadStacks(reader, document);
			this.ReadLayers(reader, document);
			this.ReadSublayers(reader, document);
			this.ReadViaSpans(reader, document);
			this.ReadDrillSpans(reader, document);
			this.ReadImpedanceProfiles(reader, document);
			this.ReadTransmissionLines(reader, document);

			return document;
		}

		/// <summary>
		/// Reads the document properties.
		/// </summary>
		/// <param name="reader">The KvlReader.</param>
		/// <param name="document">The document.</param>
		private bool ReadDocumentProperties(
			KvlReader reader,
			StackupDocumentData document)
		{
			reader.ReadProperty($"{DocumentPrefix}ID", (Guid v) => document.DocumentId = v);
			reader.ReadProperty($"{DocumentPrefix}REVISIONID", (Guid v) => document.RevisionId = v);
			reader.ReadProperty($"{DocumentPrefix}REVISIONDATE", (DateTime v) => document.RevisionDate = v);
			reader.ReadProperty($"{DocumentPrefix}VAULTID", (string v) => document.VaultGuid = v);
			reader.ReadProperty($"{DocumentPrefix}VAULTITEMID", (string v) => document.VaultItemGuid = v);
			reader.ReadProperty($"{DocumentPrefix}VAULTREVID", (string v) => document.VaultRevisionGuid = v);
			// True only when STACKUPDOCUMENTID gave a non-empty id. The caller discards this
			// result.
			return document.DocumentId != Guid.Empty;
		}

		/// <summary>
		/// Reads the user properties metadata from the KVL document.
		/// </summary>
		/// <param name="reader">The KvlReader.</param>
		/// <param name="document">The document.</param>
		private void ReadUserPropertiesMetadata(
			KvlReader reader,
			StackupDocumentData document)
		{
			for (int index = 0; index < Int32.MaxValue; index++)
			{
				string propertyPrefix = $"{UserPropertyPrefix}_{index}";

				Guid typeExtensionId = reader.GetProperty(
					$"{propertyPrefix}TYPEEXTENSIONID",
					Guid.Empty);

				Guid extendedTypeId = reader.GetProperty(
					$"{propertyPrefix}EXTENDEDTYPEID",
					Guid.Empty);

				string propertyName = reader.GetProperty<string>(
					$"{propertyPrefix}PROPERTYNAME",
					null);

				string displayName = reader.GetProperty<string>(
					$"{propertyPrefix}DISPLAYNAME",
					null);

				int defaultOrdering = reader.GetProperty(
					$"{propertyPrefix}DEFAULTORDERING",
					int.MaxValue);

				// Reading stops at the first index missing an extension id, a type id or a
				// property name.
				if (typeExtensionId == Guid.Empty ||
					extendedTypeId == Guid.Empty ||
					string.IsNullOrEmpty(propertyName))
				{
					break;
				}

				var extensionMetadata = (document.LayerTypeExtensions.GetOrDefault(typeExtensionId) as TypeExtensionMetadataView)?.Metadata;

				if (extensionMetadata == null)
				{
					extensionMetadata = new TypeExtensionMetadata(typeExtensionId)
					{
						ExtendedTypeId = extendedTypeId
					};

					document.LayerTypeExtensions.Add(new TypeExtensionMetadataView(extensionMetadata));
				}

				// Loaded user properties are always typed as optional strings, because the file
				// carries no type.
				PropertyMetadata propertyMetadata = new PropertyMetadata(
						new PropertyId(extendedTypeId, typeExtensionId, propertyName))
				{
					DisplayName = (LString)displayName,
					PropertyType = typeof(string),
					IsOptional = true,
					DefaultOrdering = defaultOrdering
				};

				// Property metadata is keyed by its id, so a repeated entry replaces the earlier
				// one.
				extensionMetadata.Properties.AddOrReplace(propertyMetadata);
			}
		}

		/// <summary>
		/// Reads the master stack properties from the KVL document.
		/// </summary>
		/// <param name="reader">The KvlReader.</param>
		/// <param name="document">The document.</param>
		/// <returns><c>true</c>, if the document is not empty, otherwise <c>false</c>.</returns>
		private bool ReadMasterStackProperties(
			KvlReader reader,
			StackupDocumentData document)
		{
			// The document id from STACKUPDOCUMENTID takes precedence, and the master stack id is
			// only a fallback.
			if (document.DocumentId.Equals(Guid.Empty))
			{
				reader.ReadProperty(
					$"{MasterStackPrefix}ID",
					(Guid v) => document.DocumentId = v);
			}

			// A missing TYPE defaults to Irregular.
			reader.ReadProperty(
					$"{MasterStackPrefix}TYPE",
					(StackupType v) => document.Stackup.Type = v,
					StackupType.Irregular);

			reader.ReadProperty(
				$"{MasterStackPrefix}SYMMETRIC",
				(bool v) => document.Stackup.IsSymmetric = v);

			reader.ReadProperty(
				$"{MasterStackPrefix}ROUGHNESSTYPE",
				(RoughnessModelType v) => document.Stackup.RoughnessModelType = v);

			reader.ReadProperty(
				$"{MasterStackPrefix}ROUGHNESSFACTORSR",
				(LengthValue v) => document.Stackup.RoughnessFactorModelSR = v);

			reader.ReadProperty(
				$"{MasterStackPrefix}ROUGHNESSFACTORRF",
				(RelativePercentValue v) => document.Stackup.RoughnessFactorModelRF = v);

			reader.ReadProperty(
				$"{MasterStackPrefix}COPPERRESISTANCE",
				(ElectricResistanceValue v) => document.Stackup.CopperResistance = v);

			reader.ReadProperty(
				$"{MasterStackPrefix}VIAPLATINGTHICKNESS",
				(LengthValue v) => document.Stackup.ViaPlatingThickness = v);

			reader.ReadProperty(
				$"{MasterStackPrefix}AMBIENTTEMPERATURE",
				(TemperatureValue v) => document.Stackup.AmbientTemperature = v);

			reader.ReadProperty(
				$"{MasterStackPrefix}TEMPERATURERISE",
				(TemperatureValue v) => document.Stackup.TemperatureRise = v);

			// The result is true whenever the master stack ID key exists, even if its value is
			// empty. This is the same check CanDeserializeImpl uses.
			return reader.Properties.ContainsKey($"{MasterStackPrefix}ID");
		}

		/// <summary>
		/// Reads the document feature set from the KVL document.
		/// </summary>
		/// <param name="reader">The KvlReader.</param>
		/// <param name="document">The document.</param>
		private void ReadFeatureSet(
			KvlReader reader,
			StackupDocumentData document)
		{
			for (int featureIndex = 0; featureIndex < Int32.MaxValue; featureIndex++)
			{
				string featurePrefix = $"{FeaturePrefix}_{featureIndex}";

				Guid featureId = reader.GetProperty(
					$"{featurePrefix}ID",
					Guid.Empty);

				if (featureId.Equals(Guid.Empty))
				{
					// No more indexes, done.
					break;
				}

				string featureName = reader.GetProperty<string>(
					$"{featurePrefix}NAME",
					null);

				// Features the application knows reuse their existing descriptor instance.
				var knownFeature = FeatureDescriptors.AllDescriptors
					.Where(fd => fd.Id == featureId)
					.FirstOrDefault();

				// An unknown feature id is kept as a new descriptor that uses the stored name.
				if (knownFeature == null)
				{
					knownFeature = new FeatureDescriptor(
						featureId,
						featureName,
						false,
						true,
						0,
						Array.Empty<FeatureComponentReference>());
				}

				document.FeatureSet.Add(knownFeature);
			}
		}

		/// <summary>
		/// Reads the layers of all stacks from the KVL document.
		/// </summary>
		/// <param name="reader">The KvlReader.</param>
		/// <param name="document">The document.</param>
		private void ReadStacks(
			KvlReader reader,
			StackupDocumentData document)
		{
			// Each indexed section is read until the first index whose ID is missing or empty. The
			// writer numbers from 0 without gaps.
			for (int stackIndex = 0; stackIndex < Int32.MaxValue; stackIndex++)
			{
				string stackPrefix = $"{StackPrefix}_{stackIndex}";

				LayerStackData stack = new LayerStackData();

				reader.ReadProperty(
					$"{stackPrefix}ID",
					(Guid v) => stack.Id = v,
					Guid.Empty);

				if (stack.Id.Equals(Guid.Empty))
				{
					break;
				}

				reader.ReadProperty(
					$"{stackPrefix}NAME",
					(string v) => stack.Name = v);

				reader.ReadProperty(
					$"{stackPrefix}SYMMETRIC",
					(bool v) => stack.IsSymmetric = v);

				reader.ReadProperty(
					$"{stackPrefix}ISFLEX",
					(bool v) => stack.IsFlex = v);

				reader.ReadProperty(
					$"{stackPrefix}SERVICE",
					(bool v) => stack.IsManaged = v);

				reader.ReadProperty(
					$"{stackPrefix}TYPE",
					(LayerStackType v) => stack.Type = v);

				document.Stackup.Stacks.Add(stack);
			}

			// Later steps read the first stack, so a document with no stacks gets an empty board
			// stack with a new id.
			if (document.Stackup.Stacks.Count == 0)
			{
				// At least one stack is required.
				var board = new LayerStackData
				{
					Id = Guid.NewGuid(),
					Name = "Board Layer Stack",
					IsSymmetric = document.Stackup.IsSymmetric,
					IsFlex = false,
					IsManaged = false,
					Type = LayerStackType.BoardLayerStack
				};

				document.Stackup.Stacks.Add(board);
			}

			// The master stack's library compliance is the first (board) stack's.
			reader.ReadProperty(
				$"{MasterStackPrefix}LIBRARYCOMPLIED",
				(bool v) => document.Stackup.Stacks[0].LibraryCompliance = v);
		}

		/// <summary>
		/// Reads the layers of the KVL document.
		/// </summary>
		/// <param name="reader">The KvlReader.</param>
		/// <param name="document">The document.</param>
		private void ReadLayers(
			KvlReader reader,
			StackupDocumentData document)
		{
			var stackup = document.Stackup;
			var defaultStack = stackup.Stacks.FirstOrDefault();

			if (defaultStack == null)
			{
				// No stacks, nothing to do.
				return;
			}

			for (int layerIndex = 0; layerIndex < Int32.MaxValue; layerIndex++)
			{
				string layerPrefix = $"{LayerPrefix}_{layerIndex}";
				LayerData layer = new LayerData();

				reader.ReadProperty(
					$"{layerPrefix}ID",
					(Guid v) => layer.Id = v,
					Guid.Empty);

				if (layer.Id == Guid.Empty)
				{
					break;
				}

				this.ReadLayerTypes(reader, layer, layerPrefix);

				reader.ReadProperty(
					$"{layerPrefix}NAME",
					(string v) => layer.Name = v);

				// Fallback order for a missing type: the numeric LAYERID decoded as a legacy
				// layer, then the legacy TYPE name, otherwise Guid.Empty stays.
				if (layer.TypeId.Equals(Guid.Empty))
				{
					int layerDataId = reader.GetProperty(
						$"{layerPrefix}LAYERID",
						0);

					// LAYERID 0 means "not present" because 0 is the GetProperty default, so a
					// stored value of 0 is never decoded.
					if (layerDataId != 0)
					{
						layer.TypeId = this.GetLayeTypeIdFromDataIdForSave(layerDataId);
					}

					if (layer.TypeId.Equals(Guid.Empty))
					{
						string layerTypeName = reader.GetProperty<string>($"{layerPrefix}TYPE");
						if (!string.IsNullOrEmpty(layerTypeName))
						{
							// Load previous layer type by alias
							layer.TypeId = this.GetLayeTypeIdFromTypeName(layerTypeName);
						}
					}
				}

				// The LSM-prefixed loop runs after the typed reads, so a "$LSM$Thickness" or
				// similar key in the file overwrites the value taken from COPTHICK or DIELHEIGHT.
				ReadLayerProperties(reader, layer, $"{LayerPrefix}_{layerIndex}");
				defaultStack.Layers.Add(layer);
			}
		}

		/// <summary>
		/// Reads the layer type properties from the KVL document.
		/// </summary>
		/// <param name="reader">The KvlReader.</param>
		/// <param name="layer">The layer to read from the document.</param>
		/// <param name="layerPrefix">The layer prefix used together with the property name to build the serialization property key names.</param>
		private void ReadLayerTypes(KvlReader reader, LayerData layer, string layerPrefix)
		{
			bool isStiffener = false;
			bool isAdhesive = false;
			bool isPlating = false;
			bool isMisc = false;

			reader.ReadProperty($"{layerPrefix}ISSTIFFENER", (bool v) => isStiffener = v);
			reader.ReadProperty($"{layerPrefix}ISADHESIVE", (bool v) => isAdhesive = v);
			reader.ReadProperty($"{layerPrefix}ISPLATING", (bool v) => isPlating = v);
			// This key is read in lower case while the writer emits ISMISC. Misc layers are
			// written with the prepreg TYPEID, so unless the reader matches keys without regard to
			// case, they come back through the TYPEID branch.
			reader.ReadProperty($"{layerPrefix}isMisc", (bool v) => isMisc = v);

			// The flags take precedence over TYPEID in this fixed order. The writer maps stiffener
			// to core and adhesive, plating and misc to prepreg, so the flag is the only thing
			// that recovers the original type.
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
			else
			{
				reader.ReadProperty(
					$"{layerPrefix}TYPEID",
					(Guid v) => layer.TypeId = v,
					Guid.Empty);
			}
		}

		/// <summary>
		/// Reads the layer properties from the KVL document.
		/// </summary>
		/// <param name="reader">The KvlReader.</param>
		/// <param name="layer">The layer to read into.</param>
		/// <param name="layerPrefix">The layer prefix.</param>
		private void ReadLayerProperties(KvlReader reader, LayerData layer, string layerPrefix)
		{
			var layerType = this.LayerSchema.GetTypeMetadata(layer.TypeId) ?? this.LayerSchema.GetTypeMetadata(BaseLayerSchemaTypes.UnknownLayerTypeId);

			// Get properties depending on the layer type.
			if (layerType.IsOfType(StandardLayerSchemaTypes.FoilLayerTypeId))
			{
				reader.ReadProperty(
					$"{layerPrefix}COPTHICK",
					(DimValue v) => layer.Properties["Thickness"] = v);

				reader.ReadProperty(
					$"{layerPrefix}COMPONENTPLACEMENT",
					(ComponentPlacement v) => layer.Properties["ComponentPlacement"] = v);

				reader.ReadProperty(
					$"{layerPrefix}PULLBACKDISTANCE",
					(DimValue v) => layer.Properties["PullbackDistance"] = v);

				reader.ReadProperty(
					$"{layerPrefix}COPPERORIENTATION",
					(CopperOrientation v) => layer.Properties["CopperOrientation"] = v);
			}
			else if (layerType.IsOfType(BaseLayerSchemaTypes.DielectricLayerTypeId))
			{
				// Not removable for backward compatibility reasons.
				var dielectricType = reader.GetProperty(
					$"{layerPrefix}DIELTYPE",
					RT_PCB.TDielectricType.eNoDielectric);

				// Check data for missing or invalid layer types
				Guid? newLayerTypeIdForLoadedDielectricType = this.GetLayerTypeIdFromDielectricType(dielectricType);
				if (newLayerTypeIdForLoadedDielectricType.HasValue)
				{
					if (layer.TypeId.Equals(Guid.Empty) ||
						!this.LayerSchema.IsTypeOfType(layer.TypeId, newLayerTypeIdForLoadedDielectricType.Value))
					{
						layer.TypeId = newLayerTypeIdForLoadedDielectricType.Value;
					}
				}

				reader.ReadProperty(
					$"{layerPrefix}DIELHEIGHT",
					(DimValue v) => layer.Properties["Thickness"] = v);

				reader.ReadProperty(
					$"{layerPrefix}DIELCONST",
					(DimValue v) => layer.Properties["DielectricConstant"] = v);

				reader.ReadProperty(
					$"{layerPrefix}DIELMATERIAL",
					(string v) => layer.Properties["Material"] = v);
			}

			// Get any LSM specific properties that may exist. These can not be handled generically because version 2.3
			// added the LSM prefix for its properties.
			var lsmLayerPropertyPrefx = layerPrefix + LsmLayerPropertyPrefix;

			foreach (var key in reader.Properties.Keys.Where(x => x.StartsWith(lsmLayerPropertyPrefx)))
			{
				var value = key.Substring(lsmLayerPropertyPrefx.Length);
				// A property the layer type declares is read as its declared type; any other stays text.
				layer.Properties[value] = layerType.DefaultProperties.TryGetByKey(value, out var property)
					? reader.ConvertFromString(reader.Properties[key], property.PropertyType) : reader.Properties[key];
			}
		}

		/// <summary>
		/// Reads the sublayers of the KVL document.
		/// </summary>
		/// <param name="reader">The KvlReader.</param>
		/// <param name="document">The document.</param>
		private void ReadSublayers(
			KvlReader reader,
			StackupDocumentData document)
		{
			var stackup = document.Stackup;
			var defaultStack = stackup.Stacks.FirstOrDefault();

			foreach (var stack in document.Stackup.Stacks)
			{
				// Sublayers are keyed by the layer's index in the first stack plus the stack id,
				// so ReadLayers must have filled the first stack before this runs. Every stack
				// ends up holding an entry for every layer of the first stack, adding a
				// placeholder with the same id and type where one is absent.
				for (int layerIndex = 0; layerIndex < defaultStack.Layers.Count; layerIndex++)
				{
					string layerPrefix = $"{LayerPrefix}_{layerIndex}";
					var defaultLayer = defaultStack.Layers[layerIndex];

					var layer = stack.Layers.GetOrDefault(defaultLayer.Id);

					if (layer == null)
					{
						layer = new LayerData()
						{
							Id = defaultLayer.Id,
							TypeId = defaultLayer.TypeId
						};

						// The placeholder gets its properties only from the sublayer's
						// LSM-prefixed keys, since the writer emits those only for stacks other
						// than the first.
						stack.Layers.Add(layer);
					}

					string sublayerPrefix = layerPrefix + "_" + stack.Id.ToString("B").ToUpperInvariant();

					int context = reader.GetProperty(
						$"{sublayerPrefix}CONTEXT",
						0);

					// A missing CONTEXT key reads as 0, so a layer with no sublayer entry is
					// enabled. This matches the writer, which emits 0 for enabled and 1 for
					// disabled or absent.
					layer.IsEnabled = context == 0;

					ReadSublayerProperties(reader, layer, sublayerPrefix);
				}
			}
		}

		/// <summary>
		/// Reads the sublayer properties from the KVL document.
		/// </summary>
		/// <param name="reader">The KvlReader.</param>
		/// <param name="layer">The layer to read into.</param>
		/// <param name="sublayerPrefix">The sublayer prefix.</param>
		private void ReadSublayerProperties(KvlReader reader, LayerData layer, string sublayerPrefix)
		{
			// Get any LSM specific properties that may exist. These can not be handled generically because version 2.3
			// added the LSM prefix for its properties.
			var lsmSublayerPropertyPrefix = sublayerPrefix + LsmLayerPropertyPrefix;

			foreach (var key in reader.Properties.Keys.Where(x => x.StartsWith(lsmSublayerPropertyPrefix)))
			{
				var value = key.Substring(lsmSublayerPropertyPrefix.Length);
				layer.Properties[value] = reader.Properties[key];
			}
		}

		/// <summary>
		/// Reads the via spans of the KVL document.
		/// </summary>
		/// <param name="reader">The KvlReader.</param>
		/// <param name="document">The document.</param>
		private void ReadViaSpans(
			KvlReader reader,
			StackupDocumentData document)
		{
			foreach (var stack in document.Stackup.Stacks)
			{
				for (int viaIndex = 0; viaIndex < Int32.MaxValue; viaIndex++)
				{
					string viaSpanPrefix = $"{ViaSpanPrefix}_{stack.Id.ToString("B").ToUpperInvariant()}_{viaIndex}";

					ViaSpanData viaSpan = new ViaSpanData();

					reader.ReadProperty(
						$"{viaSpanPrefix}ID",
						(Guid v) => viaSpan.Id = v,
						Guid.Empty);

					if (viaSpan.Id.Equals(Guid.Empty))
					{
						break;
					}

					reader.ReadProperty(
						$"{viaSpanPrefix}NAME",
						(string v) => viaSpan.AutoName = v);

					reader.ReadProperty(
						$"{viaSpanPrefix}CUSTOMNAME",
						(string v) => viaSpan.CustomName = v);

					reader.ReadProperty(
						$"{viaSpanPrefix}FIRSTLAYERID",
						(Guid v) => viaSpan.StartLayerId = v);

					reader.ReadProperty(
						$"{viaSpanPrefix}LASTLAYERID",
						(Guid v) => viaSpan.StopLayerId = v);

					reader.ReadProperty(
						$"{viaSpanPrefix}SYMMETRIC",
						(bool v) => viaSpan.IsSymmetric = v,
						false);

					// A missing TYPE is derived from the span's position among the foil layers of
					// this stack. Layers must already be read before this runs.
					reader.ReadProperty(
						$"{viaSpanPrefix}TYPE",
						(ViaSpanType v) => viaSpan.Type = v,
						this.GetViaTypeByLayers(stack, viaSpan.StartLayerId, viaSpan.StopLayerId));

					stack.ViaSpans.Add(viaSpan);
				}
			}
		}

		/// <summary>
		/// Reads the drill spans of the KVL document.
		/// </summary>
		/// <param name="reader">The KvlReader.</param>
		/// <param name="document">The document.</param>
		private void ReadDrillSpans(
			KvlReader reader,
			StackupDocumentData document)
		{
			foreach (var stack in document.Stackup.Stacks)
			{
				for (int drillIndex = 0; drillIndex < Int32.MaxValue; drillIndex++)
				{
					string drillSpanPrefix = $"{DrillSpanPrefix}_{stack.Id.ToString("B").ToUpperInvariant()}_{drillIndex}";

					DrillSpanData drillSpan = new DrillSpanData();

					reader.ReadProperty(
						$"{drillSpanPrefix}ID",
						(Guid v) => drillSpan.Id = v,
						Guid.Empty);

					if (drillSpan.Id.Equals(Guid.Empty))
					{
						break;
					}

					reader.ReadProperty(
						$"{drillSpanPrefix}NAME",
						(string v) => drillSpan.AutoName = v);

					reader.ReadProperty(
						$"{drillSpanPrefix}CUSTOMNAME",
						(string v) => drillSpan.CustomName = v);

					reader.ReadProperty(
						$"{drillSpanPrefix}FIRSTLAYERID",
						(Guid v) => drillSpan.StartLayerId = v);

					reader.ReadProperty(
						$"{drillSpanPrefix}LASTLAYERID",
						(Guid v) => drillSpan.StopLayerId = v);

					// A missing BACKDRILL key defaults to back-drill, not to the default type.
					reader.ReadProperty(
						$"{drillSpanPrefix}BACKDRILL",
						(bool v) => drillSpan.Type = v ? DrillSpanType.BackDrill : DrillSpanType.Unspecified,
						true);

					reader.ReadProperty(
						$"{drillSpanPrefix}SYMMETRIC",
						(bool v) => drillSpan.IsSymmetric = v,
						false);

					stack.DrillSpans.Add(drillSpan);
				}
			}
		}

		/// <summary>
		/// Gets the type of the via based on the layers of the stack.
		/// </summary>
		/// <param name="stack">The stack.</param>
		/// <param name="firstLayerId">The first layer identifier.</param>
		/// <param name="lastLayerId">The last layer identifier.</param>
		/// <returns>
		/// The via span type for the given stack and layers.
		/// </returns>
		private ViaSpanType GetViaTypeByLayers(LayerStackData stack, Guid? firstLayerId, Guid? lastLayerId)
		{
			var signalLayerList = stack.Layers
				.Select(l =>
				{
					var layerType = this.LayerSchema.GetTypeMetadata(l.TypeId) ?? this.LayerSchema.GetTypeMetadata(BaseLayerSchemaTypes.UnknownLayerTypeId);
					return new { Id = l.Id, Type = layerType };
				})
				.Where(x => x.Type.IsOfType(StandardLayerSchemaTypes.FoilLayerTypeId))
				.Select(x => x.Id)
				.ToList();

			// An id that cannot be found is clamped to the outer foil layer. For example, with 6
			// foil layers, a missing start and an end at index 3 give a blind span of 0..3.
			int start = signalLayerList.FirstIndexWhere(x => x == firstLayerId);

			if (start < 0)
			{
				start = 0;
			}

			int end = signalLayerList.LastIndexWhere(x => x == lastLayerId);

			if (end < 0)
			{
				end = signalLayerList.Count - 1;
			}

			// Example with 6 foil layers: a span of 0..5 is a through-hole, 0..3 or 2..5 is blind,
			// and 1..4 is buried.
			if (start == 0 && end == signalLayerList.Count - 1)
			{
				// Through hole via.
				return ViaSpanType.ThruVia;
			}

			if (start == 0 || end == signalLayerList.Count - 1)
			{
				// Blind via.
				return ViaSpanType.BlindVia;
			}

			// Buried via, start and end are both internal.
			return ViaSpanType.BuriedVia;
		}

		/// <summary>
		/// Reads the impedance profiles of the KVL document.
		/// </summary>
		/// <param name="reader">The KvlReader.</param>
		/// <param name="document">The document.</param>
		private void ReadImpedanceProfiles(
			KvlReader reader,
			StackupDocumentData document)
		{
			for (int profileIndex = 0; profileIndex < Int32.MaxValue; profileIndex++)
			{
				string profilePrefix = $"{ImpedanceProfilePrefix}_{profileIndex}";

				ImpedanceProfileData impedanceProfile = new ImpedanceProfileData();

				reader.ReadProperty(
					$"{profilePrefix}ID",
					(Guid v) => impedanceProfile.Id = v,
					Guid.Empty);

				if (impedanceProfile.Id.Equals(Guid.Empty))
				{
					break;
				}

				reader.ReadProperty(
					$"{profilePrefix}NAME",
					(string v) => impedanceProfile.AutoName = v);

				reader.ReadProperty(
					$"{profilePrefix}DESCRIPTION",
					(string v) => impedanceProfile.CustomName = v);

				reader.ReadProperty(
					$"{profilePrefix}TYPE",
					(ImpedanceProfileType v) => impedanceProfile.Type = v);

				reader.ReadProperty(
					$"{profilePrefix}IMPEDANCE",
					(ElectricResistanceValue v) => impedanceProfile.Impedance = v);

				reader.ReadProperty(
					$"{profilePrefix}TOLERANCE",
					(RelativePercentValue v) => impedanceProfile.Tolerance = v);

				document.Stackup.ImpedanceProfiles.Add(impedanceProfile);
			}
		}

		/// <summary>
		/// Reads the transmission lines of the KVL document.
		/// </summary>
		/// <param name="reader">The KvlReader.</param>
		/// <param name="document">The document.</param>
		private void ReadTransmissionLines(
			KvlReader reader,
			StackupDocumentData document)
		{
			for (int transmissionLineIndex = 0; transmissionLineIndex < Int32.MaxValue; transmissionLineIndex++)
			{
				string transmissionLinePrefix = $"{TraceImpedancePrefix}_{transmissionLineIndex}";
				TransmissionLineData transmissionLine = new TransmissionLineData()
				{
					ElectricParameters = new TLElectricParameters(),
				};

				Guid layerId = reader.GetProperty(
					$"{transmissionLinePrefix}LAYERID",
					Guid.Empty);

				Guid stackId = reader.GetProperty(
					$"{transmissionLinePrefix}SUBSTACKID",
					Guid.Empty);

				Guid profileId = reader.GetProperty(
					$"{transmissionLinePrefix}PROFILEID",
					Guid.Empty);

				// Reading stops at the first index that lacks any of the three ids, so entries
				// after a gap are ignored.
				if (layerId.Equals(Guid.Empty) || stackId.Equals(Guid.Empty) || profileId.Equals(Guid.Empty))
				{
					break;
				}

				transmissionLine.Id = new TransmissionLineId(profileId, layerId, stackId);
				// Only enabled lines are saved, so every line loaded here is enabled.
				transmissionLine.IsEnabled = true;

				reader.ReadProperty(
					$"{transmissionLinePrefix}DIFFERENTIAL",
					(bool v) => transmissionLine.IsDifferential = v);

				reader.ReadProperty(
					$"{transmissionLinePrefix}TOPREFID",
					(Guid v) => transmissionLine.TopRefLayerId = v);

				reader.ReadProperty(
					$"{transmissionLinePrefix}BOTREFID",
					(Guid v) => transmissionLine.BottomRefLayerId = v);

				reader.ReadProperty(
					$"{transmissionLinePrefix}WIDTH",
					(LengthValue v) => transmissionLine.TraceWidth = v);

				reader.ReadProperty(
					$"{transmissionLinePrefix}GAP",
					(LengthValue v) => transmissionLine.TraceGap = v);

				reader.ReadProperty(
					$"{transmissionLinePrefix}ETCH",
					(DimensionlessValue v) => transmissionLine.EtchFactor = v);

				reader.ReadProperty(
					$"{transmissionLinePrefix}CALCMODE",
					(TLCalculationMode v) => transmissionLine.CalcMode = v,
					TLCalculationMode.Manual);

				reader.ReadProperty(
					$"{transmissionLinePrefix}IMPEDANCEERROR",
					(RelativePercentValue v) => transmissionLine.ImpedanceError = v);

				reader.ReadProperty(
					$"{transmissionLinePrefix}TLTYPENAME",
					(string v) => transmissionLine.TLTypeName = v);

				reader.ReadProperty(
					$"{transmissionLinePrefix}HASPLATING",
					(bool v) => transmissionLine.HasPlating = v);

				reader.ReadProperty(
					$"{transmissionLinePrefix}USESOLDERMASK",
					(bool v) => transmissionLine.UseSolderMask = v);

				reader.ReadProperty(
					$"{transmissionLinePrefix}COATEDHEIGHT1",
					(LengthValue v) => transmissionLine.CoatedHeight1 = v);

				reader.ReadProperty(
					$"{transmissionLinePrefix}COATEDHEIGHT2",
					(LengthValue v) => transmissionLine.CoatedHeight2 = v);

				reader.ReadProperty(
					$"{transmissionLinePrefix}CLEARANCETOPLANE",
					(LengthValue v) => transmissionLine.ClearanceToPlane = v);

				transmissionLine.ElectricParameters = new TLElectricParameters();

				this.ReadTLElectricParameters(
					reader,
					transmissionLine.ElectricParameters,
					transmissionLinePrefix);

				document.Stackup.TransmissionLines.Add(transmissionLine);
			}
		}

		/// <summary>
		/// Reads the electric parameters of the KVL document.
		/// </summary>
		/// <param name="reader">The KvlReader.</param>
		/// <param name="ep">The electric parameters to read into.</param>
		/// <param name="transmissionLinePrefix">The layer prefix.</param>
		private void ReadTLElectricParameters(
			KvlReader reader,
			TLElectricParameters ep,
			string transmissionLinePrefix)
		{
			string electricParamsPrefix = $"{transmissionLinePrefix}_{ElectricParamsPrefix}_";

			reader.ReadProperty(
				$"{electricParamsPrefix}Z",
				(ElectricResistanceValue v) => ep.Z = v);

			reader.ReadProperty(
				$"{electricParamsPrefix}Ze",
				(ElectricResistanceValue v) => ep.Ze = v);

			reader.ReadProperty(
				$"{electricParamsPrefix}Zo",
				(ElectricResistanceValue v) => ep.Zo = v);

			reader.ReadProperty(
				$"{electricParamsPrefix}TP",
				(PropagationDelayValue v) => ep.TP = v);

			reader.ReadProperty(
				$"{electricParamsPrefix}L",
				(ElectricInductancePerUnitLengthValue v) => ep.L = v);

			reader.ReadProperty(
				$"{electricParamsPrefix}C",
				(ElectricCapacitancePerUnitLengthValue v) => ep.C = v);
		}

		/// <summary>
		/// The the layer type id for the serialized layer dielectric type.
		/// </summary>
		/// <param name="dielectricType">The old delectric type.</param>
		/// <returns>The new layer type Guid.</returns>
		private Guid? GetLayerTypeIdFromDielectricType(RT_PCB.TDielectricType dielectricType)
		{
			switch (dielectricType)
			{
				case RT_PCB.TDielectricType.eCore:
					return StandardLayerSchemaTypes.CoreLayerTypeId;
				case RT_PCB.TDielectricType.ePrePreg:
					return StandardLayerSchemaTypes.PrepregLayerTypeId;
				case RT_PCB.TDielectricType.eSurfaceMaterial:
					// Solder mask maps to the base dielectric type, which the override check in
					// ReadLayerProperties accepts as a supertype.
					return BaseLayerSchemaTypes.DielectricLayerTypeId;
				default:
					// An undefined or unknown dielectric kind returns null, so the TYPEID read
					// from the file is kept.
					return null;
			}
		}

		/// <summary>
		/// Gets the layer type id based on the serialized v7 layer id for save.
		/// </summary>
		/// <param name="layerDataId">The serialized layer data id for save.</param>
		/// <returns>The layer type id.</returns>
		private Guid GetLayeTypeIdFromDataIdForSave(int layerDataId)
		{
			// The checks run in a fixed order and the first match wins. An unrecognised code
			// yields the unknown type, not Guid.Empty.
			PCB.V7_Layer pcbLayer = PCB.V7_Layer.CreateFromIntegerForSave(layerDataId);
			if (pcbLayer.IsOverlayLayer())
			{
				return BaseLayerSchemaTypes.OverlayLayerTypeId;
			}
			if (pcbLayer.IsPasteMaskLayer())
			{
				return BaseLayerSchemaTypes.PasteMaskTypeId;
			}
			if (pcbLayer.IsSolderMaskLayer())
			{
				return BaseLayerSchemaTypes.SolderMaskLayerTypeId;
			}
			if (pcbLayer.IsSignalLayer())
			{
				return StandardLayerSchemaTypes.SignalLayerTypeId;
			}
			if (pcbLayer.IsInternalPlaneLayer())
			{
				return StandardLayerSchemaTypes.PlaneLayerTypeId;
			}
			if (pcbLayer.IsDielectricLayer())
			{
				return StandardLayerSchemaTypes.IsolationLayerTypeId;
			}
			if (pcbLayer.IsMechanicalLayer())
			{
				return BaseLayerSchemaTypes.MechanicalTypeId;
			}
			return BaseLayerSchemaTypes.UnknownLayerTypeId;
		}

		/// <summary>
		/// Gets the layer type id based on the serialized type name.
		/// </summary>
		/// <param name="typeName">The serialized type name.</param>
		/// <returns>The layer type id.</returns>
		private Guid GetLayeTypeIdFromTypeName(string typeName)
		{
			switch (typeName)
			{
				case "DIELECTRIC":
					return StandardLayerSchemaTypes.IsolationLayerTypeId;
				case "MECHANICAL":
					return BaseLayerSchemaTypes.MechanicalTypeId;
				case "INTERNAL_PLANE":
					return StandardLayerSchemaTypes.PlaneLayerTypeId;
				case "SIGNAL":
					return StandardLayerSchemaTypes.SignalLayerTypeId;
				case "SIGNAL_BOTTOM":
					return StandardLayerSchemaTypes.SignalLayerTypeId;
				case "SIGNAL_TOP":
					return StandardLayerSchemaTypes.SignalLayerTypeId;
				case "SOLDER_MASK_BOTTOM":
					return BaseLayerSchemaTypes.SolderMaskLayerTypeId;
				case "SOLDER_MASK_TOP":
					return BaseLayerSchemaTypes.SolderMaskLayerTypeId;
				case "OVERLAY_BOTTOM":
					return BaseLayerSchemaTypes.OverlayLayerTypeId;
				case "OVERLAY_TOP":
					return BaseLayerSchemaTypes.OverlayLayerTypeId;
				case "PASTE_MASK_BOTTOM":
					return BaseLayerSchemaTypes.PasteMaskTypeId;
				case "PASTE_MASK_TOP":
					return BaseLayerSchemaTypes.PasteMaskTypeId;
				default:
					return Guid.Empty;
			}
		}
	}
}
