/*
 * Turns the OpenBus objects of one schematic sheet into pins, ports and net labels in the netlist
 * reader, so that the connections the sheet draws as links become ordinary named nets. Callers
 * first fill the component and link lists with AddOpenBusComponent and AddOpenBusLink, and then
 * call Run. Run does nothing unless the reader's document kind is OPENBUS. Otherwise it works in a
 * fixed order: harness definitions, adding the components to the reader, bus pins for each link,
 * interrupt connectors and their labels, reset and clock nets, and then the integrity walks. Each
 * step after the first looks up Parts that WireComponents created through the reader. The link
 * steps join both ends of a link by giving their net labels the same name, which is built from the
 * link's endpoints.
 */
using static Basic.DotNetHelpers;
using System;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel;

using Melnotro;
using Melnotro.DynamicModel;
using Melnotro.Edp;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.Api;
using Melnotro.Edp.Classes.Enums;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Interfaces.Enums;
using Melnotro.MiscUtilsV5SIM;
using Melnotro.NetCollector;
using Melnotro.WorkspaceManager.Core.Rt_Integrated_Library;
using Melnotro.WorkspaceManager.Core.Rt_Schematic;
using Melnotro.WorkspaceManager.Core.Rt_SiPhysUtilsV5;
using Melnotro.WorkspaceManager.Core.Rt_SiPhysUtilsV5.SpatialTree;
using Autofac;
using IO = System.IO;
using DXP;
using RT_InterfaceListAdapter;
using RT_Workspace;
using Rt_Schematic;
using rt_basic;
using Basic;
using RT_IntegratedLibrary;
using RT_Library;

/// <summary>
/// Holds the reader it writes into and the component and link lists collected before Run. The sheet
/// being wired is kept in fOpenBusDocument only while Run is executing.
/// </summary>
internal class OpenBusSignalWirer
{
	/// <summary>
	/// Has the same text as the library name literal used when checking, installing and loading the
	/// interrupt connector. The two must be kept in step.
	/// </summary>
	private const string FPGAGenericLibrary = "FPGA Generic";

	/// <summary>
	/// Has the same text as the component name literal used in EnsureRequiredLibrariesAreInstalled
	/// and AddConnectorAndOutputNetLabel.
	/// </summary>
	private const string InterruptConnector = "J16S_16B";

	private const string DefaultClockParamName = "DefaultClock";

	private const string DefaultResetParamName = "DefaultReset";

	/// <summary>
	/// Invoked by IterateOpenBusComponents once for each top-level component of the requested kind.
	/// </summary>
	public delegate void TOpenBusComponentCallback(IOpenBus_Component aComponent);

	/// <summary>
	/// Flags for FindTerminalOpenBusPort.
	/// </summary>
	public enum TOpenBusFindPortOptions
	{
		/// <summary>
		/// Keeps arbiters out of the set of kinds the search passes through, so the search ends at
		/// an arbiter's port.
		/// </summary>
		obfpStopAtArbiter,
		/// <summary>
		/// Makes the search return null when a link lands on a peripheral.
		/// </summary>
		obfpIgnorePeripherals
	}

	protected ReaderSCH fReader { get; private set; }

	protected IInterfaceListAdapter fComponents { get; private set; }

	protected IInterfaceListAdapter fLinks { get; private set; }

	/// <summary>
	/// Non-null only inside Run. IterateOpenBusComponents and the default clock and reset lookups
	/// read it, so they must not be called outside Run.
	/// </summary>
	protected ISch_Document fOpenBusDocument { get; private set; }

	/// <summary>
	/// Keys for pairs of interconnects that are linked to each other. CheckCascadedInterconnects
	/// empties this list before and after its walk, so it holds data only during that walk.
	/// </summary>
	protected TStringList fCascadedIntercons { get; private set; }

	/// <summary>
	/// The reader must be non-null, because every wiring step dereferences it. The pair list is set
	/// up as sorted and case-insensitive, with duplicate adds set to be ignored.
	/// </summary>
	public OpenBusSignalWirer(ReaderSCH aReader)
	{
		fReader = aReader;
		fComponents = Factory.CreateInterfaceListAdapter();
		fLinks = Factory.CreateInterfaceListAdapter();
		fCascadedIntercons = new TStringList();
		fCascadedIntercons.CaseSensitive = false;
		fCascadedIntercons.Duplicates = DXP.Types.TDuplicates.dupIgnore;
		fCascadedIntercons.Sorted = true;
	}

	/// <summary>
	/// Returns null for a null group. Otherwise it builds a definition typed by the group's harness
	/// type and tied to the group as its SCH entity. Direct child pins that have a non-empty
	/// harness entry add that entry. Direct child groups add "{designator:type}"; for example,
	/// child group "A" of type "T" adds "{A:T}".
	/// </summary>
	public static HarnessDefinition? CreateHarnessDefinitionForPinGroup(IOpenBus_PinGroup? aPinGroup, SourceDocument aDocument)
	{
		if (aPinGroup == null)
		{
			return null;
		}
		HarnessDefinition harnessDefinition = new HarnessDefinition(aDocument, EDP.RtSchUtils.GetOpenBusPinGroup_HarnessType(aPinGroup));
		harnessDefinition.CreateSCHEntity(aPinGroup, true);
		ISch_Iterator iterator = aPinGroup.SchIterator_Create();
		try
		{
			// Only the first level is read, so a nested group appears here as a single brace entry
			// rather than as its own pins. AddHarnessDefinitions builds that nested group's own
			// definition separately.
			iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
			TObjectSet objectSet = new TObjectSet(new TObjectId[2]
			{
				TObjectId.ePin,
				TObjectId.eOpenBusPinGroup
			});
			iterator.AddFilter_ObjectSet(ref objectSet);
			ISch_BasicContainer schObject = iterator.FirstSchObject();
			while (schObject != null)
			{
				ISch_Pin? schPin = schObject as ISch_Pin;
				if (schPin != null)
				{
					string harnessEntry = EDP.RtSchUtils.GetState_OpenBusPin_HarnessEntry(schPin);
					if (!string.IsNullOrEmpty(harnessEntry))
					{
						harnessDefinition.AddHarnessEntryToDefinition(harnessEntry);
					}
				}
				else
				{
					IOpenBus_PinGroup? childPinGroup = schObject as IOpenBus_PinGroup;
					if (childPinGroup != null)
					{
						harnessDefinition.AddHarnessEntryToDefinition("{" + childPinGroup.GetState_Designator() + ":" + EDP.RtSchUtils.GetOpenBusPinGroup_HarnessType(childPinGroup) + "}");
					}
				}
				schObject = iterator.NextSchObject();
			}
		}
		finally
		{
			// Runs even when building an entry throws, so the iterator created on the group is
			// always released.
			aPinGroup.SchIterator_Destroy(ref iterator);
		}
		return harnessDefinition;
	}

	/// <summary>
	/// Empties the component and link lists so the instance can be refilled. The
	/// cascaded-interconnect list is managed by CheckCascadedInterconnects instead.
	/// </summary>
	public void Clear()
	{
		fComponents.Clear();
		fLinks.Clear();
	}

	/// <summary>
	/// The document kind is compared case-insensitively against "OPENBUS". Any other kind returns
	/// before the library check and before any wiring.
	/// </summary>
	public void Run(ISch_Sheet aSchSheet)
	{
		if (!StringUtils.SameText(DXP.GlobalVars.ClientAPIAgile.GetDocumentKindFromDocumentPath(fReader.Document.FullPath), "OPENBUS"))
		{
			return;
		}
		// This runs before wiring, so the connector component that WireInterrupts loads can be
		// found in the library.
		EnsureRequiredLibrariesAreInstalled();
		fOpenBusDocument = aSchSheet;
		try
		{
			AddHarnessDefinitions();
			WireComponents();
			WireOpenBusses();
			WireInterrupts();
			WireInternalSignals();
			CheckIntegrity();
		}
		finally
		{
			// Cleared in finally, so a thrown step or an abort never leaves a stale sheet
			// reference for later calls.
			fOpenBusDocument = null;
		}
	}

	/// <summary>
	/// Returns quietly when no library manager can be loaded. If the connector cannot be found by
	/// name with type, installs the integrated library file from the "FPGA" subfolder of the
	/// special library folder. The result of InstallLibrary is not checked.
	/// </summary>
	protected void EnsureRequiredLibrariesAreInstalled()
	{
		IIntegratedLibraryManager libraryManager = EDP.Utils.LoadIntegratedLibraryManager();
		if (libraryManager == null)
		{
			return;
		}
		if (!libraryManager.FindLibraryInformation(TLibIdentifierKind.eLibIdentifierKind_NameWithType, "FPGA Generic", "J16S_16B", out var _, out var _))
		{
			string path = IO.Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroLibrary(), "FPGA", "FPGA Generic.IntLib");
			libraryManager.InstallLibrary(path);
		}
	}

	/// <summary>
	/// Does nothing when the document or its harness collection is missing, or during a normal
	/// compile. Only components whose interface type is pin are searched. Each OpenBus pin group
	/// inside them, at any depth, gets its own registered definition.
	/// </summary>
	protected void AddHarnessDefinitions()
	{
		if (fReader.Document == null || fReader.Document.HarnessDefinitions == null)
		{
			return;
		}
		if (fReader.RunningNormalCompile)
		{
			return;
		}
		// A single list is reused for every component and is cleared before each search.
		IInterfaceListAdapter pinGroups = Factory.CreateInterfaceListAdapter();
		for (int i = 0; i < fComponents.GetCount(); i++)
		{
			if (!(fComponents.Get(i) is IOpenBus_Component obusComponent) || obusComponent.GetState_InterfaceType() != TOpenBusComponentInterfaceType.obcitPin)
			{
				continue;
			}
			pinGroups.Clear();
			EDP.RtSchUtils.FindAllObjectsByIDAndDepth((ISch_BasicContainer)obusComponent, TObjectId.eOpenBusPinGroup, TIterationDepth.eIterateAllLevels, pinGroups);
			for (int j = 0; j < pinGroups.GetCount(); j++)
			{
				// An abort returns from the whole method, so the remaining groups and components
				// get no definitions.
				if (fReader.Document.CheckScrapAborted())
				{
					return;
				}
				if (pinGroups.Get(j) is IOpenBus_PinGroup obusPinGroup)
				{
					AddHarnessDefinitionForPinGroup(obusPinGroup);
				}
			}
		}
	}

	private void AddHarnessDefinitionForPinGroup(IOpenBus_PinGroup aPinGroup)
	{
		HarnessDefinition? harnessDefinition = CreateHarnessDefinitionForPinGroup(aPinGroup, fReader.Document);
		if (harnessDefinition != null)
		{
			// The definition is linked to its source pin group before it is registered with the
			// document's harness definitions.
			fReader.AddSchObject(harnessDefinition, aPinGroup);
			fReader.Document.HarnessDefinitions.RegisterDefinition(harnessDefinition);
		}
	}

	/// <summary>
	/// Adds each collected component to the reader in list order and stops early on abort. Every
	/// entry must be an ISch_Component, or the cast throws.
	/// </summary>
	protected void WireComponents()
	{
		for (int i = 0; i < fComponents.GetCount(); i++)
		{
			if (fReader.Document.CheckScrapAborted())
			{
				break;
			}
			ISch_Component schComp = (ISch_Component)fComponents.Get(i);
			fReader.AddSchComponent(schComp);
		}
	}

	/// <summary>
	/// Hands each collected link to ProcessOpenBusLink and stops early on abort. Every entry must
	/// be an IOpenBus_Link.
	/// </summary>
	protected void WireOpenBusses()
	{
		for (int i = 0; i < fLinks.GetCount(); i++)
		{
			if (fReader.Document.CheckScrapAborted())
			{
				break;
			}
			ProcessOpenBusLink((IOpenBus_Link)fLinks.Get(i));
		}
	}

	/// <summary>
	/// Works in three passes over the collected components. Each unmasked processor gets labelled
	/// interrupt pins and two temporary connectors, LO and HI, whose output bus carries the
	/// processor's interrupt net. Each unmasked peripheral labels its interrupt pins and routes its
	/// "Proc::" parameters to a connector input. Finally, every connector input that no peripheral
	/// used is exported or tied to a default net.
	/// </summary>
	protected void WireInterrupts()
	{
		// Returns an index into processors, which lines up position for position with loConnectors
		// and hiConnectors. The designator match ignores case. Returns -1 when there is no match.
		int FindProcessor(List<Part> aProcessors, string aProcessorDesignator)
		{
			for (int i = 0; i < aProcessors.Count; i++)
			{
				if (StringUtils.SameText(aProcessors[i].LogicalDesignator, aProcessorDesignator))
				{
					return i;
				}
			}
			return -1;
		}
		// Captured by the local functions. A size of zero on both axes means that no connector has
		// been placed yet.
		rt_basic.TSize connectorSize = default(rt_basic.TSize);
		TPoint connectorLocation = default(TPoint);
		// Every connector loaded here is recorded so that the outer finally can destroy it.
		List<ISch_Component> createdConnectors = new List<ISch_Component>();
		// The first call measures the connector's bounding box and pads each side by 1000000. It
		// then places the connector at (5000000, -1000000). Later calls keep X and move down by
		// the padded height. For example, a box 2000000 high gives cy = 3000000, so the second
		// connector goes to Y = -4000000.
		void GetNextConnectorLocation(ISch_Component aSchComp)
		{
			if (connectorSize.cx == 0 && connectorSize.cy == 0)
			{
				aSchComp.SetState_xSizeySize();
				TCoordRect boundingRect = aSchComp.BoundingRectangle();
				connectorSize.cx = Math.Abs(boundingRect.x2 - boundingRect.x1) + 1000000;
				connectorSize.cy = Math.Abs(boundingRect.y2 - boundingRect.y1) + 1000000;
				connectorLocation.X = 5000000;
				connectorLocation.Y = -1000000;
				return;
			}
			connectorLocation.Y = connectorLocation.Y - connectorSize.cy;
		}
		// Loads a new connector and gives it a document-unique id. It is listed for destruction
		// before anything else can fail. The connector is placed, its designator is set to the
		// processor designator plus the suffix (for example "U1_LO"), and it is added to the
		// reader. A net label named like "INTERRUPT_U1_INT_I[15..0]" goes on the end of its output
		// bus pin. Returns null if loading fails or the output pin is missing.
		ISch_Component? AddConnectorAndOutputNetLabel(Part aOrigPart, IOpenBus_Component oBComp, string aDesignatorSuffix, string aLabelSuffix)
		{
			ISch_Component connector = SCH.GlobalVars.SchServer.LoadComponent(TLibIdentifierKind.eLibIdentifierKind_NameWithType, "FPGA Generic", "J16S_16B");
			if (connector == null)
			{
				return null;
			}
			connector.SetState_UniqueId("!___Global Document___!\\" + fOpenBusDocument.GenerateUniqueID());
			createdConnectors.Add(connector);
			GetNextConnectorLocation(connector);
			// The location is computed only after GetNextConnectorLocation has seen this
			// component, because the first call needs its size.
			connector.MoveToXY(connectorLocation.X, connectorLocation.Y);
			connector.GetState_SchDesignator().SetState_Text(aOrigPart.LogicalDesignator + aDesignatorSuffix);
			connector.SetState_xSizeySize();
			connector.ResetAllSchParametersPosition();
			fReader.AddSchComponent(connector);
			ISch_Pin outputPin = EDP.RtSchUtils.FindPinByDesignator(connector, "O[15..0]");
			if (outputPin == null)
			{
				return null;
			}
			NetLabel netLabel = new NetLabel((Connective)fReader.Document);
			fReader.AddSchObject(netLabel, oBComp);
			TLocation pinEnd = GetPinEndLocation(outputPin);
			// The label text is "INTERRUPT_" + designator + "_INT_I" + suffix. It shares a name
			// with a processor interrupt pin's label only when that pin is named "INT_I" plus the
			// same suffix.
			netLabel.SetupFromSchParameters(pinEnd.X, pinEnd.Y, fReader.DocumentFileName, "INTERRUPT_" + aOrigPart.LogicalDesignator + "_INT_I" + aLabelSuffix, string.Empty, TPinElectrical.eElectricPassive, false, oBComp, fReader.RunningNormalCompile);
			netLabel.WasSelected = false;
			fReader.AddNetItemToAnalyser(netLabel);
			return connector;
		}
		// Handles the sixteen inputs "I0" to "I15" of one connector. Each input is numbered
		// aStartNum + i, so 0–15 on the LO connector and 16–31 on the HI one. For example, with
		// aStartNum 16 and i 3 the pin "I3" maps to "U1_INT_I19". A pin that cannot be found is
		// skipped.
		void ProcessIntConnections(Part aPart, ISch_Component schComp1, int aStartNum, TStringList aUsedInterrupts)
		{
			string aValue = string.Empty;
			Parameter parameterByName = aPart.GetParameterByName("ExportedInterrupts");
			if (parameterByName != null)
			{
				aValue = parameterByName.Value;
			}
			// A missing ExportedInterrupts parameter passes an empty string to the builder.
			OpenBusExportedInterruptsBuilder openBusExportedInterruptsBuilder = new OpenBusExportedInterruptsBuilder(aValue);
			for (int i = 0; i <= 15; i++)
			{
				string interceptName = aPart.LogicalDesignator + "_INT_I" + (aStartNum + i);
				// Defaults to "GND" unless the processor has a DefaultInterruptNet parameter. The
				// parameter is read again on each pass.
				string netname = "GND";
				parameterByName = aPart.GetParameterByName("DefaultInterruptNet");
				if (parameterByName != null)
				{
					netname = parameterByName.Value;
				}
				ISch_Pin schPin = EDP.RtSchUtils.FindPinByDesignator(schComp1, "I" + i);
				if (schPin == null)
				{
					continue;
				}
				Port port;
				switch (openBusExportedInterruptsBuilder.GetInterruptExportType(aStartNum + i))
				{
				// Exported interrupts always get a port named after the interrupt, with its
				// direction taken from the export type, whether or not a peripheral already uses
				// the input.
				case TOpenBusInterruptExportType.ietExportedAsOutput:
					port = new Port((Connective)fReader.Document);
					fReader.AddSchObject(port, schPin);
					port.WasSelected = schPin.GetState_Selection();
					port.ID = interceptName;
					port.ParentID = interceptName;
					port.Electric = TPinElectrical.eElectricOutput;
					port.Location = GetPinEndLocation(schPin);
					fReader.AddPortToAnalyser(port, port.Location);
					break;
				case TOpenBusInterruptExportType.ietExportedAsInput:
					port = new Port((Connective)fReader.Document);
					fReader.AddSchObject(port, schPin);
					port.WasSelected = schPin.GetState_Selection();
					port.ID = interceptName;
					port.ParentID = interceptName;
					port.Electric = TPinElectrical.eElectricInput;
					port.Location = GetPinEndLocation(schPin);
					fReader.AddPortToAnalyser(port, port.Location);
					break;
				default:
					// The match against names recorded by the peripheral pass ignores case. Only
					// inputs that no peripheral claimed get a power-type port on the default net,
					// so a routed interrupt is never tied to the default net as well.
					if (aUsedInterrupts.IndexOf(interceptName) < 0)
					{
						Port defaultPort = new Port((Connective)fReader.Document);
						fReader.AddSchObject(defaultPort, schComp1);
						TLocation pinEnd = GetPinEndLocation(schPin);
						defaultPort.SetupFromSchParameters(pinEnd.X, pinEnd.Y, fReader.DocumentFileName, netname, string.Empty, TPinElectrical.eElectricPower, false, schComp1, fReader.RunningNormalCompile);
						defaultPort.WasSelected = false;
						fReader.AddNetItemToAnalyser(defaultPort);
					}
					break;
				}
			}
		}
		// Resets the shared placement state, then runs the three passes. Every abort check returns
		// straight away, and the outer finally still destroys the connectors.
		void DoWireInterrupts()
		{
			connectorSize.cx = 0;
			connectorSize.cy = 0;
			connectorLocation.X = 0;
			connectorLocation.Y = 0;
			// These three lists always grow together, so one index refers to the same processor
			// and its two connectors.
			List<Part> processors = new List<Part>();
			List<ISch_Component> loConnectors = new List<ISch_Component>();
			List<ISch_Component> hiConnectors = new List<ISch_Component>();
			// Holds keys of the form "<processor designator>_INT_I<number>" written by the
			// peripheral pass and read by ProcessIntConnections. Lookup ignores case.
			TStringList usedInterrupts = new TStringList();
			usedInterrupts.CaseSensitive = false;
			usedInterrupts.Duplicates = DXP.Types.TDuplicates.dupIgnore;
			usedInterrupts.Sorted = true;
			for (int i = 0; i < fComponents.GetCount(); i++)
			{
				IOpenBus_Component processor = (IOpenBus_Component)fComponents.Get(i);
				// Every collected component is cast to IOpenBus_Component here. Masked components
				// and non-processors are skipped.
				if (processor.GetState_CompilationMasked() || processor.GetState_Kind() != TOpenBusComponentKind.obckProcessor)
				{
					continue;
				}
				// The Part exists only because WireComponents has already added this component to
				// the reader.
				Part part = fReader.FindPart(processor);
				ISch_Iterator pinIterator = processor.GetContainer_InternalPins(TOpenBusInternalPinType.iptInterrupt).SchIterator_Create();
				try
				{
					pinIterator.SetState_FilterAll();
					TObjectSet objectSet = new TObjectSet(new TObjectId[1] { TObjectId.ePin });
					pinIterator.AddFilter_ObjectSet(ref objectSet);
					ISch_Pin schPin = (ISch_Pin)pinIterator.FirstSchObject();
					while (schPin != null)
					{
						if (fReader.Document.CheckScrapAborted())
						{
							return;
						}
						// ProcessPin returns null for masked or non-pin objects, and those get no
						// label. Inferred pins still get a label.
						Pin? pin = ProcessPin(part, (ISch_Component)processor, schPin);
						if (pin != null)
						{
							NetLabel netLabel = new NetLabel((Connective)fReader.Document);
							fReader.AddSchObject(netLabel, processor);
							netLabel.SetupFromSchParameters(pin.Location.X, pin.Location.Y, fReader.DocumentFileName, "INTERRUPT_" + part.LogicalDesignator + "_" + schPin.GetState_Name(), string.Empty, TPinElectrical.eElectricPassive, false, processor, fReader.RunningNormalCompile);
							netLabel.WasSelected = false;
							fReader.AddNetItemToAnalyser(netLabel);
						}
						schPin = (ISch_Pin)pinIterator.NextSchObject();
					}
				}
				finally
				{
					processor.GetContainer_InternalPins(TOpenBusInternalPinType.iptInterrupt).SchIterator_Destroy(ref pinIterator);
				}
				// Called once all interrupt pins of this processor have been added to the Part.
				part.SetStateCurrentPinArray();
				if (fReader.Document.CheckScrapAborted())
				{
					return;
				}
				// The HI connector is tried only if the LO one was created and has a Part. The
				// processor is recorded only if both succeeded, so a processor without a Part on
				// either connector gets no routing.
				ISch_Component? loConnector = AddConnectorAndOutputNetLabel(part, processor, "_LO", "[15..0]");
				if (loConnector != null && fReader.FindPart(loConnector) != null)
				{
					if (fReader.Document.CheckScrapAborted())
					{
						return;
					}
					ISch_Component? hiConnector = AddConnectorAndOutputNetLabel(part, processor, "_HI", "[31..16]");
					if (hiConnector != null && fReader.FindPart(hiConnector) != null)
					{
						processors.Add(part);
						loConnectors.Add(loConnector);
						hiConnectors.Add(hiConnector);
					}
				}
			}
			for (int j = 0; j < fComponents.GetCount(); j++)
			{
				if (fReader.Document.CheckScrapAborted())
				{
					return;
				}
				IOpenBus_Component peripheral = (IOpenBus_Component)fComponents.Get(j);
				if (peripheral.GetState_CompilationMasked() || peripheral.GetState_Kind() != TOpenBusComponentKind.obckPeripheral)
				{
					continue;
				}
				Part peripheralPart = fReader.FindPart(peripheral);
				ISch_Iterator pinIterator = peripheral.GetContainer_InternalPins(TOpenBusInternalPinType.iptInterrupt).SchIterator_Create();
				try
				{
					pinIterator.SetState_FilterAll();
					TObjectSet objectSet = new TObjectSet(new TObjectId[1] { TObjectId.ePin });
					pinIterator.AddFilter_ObjectSet(ref objectSet);
					ISch_Pin schPin = (ISch_Pin)pinIterator.FirstSchObject();
					while (schPin != null)
					{
						if (fReader.Document.CheckScrapAborted())
						{
							return;
						}
						Pin? pin = ProcessPin(peripheralPart, (ISch_Component)peripheral, schPin);
						if (pin != null)
						{
							NetLabel netLabel = new NetLabel((Connective)fReader.Document);
							fReader.AddSchObject(netLabel, peripheral);
							netLabel.SetupFromSchParameters(pin.Location.X, pin.Location.Y, fReader.DocumentFileName, peripheralPart.LogicalDesignator + "_" + schPin.GetState_Name(), string.Empty, TPinElectrical.eElectricPassive, false, peripheral, fReader.RunningNormalCompile);
							netLabel.WasSelected = false;
							fReader.AddNetItemToAnalyser(netLabel);
							// Each parameter on the peripheral's interrupt pin that has "Proc::"
							// in its name and text other than "Not Connected" routes this pin to a
							// processor interrupt. For example, name "Proc::U1" with text "INT_I5"
							// targets input "I5" on U1's LO connector.
							IInterfaceListAdapter parameters = EDP.RtSchUtils.GetState_AllParameters(schPin);
							// Declared outside the loop because the bus-name branch below reads
							// the value set for the same parameter.
							int tildeIndex = 0;
							for (int k = 0; k < parameters.GetCount(); k++)
							{
								if (fReader.Document.CheckScrapAborted())
								{
									return;
								}
								ISch_Parameter parameter = (ISch_Parameter)parameters.Get(k);
								if (StringUtils.SameText(parameter.GetState_Text(), "Not Connected") || !parameter.GetState_Name().Contains("Proc::"))
								{
									continue;
								}
								string processorDesignator;
								if (BasicUtils.IsBusString(schPin.GetState_Name()))
								{
									tildeIndex = parameter.GetState_Name().IndexOf("~");
									if (tildeIndex < 0)
									{
										continue;
									}
									// For bus pins the name holds the designator, one separator
									// character, a tilde and a suffix. For example, "Proc::U1_~3"
									// gives a tilde index of 9 and a substring of length 9-6-1 =
									// 2, which is "U1".
									processorDesignator = parameter.GetState_Name().Substring("Proc::".Length, tildeIndex - "Proc::".Length - 1);
								}
								else
								{
									processorDesignator = parameter.GetState_Name().Substring("Proc::".Length);
								}
								// The text must start with the five characters of "INT_I". The
								// rest is both parsed as the number and reused as text in the LO
								// pin name.
								string interruptNumberText = parameter.GetState_Text().Substring("INT_I".Length);
								// If parsing fails, interruptNumber stays 0, so the LO branch is
								// chosen and the pin name built from the text usually cannot be
								// found.
								int.TryParse(interruptNumberText, out var interruptNumber);
								TLocation hotSpot = default(TLocation);
								fReader.GetPinHotSpot(null, ref hotSpot, true);
								int processorIndex = FindProcessor(processors, processorDesignator);
								if (processorIndex < 0)
								{
									continue;
								}
								ISch_Pin? connectorPin = null;
								// Numbers below 16 map to the LO connector's "I<n>". Others map to
								// the HI connector with 16 subtracted; for example, INT_I20 maps
								// to HI pin "I4".
								if (interruptNumber < 16)
								{
									ISch_Component loConnector = loConnectors[processorIndex];
									if (loConnector != null)
									{
										connectorPin = EDP.RtSchUtils.FindPinByDesignator(loConnector, "I" + interruptNumberText);
									}
								}
								else
								{
									ISch_Component hiConnector = hiConnectors[processorIndex];
									if (hiConnector != null)
									{
										connectorPin = EDP.RtSchUtils.FindPinByDesignator(hiConnector, "I" + (interruptNumber - 16));
									}
								}
								if (connectorPin == null)
								{
									continue;
								}
								// The second label goes on the end of the connector input, so the
								// peripheral's net reaches that input.
								hotSpot = GetPinEndLocation(connectorPin);
								string netName;
								if (BasicUtils.IsBusString(schPin.GetState_Name()))
								{
									// For a bus pin, the net is the peripheral designator, the bus
									// prefix of the pin name, and the text after the tilde.
									netName = peripheralPart.LogicalDesignator + "_" + BasicUtils.GetBusPrefixFromId(schPin.GetState_Name()) + parameter.GetState_Name().Substring(tildeIndex + 1);
								}
								else
								{
									netName = peripheralPart.LogicalDesignator + "_" + schPin.GetState_Name();
								}
								netLabel = new NetLabel((Connective)fReader.Document);
								fReader.AddSchObject(netLabel, peripheral);
								netLabel.SetupFromSchParameters(hotSpot.X, hotSpot.Y, fReader.DocumentFileName, netName, string.Empty, TPinElectrical.eElectricPassive, false, peripheral, fReader.RunningNormalCompile);
								netLabel.WasSelected = false;
								fReader.AddNetItemToAnalyser(netLabel);
								// Recording the interrupt here stops ProcessIntConnections from
								// also tying this input to the default net.
								usedInterrupts.Add(processorDesignator + "_INT_I" + interruptNumberText);
							}
						}
						schPin = (ISch_Pin)pinIterator.NextSchObject();
					}
				}
				finally
				{
					peripheral.GetContainer_InternalPins(TOpenBusInternalPinType.iptInterrupt).SchIterator_Destroy(ref pinIterator);
				}
			}
			for (int l = 0; l < processors.Count; l++)
			{
				if (fReader.Document.CheckScrapAborted())
				{
					return;
				}
				Part processorPart = processors[l];
				// LO inputs are numbered from 0 and HI inputs from 16, which matches the routing
				// split above.
				ProcessIntConnections(processorPart, loConnectors[l], 0, usedInterrupts);
				ProcessIntConnections(processorPart, hiConnectors[l], 16, usedInterrupts);
				Part connectorPart = fReader.FindPart(loConnectors[l]);
				if (connectorPart != null)
				{
					// The connector Parts take the processor's SCH entity, so anything reported on
					// them points to the processor.
					connectorPart.SCHEntity = processorPart.SCHEntity;
				}
				connectorPart = fReader.FindPart(hiConnectors[l]);
				if (connectorPart != null)
				{
					connectorPart.SCHEntity = processorPart.SCHEntity;
				}
			}
		}
		try
		{
			DoWireInterrupts();
		}
		finally
		{
			// Each connector created during this call is destroyed and its slot cleared, including
			// connectors whose later setup failed. This happens on abort and on exceptions too.
			for (int k = 0; k < createdConnectors.Count; k++)
			{
				ISch_Component connector = createdConnectors[k];
				createdConnectors[k] = null;
				EDP.RtSchUtils.DestroySchComponent(ref connector);
			}
		}
	}

	/// <summary>
	/// Labels every reset and clock internal pin of each collected component with a net name. The
	/// name comes from the pin's "Net" parameter, then from the sheet's DefaultReset or
	/// DefaultClock parameter, and finally from "RST_I" or "CLK_I". The first pin to use a net name
	/// also gets a port named after that net.
	/// </summary>
	protected void WireInternalSignals()
	{
		// A missing or empty DefaultClock parameter on the sheet keeps the name "CLK_I".
		string GetDefaultClock()
		{
			string clockNet = "CLK_I";
			ISch_Parameter clockParameter = EDP.RtSchUtils.FindParameterByName((ISch_BasicContainer)fOpenBusDocument, "DefaultClock");
			if (clockParameter != null && !string.IsNullOrEmpty(clockParameter.GetState_Text()))
			{
				clockNet = clockParameter.GetState_Text();
			}
			return clockNet;
		}
		string GetDefaultReset()
		{
			string resetNet = "RST_I";
			ISch_Parameter resetParameter = EDP.RtSchUtils.FindParameterByName((ISch_BasicContainer)fOpenBusDocument, "DefaultReset");
			if (resetParameter != null && !string.IsNullOrEmpty(resetParameter.GetState_Text()))
			{
				resetNet = resetParameter.GetState_Text();
			}
			return resetNet;
		}
		// Net names that already have a port, compared case-insensitively. For example, if two
		// components both use "CLK_I", the first gets a label and a port and the second gets only
		// a label.
		TStringList usedNets = new TStringList();
		usedNets.CaseSensitive = false;
		usedNets.Duplicates = DXP.Types.TDuplicates.dupIgnore;
		usedNets.Sorted = true;
		for (int i = 0; i < fComponents.GetCount(); i++)
		{
			if (fReader.Document.CheckScrapAborted())
			{
				return;
			}
			IOpenBus_Component component = (IOpenBus_Component)fComponents.Get(i);
			Part part = fReader.FindPart(component);
			// Runs over every enum value from iptReset to iptClock inclusive. Any value other than
			// reset takes the clock default.
			for (TOpenBusInternalPinType pinType = TOpenBusInternalPinType.iptReset; pinType <= TOpenBusInternalPinType.iptClock; pinType++)
			{
				ISch_Iterator pinIterator = component.GetContainer_InternalPins(pinType).SchIterator_Create();
				pinIterator.SetState_FilterAll();
				TObjectSet objectSet = new TObjectSet(new TObjectId[1] { TObjectId.ePin });
				pinIterator.AddFilter_ObjectSet(ref objectSet);
				ISch_Pin schPin = (ISch_Pin)pinIterator.FirstSchObject();
				while (schPin != null)
				{
					if (fReader.Document.CheckScrapAborted())
					{
						return;
					}
					string netName;
					ISch_Parameter netParameter = EDP.RtSchUtils.FindParameterByName((ISch_BasicContainer)schPin, "Net");
					if (netParameter != null)
					{
						netName = netParameter.GetState_Text();
					}
					else if (pinType == TOpenBusInternalPinType.iptReset)
					{
						netName = GetDefaultReset();
					}
					else
					{
						netName = GetDefaultClock();
					}
					Pin? pin = ProcessPin(part, (ISch_Component)component, schPin);
					if (pin != null)
					{
						NetLabel netLabel = new NetLabel((Connective)fReader.Document);
						fReader.AddSchObject(netLabel, component);
						netLabel.SetupFromSchParameters(pin.Location.X, pin.Location.Y, fReader.DocumentFileName, netName, string.Empty, TPinElectrical.eElectricPassive, false, component, fReader.RunningNormalCompile);
						netLabel.WasSelected = false;
						fReader.AddNetItemToAnalyser(netLabel);
						if (usedNets.IndexOf(netName) == -1)
						{
							Port port = new Port((Connective)fReader.Document);
							fReader.AddSchObject(port, schPin);
							port.WasSelected = schPin.GetState_Selection();
							port.ID = netName;
							port.ParentID = netName;
							// The port takes its direction from the pin that first used the net.
							port.Electric = schPin.GetState_Electrical();
							port.Location = pin.Location;
							fReader.AddPortToAnalyser(port, port.Location);
						}
						usedNets.Add(netName);
					}
					schPin = (ISch_Pin)pinIterator.NextSchObject();
				}
				component.GetContainer_InternalPins(pinType).SchIterator_Destroy(ref pinIterator);
			}
			// Called after both pin types of the component have been added.
			part.SetStateCurrentPinArray();
		}
	}

	/// <summary>
	/// Checks cascaded interconnects first, then arbiter loops. Both walk the sheet stored in
	/// fOpenBusDocument, so this only works inside Run.
	/// </summary>
	protected void CheckIntegrity()
	{
		CheckCascadedInterconnects();
		CheckArbiterLoops();
	}

	/// <summary>
	/// Chooses a wiring routine from the kinds of the components that own the master and slave
	/// ports. The first matching rule wins. In these rules an endpoint means a processor,
	/// peripheral, bridge, connector input or connector output. Links that match no rule, such as
	/// interconnect to interconnect, add nothing.
	/// </summary>
	protected void ProcessOpenBusLink(IOpenBus_Link link)
	{
		if (!GetLinkPorts(link, out var master, out var slave))
		{
			return;
		}
		// Both owners are cast without a check. GetLinkPorts only guarantees that they are
		// non-null.
		IOpenBus_Component masterComponent = (IOpenBus_Component)master.GetState_SchOwner();
		IOpenBus_Component slaveComponent = (IOpenBus_Component)slave.GetState_SchOwner();
		if ((masterComponent.GetState_Kind() == TOpenBusComponentKind.obckProcessor || masterComponent.GetState_Kind() == TOpenBusComponentKind.obckPeripheral || masterComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneToWishboneBridge || masterComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneConnectorInput || masterComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneConnectorOutput) && slaveComponent.GetState_Kind() == TOpenBusComponentKind.obckInterconnect)
		{
			ConnectPeripheralMasterToInterconSlave(link, master, slave);
			return;
		}
		if ((masterComponent.GetState_Kind() == TOpenBusComponentKind.obckProcessor || masterComponent.GetState_Kind() == TOpenBusComponentKind.obckPeripheral || masterComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneToWishboneBridge || masterComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneConnectorInput || masterComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneConnectorOutput) && slaveComponent.GetState_Kind() == TOpenBusComponentKind.obckArbiter)
		{
			ConnectPeripheralMasterToArbiterSlave(link, master, slave);
			return;
		}
		if (masterComponent.GetState_Kind() == TOpenBusComponentKind.obckArbiter && (slaveComponent.GetState_Kind() == TOpenBusComponentKind.obckProcessor || slaveComponent.GetState_Kind() == TOpenBusComponentKind.obckPeripheral || slaveComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneToWishboneBridge || slaveComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneConnectorInput || slaveComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneConnectorOutput))
		{
			ConnectArbiterMasterToPeripheralSlave(link, master, slave);
			return;
		}
		if (masterComponent.GetState_Kind() == TOpenBusComponentKind.obckArbiter && slaveComponent.GetState_Kind() == TOpenBusComponentKind.obckInterconnect)
		{
			ConnectArbiterMasterToInterconnectSlave(link, master, slave);
			return;
		}
		if (masterComponent.GetState_Kind() == TOpenBusComponentKind.obckInterconnect && (slaveComponent.GetState_Kind() == TOpenBusComponentKind.obckProcessor || slaveComponent.GetState_Kind() == TOpenBusComponentKind.obckPeripheral || slaveComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneToWishboneBridge || slaveComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneConnectorInput || slaveComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneConnectorOutput))
		{
			ConnectInterconnectMasterToPeripheralSlave(link, master, slave);
			return;
		}
		if (masterComponent.GetState_Kind() == TOpenBusComponentKind.obckInterconnect && slaveComponent.GetState_Kind() == TOpenBusComponentKind.obckArbiter)
		{
			ConnectInterconnectMasterToArbiterSlave(link, master, slave);
			return;
		}
		// Connectors are excluded here. When a connector is on either side, the last two rules
		// handle it.
		if ((masterComponent.GetState_Kind() == TOpenBusComponentKind.obckProcessor || masterComponent.GetState_Kind() == TOpenBusComponentKind.obckPeripheral || masterComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneToWishboneBridge) && (slaveComponent.GetState_Kind() == TOpenBusComponentKind.obckProcessor || slaveComponent.GetState_Kind() == TOpenBusComponentKind.obckPeripheral || slaveComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneToWishboneBridge))
		{
			ConnectPeripheralMasterToPeripheralSlave(link, master, slave);
			return;
		}
		if ((masterComponent.GetState_Kind() == TOpenBusComponentKind.obckProcessor || masterComponent.GetState_Kind() == TOpenBusComponentKind.obckPeripheral || masterComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneToWishboneBridge || masterComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneConnectorInput || masterComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneConnectorOutput) && (slaveComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneConnectorInput || slaveComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneConnectorOutput))
		{
			ConnectPeripheralMasterToConnectorSlave(link, master, slave);
		}
		else if ((masterComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneConnectorInput || masterComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneConnectorOutput) && (slaveComponent.GetState_Kind() == TOpenBusComponentKind.obckProcessor || slaveComponent.GetState_Kind() == TOpenBusComponentKind.obckPeripheral || slaveComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneToWishboneBridge || slaveComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneConnectorInput || slaveComponent.GetState_Kind() == TOpenBusComponentKind.eKind_WishboneConnectorOutput))
		{
			ConnectConnectorMasterToPeripheralSlave(link, master, slave);
		}
	}

	/// <summary>
	/// Creates and attaches a spatial pin only for pin objects that the compilation mask keeps, and
	/// returns null otherwise. Only a pin of the component's current part, or of part 0, with a
	/// matching display mode reaches the analyser and takes the current part id. Others are marked
	/// inferred but are still returned.
	/// </summary>
	protected Pin? ProcessPin(Part part, ISch_Component comp, ISch_Pin aSchPin)
	{
		Pin? pin = null;
		if (aSchPin.GetState_ObjectId() == TObjectId.ePin && !fReader.CompilationMaskEliminates_SchObject(aSchPin))
		{
			pin = fReader.CreateSpatialPinFromPin(comp, aSchPin);
			if (pin != null)
			{
				fReader.AddSchObject(pin, aSchPin);
				pin.Part = part;
				pin.PartId = aSchPin.GetState_OwnerPartId();
				pin.DisplayMode = aSchPin.GetState_OwnerPartDisplayMode();
				pin.WasSelected = aSchPin.GetState_Selection();
				part.AllPins.Add(pin);
				// Pin parameters are copied onto the spatial pin only during a normal compile.
				if (fReader.RunningNormalCompile)
				{
					ISch_Iterator parameterIterator = aSchPin.SchIterator_Create();
					TObjectSet objectSet = new TObjectSet(new TObjectId[1] { TObjectId.eParameter });
					parameterIterator.AddFilter_ObjectSet(ref objectSet);
					ISch_Parameter parameter = (ISch_Parameter)parameterIterator.FirstSchObject();
					while (parameter != null)
					{
						fReader.AddSchObject(pin.AddParameter(parameter), parameter);
						parameter = (ISch_Parameter)parameterIterator.NextSchObject();
					}
					aSchPin.SchIterator_Destroy(ref parameterIterator);
				}
				// Example: with current part 2, a pin owned by part 0 in the same display mode is
				// analysed with PartId 2. A pin owned by part 1 is only marked inferred.
				if (comp.GetState_CurrentPartID() == aSchPin.GetState_OwnerPartId() || aSchPin.GetState_OwnerPartId() == 0)
				{
					if (comp.GetState_DisplayMode() == aSchPin.GetState_OwnerPartDisplayMode())
					{
						pin.PartId = comp.GetState_CurrentPartID();
						fReader.AddPinToAnalyser(pin);
					}
					else
					{
						pin.IsInferredObject = true;
					}
				}
				else
				{
					pin.IsInferredObject = true;
				}
			}
		}
		return pin;
	}

	/// <summary>
	/// Clearing before and after means the pair list only reflects this walk.
	/// </summary>
	protected void CheckCascadedInterconnects()
	{
		fCascadedIntercons.Clear();
		IterateOpenBusComponents(TOpenBusComponentKind.obckInterconnect, CallbackCascadedInterconnects);
		fCascadedIntercons.Clear();
	}

	protected void CheckArbiterLoops()
	{
		IterateOpenBusComponents(TOpenBusComponentKind.obckArbiter, CallbackArbiterLoops);
	}

	/// <summary>
	/// Returns false, with both outputs null, if the link, either port or either owner is missing.
	/// PortIn becomes the master only when its type is master. Otherwise PortOut is taken as the
	/// master, even when neither port is of master type.
	/// </summary>
	protected bool GetLinkPorts(IOpenBus_Link? link, out IOpenBus_Port? master, out IOpenBus_Port? slave)
	{
		master = null;
		slave = null;
		if (link == null)
		{
			return false;
		}
		if (link.GetState_PortIn() == null)
		{
			return false;
		}
		if (link.GetState_PortOut() == null)
		{
			return false;
		}
		if (link.GetState_PortIn().GetState_SchOwner() == null)
		{
			return false;
		}
		if (link.GetState_PortOut().GetState_SchOwner() == null)
		{
			return false;
		}
		if (link.GetState_PortIn().GetState_PortType() != TOpenBusPortType.obptMaster)
		{
			master = link.GetState_PortOut();
			slave = link.GetState_PortIn();
		}
		else
		{
			master = link.GetState_PortIn();
			slave = link.GetState_PortOut();
		}
		return true;
	}

	/// <summary>
	/// The interconnect's slave-side pins use the arbiter port's address width and its mapped data
	/// width. The arbiter side then takes the widest address among the arbiter's slave-side links.
	/// The data width is set back to the master port's value, so only the address width changes.
	/// </summary>
	protected void ConnectArbiterMasterToInterconnectSlave(IOpenBus_Link link, IOpenBus_Port master, IOpenBus_Port slave)
	{
		string linkName = GetLinkName(link, master, slave);
		int addrWidth = master.GetState_AddrWidth();
		// DataWidths turns the port's data-width setting into the bit count used for bus ranges.
		int dataWidth = EDP.RtToolchainUtils.DataWidths[master.GetState_DataWidth()];
		AddOpenBusPins(slave.GetState_SchOwner(), linkName, "m" + slave.GetState_Number() + "_", addrWidth, dataWidth, aSlavePins: true, slave.GetState_HasSelectLines(), slave.GetState_HasOutputData(), slave.GetState_HasInputData());
		GetArbiterBusWidths_FromSlaves((IOpenBus_Component)master.GetState_SchOwner(), ref addrWidth, ref dataWidth);
		dataWidth = EDP.RtToolchainUtils.DataWidths[master.GetState_DataWidth()];
		AddOpenBusPins(master.GetState_SchOwner(), linkName, "m" + master.GetState_Number() + "_", addrWidth, dataWidth, aSlavePins: false, master.GetState_HasSelectLines(), master.GetState_HasOutputData(), master.GetState_HasInputData());
	}

	/// <summary>
	/// Both sides use the peripheral slave's widths and flags. The arbiter's pins are prefixed "m"
	/// plus its port number and the peripheral keeps its own prefix, while the shared link name
	/// joins their nets.
	/// </summary>
	protected void ConnectArbiterMasterToPeripheralSlave(IOpenBus_Link link, IOpenBus_Port master, IOpenBus_Port slave)
	{
		string linkName = GetLinkName(link, master, slave);
		int addrWidth = slave.GetState_AddrWidth();
		int dataWidth = EDP.RtToolchainUtils.DataWidths[slave.GetState_DataWidth()];
		AddOpenBusPins(master.GetState_SchOwner(), linkName, "m" + master.GetState_Number() + "_", addrWidth, dataWidth, aSlavePins: false, slave.GetState_HasSelectLines(), slave.GetState_HasOutputData(), slave.GetState_HasInputData());
		AddOpenBusPins(slave.GetState_SchOwner(), linkName, slave.GetState_Prefix(), addrWidth, dataWidth, aSlavePins: true, slave.GetState_HasSelectLines(), slave.GetState_HasOutputData(), slave.GetState_HasInputData());
	}

	/// <summary>
	/// Widths start from the arbiter's slave port and are replaced by the far end of the arbiter's
	/// linked master-side port when one is found. Both sides use "s" plus their own port number as
	/// prefix, with their own flags.
	/// </summary>
	protected void ConnectInterconnectMasterToArbiterSlave(IOpenBus_Link link, IOpenBus_Port master, IOpenBus_Port slave)
	{
		string linkName = GetLinkName(link, master, slave);
		int addrWidth = slave.GetState_AddrWidth();
		int dataWidth = EDP.RtToolchainUtils.DataWidths[slave.GetState_DataWidth()];
		GetArbiterBusWidths_FromMaster((IOpenBus_Component)slave.GetState_SchOwner(), ref addrWidth, ref dataWidth);
		AddOpenBusPins(master.GetState_SchOwner(), linkName, "s" + master.GetState_Number() + "_", addrWidth, dataWidth, aSlavePins: false, master.GetState_HasSelectLines(), master.GetState_HasOutputData(), master.GetState_HasInputData());
		AddOpenBusPins(slave.GetState_SchOwner(), linkName, "s" + slave.GetState_Number() + "_", addrWidth, dataWidth, aSlavePins: true, slave.GetState_HasSelectLines(), slave.GetState_HasOutputData(), slave.GetState_HasInputData());
	}

	/// <summary>
	/// The interconnect's master-side pins, prefixed "s" plus the port number, follow the
	/// peripheral slave's widths and flags, so both ends create the same optional lines.
	/// </summary>
	protected void ConnectInterconnectMasterToPeripheralSlave(IOpenBus_Link link, IOpenBus_Port master, IOpenBus_Port slave)
	{
		string linkName = GetLinkName(link, master, slave);
		int addrWidth = slave.GetState_AddrWidth();
		int dataWidth = EDP.RtToolchainUtils.DataWidths[slave.GetState_DataWidth()];
		AddOpenBusPins(master.GetState_SchOwner(), linkName, "s" + master.GetState_Number() + "_", addrWidth, dataWidth, aSlavePins: false, slave.GetState_HasSelectLines(), slave.GetState_HasOutputData(), slave.GetState_HasInputData());
		AddOpenBusPins(slave.GetState_SchOwner(), linkName, slave.GetState_Prefix(), addrWidth, dataWidth, aSlavePins: true, slave.GetState_HasSelectLines(), slave.GetState_HasOutputData(), slave.GetState_HasInputData());
	}

	/// <summary>
	/// The peripheral's pins use its own widths. The arbiter's address width comes from its
	/// master-side link. When that is wider, the peripheral's unused upper address lines are
	/// grounded; for example, 24 against 32 grounds "&lt;link&gt;_ADR[31..24]".
	/// </summary>
	protected void ConnectPeripheralMasterToArbiterSlave(IOpenBus_Link link, IOpenBus_Port master, IOpenBus_Port slave)
	{
		string linkName = GetLinkName(link, master, slave);
		int addrWidth = master.GetState_AddrWidth();
		int dataWidth = EDP.RtToolchainUtils.DataWidths[master.GetState_DataWidth()];
		AddOpenBusPins(master.GetState_SchOwner(), linkName, master.GetState_Prefix(), addrWidth, dataWidth, aSlavePins: false, master.GetState_HasSelectLines(), master.GetState_HasOutputData(), master.GetState_HasInputData());
		GetArbiterBusWidths_FromMaster((IOpenBus_Component)slave.GetState_SchOwner(), ref addrWidth, ref dataWidth);
		dataWidth = EDP.RtToolchainUtils.DataWidths[master.GetState_DataWidth()];
		AddOpenBusPins(slave.GetState_SchOwner(), linkName, "s" + slave.GetState_Number() + "_", addrWidth, dataWidth, aSlavePins: true, master.GetState_HasSelectLines(), master.GetState_HasOutputData(), master.GetState_HasInputData());
		if (addrWidth > master.GetState_AddrWidth())
		{
			CreateGround(fReader.FindPart(master.GetState_SchOwner()), master.GetState_SchOwner(), linkName + "_ADR[" + (addrWidth - 1) + ".." + master.GetState_AddrWidth() + "]");
		}
	}

	/// <summary>
	/// The master's widths and flags drive both sides. The interconnect's pins are prefixed "m"
	/// plus its slave port number.
	/// </summary>
	protected void ConnectPeripheralMasterToInterconSlave(IOpenBus_Link link, IOpenBus_Port master, IOpenBus_Port slave)
	{
		string linkName = GetLinkName(link, master, slave);
		int addrWidth = master.GetState_AddrWidth();
		int dataWidth = EDP.RtToolchainUtils.DataWidths[master.GetState_DataWidth()];
		AddOpenBusPins(master.GetState_SchOwner(), linkName, master.GetState_Prefix(), addrWidth, dataWidth, aSlavePins: false, master.GetState_HasSelectLines(), master.GetState_HasOutputData(), master.GetState_HasInputData());
		AddOpenBusPins(slave.GetState_SchOwner(), linkName, "m" + slave.GetState_Number() + "_", addrWidth, dataWidth, aSlavePins: true, master.GetState_HasSelectLines(), master.GetState_HasOutputData(), master.GetState_HasInputData());
	}

	/// <summary>
	/// Wires the link only when the slave's address width is no larger than the master's and their
	/// data-width settings are equal. Otherwise it creates nothing. Each side keeps its own address
	/// width; for example, a 32-bit master and a 16-bit slave get "_ADR[31..0]" and "_ADR[15..0]"
	/// on the same link name.
	/// </summary>
	protected void ConnectPeripheralMasterToPeripheralSlave(IOpenBus_Link link, IOpenBus_Port master, IOpenBus_Port slave)
	{
		string linkName = GetLinkName(link, master, slave);
		if (slave.GetState_AddrWidth() <= master.GetState_AddrWidth() && slave.GetState_DataWidth() == master.GetState_DataWidth())
		{
			int dataWidth = EDP.RtToolchainUtils.DataWidths[slave.GetState_DataWidth()];
			AddOpenBusPins(master.GetState_SchOwner(), linkName, master.GetState_Prefix(), master.GetState_AddrWidth(), dataWidth, aSlavePins: false, master.GetState_HasSelectLines(), master.GetState_HasOutputData(), master.GetState_HasInputData());
			AddOpenBusPins(slave.GetState_SchOwner(), linkName, slave.GetState_Prefix(), slave.GetState_AddrWidth(), dataWidth, aSlavePins: true, slave.GetState_HasSelectLines(), slave.GetState_HasOutputData(), slave.GetState_HasInputData());
		}
	}

	/// <summary>
	/// Needs equal address and data widths. The connector slave uses the master's flags with input
	/// and output data swapped, so the connector drives data out exactly when the master reads data
	/// in.
	/// </summary>
	protected void ConnectPeripheralMasterToConnectorSlave(IOpenBus_Link link, IOpenBus_Port master, IOpenBus_Port slave)
	{
		string linkName = GetLinkName(link, master, slave);
		if (slave.GetState_AddrWidth() == master.GetState_AddrWidth() && slave.GetState_DataWidth() == master.GetState_DataWidth())
		{
			int dataWidth = EDP.RtToolchainUtils.DataWidths[master.GetState_DataWidth()];
			AddOpenBusPins(master.GetState_SchOwner(), linkName, master.GetState_Prefix(), master.GetState_AddrWidth(), dataWidth, aSlavePins: false, master.GetState_HasSelectLines(), master.GetState_HasOutputData(), master.GetState_HasInputData());
			AddOpenBusPins(slave.GetState_SchOwner(), linkName, slave.GetState_Prefix(), master.GetState_AddrWidth(), dataWidth, aSlavePins: true, master.GetState_HasSelectLines(), master.GetState_HasInputData(), master.GetState_HasOutputData());
		}
	}

	/// <summary>
	/// Needs equal address and data widths. The connector master mirrors the peripheral slave's
	/// flags with input and output data swapped.
	/// </summary>
	protected void ConnectConnectorMasterToPeripheralSlave(IOpenBus_Link link, IOpenBus_Port master, IOpenBus_Port slave)
	{
		string linkName = GetLinkName(link, master, slave);
		if (slave.GetState_AddrWidth() == master.GetState_AddrWidth() && slave.GetState_DataWidth() == master.GetState_DataWidth())
		{
			int dataWidth = EDP.RtToolchainUtils.DataWidths[slave.GetState_DataWidth()];
			AddOpenBusPins(master.GetState_SchOwner(), linkName, master.GetState_Prefix(), slave.GetState_AddrWidth(), dataWidth, aSlavePins: false, slave.GetState_HasSelectLines(), slave.GetState_HasInputData(), slave.GetState_HasOutputData());
			AddOpenBusPins(slave.GetState_SchOwner(), linkName, slave.GetState_Prefix(), slave.GetState_AddrWidth(), dataWidth, aSlavePins: true, slave.GetState_HasSelectLines(), slave.GetState_HasOutputData(), slave.GetState_HasInputData());
		}
	}

	/// <summary>
	/// Walks the top-level objects of the current sheet, not the collected list, and calls the
	/// callback for each OpenBus component of the given kind. Stops on abort, and the iterator is
	/// released in finally.
	/// </summary>
	protected void IterateOpenBusComponents(TOpenBusComponentKind aKind, TOpenBusComponentCallback aCallback)
	{
		ISch_Iterator iterator = fOpenBusDocument.SchIterator_Create();
		try
		{
			iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
			TObjectSet objectSet = new TObjectSet(new TObjectId[1] { TObjectId.eOpenBusComponent });
			iterator.AddFilter_ObjectSet(ref objectSet);
			IOpenBus_Component component = (IOpenBus_Component)iterator.FirstSchObject();
			while (component != null)
			{
				if (fReader.Document.CheckScrapAborted())
				{
					break;
				}
				if (component.GetState_Kind() == aKind)
				{
					aCallback(component);
				}
				component = (IOpenBus_Component)iterator.NextSchObject();
			}
		}
		finally
		{
			fOpenBusDocument.SchIterator_Destroy(ref iterator);
		}
	}

	/// <summary>
	/// Records each pair of distinct interconnects that meet through a port's terminal component.
	/// The key joins the two hash codes as 16 hex digits each; for example, hashes 0x1A and 0x2B
	/// give "000000000000001A000000000000002B". Both orders are checked, so a pair is stored only
	/// once.
	/// </summary>
	protected void CallbackCascadedInterconnects(IOpenBus_Component aComponent)
	{
		IOpenBus_PortCollection ports = aComponent.GetState_SchPorts();
		for (int i = 0; i < ports.GetCount(); i++)
		{
			IOpenBus_Component? terminalComponent = FindTerminalOpenBusComponent(ports.GetPortsSch(i));
			if (terminalComponent != null && terminalComponent != aComponent && terminalComponent.GetState_Kind() == TOpenBusComponentKind.obckInterconnect)
			{
				string txt = aComponent.GetHashCode().ToString("X16") + terminalComponent.GetHashCode().ToString("X16");
				if (fCascadedIntercons.IndexOf(txt) < 0)
				{
					txt = terminalComponent.GetHashCode().ToString("X16") + aComponent.GetHashCode().ToString("X16");
					if (fCascadedIntercons.IndexOf(txt) < 0)
					{
						fCascadedIntercons.Add(txt);
					}
				}
			}
		}
	}

	/// <summary>
	/// From each linked port of the arbiter, the walk follows links, stopping at arbiters, and
	/// gathers the processor ports it reaches. It then scans those ports for a processor that
	/// appears twice.
	/// </summary>
	protected void CallbackArbiterLoops(IOpenBus_Component aComponent)
	{
		List<IOpenBus_Port> mcuPorts = new List<IOpenBus_Port>();
		List<IOpenBus_Port> sourcePorts = new List<IOpenBus_Port>();
		// Records processor ports. The walk ends at peripherals and bridges and continues through
		// the other ports of any other kind. sourcePorts stops a port from being visited twice
		// within one start.
		void CollectLinkedMCUPorts(IOpenBus_Port aSourcePort)
		{
			if (sourcePorts.IndexOf(aSourcePort) >= 0)
			{
				return;
			}
			sourcePorts.Add(aSourcePort);
			IOpenBus_Component ownerComponent = (IOpenBus_Component)aSourcePort.GetState_SchOwner();
			switch (ownerComponent.GetState_Kind())
			{
			case TOpenBusComponentKind.obckProcessor:
				if (mcuPorts.IndexOf(aSourcePort) < 0)
				{
					mcuPorts.Add(aSourcePort);
				}
				return;
			case TOpenBusComponentKind.obckPeripheral:
			case TOpenBusComponentKind.eKind_WishboneToWishboneBridge:
				return;
			}
			IOpenBus_PortCollection ownerPorts = ownerComponent.GetState_SchPorts();
			for (int i = 0; i < ownerPorts.GetCount(); i++)
			{
				IOpenBus_Port ownerPort = ownerPorts.GetPortsSch(i);
				if (ownerPort != aSourcePort)
				{
					HashSet<TOpenBusFindPortOptions> options = new HashSet<TOpenBusFindPortOptions> { TOpenBusFindPortOptions.obfpStopAtArbiter };
					IOpenBus_Port? terminalPort = FindTerminalOpenBusPort(ownerPort, options);
					if (terminalPort != null && terminalPort != ownerPort)
					{
						// When the walk has come back to a port of the arbiter being checked, it
						// goes no further.
						if ((IOpenBus_Component)aSourcePort.GetState_SchOwner() == aComponent)
						{
							return;
						}
						CollectLinkedMCUPorts(terminalPort);
					}
				}
			}
		}
		IOpenBus_PortCollection ports = aComponent.GetState_SchPorts();
		for (int i = 0; i < ports.GetCount(); i++)
		{
			HashSet<TOpenBusFindPortOptions> options = new HashSet<TOpenBusFindPortOptions> { TOpenBusFindPortOptions.obfpStopAtArbiter };
			IOpenBus_Port? terminalPort = FindTerminalOpenBusPort(ports.GetPortsSch(i), options);
			if (terminalPort != null && terminalPort != ports.GetPortsSch(i))
			{
				// The visited set is reset for each starting port, but mcuPorts builds up across
				// all of them.
				sourcePorts.Clear();
				CollectLinkedMCUPorts(terminalPort);
			}
		}
		List<ISch_GraphicalObject> owners = new List<ISch_GraphicalObject>();
		for (int i = 0; i < mcuPorts.Count; i++)
		{
			ISch_GraphicalObject owner = mcuPorts[i].GetState_SchOwner();
			if (owners.IndexOf(owner) < 0)
			{
				owners.Add(owner);
			}
			else
			{
				// Stops at the first processor found a second time.
				return;
			}
		}
	}

	/// <summary>
	/// Builds "&lt;master designator&gt;_&lt;master port&gt;_&lt;slave port&gt;_&lt;slave
	/// designator&gt;"; for example, "U1_A_B_U2". Every net label of a link starts with this, which
	/// is how the two ends join.
	/// </summary>
	protected string GetLinkName(IOpenBus_Link link, IOpenBus_Port master, IOpenBus_Port slave)
	{
		return ((IOpenBus_Component)master.GetState_SchOwner()).GetState_Designator().GetState_Text() + "_" + master.GetState_Name() + "_" + slave.GetState_Name() + "_" + ((IOpenBus_Component)slave.GetState_SchOwner()).GetState_Designator().GetState_Text();
	}

	/// <summary>
	/// Ignores objects that are not components and components without a Part. The slave side takes
	/// STB, CYC, WE, ADR and SEL as inputs and drives ACK, while the master side mirrors this.
	/// Arbiters and interconnects always get data and select pins. For other components, missing
	/// output data or select lines are grounded and missing input data is left out.
	/// </summary>
	protected void AddOpenBusPins(ISch_BasicContainer? aSchComp, string aLinkName, string aPinPrefix, int addrBusWidth, int dataBusWidth, bool aSlavePins, bool aHasSelectLines, bool aHasOutputData, bool aHasInputData)
	{
		if (!(aSchComp is ISch_Component))
		{
			return;
		}
		Part part = fReader.FindPart(aSchComp);
		if (part == null)
		{
			return;
		}
		// Example: data width 32 gives "[31..0]". An address width of 1 gives a bare name with no
		// range, and 0 creates no address pin.
		string dataRange = "[" + (dataBusWidth - 1) + "..0]";
		string addressRange = string.Empty;
		if (addrBusWidth > 1)
		{
			addressRange = "[" + (addrBusWidth - 1) + "..0]";
		}
		if (aSlavePins)
		{
			CreatePin(part, aSchComp, aLinkName + "_STB", aPinPrefix + "STB_I", TPinElectrical.eElectricInput);
			CreatePin(part, aSchComp, aLinkName + "_CYC", aPinPrefix + "CYC_I", TPinElectrical.eElectricInput);
			CreatePin(part, aSchComp, aLinkName + "_ACK", aPinPrefix + "ACK_O", TPinElectrical.eElectricOutput);
			if (addrBusWidth > 0)
			{
				CreatePin(part, aSchComp, aLinkName + "_ADR" + addressRange, aPinPrefix + "ADR_I" + addressRange, TPinElectrical.eElectricInput);
			}
			if (((IOpenBus_Component)aSchComp).GetState_Kind() == TOpenBusComponentKind.obckArbiter || ((IOpenBus_Component)aSchComp).GetState_Kind() == TOpenBusComponentKind.obckInterconnect || aHasOutputData)
			{
				// The net "_DATOI" joins the slave's DAT_O to the master's DAT_I, and "_DATIO"
				// joins the master's DAT_O to the slave's DAT_I.
				CreatePin(part, aSchComp, aLinkName + "_DATOI" + dataRange, aPinPrefix + "DAT_O" + dataRange, TPinElectrical.eElectricOutput);
			}
			else
			{
				CreateGround(part, aSchComp, aLinkName + "_DATOI" + dataRange);
			}
			if (((IOpenBus_Component)aSchComp).GetState_Kind() == TOpenBusComponentKind.obckArbiter || ((IOpenBus_Component)aSchComp).GetState_Kind() == TOpenBusComponentKind.obckInterconnect || aHasInputData)
			{
				CreatePin(part, aSchComp, aLinkName + "_DATIO" + dataRange, aPinPrefix + "DAT_I" + dataRange, TPinElectrical.eElectricInput);
			}
			if (((IOpenBus_Component)aSchComp).GetState_Kind() == TOpenBusComponentKind.obckArbiter || ((IOpenBus_Component)aSchComp).GetState_Kind() == TOpenBusComponentKind.obckInterconnect || aHasSelectLines)
			{
				CreatePin(part, aSchComp, aLinkName + "_SEL[3..0]", aPinPrefix + "SEL_I[3..0]", TPinElectrical.eElectricInput);
			}
			else
			{
				CreateGround(part, aSchComp, aLinkName + "_SEL[3..0]");
			}
			CreatePin(part, aSchComp, aLinkName + "_WE", aPinPrefix + "WE_I", TPinElectrical.eElectricInput);
		}
		else
		{
			CreatePin(part, aSchComp, aLinkName + "_STB", aPinPrefix + "STB_O", TPinElectrical.eElectricOutput);
			CreatePin(part, aSchComp, aLinkName + "_CYC", aPinPrefix + "CYC_O", TPinElectrical.eElectricOutput);
			CreatePin(part, aSchComp, aLinkName + "_ACK", aPinPrefix + "ACK_I", TPinElectrical.eElectricInput);
			if (addrBusWidth > 0)
			{
				CreatePin(part, aSchComp, aLinkName + "_ADR" + addressRange, aPinPrefix + "ADR_O" + addressRange, TPinElectrical.eElectricOutput);
			}
			if (((IOpenBus_Component)aSchComp).GetState_Kind() == TOpenBusComponentKind.obckArbiter || ((IOpenBus_Component)aSchComp).GetState_Kind() == TOpenBusComponentKind.obckInterconnect || aHasInputData)
			{
				CreatePin(part, aSchComp, aLinkName + "_DATOI" + dataRange, aPinPrefix + "DAT_I" + dataRange, TPinElectrical.eElectricInput);
			}
			if (((IOpenBus_Component)aSchComp).GetState_Kind() == TOpenBusComponentKind.obckArbiter || ((IOpenBus_Component)aSchComp).GetState_Kind() == TOpenBusComponentKind.obckInterconnect || aHasOutputData)
			{
				CreatePin(part, aSchComp, aLinkName + "_DATIO" + dataRange, aPinPrefix + "DAT_O" + dataRange, TPinElectrical.eElectricOutput);
			}
			else
			{
				CreateGround(part, aSchComp, aLinkName + "_DATIO" + dataRange);
			}
			if (((IOpenBus_Component)aSchComp).GetState_Kind() == TOpenBusComponentKind.obckArbiter || ((IOpenBus_Component)aSchComp).GetState_Kind() == TOpenBusComponentKind.obckInterconnect || aHasSelectLines)
			{
				CreatePin(part, aSchComp, aLinkName + "_SEL[3..0]", aPinPrefix + "SEL_O[3..0]", TPinElectrical.eElectricOutput);
			}
			else
			{
				CreateGround(part, aSchComp, aLinkName + "_SEL[3..0]");
			}
			CreatePin(part, aSchComp, aLinkName + "_WE", aPinPrefix + "WE_O", TPinElectrical.eElectricOutput);
		}
		// Runs once, after every pin for this link side has been added to the Part.
		part.SetStateCurrentPinArray();
		part.CheckPinIntegrity();
	}

	/// <summary>
	/// Works only for arbiters and returns false for any other kind. Over each non-master port that
	/// has a link, it reads the far end's address width and mapped data width and keeps the
	/// largest. The ref values change only when at least one such port exists; for example, far
	/// ends of 16 and 24 give 24.
	/// </summary>
	protected bool GetArbiterBusWidths_FromSlaves(IOpenBus_Component aComp, ref int addrWidth, ref int dataWidth)
	{
		if (aComp.GetState_Kind() != TOpenBusComponentKind.obckArbiter)
		{
			return false;
		}
		bool result = false;
		int maxAddrWidth = 0;
		int maxDataWidth = 0;
		IOpenBus_PortCollection ports = aComp.GetState_SchPorts();
		for (int i = 0; i < ports.GetCount(); i++)
		{
			IOpenBus_Port port = ports.GetPortsSch(i);
			if (port.GetState_PortType() != TOpenBusPortType.obptMaster && port.GetState_SchLink() != null)
			{
				// The far end is PortOut unless this port is PortOut, in which case it is PortIn.
				if (port.GetState_SchLink().GetState_PortOut() != port)
				{
					maxAddrWidth = Math.Max(maxAddrWidth, port.GetState_SchLink().GetState_PortOut().GetState_AddrWidth());
					maxDataWidth = Math.Max(maxDataWidth, EDP.RtToolchainUtils.DataWidths[port.GetState_SchLink().GetState_PortOut().GetState_DataWidth()]);
				}
				else
				{
					maxAddrWidth = Math.Max(maxAddrWidth, port.GetState_SchLink().GetState_PortIn().GetState_AddrWidth());
					maxDataWidth = Math.Max(maxDataWidth, EDP.RtToolchainUtils.DataWidths[port.GetState_SchLink().GetState_PortIn().GetState_DataWidth()]);
				}
				result = true;
			}
		}
		if (result)
		{
			addrWidth = maxAddrWidth;
			dataWidth = maxDataWidth;
		}
		return result;
	}

	/// <summary>
	/// Works only for arbiters. Each linked master-type port overwrites the ref values with its far
	/// end's widths in turn. An unlinked master-type port ends the scan, so the last linked one
	/// before it wins. Returns false, with the values unchanged, when none is found.
	/// </summary>
	protected bool GetArbiterBusWidths_FromMaster(IOpenBus_Component aComp, ref int addrWidth, ref int dataWidth)
	{
		bool result = false;
		if (aComp.GetState_Kind() == TOpenBusComponentKind.obckArbiter)
		{
			IOpenBus_PortCollection ports = aComp.GetState_SchPorts();
			for (int i = 0; i < ports.GetCount(); i++)
			{
				IOpenBus_Port port = ports.GetPortsSch(i);
				if (port.GetState_PortType() != TOpenBusPortType.obptMaster)
				{
					continue;
				}
				if (port.GetState_SchLink() == null)
				{
					break;
				}
				if (port.GetState_SchLink().GetState_PortOut() != port)
				{
					addrWidth = port.GetState_SchLink().GetState_PortOut().GetState_AddrWidth();
					dataWidth = EDP.RtToolchainUtils.DataWidths[port.GetState_SchLink().GetState_PortOut().GetState_DataWidth()];
				}
				else
				{
					addrWidth = port.GetState_SchLink().GetState_PortIn().GetState_AddrWidth();
					dataWidth = EDP.RtToolchainUtils.DataWidths[port.GetState_SchLink().GetState_PortIn().GetState_DataWidth()];
				}
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Adds two passive labels at the same location, as CreatePin does for a pin and its label. One
	/// carries the given net name. The other is named after a new ground bus from the reader's
	/// counter, so counter 3 gives "GND4_BUS[..] &lt;= GND".
	/// </summary>
	protected void CreateGround(Part aPart, ISch_BasicContainer? aSchComp, string aNetName)
	{
		TLocation location = default(TLocation);
		location.X = 0;
		location.Y = fReader.PinOffsetMap.GetOffset(string.Empty);
		NetLabel netLabel = new NetLabel((Connective)fReader.Document);
		fReader.AddSchObject(netLabel, aSchComp);
		netLabel.SetupFromSchParameters(location.X, location.Y, fReader.DocumentFileName, aNetName, string.Empty, TPinElectrical.eElectricPassive, false, aSchComp, fReader.RunningNormalCompile);
		netLabel.WasSelected = false;
		fReader.AddNetItemToAnalyser(netLabel);
		fReader.PowerBusCounter_GND = fReader.PowerBusCounter_GND + 1;
		netLabel = new NetLabel((Connective)fReader.Document);
		fReader.AddSchObject(netLabel, aSchComp);
		netLabel.SetupFromSchParameters(location.X, location.Y, fReader.DocumentFileName, "GND" + fReader.PowerBusCounter_GND + "_BUS[..] <= GND", string.Empty, TPinElectrical.eElectricPassive, false, aSchComp, fReader.RunningNormalCompile);
		netLabel.WasSelected = false;
		fReader.AddNetItemToAnalyser(netLabel);
	}

	/// <summary>
	/// Returns the owner of the terminal port, or null when the search returns null.
	/// </summary>
	public static IOpenBus_Component? FindTerminalOpenBusComponent(IOpenBus_Port aPort, HashSet<TOpenBusFindPortOptions>? aOptions = null)
	{
		IOpenBus_Port? terminalPort = FindTerminalOpenBusPort(aPort, aOptions);
		if (terminalPort != null)
		{
			return (IOpenBus_Component)terminalPort.GetState_SchOwner();
		}
		return null;
	}

	/// <summary>
	/// Follows the port's link once. An unlinked port returns itself. If the far owner is a
	/// connector input, or an arbiter unless StopAtArbiter is set, the search carries on through
	/// each other port of opposite type and returns the first non-null result. Any other owner ends
	/// the search at the far port.
	/// </summary>
	public static IOpenBus_Port? FindTerminalOpenBusPort(IOpenBus_Port aPort, HashSet<TOpenBusFindPortOptions>? aOptions)
	{
		IOpenBus_Port? result = aPort;
		IOpenBus_Port? linkedOpenBusPort = GetLinkedOpenBusPort(aPort);
		if (linkedOpenBusPort == null)
		{
			return result;
		}
		result = linkedOpenBusPort;
		IOpenBus_Component? linkedComponent = linkedOpenBusPort.GetState_SchOwner() as IOpenBus_Component;
		if (linkedComponent == null)
		{
			return result;
		}
		// With IgnorePeripherals, landing on a peripheral returns null, which also ends a
		// pass-through step higher up.
		if (aOptions != null && aOptions.Contains(TOpenBusFindPortOptions.obfpIgnorePeripherals) && linkedComponent.GetState_Kind() == TOpenBusComponentKind.obckPeripheral)
		{
			result = null;
			return result;
		}
		HashSet<TOpenBusComponentKind> passThroughKinds = new HashSet<TOpenBusComponentKind>
		{
			TOpenBusComponentKind.eKind_WishboneConnectorInput
		};
		if (aOptions == null || !aOptions.Contains(TOpenBusFindPortOptions.obfpStopAtArbiter))
		{
			passThroughKinds.Add(TOpenBusComponentKind.obckArbiter);
		}
		if (!passThroughKinds.Contains(linkedComponent.GetState_Kind()))
		{
			result = linkedOpenBusPort;
			return result;
		}
		IOpenBus_PortCollection ports = linkedComponent.GetState_SchPorts();
		for (int i = 0; i < ports.GetCount(); i++)
		{
			IOpenBus_Port port = ports.GetPortsSch(i);
			if (port != linkedOpenBusPort && port.GetState_PortType() != linkedOpenBusPort.GetState_PortType())
			{
				// If no port of the opposite type exists, the result stays as the far port. If all
				// recursive calls return null, the result is null.
				result = FindTerminalOpenBusPort(ports.GetPortsSch(i), aOptions);
				if (result != null)
				{
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Creates a visible spatial pin whose ID, name and number are all aPinName, and takes the part
	/// id and display mode from the Part. The pin is added to the Part and the analyser. A passive
	/// label with aNetName is put at the same location so the pin joins that net.
	/// </summary>
	protected void CreatePin(Part aPart, ISch_BasicContainer? aSchComp, string aNetName, string aPinName, TPinElectrical aType)
	{
		Pin pin = new Pin((Connective)fReader.Document);
		pin.Part = aPart;
		pin.WasSelected = false;
		pin.ID = aPinName;
		pin.PinName = aPinName;
		pin.PinNumber = aPinName;
		pin.Electric = aType;
		pin.HiddenNetName = string.Empty;
		pin.PartSwapId = string.Empty;
		pin.PinSwapId = string.Empty;
		pin.PartId = aPart.PartID;
		pin.DisplayMode = aPart.DisplayMode;
		TLocation location = default(TLocation);
		location.X = 0;
		location.Y = fReader.PinOffsetMap.GetOffset(string.Empty);
		pin.Location = location;
		pin.IsHidden = false;
		aPart.AllPins.Add(pin);
		fReader.AddPinToAnalyser(pin);
		NetLabel netLabel = new NetLabel((Connective)fReader.Document);
		fReader.AddSchObject(netLabel, aSchComp);
		netLabel.SetupFromSchParameters(location.X, location.Y, fReader.DocumentFileName, aNetName, string.Empty, TPinElectrical.eElectricPassive, false, aSchComp, fReader.RunningNormalCompile);
		netLabel.WasSelected = false;
		fReader.AddNetItemToAnalyser(netLabel);
	}

	/// <summary>
	/// Returns the other end of the port's link, or null when the port is unlinked. If aPort is not
	/// PortIn, PortIn is returned.
	/// </summary>
	public static IOpenBus_Port? GetLinkedOpenBusPort(IOpenBus_Port aPort)
	{
		IOpenBus_Link link = aPort.GetState_SchLink();
		if (link == null)
		{
			return null;
		}
		if (link.GetState_PortIn() == aPort)
		{
			return link.GetState_PortOut();
		}
		return link.GetState_PortIn();
	}

	/// <summary>
	/// Must be called before Run. Entries are later cast to both ISch_Component and
	/// IOpenBus_Component.
	/// </summary>
	public void AddOpenBusComponent(IOpenBus_Component aComp)
	{
		fComponents.Add((object)aComp);
	}

	/// <summary>
	/// Must be called before Run, which hands each link to ProcessOpenBusLink.
	/// </summary>
	public void AddOpenBusLink(IOpenBus_Link aLink)
	{
		fLinks.Add((object)aLink);
	}

	/// <summary>
	/// Moves the pin's location by its length in the direction of its rotation. For example, (100,
	/// 200) with length 30 at 90 degrees gives (100, 230). Any other orientation value leaves the
	/// location unchanged.
	/// </summary>
	internal static TLocation GetPinEndLocation(ISch_Pin aSchPin)
	{
		TLocation location = aSchPin.GetState_Location();
		switch (aSchPin.GetState_Orientation())
		{
		case TRotationBy90.eRotate0:
			location.X += aSchPin.GetState_PinLength();
			break;
		case TRotationBy90.eRotate90:
			location.Y += aSchPin.GetState_PinLength();
			break;
		case TRotationBy90.eRotate180:
			location.X -= aSchPin.GetState_PinLength();
			break;
		case TRotationBy90.eRotate270:
			location.Y -= aSchPin.GetState_PinLength();
			break;
		}
		return location;
	}
}
