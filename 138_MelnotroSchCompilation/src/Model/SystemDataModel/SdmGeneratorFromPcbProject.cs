/*
 * Builds System Data Model content from a PCB project and merges it into the latest earlier
 * content when there is one. The static Generate wraps the private constructor and the base
 * Generate. CollectContent fills the inherited SdmHardwareModels and SdmDeviceModels lists from
 * the flattened project document. MergeContent reads those lists together with LatestSdmContent,
 * so collection has to happen before merging. Earlier ids are kept by matching hardware models on
 * ImplementedBy and components on reference designator, both ignoring case.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel
{
	public class SdmGeneratorFromPcbProject : SdmGenerator
	{
		#region Fields 
		private readonly ProjectAdapter projectAdapter;
		#endregion Fields 

		#region Properties 
		/// <summary>
		/// Fixed client identifier that this generator supplies to its base class.
		/// </summary>
		protected override string ClientId => "AD";
		#endregion Properties 

		#region Constructors 
		/// <summary>
		/// Private, so instances are only made through the static Generate; the latest content is
		/// null when no earlier content exists.
		/// </summary>
		private SdmGeneratorFromPcbProject(ProjectAdapter projectAdapter, SdmContent latestSdmContent) : base(latestSdmContent)
		{
			this.projectAdapter = projectAdapter;
		}
		#endregion Constructors 

		#region Methods 
		/// <summary>
		/// Each call uses a new generator, so the collected lists never carry over from one call to
		/// the next.
		/// </summary>
		public static SdmContent Generate(ProjectAdapter projectAdapter, SdmContent? latestSdmContent = null)
		{
			return new SdmGeneratorFromPcbProject(projectAdapter, latestSdmContent).Generate();
		}

		protected override void CollectContent()
		{
			var document = projectAdapter.GetDocumentFlattened();
			// Only components that carry an SDM_Ref_Designator parameter reach the model; all
			// others are skipped.
			var hardwareComponents = CreateSdmHardwareComponentsWithAssociatedSdmDeviceModel(document.DM_ComponentCount().GetObjects(document.DM_Components));

			// A single hardware model is made per project. It is named after the project file
			// without its extension, implemented by the managed project grid, and gets a fresh
			// GUID as reference designator. Its functional block ids come from the functional
			// model, or are an empty array when the model or its blocks are null.
			SdmHardwareModels.Add(new SdmHardwareModel
			{
				Id = CreateSdmId(),
				Name = PathHelper.GetFileNameWithoutExtension(projectAdapter.ProjectData.ProjectFilePath),
				ImplementedBy = projectAdapter.ProjectOptions.ManagedProjectGrid,
				SdmReferenceDesignator = Guid.NewGuid().ToString(),
				HardwareComponents = hardwareComponents.ToArray(),
				FunctionalBlockIds = this.SdmFunctionalModel?.FunctionalBlocks?.Select(sdmFuncBlock => sdmFuncBlock.Id).ToArray() ?? Array.Empty<string>()
			});

			// Device models are ordered by MPN with the alphanumeric comparer.
			SdmDeviceModels.Sort((sdmDeviceModel1, sdmDeviceModel2) => AlphaNumericComparatorFast.CompareStr(sdmDeviceModel1.Mpn, sdmDeviceModel2.Mpn));
		}

		private List<SdmHardwareComponent> CreateSdmHardwareComponentsWithAssociatedSdmDeviceModel(IEnumerable<IComponent> components)
		{
			var sdmHardwareComponents = new List<SdmHardwareComponent>();
			foreach (var component in components)
			{
				// The value of this parameter becomes the component's reference designator.
				var parameter = component.DM_GetParameterByName("SDM_Ref_Designator");
				if (parameter != null)
				{
					sdmHardwareComponents.Add(CreateSdmHardwareComponentWithAssociatedSdmFunctionalBlockAndSdmDeviceModel(component, parameter.DM_Value()));
				}
			}

			return sdmHardwareComponents;
		}

		private SdmHardwareComponent CreateSdmHardwareComponentWithAssociatedSdmFunctionalBlockAndSdmDeviceModel(IComponent component, string sdmRefDesignator)
		{
			// Strip the '#' and everything after it, since '#' is not allowed in names/identifiers in SDM.
			var hashIndex = component.DM_PartType().LastIndexOf('#');
			// Only the last '#' is searched, so 'ABC#1' gives 'ABC' and 'A#B#C' gives 'A#B'; a
			// part type without '#' is used whole.
			var mpn = hashIndex != -1 ? component.DM_PartType().Substring(0, hashIndex) : component.DM_PartType();

			var deviceModelId = CreateSdmId();
			// Every component gets its own new device model, even when another component has the
			// same MPN; MergeContent later drops those that no hardware component references.
			SdmDeviceModels.Add(new SdmDeviceModel { Id = deviceModelId, Mpn = mpn, Peripherals = Array.Empty<SdmDeviceModelPeripheral>(), Ports = Array.Empty<SdmDeviceModelPort>() });

			// The reference-designator parameter is left out of Parameters (matched ignoring case)
			// because its value is already carried in SdmReferenceDesignator.
			return new SdmHardwareComponent
			{
				Id = CreateSdmId(),
				Name = mpn,
				Parameters = CreateSdmParameters(component
					.DM_ParameterCount().GetObjects(component.DM_Parameters)
					.Where(param => !param.DM_Name().EqualsIgnoreCase("SDM_Ref_Designator"))).ToArray(),
				SdmReferenceDesignator = sdmRefDesignator,
				DeviceModelId = deviceModelId
			};
		}

		private static List<SdmParameter> CreateSdmParameters(IEnumerable<IParameter> parameters)
		{
			var sdmParameters = new List<SdmParameter>();
			// Only ParameterAdapter instances are converted and other parameter types are dropped;
			// order is by name with the alphanumeric comparer, then by UniqueId to break ties
			// between equal names.
			foreach (var param in parameters.OfType<ParameterAdapter>().Select(paramAdapter => paramAdapter.Parameter).OrderBy(paramInfo => paramInfo.Name, AlphaNumericComparatorFast.Instance).ThenBy(paramInfo => paramInfo.UniqueId))
			{
				sdmParameters.Add(CreateSdmParameter(param));
			}

			return sdmParameters;
		}

		protected override SdmContent MergeContent()
		{
			var appendedHardwareModels = new List<SdmHardwareModel>();
			// Holds merged models that replace an earlier model, keyed by ImplementedBy; Add
			// throws if two collected models share the same ImplementedBy.
			var mergedHardwareModels = new Dictionary<string, SdmHardwareModel>();
			foreach (var hardwareModel in SdmHardwareModels)
			{
				var implementedBy = hardwareModel.ImplementedBy;
				// Matched ignoring case; null when there is no latest content or no earlier model
				// with this ImplementedBy.
				var originalHardwareModel = LatestSdmContent?.HardwareModels?.FirstOrDefault(m => string.Compare(implementedBy, m.ImplementedBy, StringComparison.OrdinalIgnoreCase) == 0);

				// A collected model whose HardwareComponents is null is left out of the result
				// entirely.
				if (hardwareModel.HardwareComponents != null)
				{
					var hardwareComponents = new List<SdmHardwareComponent>();
					foreach (var hardwareComponent in hardwareModel.HardwareComponents)
					{
						var sdmReferenceDesignator = hardwareComponent.SdmReferenceDesignator;
						var originalComponent = FindOriginalMatchingHardwareComponent(originalHardwareModel?.HardwareComponents, sdmReferenceDesignator);

						// A matched component keeps its earlier Id, Name and DeviceModelId, so the
						// device model made for it in CollectContent goes unused; only its
						// parameters are merged.
						hardwareComponents.Add(new SdmHardwareComponent
						{
							Id = originalComponent?.Id ?? hardwareComponent.Id,
							Name = originalComponent?.Name ?? hardwareComponent.Name,
							Parameters = MergeParameters(hardwareComponent.Parameters, originalComponent?.Parameters),
							SdmReferenceDesignator = sdmReferenceDesignator,
							DeviceModelId = originalComponent?.DeviceModelId ?? hardwareComponent.DeviceModelId,
						});
					}

					// The earlier Id, Name, reference designator and functional block ids win over
					// the collected ones. Collected FunctionalBlockIds are never carried over, so
					// a new model gets an empty array.
					var mergedHardwareModel = new SdmHardwareModel
					{
						Id = originalHardwareModel?.Id ?? hardwareModel.Id,
						Name = originalHardwareModel?.Name ?? hardwareModel.Name,
						ImplementedBy = hardwareModel.ImplementedBy,
						SdmReferenceDesignator = originalHardwareModel?.SdmReferenceDesignator ?? hardwareModel.SdmReferenceDesignator,
						HardwareComponents = hardwareComponents.ToArray(),
						FunctionalBlockIds = originalHardwareModel?.FunctionalBlockIds ?? Array.Empty<string>()
					};
					// New models go to the end of the list, while matched ones replace their
					// earlier entry in place.
					if (originalHardwareModel == null)
					{
						appendedHardwareModels.Add(mergedHardwareModel);
					}
					else
					{
						mergedHardwareModels.Add(mergedHardwareModel.ImplementedBy, mergedHardwareModel);
					}
				}
			}

			// Earlier models keep their order, and each one with a merged counterpart is swapped
			// for it. Models with an empty ImplementedBy are kept unchanged.
			var allHardwareModels = LatestSdmContent?.HardwareModels?.Select(model => !string.IsNullOrEmpty(model.ImplementedBy) && mergedHardwareModels.TryGetValue(model.ImplementedBy, out var mergedModel) ? mergedModel : model).ToList() ?? new List<SdmHardwareModel>();
			allHardwareModels.AddRange(appendedHardwareModels);

			// All earlier device models are kept, and a new one is added only if some hardware
			// component references its Id. Version is the earlier version plus one, or 1 when
			// there was none.
			return new SdmContent
			{
				Id = LatestSdmContent?.Id ?? CreateSdmId(),
				Name = LatestSdmContent?.Name,
				FunctionalModel = LatestSdmContent?.FunctionalModel,
				DeviceModels = (LatestSdmContent?.DeviceModels ?? Array.Empty<SdmDeviceModel>()).Concat(SdmDeviceModels.Where(dm => allHardwareModels.Any(hm => hm.HardwareComponents?.Any(c => c.DeviceModelId == dm.Id) == true))).ToArray(),
				SoftwareModels = LatestSdmContent?.SoftwareModels ?? Array.Empty<SdmSoftwareModel>(),
				HardwareModels = allHardwareModels.ToArray(),
				Version = LatestSdmContent != null ? LatestSdmContent.Version + 1 : 1
			};
		}

		/// <summary>
		/// Returns the first component whose reference designator equals the given one ignoring
		/// case, or null.
		/// </summary>
		private static SdmHardwareComponent? FindOriginalMatchingHardwareComponent(SdmHardwareComponent[]? originalComponents, string sdmRefDesignatorToMatch)
		{
			if (originalComponents == null)
			{
				return null;
			}

			foreach (var originalComponent in originalComponents)
			{
				if (originalComponent.SdmReferenceDesignator.EqualsIgnoreCase(sdmRefDesignatorToMatch))
				{
					return originalComponent;
				}
			}

			return null;
		}

		/// <summary>
		/// Earlier parameters keep their Id and take the new value when the name matches. For
		/// example, earlier A=1,B=2 and new A=5,C=3 give A=5 with A's old Id, B=2 unchanged, and
		/// C=3 with a fresh Id. Earlier parameters missing from the new set are therefore kept.
		/// </summary>
		private static SdmParameter[] MergeParameters(IEnumerable<SdmParameter>? parameters, IEnumerable<SdmParameter>? originalParameters)
		{
			var newParams = new List<SdmParameter>();

			// Uses the default string comparer, so name matching here is case-sensitive;
			// parameters with a null or empty name are ignored.
			var originalParamsByName = originalParameters?.Where(p => !string.IsNullOrEmpty(p.Name)).ToDictionary(p => p.Name!, p => p);
			// Splits new parameters into names that exist earlier (key true) and new names (key
			// false), keeping the first parameter of any duplicate name. With no earlier
			// parameters, every name lands under false.
			var paramsBySource = parameters?.Where(p => !string.IsNullOrEmpty(p.Name)).GroupBy(p => originalParamsByName?.ContainsKey(p.Name!) ?? false).ToDictionary(g => g.Key, g => g.GroupBy(param => param.Name!).ToDictionary(pg => pg.Key, pg => pg.First()));

			originalParamsByName?.ForEach(p =>
			{
				newParams.Add(new SdmParameter
				{
					Id = p.Value.Id,
					Name = p.Value.Name,
					Value = paramsBySource?.TryGetValue(true, out var paramsToUpdate) == true && paramsToUpdate.ContainsKey(p.Key)
						? paramsBySource[true][p.Key].Value
						: p.Value.Value
				});
			});

			// Names seen only in the new set get a fresh Id.
			if (paramsBySource?.TryGetValue(false, out var paramsToCreate) == true)
			{
				paramsToCreate.ForEach(p =>
				{
					newParams.Add(new SdmParameter
					{
						Id = CreateSdmId(),
						Name = p.Value.Name,
						Value = p.Value.Value
					});
				});
			}

			// The final order is by name, whatever the source of each parameter.
			newParams.Sort((param1, param2) => AlphaNumericComparatorFast.CompareStr(param1.Name, param2.Name));

			return newParams.ToArray();
		}
		#endregion Methods 
	}
}
