/*
 * Turns the parsed SDM content into the list of system function adapters handed to the owning
 * document adapter. Build first indexes device model peripherals and ports by device model Id. It
 * then gathers functions from three sources in a fixed order: functional blocks claimed by a
 * hardware model, then the remaining hardware components as inferred functions, then software
 * models as inferred functions. The first pass records the Ids of the hardware and software
 * components it attaches in processedComponentsIds, and the later passes skip components already
 * recorded there. Pins for a hardware component come from walking its device model's peripheral
 * configurations and matching their port names against the device model's ports.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters.System;
using Melnotro.Sch.Compilation.Model.SystemDataModel;
using Melnotro.Sch.SignalCreator.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Compilation.AdaptersUtils.System
{
	internal class SystemDataModelUDMModelBuilder
	{
		/// <summary>
		/// Source model read by every collection pass; its arrays may be null, and the passes check
		/// for null or substitute empty arrays before iterating.
		/// </summary>
		private readonly SdmContent sdmContent;

		/// <summary>
		/// Receives the finished function list and is passed as owner to every function, hardware
		/// component and software component adapter the builder creates.
		/// </summary>
		private readonly SystemDocumentAdapter ownerDocumentAdapter;

		/// <summary>
		/// Ids of components already attached to a functional block's function, stored as the
		/// string form of the adapter Id. Filled by CollectedHardwareComponentAdapters and
		/// CollectedSoftwareComponentAdapters and read by the two inferred passes; it is never
		/// cleared, so a second Build call still sees the Ids from the first.
		/// </summary>
		private readonly List<string> processedComponentsIds = new List<string>();

		public SystemDataModelUDMModelBuilder(SdmContent sdmContent, SystemDocumentAdapter ownerDocumentAdapter)
		{
			this.sdmContent = sdmContent;
			this.ownerDocumentAdapter = ownerDocumentAdapter;
		}

		public void Build()
		{
			List<SystemFunctionAdapter> functions = new List<SystemFunctionAdapter>();
			// Both lookups are keyed by device model Id, not hardware component Id; a hardware
			// component reaches its peripherals and ports through its DeviceModelId.
			Dictionary<string, SdmDeviceModelPeripheral[]> hardwareComponentToPeripheral = CollectHardwareComponentToPeripheral(sdmContent.DeviceModels);
			Dictionary<string, SdmDeviceModelPort[]> hardwareComponentToPort = CollectHardwareComponentToPort(sdmContent.DeviceModels);
			// AddRange fully enumerates this lazy pass before the next line runs, so
			// processedComponentsIds is complete when the inferred passes start; running the
			// inferred passes first would let functional-block components also appear as inferred
			// functions.
			functions.AddRange(CollectFunctionsAssociatedToHardwareModels(hardwareComponentToPeripheral, hardwareComponentToPort));
			functions.AddRange(CollectFunctionsBasedOnHardwareComponents(hardwareComponentToPeripheral, hardwareComponentToPort));
			functions.AddRange(CollectFunctionsBasedOnSoftwareComponents());
			ownerDocumentAdapter.SetSystemFunctions(functions);
		}

		private IEnumerable<SystemFunctionAdapter> CollectFunctionsAssociatedToHardwareModels(Dictionary<string, SdmDeviceModelPeripheral[]> hardwareComponentToPeripheral, Dictionary<string, SdmDeviceModelPort[]> hardwareComponentToPort)
		{
			// With no functional model or no blocks this pass yields nothing, and every hardware
			// component is left to the inferred pass.
			if (sdmContent.FunctionalModel?.FunctionalBlocks == null)
			{
				yield break;
			}
			Dictionary<string, SdmHardwareModel> functionalBlockToHardwareModel = CollectFunctionalBlockToHardwareModel(sdmContent.HardwareModels);
			SdmFunctionalBlock[] functionalBlocks = sdmContent.FunctionalModel.FunctionalBlocks;
			foreach (SdmFunctionalBlock functionalBlock in functionalBlocks)
			{
				// Blocks that no hardware model claims produce no function here.
				if (functionalBlockToHardwareModel.TryGetValue(functionalBlock.Id, out var hardwareModel))
				{
					// The function keeps the block's own Id, so a block Id that is not a GUID
					// makes Guid.Parse throw a FormatException. The hardware and software
					// component collectors run eagerly as constructor arguments and record the Ids
					// they attach before the next block is processed.
					yield return new SystemFunctionAdapter(new Layer3Id(Guid.Parse(functionalBlock.Id)), functionalBlock.Name, hardwareModel.ImplementedBy, hardwareModel.Name, CollectedHardwareComponentAdapters(functionalBlock, hardwareModel, hardwareComponentToPeripheral, hardwareComponentToPort), CollectedSoftwareComponentAdapters(functionalBlock), CollectedPortAdapters(functionalBlock), null, ownerDocumentAdapter, ownerDocumentAdapter.DM_FullPath());
				}
			}
		}

		private IEnumerable<SystemFunctionAdapter> CollectFunctionsBasedOnHardwareComponents(Dictionary<string, SdmDeviceModelPeripheral[]> hardwareComponentToPeripheral, Dictionary<string, SdmDeviceModelPort[]> hardwareComponentToPort)
		{
			if (sdmContent.HardwareModels != null)
			{
				SdmHardwareModel[] hardwareModels = sdmContent.HardwareModels;
				foreach (SdmHardwareModel hardwareModel in hardwareModels)
				{
					// Hardware models without ImplementedBy contribute no inferred function.
					if (string.IsNullOrEmpty(hardwareModel.ImplementedBy))
					{
						continue;
					}
					// A model with no components still yields one placeholder function titled
					// "Block Title" with empty component, software and port lists.
					if (hardwareModel.HardwareComponents == null || hardwareModel.HardwareComponents.IsEmpty())
					{
						yield return new SystemFunctionAdapter(Layer3Id.Create(), "Block Title", hardwareModel.ImplementedBy, hardwareModel.Name, Array.Empty<SystemHardwareComponentAdapter>(), Array.Empty<SystemSoftwareComponentAdapter>(), Array.Empty<SystemPortAdapter>(), null, ownerDocumentAdapter, ownerDocumentAdapter.DM_FullPath())
						{
							IsInferred = true
						};
						continue;
					}
					foreach (SdmHardwareComponent hardwareComponent in hardwareModel.HardwareComponents)
					{
						// Components already attached to a functional block are skipped; each
						// remaining one becomes its own inferred function named after the
						// component, with a fresh Id. Example: a model with components A, B and C,
						// where B belongs to a functional block, yields two functions, for A and
						// C.
						if (processedComponentsIds.Contains(hardwareComponent.Id))
						{
							continue;
						}
						SystemHardwareComponentAdapter[] systemHardwareComponentAdapters = new SystemHardwareComponentAdapter[]
						{
							new SystemHardwareComponentAdapter(new Layer3Id(Guid.Parse(hardwareComponent.Id)), hardwareComponent.SdmReferenceDesignator, hardwareComponent.Name, hardwareComponent.DeviceModelId, null, ownerDocumentAdapter, CollectPins(hardwareComponent))
						};
						yield return new SystemFunctionAdapter(Layer3Id.Create(), hardwareComponent.Name, hardwareModel.ImplementedBy, hardwareModel.Name, systemHardwareComponentAdapters, Array.Empty<SystemSoftwareComponentAdapter>(), Array.Empty<SystemPortAdapter>(), null, ownerDocumentAdapter, ownerDocumentAdapter.DM_FullPath())
						{
							IsInferred = true
						};
					}
				}
			}
			// Same lookup as in CreateSystemHardwareComponentAdapter: a missing DeviceModelId, or
			// a device model absent from either dictionary, gives no pins. The reference
			// designator is passed as both designator and component name.
			IEnumerable<SystemPinAdapter> CollectPins(SdmHardwareComponent sdmHardwareComponent)
			{
				if (sdmHardwareComponent.DeviceModelId == null || !hardwareComponentToPeripheral.TryGetValue(sdmHardwareComponent.DeviceModelId, out var peripherals) || !hardwareComponentToPort.TryGetValue(sdmHardwareComponent.DeviceModelId, out var ports))
				{
					return Array.Empty<SystemPinAdapter>();
				}
				return CollectedPinAdapters(peripherals, ports, sdmHardwareComponent.SdmReferenceDesignator, sdmHardwareComponent.SdmReferenceDesignator);
			}
		}

		private IEnumerable<SystemFunctionAdapter> CollectFunctionsBasedOnSoftwareComponents()
		{
			if (sdmContent.SoftwareModels != null)
			{
				SdmSoftwareModel[] softwareModels = sdmContent.SoftwareModels;
				foreach (SdmSoftwareModel sdmSoftwareModel in softwareModels)
				{
					// Software models without ImplementedBy contribute nothing.
					if (string.IsNullOrEmpty(sdmSoftwareModel.ImplementedBy))
					{
						continue;
					}
					List<SystemSoftwareComponentAdapter> systemSoftwareComponentAdapters;
					if (sdmSoftwareModel.SoftwareComponents != null && sdmSoftwareModel.SoftwareComponents.Any())
					{
						// Only components not already attached to a functional block become
						// adapters; if every component was attached, the model is skipped instead
						// of producing an empty function.
						systemSoftwareComponentAdapters = (from c in sdmSoftwareModel.SoftwareComponents
							where !processedComponentsIds.Contains(c.Id)
							select CreateSystemSoftwareComponentAdapter(c, sdmSoftwareModel)).ToList();
						if (systemSoftwareComponentAdapters.IsEmpty())
						{
							continue;
						}
					}
					else
					{
						// A model with no components gets a single inferred placeholder component,
						// so the function still carries one software entry.
						systemSoftwareComponentAdapters = new List<SystemSoftwareComponentAdapter>
						{
							new SystemSoftwareComponentAdapter(Layer3Id.Create(), "SWINFERRED", "Software Component", sdmSoftwareModel.ImplementedBy, sdmSoftwareModel.Name, ownerDocumentAdapter)
							{
								IsInferred = true
							}
						};
					}
					// A function holding exactly one component takes that component's Type as its
					// name; otherwise it is titled "Block Title". Example: a placeholder-only
					// model yields one adapter and uses its Type, while a model with three
					// unattached components is titled "Block Title".
					string name = ((systemSoftwareComponentAdapters.Count == 1) ? systemSoftwareComponentAdapters[0].Type : "Block Title");
					// Software-inferred functions carry empty ImplementedBy and model-name strings
					// and no hardware components.
					yield return new SystemFunctionAdapter(Layer3Id.Create(), name, string.Empty, string.Empty, Array.Empty<SystemHardwareComponentAdapter>(), systemSoftwareComponentAdapters, Array.Empty<SystemPortAdapter>(), null, ownerDocumentAdapter, ownerDocumentAdapter.DM_FullPath())
					{
						IsInferred = true
					};
				}
			}
		}

		/// <summary>
		/// Selects the hardware model's components whose Id appears in the block's
		/// HardwareComponentIds; a null component array or a null Id list yields an empty list.
		/// ToList makes the selection eager, so the Ids are added to processedComponentsIds before
		/// the function adapter is built.
		/// </summary>
		private IEnumerable<SystemHardwareComponentAdapter> CollectedHardwareComponentAdapters(SdmFunctionalBlock functionalBlock, SdmHardwareModel hardwareModel, Dictionary<string, SdmDeviceModelPeripheral[]> hardwareComponentToPeripheral, Dictionary<string, SdmDeviceModelPort[]> hardwareComponentToPort)
		{
			List<SystemHardwareComponentAdapter> hardwareComponentAdapters = hardwareModel.HardwareComponents?.Where((SdmHardwareComponent hardwareComponent) => functionalBlock.HardwareComponentIds?.Contains(hardwareComponent.Id) ?? false).Select((SdmHardwareComponent hardwareComponent) => CreateSystemHardwareComponentAdapter(hardwareComponent, hardwareComponentToPeripheral, hardwareComponentToPort)).ToList() ?? new List<SystemHardwareComponentAdapter>();
			processedComponentsIds.AddRange(hardwareComponentAdapters.Select((SystemHardwareComponentAdapter c) => c.Id.ToString()));
			return hardwareComponentAdapters;
		}

		private IEnumerable<SystemPinAdapter> CollectedPinAdapters(SdmDeviceModelPeripheral[] peripherals, SdmDeviceModelPort[] ports, string sdmReferenceDesignator, string componentName)
		{
			// Flattens peripheral, instance, mode, configuration and pin configuration, treating
			// each null array as empty, and yields one pin per pin configuration. Example: one
			// peripheral with two instances, each holding one mode with one configuration of three
			// pin configs, yields six pins.
			SdmDeviceModelPeripheral[] peripheralsOrEmpty = peripherals ?? Array.Empty<SdmDeviceModelPeripheral>();
			foreach (SdmDeviceModelPeripheral sdmDeviceModelPeripheral in peripheralsOrEmpty)
			{
				SdmDeviceModelPeripheralInstance[] instances = sdmDeviceModelPeripheral.Instances ?? Array.Empty<SdmDeviceModelPeripheralInstance>();
				for (int j = 0; j < instances.Length; j++)
				{
					foreach (SdmDeviceModelPeripheralMode mode in instances[j].Modes ?? Array.Empty<SdmDeviceModelPeripheralMode>())
					{
						SdmDeviceModelPeripheralConfigurations[] configurations = mode.Configurations ?? Array.Empty<SdmDeviceModelPeripheralConfigurations>();
						foreach (SdmDeviceModelPeripheralConfigurations sdmDeviceModelPeripheralConfigurations in configurations)
						{
							SdmDeviceModelPeripheralPinConfigs[] pinConfigs = sdmDeviceModelPeripheralConfigurations.PinConfigs ?? Array.Empty<SdmDeviceModelPeripheralPinConfigs>();
							for (int i = 0; i < pinConfigs.Length; i++)
							{
								SdmDeviceModelPeripheralPinConfigs pinConfig = pinConfigs[i];
								string pin = null;
								string functionName = null;
								// The pin config's port is found by a case-insensitive name match
								// among the device model's ports, taking the first; with no ports
								// or no match, the pin and function name stay null and become
								// empty strings below.
								SdmDeviceModelPort matchPort = ports?.FirstOrDefault((SdmDeviceModelPort p) => p.Name.EqualsIgnoreCase(pinConfig.PortName));
								if (matchPort != null)
								{
									pin = matchPort.Pin;
									// Only the port's first listed function name is used.
									functionName = matchPort.Functions?.FirstOrDefault()?.Name;
								}
								yield return new SystemPinAdapter(Layer3Id.Create(), pin ?? string.Empty, pinConfig.PinName ?? string.Empty, pinConfig.PinValue ?? string.Empty, functionName ?? string.Empty, sdmReferenceDesignator, componentName ?? sdmReferenceDesignator);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Software components reach a block indirectly. For each hardware model that lists the
		/// block, each of its components named in the block's HardwareComponentIds is matched to
		/// software models by case-insensitive DeviceModelId. All components of those software
		/// models are then added, once for each listed hardware component that matches.
		/// </summary>
		private IEnumerable<SystemSoftwareComponentAdapter> CollectedSoftwareComponentAdapters(SdmFunctionalBlock sdmFunctionalBlock)
		{
			List<SystemSoftwareComponentAdapter> softwareComponentAdapters = new List<SystemSoftwareComponentAdapter>();
			if (sdmContent.HardwareModels == null || sdmFunctionalBlock.HardwareComponentIds == null)
			{
				return softwareComponentAdapters;
			}
			foreach (SdmHardwareModel hardwareModel in sdmContent.HardwareModels.Where((SdmHardwareModel model) => model.FunctionalBlockIds != null && model.HardwareComponents != null && model.FunctionalBlockIds.Contains(sdmFunctionalBlock.Id)))
			{
				foreach (SdmHardwareComponent hardwareComponent in hardwareModel.HardwareComponents)
				{
					// Components not listed by the block are skipped, as is every component when
					// there are no software models.
					if (!sdmFunctionalBlock.HardwareComponentIds.Contains(hardwareComponent.Id) || sdmContent.SoftwareModels == null)
					{
						continue;
					}
					foreach (SdmSoftwareModel softwareModel in sdmContent.SoftwareModels)
					{
						if (!softwareModel.DeviceModelId.EqualsIgnoreCase(hardwareComponent.DeviceModelId) || softwareModel.SoftwareComponents == null)
						{
							continue;
						}
						foreach (SdmSoftwareComponent softwareComponent in softwareModel.SoftwareComponents)
						{
							SystemSoftwareComponentAdapter softwareComponentAdapter = new SystemSoftwareComponentAdapter(new Layer3Id(Guid.Parse(softwareComponent.Id)), softwareComponent.SdmReferenceDesignator, softwareComponent.Name, softwareModel.ImplementedBy, softwareModel.Name, ownerDocumentAdapter);
							softwareComponentAdapters.Add(softwareComponentAdapter);
						}
					}
				}
			}
			// Recording these Ids keeps the software pass from inferring a function for software
			// components already placed under a block.
			processedComponentsIds.AddRange(softwareComponentAdapters.Select((SystemSoftwareComponentAdapter c) => c.Id.ToString()));
			return softwareComponentAdapters;
		}

		/// <summary>
		/// Lazy: port adapters are created, and their Ids parsed, only when the result is
		/// enumerated.
		/// </summary>
		private IEnumerable<SystemPortAdapter> CollectedPortAdapters(SdmFunctionalBlock functionalBlock)
		{
			if (functionalBlock.Ports == null)
			{
				yield break;
			}
			foreach (SdmPort sdmPort in functionalBlock.Ports)
			{
				yield return new SystemPortAdapter(new Layer3Id(Guid.Parse(sdmPort.Id)), sdmPort.Name);
			}
		}

		/// <summary>
		/// Maps each block Id to the hardware model listing it; the indexer overwrites, so when two
		/// models claim the same block the later one in the array wins. A null model array or null
		/// FunctionalBlockIds count as empty.
		/// </summary>
		private Dictionary<string, SdmHardwareModel> CollectFunctionalBlockToHardwareModel(SdmHardwareModel[] sdmHardwareModels)
		{
			Dictionary<string, SdmHardwareModel> functionalBlockToHardwareModel = new Dictionary<string, SdmHardwareModel>();
			foreach (SdmHardwareModel hardwareModel in sdmHardwareModels ?? Array.Empty<SdmHardwareModel>())
			{
				foreach (string functionalBlockId in hardwareModel.FunctionalBlockIds ?? Array.Empty<string>())
				{
					functionalBlockToHardwareModel[functionalBlockId] = hardwareModel;
				}
			}
			return functionalBlockToHardwareModel;
		}

		/// <summary>
		/// Keyed by device model Id; a duplicate Id keeps the last model's peripherals, and a null
		/// Peripherals array is stored as is and later treated as empty by CollectedPinAdapters.
		/// </summary>
		private Dictionary<string, SdmDeviceModelPeripheral[]> CollectHardwareComponentToPeripheral(SdmDeviceModel[] sdmDeviceModels)
		{
			Dictionary<string, SdmDeviceModelPeripheral[]> hardwareComponentToPeripheral = new Dictionary<string, SdmDeviceModelPeripheral[]>();
			foreach (SdmDeviceModel deviceModel in sdmDeviceModels ?? Array.Empty<SdmDeviceModel>())
			{
				hardwareComponentToPeripheral[deviceModel.Id] = deviceModel.Peripherals;
			}
			return hardwareComponentToPeripheral;
		}

		/// <summary>
		/// Built over the same device models as the peripheral lookup, so both dictionaries hold
		/// the same keys; null Ports arrays are stored as is and handled by the null-conditional
		/// lookup in CollectedPinAdapters.
		/// </summary>
		private Dictionary<string, SdmDeviceModelPort[]> CollectHardwareComponentToPort(SdmDeviceModel[] sdmDeviceModels)
		{
			Dictionary<string, SdmDeviceModelPort[]> hardwareComponentToPort = new Dictionary<string, SdmDeviceModelPort[]>();
			foreach (SdmDeviceModel deviceModel in sdmDeviceModels ?? Array.Empty<SdmDeviceModel>())
			{
				hardwareComponentToPort[deviceModel.Id] = deviceModel.Ports;
			}
			return hardwareComponentToPort;
		}

		/// <summary>
		/// Builds a hardware component adapter under the component's own GUID Id. Its pins come
		/// from CollectedPinAdapters, an iterator that does not run until the pins are enumerated.
		/// </summary>
		private SystemHardwareComponentAdapter CreateSystemHardwareComponentAdapter(SdmHardwareComponent sdmHardwareComponent, Dictionary<string, SdmDeviceModelPeripheral[]> hardwareComponentToPeripheral, Dictionary<string, SdmDeviceModelPort[]> hardwareComponentToPort)
		{
			return new SystemHardwareComponentAdapter(new Layer3Id(Guid.Parse(sdmHardwareComponent.Id)), sdmHardwareComponent.SdmReferenceDesignator, sdmHardwareComponent.Name, sdmHardwareComponent.DeviceModelId, null, ownerDocumentAdapter, CollectPins(sdmHardwareComponent));
			IEnumerable<SystemPinAdapter> CollectPins(SdmHardwareComponent sdmHardwareComponent)
			{
				if (sdmHardwareComponent.DeviceModelId == null || !hardwareComponentToPeripheral.TryGetValue(sdmHardwareComponent.DeviceModelId, out var peripherals) || !hardwareComponentToPort.TryGetValue(sdmHardwareComponent.DeviceModelId, out var ports))
				{
					return Array.Empty<SystemPinAdapter>();
				}
				return CollectedPinAdapters(peripherals, ports, sdmHardwareComponent.SdmReferenceDesignator, sdmHardwareComponent.SdmReferenceDesignator);
			}
		}

		/// <summary>
		/// Used only by the software pass; the adapter keeps the component's own Id and takes
		/// ImplementedBy and the model name from its software model.
		/// </summary>
		private SystemSoftwareComponentAdapter CreateSystemSoftwareComponentAdapter(SdmSoftwareComponent sdmSoftwareComponent, SdmSoftwareModel sdmSoftwareModel)
		{
			return new SystemSoftwareComponentAdapter(new Layer3Id(Guid.Parse(sdmSoftwareComponent.Id)), sdmSoftwareComponent.SdmReferenceDesignator, sdmSoftwareComponent.Name, sdmSoftwareModel.ImplementedBy, sdmSoftwareModel.Name, ownerDocumentAdapter);
		}
	}
}
