/*
 * Answers naming and default-value queries for one stackup document, reading the document's
 * current Stackup on every call and caching nothing. It builds display names and auto-names for
 * stacks, layers, via spans, drill spans and impedance profiles. It also supplies default layer
 * and transmission line data, and the candidate reference and coated layers for transmission
 * lines. Layer auto-naming runs through TryGetOuterLayerName, GetNamePattern and
 * CreateDefaultLayerName, which scan every layer name in every stack to pick one not yet used.
 * GetDefaultTransmissionLineData relies on GetAvailableCalculationModes and
 * GetAvailableCoatedLayer, and GetDefaultLayerData relies on GetDefaultLayerMaterial and
 * GetDefaultLayerThickness.
 */
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Solution;
using Melnotro.Infrastructure.Extensions;
using Melnotro.LayerStackManager;
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Melnotro.LayerStackManager.Implementation.DocumentServices
{
	/// <summary>
	/// Default implementation of <see cref="IStackupInfoService"/> that uses the data from stackup documents to provide additional information about layers, via spans, etc.
	/// </summary>
	public class DefaultStackupInfoService : IStackupInfoService
	{
		/// <summary>
		/// The associated stackup document.
		/// </summary>
		protected IStackupDocumentInternal Document { get; }

		/// <summary>
		/// The stackup.
		/// </summary>
		protected IStackup Stackup => Document.Stackup;

		/// <summary>
		/// Creates a new instance of <see cref="DefaultStackupInfoService"/> with the specified document.
		/// </summary>
		/// <param name="document">An associated stackup document.</param>
		public DefaultStackupInfoService(IStackupDocumentInternal document)
		{
			// Only the document is stored; Stackup is re-read from it on each access, so the
			// service follows whatever stackup the document holds at call time.
			Document = document;
		}

		/// <inheritdoc/>
		public virtual ILayerStackInfo CreateLayerStackInfo(IStackup stackup, Guid stackId)
		{
			// The info is built from the document's own Stackup and layer schema, not from the
			// stackup argument.
			return new LayerStackInfo(Document.LayerSchema, Stackup, stackId);
		}

		/// <inheritdoc/>
		public string GetLayerStackDisplayName(Guid stackId, bool isTemplate = false)
		{
			// Templates and stacks live in separate dictionaries; an id missing from the chosen
			// one throws ArgumentException instead of returning null.
			if (isTemplate)
			{
				var template = Stackup.StackTemplates.Dictionary.GetOrDefault(stackId);
				if (template is null)
				{
					throw new ArgumentException($"Layer stack template not found: {stackId}", nameof(stackId));
				}

				return template.Name;
			}
			else
			{
				var stack = Stackup.Stacks.Dictionary.GetOrDefault(stackId);
				if (stack is null)
				{
					throw new ArgumentException($"Layer stack not found: {stackId}", nameof(stackId));
				}

				// Flex stacks get a suffix, so a stack named "Core" that is flex shows as "Core
				// (Flex)".
				if (stack.IsFlex)
				{
					return stack.Name + " (Flex)";
				}
				else
				{
					return stack.Name;
				}
			}
		}

		/// <inheritdoc/>
		public virtual Guid GetDefaultIsolationLayerTypeId()
		{
			// Both isolation defaults return the dielectric type; subclasses can override either
			// one separately.
			return BaseLayerSchemaTypes.DielectricLayerTypeId;
		}

		/// <inheritdoc/>
		public virtual Guid GetDefaultIsolationCoreLayerTypeId()
		{
			return BaseLayerSchemaTypes.DielectricLayerTypeId;
		}

		/// <inheritdoc/>
		public virtual IEntity? GetDefaultLayerMaterial(IStackup stackup, LayerId layerId)
		{
			// The material comes from the layer type's schema extension, then that property's
			// referenced type, then the first library entity of that type; either missing link
			// yields null.
			var layer = stackup.GetLayer(layerId);
			if (layer is null)
			{
				throw new ArgumentException($"Layer not found: {layerId}", nameof(layerId));
			}

			var materialRefPropertyName = layer.Type.GetSchemaExtension()?.MaterialRefPropertyName;
			if (string.IsNullOrEmpty(materialRefPropertyName))
			{
				return null;
			}

			var propertyDefinition = layer.Type.DefaultProperties.Dictionary.GetOrDefault(materialRefPropertyName);
			var refTypeId = propertyDefinition?.ExtensibleTypeId;
			if (refTypeId is null)
			{
				return null;
			}

			// The library is only required once the layer type actually references a material
			// type, so material-less layers still get null without a library.
			if (Document.DefaultMaterialLibrary is null)
			{
				throw new Exception("Default material library is not available");
			}

			// FirstOrDefault yields null when the library has no entity of the referenced type.
			return Document.DefaultMaterialLibrary.GetEntitiesOfType(refTypeId.Value).FirstOrDefault();
		}

		/// <inheritdoc/>
		public virtual LayerData GetDefaultLayerData(IStackup stackup, LayerId layerId)
		{
			var layer = stackup.GetLayer(layerId);
			if (layer is null)
			{
				throw new ArgumentException($"Layer not found: {layerId}", nameof(layerId));
			}

			// New data reuses the layer's id and type and starts enabled; its properties are
			// filled below.
			var data = new LayerData
			{
				Id = layer.Id,
				TypeId = layer.TypeId,
				IsEnabled = true,
			};

			// The material is applied before the fallbacks so its properties can supply Thickness
			// or Weight; the checks below only fill what is still null.
			var defaultMaterial = GetDefaultLayerMaterial(stackup, layerId);
			if (defaultMaterial is not null)
			{
				LayerHelper.ApplyLayerMaterial(layer.Type, data.Properties, defaultMaterial, false);
			}

			// Only physical layers get a thickness fallback, taken from the overridable
			// GetDefaultLayerThickness.
			if (layer.Type.IsOfType(BaseLayerSchemaTypes.PhysicalLayerTypeId)
				&& data.Properties.GetOrDefault("Thickness") is null)
			{
				data.Properties["Thickness"] = GetDefaultLayerThickness(layer.Type);
			}

			// Plating without a weight from its material defaults to one ounce.
			if (layer.IsPlating() && data.Properties.GetOrDefault("Weight") is null)
			{
				data.Properties["Weight"] = 1.0 * Mass.Ounce;
			}

			return data;
		}

		/// <summary>
		/// Returns the default thickness to use for the given layer.
		/// </summary>
		/// <param name="type">A layer type.</param>
		/// <returns>The default layer thickness.</returns>
		protected virtual LengthValue GetDefaultLayerThickness(ITypeMetadata type)
		{
			// Surface finish and plating default to 20 µm; every other physical type defaults to
			// 100 µm.
			if (type.IsOfType(StandardLayerSchemaTypes.SurfaceFinishLayerTypeId)
				|| type.IsOfType(StandardLayerSchemaTypes.PlatingLayerTypeId))
			{
				return 20.0 * Length.Micrometre;
			}
			else
			{
				return 100.0 * Length.Micrometre;
			}
		}

		/// <inheritdoc/>
		public virtual string GetSharedLayerName(LayerId layerId, Guid? stackId)
		{
			// The first stack acts as the master: a non-empty name there wins even when that stack
			// is the one identified by stackId.
			var layerInMaster = Stackup.Stacks.FirstOrDefault()?.Layers.Dictionary.GetOrDefault(layerId.Id);
			if (layerInMaster is not null && !string.IsNullOrEmpty(layerInMaster.Name))
			{
				return layerInMaster.Name;
			}

			foreach (var stack in Stackup.Stacks)
			{
				// Other stacks are searched in order, skipping stackId; with a null stackId every
				// stack is checked. A null return means no stack has a non-empty name for this
				// layer id.
				if (stack.Id != stackId)
				{
					var layer = stack.Layers.Dictionary.GetOrDefault(layerId.Id);
					if (layer is not null && !string.IsNullOrEmpty(layer.Name))
					{
						return layer.Name;
					}
				}
			}

			return null;
		}

		/// <inheritdoc/>
		public virtual string GetLayerAutoName(LayerId layerId, Guid? stackId = null, bool positionBase = false)
		{
			// Rules run in a fixed order and the first match wins: outer overlay, coverlay and
			// solder mask, then outer electric layers, adjacent surface finishes, outer surface
			// layers, layer kinds, and finally outer-list fallbacks.
			var layer = Stackup.GetLayer(layerId);
			if (layer is null)
			{
				throw new ArgumentException($"Layer not found: {layerId}", nameof(layerId));
			}

			// Position checks below use the layer's own stack from layerId, not the stackId
			// argument, which only affects the outer-layer names.
			var stack = Stackup.Stacks.GetByKey(layerId.StackId);
			var name = string.Empty;

			if (TryGetOuterLayerName(layer, stackId, l => l.IsOverlay(), "Overlay", out name))
			{
				return name;
			}

			if (TryGetOuterLayerName(layer, stackId, l => l.IsBikiniCoverlay(), "Coverlay", out name))
			{
				return name;
			}

			// For solder mask we don't provide custom names per stack
			if (TryGetOuterLayerName(layer, null, l => l.IsSolderMask(), "Solder", out name))
			{
				return name;
			}

			var layerStackInfo = stack.LayerStackInfo;

			// Outer electric layers use GetNamePattern, which tries the bare text first: "Top
			// Layer", then "Top Layer 1", "Top Layer 2" and so on.
			if (layer == layerStackInfo.TopElectricLayer)
			{
				return GetNamePattern("Top Layer");
			}
			else if (layer == layerStackInfo.BotElectricLayer)
			{
				return GetNamePattern("Bottom Layer");
			}
			else if (layer.IsSurfaceFinish() && layer.GetLayerBelow() == layerStackInfo.TopElectricLayer)
			{
				return "Top Surface Finish";
			}
			else if (layer.IsSurfaceFinish() && layer.GetLayerAbove() == layerStackInfo.BotElectricLayer)
			{
				return "Bottom Surface Finish";
			}
			else if (layer == layerStackInfo.TopSurfaceLayer)
			{
				// The outermost surface layers take number 1; the outer-list fallback below starts
				// at 2 so other outer layers continue "Top Surface 2", "Top Surface 3".
				return "Top Surface 1";
			}
			else if (layer == layerStackInfo.BotSurfaceLayer)
			{
				return "Bottom Surface 1";
			}
			else if (layer.IsMisc())
			{
				// CreateDefaultLayerName picks the lowest free number, e.g. with "Misc 1" already
				// present anywhere in the stackup this returns "Misc 2".
				return CreateDefaultLayerName("Misc {0}", 1);
			}
			else if (layer.IsMarking())
			{
				return CreateDefaultLayerName("Marking {0}", 1);
			}
			else if (layer.IsSurfaceFinish())
			{
				return CreateDefaultLayerName("Surface Finish {0}", 1);
			}
			else if (layer.IsStiffener())
			{
				return CreateDefaultLayerName("Stiffener {0}", 1);
			}
			else if (layer.IsAdhesive())
			{
				return CreateDefaultLayerName("Adhesive {0}", 1);
			}
			else if (layer.IsPlating())
			{
				return CreateDefaultLayerName("Plating {0}", 1);
			}
			else if (layer.IsElectric())
			{
				return CreateDefaultLayerName("Layer {0}", 1);
			}
			else if (layer.IsIsolation())
			{
				return CreateDefaultLayerName("Dielectric {0}", 1);
			}
			// The following are fallback rules for non-canonical stackups where layers can be in 'wrong' place relative to electric layers
			else if (layerStackInfo.TopOuterLayers.Contains(layer))
			{
				// Reached only by layers matching none of the kind checks; numbering starts at 2
				// for the reason given at the Top Surface 1 branch.
				return CreateDefaultLayerName("Top Surface {0}", 2);
			}
			else if (layerStackInfo.BotOuterLayers.Contains(layer))
			{
				return CreateDefaultLayerName("Bottom Surface {0}", 2);
			}
			else
			{
				// Any remaining layer is named like an electric layer.
				return CreateDefaultLayerName("Layer {0}", 1);
			}
		}

		/// <summary>
		/// Creates an unused name for a layer by using the given name as template and incrementing the text.
		/// </summary>
		/// <param name="initialPattern">The initial pattern.</param>
		/// <returns>An unused name for a layer.</returns>
		private string GetNamePattern(string initialPattern)
		{
			// Names from all stacks are compared ignoring case, null layers are skipped and a null
			// name counts as empty. The layer being named is included, so its own current name
			// counts as taken.
			var existingNames = new HashSet<string>(Stackup.Stacks.SelectMany(x => x.Layers).Where(x => x != null).Select(x => x?.Name ?? string.Empty), StringComparer.OrdinalIgnoreCase);

			var namePattern = initialPattern;
			var counter = 1;

			// Example: if "Top Layer" and "top layer 1" exist, the loop tries "Top Layer 1"
			// (taken) and returns "Top Layer 2".
			while (existingNames.Contains(namePattern))
			{
				namePattern = $"{initialPattern} {counter}";
				counter++;
			}

			return namePattern;
		}

		/// <summary>
		/// Tries to get the given name based on the current stack position.
		/// </summary>
		/// <param name="layer">The layer to be named.</param>
		/// <param name="stackId">The stack id where the layer might be used.</param>
		/// <param name="predicate">The predicate to identify the layer.</param>
		/// <param name="defaultName">The default layer name to be used.</param>
		/// <param name="name">The name to be used.</param>
		/// <returns><code>True</code> if the name could be generated or not.</returns>
		protected bool TryGetOuterLayerName(ILayer layer, Guid? stackId, Func<ILayer, bool> predicate, string defaultName, out string name)
		{
			var position = string.Empty;
			name = string.Empty;
			// The target stack is stackId when given, otherwise the layer's own stack.
			var stackupInfo = Stackup.Stacks.GetByKey(stackId ?? layer.LayerId.StackId);
			// Matching is by layer Id, not reference, so a layer object from one stack matches the
			// layer with the same Id in the target stack.
			if (stackupInfo.LayerStackInfo.TopOuterMasterLayers.Where(predicate).Any(x => x.Id == layer.Id))
			{
				position = "Top";
			}
			else if (stackupInfo.LayerStackInfo.BotOuterMasterLayers.Where(predicate).Any(x => x.Id == layer.Id))
			{
				position = "Bottom";
			}
			else if (string.IsNullOrEmpty(position))
			{
				return false;
			}

			// Example: a top overlay in a stack named "Flex" becomes "Flex Top Overlay", or "Flex
			// Top Overlay 1" if that is taken.
			var prefix = stackupInfo.Name + " ";

			name = GetNamePattern(prefix + position + " " + defaultName);
			return true;
		}

		/// <summary>
		/// Creates a default name for a layer by using the given pattern and incrementing the text.
		/// </summary>
		/// <param name="pattern">The string pattern. Example: "Surface Layer {0}" or "Layer_{1}".</param>
		/// <param name="firstNumber">The first number to be used for the initial pattern (e.g. 0, 1 or 2). Applies to "Layer 1" and "Layer 2" in this example.</param>
		/// <returns>An unused name for a layer.</returns>
		protected string CreateDefaultLayerName(string pattern, int firstNumber)
		{
			// The same case-insensitive set of all layer names as in GetNamePattern, including the
			// layer being named.
			var existingNames = new HashSet<string>(Stackup.Stacks.SelectMany(x => x.Layers).Where(x => x != null).Select(x => x?.Name ?? string.Empty), StringComparer.OrdinalIgnoreCase);

			// Starting one below firstNumber lets the do-while test firstNumber itself first; e.g.
			// pattern "Layer {0}" from 1 with "Layer 1" and "Layer 2" taken yields "Layer 3".
			var counter = firstNumber - 1;

			string layerName;

			do
			{
				counter++;
				layerName = string.Format(pattern, counter);
			}
			while (existingNames.Contains(layerName));

			return layerName;
		}

		/// <inheritdoc/>
		public string GetLayerDisplayName(LayerId layerId)
		{
			var layer = Stackup.GetLayer(layerId);
			if (layer is null)
			{
				throw new ArgumentException($"Layer not found: {layerId}", nameof(layerId));
			}
			else if (layer.LayerNumber is not null)
			{
				return $"{layer.LayerNumber} - {layer.Name}";
			}
			else
			{
				return layer.Name;
			}
		}

		/// <inheritdoc/>
		public virtual IEnumerable<ViaSpanType> GetAvailableViaSpanTypesForStack(Guid stackId)
		{
			// The default service offers no via span types; subclasses override to enable them.
			return Array.Empty<ViaSpanType>();
		}

		/// <inheritdoc/>
		public virtual IEnumerable<ILayer> GetAvailableViaSpanStartStopLayersForStack(Guid stackId)
		{
			// Only electric layers of the stack may start or stop a span.
			return Document.Stackup.GetLayersOfStack(stackId)
				.ToList()
				.Where(l => l.IsElectric());
		}

		/// <inheritdoc/>
		public virtual string GetViaSpanAutoName(ViaSpanId viaSpanId, LayerSpanAutoNameType autoNameType = LayerSpanAutoNameType.Full)
		{
			// The span is resolved first so the overload below can use the span's own stack id.
			var viaSpan = Stackup.GetViaSpan(viaSpanId);
			if (viaSpan is null)
			{
				throw new ArgumentException($"Via span not found: {viaSpanId}", nameof(viaSpanId));
			}

			return GetViaSpanAutoName(viaSpan.ViaSpanId.StackId, viaSpan, autoNameType);
		}

		/// <inheritdoc/>
		public string GetViaSpanAutoName(Guid stackId, IViaSpanData viaSpan, LayerSpanAutoNameType autoNameType = LayerSpanAutoNameType.Full)
		{
			// Start and stop layers are resolved in the given stack; a missing id, layer or layer
			// number prints as "?".
			var start = viaSpan.StartLayerId is not null ? Stackup.GetLayer(new LayerId(viaSpan.StartLayerId.Value, stackId)) : null;
			var stop = viaSpan.StopLayerId is not null ? Stackup.GetLayer(new LayerId(viaSpan.StopLayerId.Value, stackId)) : null;
			var startNumber = start?.LayerNumber;
			var stopNumber = stop?.LayerNumber;

			var text = new StringBuilder();

			// The result is the type word, a space, then "start:stop"; e.g. a non-symmetric thru
			// span from layer 1 to 8 in Full mode gives "Thru 1:8".
			switch (viaSpan.Type)
			{
				case ViaSpanType.ThruVia:
					text.Append("Thru");
					break;
				case ViaSpanType.BlindVia:
					text.Append("Blind");
					break;
				case ViaSpanType.BuriedVia:
					text.Append("Buried");
					break;
				case ViaSpanType.StackedMicroVia:
					text.Append("μVia");
					break;
				case ViaSpanType.SkipMicroVia:
					text.Append("SkipV");
					break;
				// Any via type without a word here throws, so a new enum member needs a case.
				default:
					throw new Exception($"Unknown via type: {viaSpan.Type}");
			}

			text.Append(' ');

			if (autoNameType == LayerSpanAutoNameType.Full || autoNameType == LayerSpanAutoNameType.NormalPart)
			{
				if (startNumber is not null)
				{
					text.Append(startNumber);
				}
				else
				{
					text.Append('?');
				}

				text.Append(':');

				if (stopNumber is not null)
				{
					text.Append(stopNumber);
				}
				else
				{
					text.Append('?');
				}
			}

			// The mirrored pair is added for symmetric spans in Full mode, and always in
			// MirroredPart mode, even when the span is not symmetric.
			if ((viaSpan.IsSymmetric && autoNameType == LayerSpanAutoNameType.Full) || autoNameType == LayerSpanAutoNameType.MirroredPart)
			{
				// Mirrored numbers come from the stack's symmetric master layers; a null result
				// prints as "?".
				var symmetricMasterLayers = Stackup.GetLayerStackInfo(stackId);
				var symmetricStart = symmetricMasterLayers.GetSymmetricMasterLayer(viaSpan.StartLayerId);
				var symmetricStop = symmetricMasterLayers.GetSymmetricMasterLayer(viaSpan.StopLayerId);
				var symmetricStartNumber = symmetricStart?.LayerNumber;
				var symmetricStopNumber = symmetricStop?.LayerNumber;

				// Only Full mode separates the two pairs with " | "; MirroredPart yields just the
				// type word and the mirrored pair.
				if (autoNameType == LayerSpanAutoNameType.Full)
				{
					text.Append(" | ");
				}

				if (symmetricStartNumber is not null)
				{
					text.Append(symmetricStartNumber);
				}
				else
				{
					text.Append('?');
				}

				text.Append(':');

				if (symmetricStopNumber is not null)
				{
					text.Append(symmetricStopNumber);
				}
				else
				{
					text.Append('?');
				}
			}

			return text.ToString();
		}

		/// <inheritdoc/>
		public string GetViaSpanDisplayName(ViaSpanId viaSpanId)
		{
			var viaSpan = Stackup.GetViaSpan(viaSpanId);
			if (viaSpan is null)
			{
				throw new ArgumentException($"Via span not found: {viaSpanId}", nameof(viaSpanId));
			}

			// The display name is the span's stored AutoName, not a fresh call to
			// GetViaSpanAutoName.
			return viaSpan.AutoName;
		}

		/// <inheritdoc/>
		public virtual IEnumerable<DrillSpanType> GetAvailableDrillSpanTypesForStack(Guid stackId)
		{
			// The default service offers no drill span types; subclasses override to enable them.
			return Array.Empty<DrillSpanType>();
		}

		/// <inheritdoc/>
		public virtual IEnumerable<ILayer> GetAvailableDrillSpanStartStopLayersForStack(Guid stackId)
		{
			return Document.Stackup.GetLayersOfStack(stackId)
				.ToList()
				.Where(l => l.IsElectric());
		}

		/// <inheritdoc/>
		public virtual string GetDrillSpanAutoName(DrillSpanId drillSpanId, LayerSpanAutoNameType autoNameType = LayerSpanAutoNameType.Full)
		{
			var drillSpan = Stackup.GetDrillSpan(drillSpanId);
			if (drillSpan is null)
			{
				throw new ArgumentException($"Drill span not found: {drillSpanId}", nameof(drillSpanId));
			}

			return GetDrillSpanAutoName(drillSpan.DrillSpanId.StackId, drillSpan, autoNameType);
		}

		/// <inheritdoc/>
		public string GetDrillSpanAutoName(Guid stackId, IDrillSpanData drillSpan, LayerSpanAutoNameType autoNameType = LayerSpanAutoNameType.Full)
		{
			// Same layout as the via span name, using the drill type's word.
			var start = drillSpan.StartLayerId is not null ? Stackup.GetLayer(new LayerId(drillSpan.StartLayerId.Value, stackId)) : null;
			var stop = drillSpan.StopLayerId is not null ? Stackup.GetLayer(new LayerId(drillSpan.StopLayerId.Value, stackId)) : null;
			var startNumber = start?.LayerNumber;
			var stopNumber = stop?.LayerNumber;

			var text = new StringBuilder();

			switch (drillSpan.Type)
			{
				// Unspecified adds no word, so its name begins with the separating space, e.g. "
				// 2:5" versus "BD 2:5" for a back drill.
				case DrillSpanType.Unspecified:
					text.Append("");
					break;
				case DrillSpanType.BackDrill:
					text.Append("BD");
					break;
				// Any drill type without a case here throws.
				default:
					throw new Exception($"Unknown drill type: {drillSpan.Type}");
			}

			text.Append(' ');

			if (autoNameType == LayerSpanAutoNameType.Full || autoNameType == LayerSpanAutoNameType.NormalPart)
			{
				if (startNumber is not null)
				{
					text.Append(startNumber);
				}
				else
				{
					text.Append('?');
				}

				text.Append(':');

				if (stopNumber is not null)
				{
					text.Append(stopNumber);
				}
				else
				{
					text.Append('?');
				}
			}

			if ((drillSpan.IsSymmetric && autoNameType == LayerSpanAutoNameType.Full) || autoNameType == LayerSpanAutoNameType.MirroredPart)
			{
				var symmetricMasterLayers = Stackup.GetLayerStackInfo(stackId);
				var symmetricStart = symmetricMasterLayers.GetSymmetricMasterLayer(drillSpan.StartLayerId);
				var symmetricStop = symmetricMasterLayers.GetSymmetricMasterLayer(drillSpan.StopLayerId);
				var symmetricStartNumber = symmetricStart?.LayerNumber;
				var symmetricStopNumber = symmetricStop?.LayerNumber;

				if (autoNameType == LayerSpanAutoNameType.Full)
				{
					text.Append(" | ");
				}

				if (symmetricStartNumber is not null)
				{
					text.Append(symmetricStartNumber);
				}
				else
				{
					text.Append('?');
				}

				text.Append(':');

				if (symmetricStopNumber is not null)
				{
					text.Append(symmetricStopNumber);
				}
				else
				{
					text.Append('?');
				}
			}

			return text.ToString();
		}

		/// <inheritdoc/>
		public string GetDrillSpanDisplayName(DrillSpanId drillSpanId)
		{
			var drillSpan = Stackup.GetDrillSpan(drillSpanId);
			if (drillSpan is null)
			{
				throw new ArgumentException($"Drill span not found: {drillSpanId}", nameof(drillSpanId));
			}

			// The display name is the span's stored AutoName.
			return drillSpan.AutoName;
		}

		/// <inheritdoc/>
		public virtual string GetImpedanceProfileAutoName(Guid impedanceProfileId)
		{
			var profile = Stackup.ImpedanceProfiles.Dictionary.GetOrDefault(impedanceProfileId);
			if (profile is null)
			{
				throw new ArgumentException($"Impedance profile not found: {impedanceProfileId}", nameof(impedanceProfileId));
			}

			var autoNamePrefix = string.Empty;

			// The prefix marks the profile type; a type without a case throws.
			switch (profile.Type)
			{
				case ImpedanceProfileType.Single:
					autoNamePrefix = "S";
					break;
				case ImpedanceProfileType.Differential:
					autoNamePrefix = "D";
					break;
				case ImpedanceProfileType.SingleCoplanar:
					autoNamePrefix = "SC";
					break;
				case ImpedanceProfileType.DifferentialCoplanar:
					autoNamePrefix = "DC";
					break;
				default:
					throw new Exception($"Unknown profile type: {profile.Type}");
			}

			// The impedance is converted to ohms and shown with at most one decimal, e.g. a 100 Ω
			// differential profile gives "D100" and 37.5 Ω single coplanar gives "SC37.5".
			return $"{autoNamePrefix}{profile.Impedance.ConvertTo(ElectricResistanceUnit.Ohm).Value:0.#}";
		}

		/// <inheritdoc/>
		public string GetImpedanceProfileDisplayName(Guid impedanceProfileId)
		{
			var profile = Stackup.ImpedanceProfiles.Dictionary.GetOrDefault(impedanceProfileId);
			if (profile is null)
			{
				throw new ArgumentException($"Impedance profile not found: {impedanceProfileId}", nameof(impedanceProfileId));
			}

			// A custom name is appended to the auto name, e.g. "S50 (Clock)"; without one only the
			// auto name is shown.
			if (!string.IsNullOrEmpty(profile.CustomName))
			{
				return profile.AutoName + " (" + profile.CustomName + ")";
			}
			else
			{
				return profile.AutoName;
			}
		}

		/// <inheritdoc/>
		public virtual IEnumerable<ILayer> GetAvailableTopReferenceLayers(TransmissionLineId transmissionLineId)
		{
			// The list is in stack order; a negative index from FirstIndexWhere is treated as not
			// found.
			var list = Document.Stackup.GetLayersOfStack(transmissionLineId.StackId).ToList();

			var index = list.FirstIndexWhere(l => l.Id == transmissionLineId.LayerId);

			var layer = index >= 0 ? list[index] : null;
			// Only impedance traces have reference layers; anything else returns an empty
			// sequence.
			if (layer is null || !layer.IsImpedanceTrace())
			{
				return Array.Empty<ILayer>();
			}

			// The nearest plane or trace at a lower index than the trace; negative when there is
			// none.
			var planeAboveIndex = list.LastIndexWhere((l, i) => i < index && (l.IsImpedancePlane() || l.IsImpedanceTrace()));

			// This yields every plane or trace before the trace. Example: for [plane 0, dielectric
			// 1, trace 2, dielectric 3, trace 4] and trace 4, it returns indices 0 and 2.
			return list.Where((l, i) => (planeAboveIndex < 0 || i <= planeAboveIndex) && i < index && (l.IsImpedancePlane() || l.IsImpedanceTrace()));
		}

		/// <inheritdoc/>
		public virtual IEnumerable<ILayer> GetAvailableBottomReferenceLayers(TransmissionLineId transmissionLineId)
		{
			var list = Document.Stackup.GetLayersOfStack(transmissionLineId.StackId).ToList();

			var index = list.FirstIndexWhere(l => l.Id == transmissionLineId.LayerId);

			var layer = index >= 0 ? list[index] : null;
			if (layer is null || !layer.IsImpedanceTrace())
			{
				return Array.Empty<ILayer>();
			}

			// The nearest plane or trace at a higher index than the trace; negative when there is
			// none.
			var planeBelowIndex = list.FirstIndexWhere((l, i) => i > index && (l.IsImpedancePlane() || l.IsImpedanceTrace()));

			// This yields every plane or trace after the trace, mirroring the top reference
			// selection.
			return list.Where((l, i) => (planeBelowIndex < 0 || i >= planeBelowIndex) && i > index && (l.IsImpedancePlane() || l.IsImpedanceTrace()));
		}

		/// <inheritdoc/>
		public virtual IEnumerable<TLCalculationMode> GetAvailableCalculationModes(TransmissionLineId transmissionLineId)
		{
			var profile = Document.Stackup.ImpedanceProfiles.Dictionary.GetOrDefault(transmissionLineId.ProfileId);
			var layer = Document.Stackup.GetLayer(new LayerId(transmissionLineId.LayerId, transmissionLineId.StackId));
			// A missing profile or layer, or a non-electric layer, allows no modes.
			if (profile is null || layer is null || !layer.IsElectric())
			{
				return Array.Empty<TLCalculationMode>();
			}

			IEnumerable<TLCalculationMode> modes;

			if (Document.ImpedanceCalculatorComponent is not null)
			{
				// With an impedance calculator component present, every enum value is offered.
				modes = Enum.GetValues(typeof(TLCalculationMode)).Cast<TLCalculationMode>();
			}
			else
			{
				// without dynamic calculation, only the default mode is supported
				modes = new[] {
					default(TLCalculationMode)
				};
			}

			// TraceClearance is kept only for the plain Differential type; DifferentialCoplanar
			// loses it too. The sequence is lazy and re-evaluated on each enumeration.
			if (profile.Type != ImpedanceProfileType.Differential)
			{
				modes = modes.Where(x => x != TLCalculationMode.TraceClearance);
			}

			return modes;
		}

		/// <inheritdoc/>
		public virtual ILayer? GetAvailableCoatedLayer(TransmissionLineId transmissionLineId)
		{
			var stack = Document.Stackup.Stacks.GetByKey(transmissionLineId.StackId);
			var layer = Document.Stackup.GetLayer(new LayerId(transmissionLineId.LayerId, transmissionLineId.StackId));
			if (stack is null || layer is null)
			{
				return null;
			}

			// Enabled electric layers in stack order; the first and last are the outer electric
			// layers.
			var electricLayers = stack.Layers.Where(l => l.IsEnabled).ToList().Where(l => l.IsElectric()).ToList();
			var topLayer = electricLayers.FirstOrDefault();
			var bottomLayer = electricLayers.LastOrDefault();

			ILayer? maskLayer = null;

			// A one-layer stack matches both checks; the top side is tried first and the bottom
			// only if nothing was found above.
			if (layer == topLayer)
			{
				var layerAbove = layer.GetLayerAbove(true, l => !l.IsImpedancePlating()); // skip plating because we may need to consider the mask layer above the plating layer on Bottom+Top stacks
				// A neighbour is returned only if it is an impedance dielectric coating; otherwise
				// the result stays null.
				if (layerAbove is not null && layerAbove.IsImpedanceDielectricCoating())
				{
					maskLayer = layerAbove;
				}
			}

			if (maskLayer is null && layer == bottomLayer)
			{
				var layerBelow = layer.GetLayerBelow(true, l => !l.IsImpedancePlating()); // skip plating because we don't need a coated layer below the plating layer on Top+Bottom stack
				if (layerBelow is not null && layerBelow.IsImpedanceDielectricCoating())
				{
					maskLayer = layerBelow;
				}
			}

			return maskLayer;
		}

		/// <inheritdoc/>
		ILayerData IStackupInfoService.GetDefaultLayerData(IStackup stackup, LayerId layerId) => GetDefaultLayerData(stackup, layerId);

		/// <inheritdoc/>
		ITransmissionLineData IStackupInfoService.GetDefaultTransmissionLineData(TransmissionLineId transmissionLineId) => GetDefaultTransmissionLineData(transmissionLineId);

		/// <inheritdoc/>
		public virtual TransmissionLineData? GetDefaultTransmissionLineData(TransmissionLineId transmissionLineId)
		{
			var profile = Document.Stackup.ImpedanceProfiles.Dictionary.GetOrDefault(transmissionLineId.ProfileId);
			var layer = Document.Stackup.GetLayer(new LayerId(transmissionLineId.LayerId, transmissionLineId.StackId));
			// Missing profile or layer gives null; a non-electric layer or no modes gives data
			// with only the Id set.
			if (profile is null || layer is null)
			{
				return null;
			}

			var data = new TransmissionLineData
			{
				Id = transmissionLineId,
			};

			var availableModes = GetAvailableCalculationModes(transmissionLineId);
			if (layer.IsElectric() && availableModes.Any())
			{
				data.IsEnabled = !layer.IsElectricPlane(); // layer could only be set to electric plane when coming from xml, ignore it for new transmission lines because they can't be a plane
				// TraceWidth is preferred when offered; otherwise the first available mode is
				// used.
				data.CalcMode = availableModes.Contains(TLCalculationMode.TraceWidth) ? TLCalculationMode.TraceWidth : availableModes.First();
				data.IsDifferential = profile.Type == ImpedanceProfileType.Differential || profile.Type == ImpedanceProfileType.DifferentialCoplanar;

				// Each mode seeds only the dimensions its name does not refer to: TraceWidth sets
				// the gap, TraceClearance sets the width, and Impedance sets both. Any other mode
				// seeds neither.
				switch (data.CalcMode)
				{
					case TLCalculationMode.TraceWidth:
						data.TraceGap = 5.0 * Length.Mil;
						break;
					case TLCalculationMode.TraceClearance:
						data.TraceWidth = 5.0 * Length.Mil;
						break;
					case TLCalculationMode.Impedance:
						data.TraceWidth = 5.0 * Length.Mil;
						data.TraceGap = 5.0 * Length.Mil;
						break;
				}

				// A coating next to an outer electric layer marks the line as solder-mask coated,
				// with both coating heights taken from that layer's thickness.
				var maskLayer = GetAvailableCoatedLayer(transmissionLineId);
				if (maskLayer is not null)
				{
					data.UseSolderMask = true;
					data.CoatedLayerId = maskLayer.Id;
					data.IsCoated = true;
					data.CoatedHeight1 = maskLayer.Thickness;
					data.CoatedHeight2 = maskLayer.Thickness;
				}

				if (profile.Type == ImpedanceProfileType.SingleCoplanar || profile.Type == ImpedanceProfileType.DifferentialCoplanar)
				{
					data.IsCoplanar = true;
				}

				// Every electric line with modes gets the same 5 mil plane clearance.
				data.ClearanceToPlane = 5.0 * Length.Mil;
			}

			return data;
		}
	}
}
