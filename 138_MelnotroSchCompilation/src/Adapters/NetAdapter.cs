/*
 * Exposes one compiled net, built from signal information, through the design-model net interfaces
 * that the rest of the compiler and its add-ins query. The parameter list is built lazily on first
 * use from the net's directive objects: name/value duplicates are merged and the result is sorted,
 * and every parameter lookup, rule lookup and rule scope reads that one list. The full net name is
 * cached and recomputed only when the override name changes. The signal type is narrowed as items
 * are added, and counts and indexed access filter the item collection by object kind. Owner
 * documents, document membership and interface assignment are found by walking the global or local
 * signal behind the net.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Rt.Pcb.Data;
using RT_Workspace;
using RT_PCB;
using Rt_Util;
using Autofac;
using NLog;
using Rt_Schematic;
using RT_Error_List;
using RT_Circuit;
using RT_TandM;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Interfaces.ElectronicsSystemDesignInterfaces;
using Melnotro.Sch.Compilation.Errors;
using Melnotro.Sch.Compilation.Compiler;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;
using Melnotro.Sch.Data.Core.UDM;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Interfaces.Compilation.EDP;
using Melnotro.Sch.Compilation.Adapters.ElectronicsSystemDesign;

namespace Melnotro.Sch.Compilation.Adapters
{
	public class NetAdapter : NetBaseAdapter, IDDMNet, INet, IElectronicsSystemDesignNetImplementationOwner, IElectronicsSystemDesignNetImplementation, IReferenceObjectInfo
	{
		/// <summary>
		/// Reported as the flat net index, auto number and net number; the sheet index is derived
		/// from it as Index - 1.
		/// </summary>
		public int Index { get; set; }

		/// <summary>
		/// Built once by CollectParameters on first access. Copies made by the protected
		/// constructor reuse this same Lazy instance, so they share one list whose adapters are
		/// owned by the net that first created the Lazy.
		/// </summary>
		private readonly Lazy<IReadOnlyList<ParameterAdapter>> parameters;

		/// <summary>
		/// Changed only by AddItem and copied by the protected constructor; stays empty until an
		/// item reports a non-empty type.
		/// </summary>
		public string SignalType { get; private set; } = string.Empty;

		private string overrideNetName;
		/// <summary>
		/// The setter refreshes the cached full name, so assigning null or an empty string brings
		/// back the signal's own full name.
		/// </summary>
		public string OverrideNetName
		{
			get => overrideNetName;
			set
			{
				overrideNetName = value;
				UpdateFullNetName();
			}
		}

		/// <summary>
		/// UpdateFullNetName relies on Signal being set by the base constructor; the override is
		/// still null here, so the cached name starts as the signal's full name.
		/// </summary>
		public NetAdapter(Layer3Id id, SignalInfo signal, ISignalOwnerDocumentProvider ownerDocumentProvider) : base(id, signal, ownerDocumentProvider)
		{
			parameters = new Lazy<IReadOnlyList<ParameterAdapter>>(CollectParameters);
			UpdateFullNetName();
		}

		/// <summary>
		/// Copies the cached full name as it is instead of recomputing it, so the copy reports
		/// exactly the name the source net had.
		/// </summary>
		protected NetAdapter(Layer3Id id, NetAdapter net) : base(id, net)
		{
			Index = net.Index;
			SignalType = net.SignalType;
			parameters = net.parameters;
			overrideNetName = net.overrideNetName;
			fullNetName = net.fullNetName;
		}

		internal override IDMObjectType ObjectType()
		{
			return IDMObjectType.eNet;
		}

		public static int Compare(NetAdapter net1, NetAdapter net2)
		{
			return Compare(net1, net2, false);
		}

		public static int CompareWithNamesInDescendingOrder(NetAdapter net1, NetAdapter net2)
		{
			return Compare(net1, net2, true);
		}

		/// <summary>
		/// Ties are broken in this order: base adapter comparison, alphanumeric full name (reversed
		/// only in descending mode), pin count with larger nets first, then the net-base
		/// comparison. For equal names, where net1 has 5 pins and net2 has 3, the result is 3 - 5 =
		/// -2, so net1 sorts first. The casts make overload resolution pick the base class
		/// comparisons rather than this class's overloads.
		/// </summary>
		private static int Compare(NetAdapter net1, NetAdapter net2, bool namesInDescendingOrder)
		{
			var compareResult = Compare((BaseAdapter) net1, net2);
			if (compareResult != 0)
			{
				return compareResult;
			}

			compareResult = AlphaNumericComparatorFast.CompareStr(net1.DM_FullNetName(), net2.DM_FullNetName());
			if (compareResult != 0)
			{
				return namesInDescendingOrder ? -compareResult : compareResult;
			}

			compareResult = net2.DM_PinCount() - net1.DM_PinCount();
			if (compareResult != 0)
			{
				return compareResult;
			}

			return Compare((NetBaseAdapter) net1, net2);
		}

		/// <summary>
		/// Directives are visited with the fewest blankets first, then the fewest connections, so
		/// the most specific directive becomes the original owner of a shared parameter. Later
		/// directives carrying the same name and value are only recorded as ignored owners. Current
		/// and power probes contribute nothing.
		/// </summary>
		private IReadOnlyList<ParameterAdapter> CollectParameters()
		{
			var uniqueParameterAdapters = new List<ParameterAdapter>();
			var sortedDirectives = DirectiveObjects
				.OrderBy(dirObject => dirObject.DirectiveObject.GetBlanketsIds().Count)
				.ThenBy(dirObject => dirObject.DirectiveObject.GetConnectionsIds().Count);
			foreach (var dirObject in sortedDirectives)
			{
				if (dirObject.IsCurrentOrPowerProbe())
				{
					continue;
				}

				foreach (var dirObjectParameter in dirObject.GetParameters())
				{
					// We don't want to see CompClassName duplicates on the net, therefore we ignore CompClassName parameters.
					// Otherwise there would be the CompClassName parameter visible on net for each directive where type is Comp_Class,
					//	and another one for each Comp_Class directive containing the type Value
					if ("CompClassName".Equals(dirObjectParameter.DM_Name(), StringComparison.OrdinalIgnoreCase))
					{
						continue;
					}

					// The first adapter that matches by name and value is kept; no second adapter
					// is ever created for that pair.
					var param = uniqueParameterAdapters.Find(param => param.AreSameByNameValue(dirObjectParameter));
					if (param == null)
					{
						uniqueParameterAdapters.Add(new ParameterAdapter(Layer3Id.Create(), dirObjectParameter.Parameter, this, dirObject));
					}
					else
					{
						param.AddIgnoredOriginalOwnerObjects(dirObject);
					}
				}
			}

			// The final order comes from this comparison, not from visiting order; visiting order
			// only decides which directive owns each parameter.
			uniqueParameterAdapters.Sort(Comparisons.ParameterAdapterWithBlanketsComparison);
			return uniqueParameterAdapters;
		}

		public IReadOnlyList<ParameterAdapter> GetParameters()
		{
			return parameters.Value;
		}

		/// <summary>
		/// Tries to locate a 'Rule' <see cref="ParameterAdapter"/> which defines a rule of the specified <see cref="TRuleKind"/>.
		/// </summary>
		/// <param name="ruleKind">The kind of the rule, for which the <see cref="ParameterAdapter"/> is sought.</param>
		/// <param name="ruleParameterAdapter">The resulting <see cref="ParameterAdapter"/> if present, null otherwise.</param>
		/// <returns>True if <see cref="ParameterAdapter"/> of the specified <see cref="TRuleKind"/> is present, false otherwise.</returns>
		public bool TryGetRuleParameterAdapterOfSpecificKind(TRuleKind ruleKind, out ParameterAdapter ruleParameterAdapter)
		{
			// During the Build-Hierarchy we can get Traditionally defined ERC Directives due to the lack of Global Signals.
			// The Net will have 2 Rule parameters (e.g. PrimaryClock, and ClockPin).
			// These two parameters are related to erc directives, not the net itself.
			// This probably should be handled under Global Signals evaluation, but for a time being, we simply ignore it.
			var ruleKindString = RT_PCB.Consts.cRuleIdStrings[ruleKind];
			// Only parameters named "Rule" (case-insensitive) whose raw value is of the requested
			// kind string match, and the first one in the sorted list wins.
			ruleParameterAdapter = parameters.Value.FirstOrDefault(param =>
				"Rule".Equals(param.DM_Name(), StringComparison.OrdinalIgnoreCase) &&
				ParameterUtils.IsRuleParameterValueOfSpecificKind(param.Parameter.RawValue, ruleKindString));
			return ruleParameterAdapter != null;
		}

		/// <summary>
		/// Outside flattened documents the net keeps the smallest non-empty item signal type under
		/// case-insensitive ordinal order. Adding "Power" and then "Analog" gives "Analog", and a
		/// later "Signal" leaves it unchanged. The item is passed to the base class in every case.
		/// </summary>
		public override void AddItem(NetItemAdapter item)
		{
			if (!(OwnerDocument is DocumentFlattenedAdapter))
			{
				var signalType = item.GetSignalType();
				if (signalType.Length != 0 && (SignalType.Length == 0 || string.Compare(signalType, SignalType, StringComparison.OrdinalIgnoreCase) < 0))
				{
					SignalType = signalType;
				}
			}

			base.AddItem(item);
		}

		/// <summary>
		/// Current items are handed to the collector before removed ones, so removed items also
		/// receive an index.
		/// </summary>
		public void AssignNetIndices(NetIndexCollector netIndexCollector)
		{
			for (var i = 0; i < Items.Count(); ++i)
			{
				var objId = Items.Get<NetItemAdapter>(i).GetObjectIdForNetIndex();
				netIndexCollector.AssignIndexTo(objId);
			}

			for (var i = 0; i < RemovedItems.Count(); ++i)
			{
				var objId = RemovedItems.Get<NetItemAdapter>(i).GetObjectIdForNetIndex();
				netIndexCollector.AssignIndexTo(objId);
			}
		}

		/// <summary>
		/// Runs lazily, so the project is read only when enumeration starts. For a global signal,
		/// local signals that share a schematic id and hierarchy path yield their document once.
		/// Ids with no physical adapter are skipped, and any other signal kind yields nothing.
		/// </summary>
		public IEnumerable<DocumentPhysicalAdapter> GetOwnerDocumentPhysicalAdapters()
		{
			var project = this.OwnerDocument.Project;
			switch (Signal)
			{
				case GlobalSignalInfo globalSignal:
					var alreadyReturned = new List<HierarchyObjId>();
					foreach (var localSignal in globalSignal.LocalSignals)
					{
						// It can happen that two LocalSignals relevant for one particular DocumentPhysicalAdapter
						// are both on the same sch, which both are opened in the same DelphiSchematicDocument
						var hierarchyObjId = new HierarchyObjId(localSignal.SchematicData.Id, localSignal.HierarchyPath);
						if (!alreadyReturned.Contains(hierarchyObjId))
						{
							alreadyReturned.Add(hierarchyObjId);
							var correspondingDocPhysicalAdapter = project.GetDocumentPhysicalAdapter(hierarchyObjId);
							if (correspondingDocPhysicalAdapter != null)
							{
								yield return correspondingDocPhysicalAdapter;
							}
						}
					}
					break;
				case LocalSignalInfo localSignal:
					var id = new HierarchyObjId(localSignal.SchematicData.Id, localSignal.HierarchyPath);
					var documentPhysicalAdapter = project.GetDocumentPhysicalAdapter(id);
					if (documentPhysicalAdapter != null)
						yield return documentPhysicalAdapter;
					break;
			}
		}

		// INet
		public override IParameter DM_Parameters(int argIndex)
		{
			// The index goes straight to the list, so it must lie below DM_ParameterCount.
			return parameters.Value[argIndex];
		}

		public override int DM_ParameterCount()
		{
			return parameters.Value.Count;
		}

		/// <summary>
		/// A net named VCC that is inferred gives "Wire VCC (Inferred)"; otherwise it gives "Wire
		/// VCC".
		/// </summary>
		public override string DM_LongDescriptorString()
		{
			// According to Melnotro source code generated documedntation
			// "Wire (Full Net Name) (Inferred)" description

			var inferredPart = DM_IsInferredObject() ? " (Inferred)": string.Empty;
			return $"Wire {DM_FullNetName()}{inferredPart}";
		}

		public override string DM_ShortDescriptorString()
		{
			return DM_FullNetName();
		}

		public override string DM_PrimaryCrossProbeString()
		{
			return DM_FullNetName();
		}

		public override int DM_NetIndex_Flat()
		{
			return Index;
		}

		/// <summary>
		/// Flattened documents always report 0; otherwise Index 1 gives sheet index 0.
		/// </summary>
		public override int DM_NetIndex_Sheet()
		{
			// For visiting sets of procedure, see Melnotro.Sch.Compilation.Visitor.Engine.StartEngine
			return this.OwnerDocument is DocumentFlattenedAdapter
				? 0
				: Index - 1;
		}

		/// <summary>
		/// The sub-net index is taken from the first item; only an empty net falls back to the base
		/// implementation.
		/// </summary>
		public override int DM_NetIndex_SubNet()
		{
			var firstItemOfNet = FirstOrDefaultItem();
			if (firstItemOfNet != null)
			{
				return firstItemOfNet.DM_NetIndex_SubNet();
			}

			return base.DM_NetIndex_SubNet();
		}

		/// <summary>
		/// Project-level data is used only for a parameter that came from a directive whose owner
		/// is a DocumentAdapter. It is evaluated as a wire on that directive's hierarchy path, and
		/// every other parameter goes to the base implementation.
		/// </summary>
		public override string DM_CalculateParameterValue(IParameter argParameter)
		{
			if (argParameter is ParameterAdapter parameterAdapter && parameterAdapter.OriginalOwnerObject is NetItemDirectiveAdapter dirObject &&
				dirObject.DM_OwnerDocument() is DocumentAdapter document)
			{
				IProjectAdapter project = document.Project;
				return GetCalculatedParameterValue(argParameter, Rt_Schematic.TObjectId.eWire, parameters.Value, project.ProjectData, document.Schematic,
					dirObject.HierarchyPath, project.ProjectOptions, project.Annotations, project.OrigProjectProvider);
			}

			return base.DM_CalculateParameterValue(argParameter);
		}

		public override TWorkspaceObjectId DM_ObjectKind()
		{
			return TWorkspaceObjectId.eIdNet;
		}

		/// <summary>
		/// Returns null when no parameter has that name.
		/// </summary>
		public override string DM_GetStringParameterValue(string argParameterName)
		{
			// Used by SchCompilationAddIn during melnotro's compilation (for generating Schdoc error marker)
			return DM_GetParameterByName(argParameterName)?.DM_Value();
		}

		/// <summary>
		/// Case-insensitive; with duplicate names the first one in sorted order is returned.
		/// </summary>
		public override IParameter DM_GetParameterByName(string argParameterName)
		{
			return parameters.Value.FirstOrDefault(p =>
				string.Equals(p.DM_Name(), argParameterName, StringComparison.OrdinalIgnoreCase));
		}

		public override bool IsValidForComparision()
		{
			return NetAdapterUtils.IsValidForComparision(this, Items, RemovedItems, OwnerDocument.Project);
		}

		/// <summary>
		/// Members of a net are its pins, so this count and GetMemberObject use the pin-filtered
		/// view of the items.
		/// </summary>
		public override int MemberCount()
		{
			return DM_PinCount();
		}

		/// <summary>
		/// Returns null if the pin at that index is not an IDDMObject.
		/// </summary>
		public override IDDMObject GetMemberObject(int index)
		{
			return DM_Pins(index) as IDDMObject;
		}

		// This method must output the same rule scope as the implementation of method DM:/Rt_Schematic.PO_Net.DM_GetRuleScope()
		public override string GetRuleScope()
		{
			if (!DM_IsBusSection())
			{
				return $"InNet('{DM_FullNetName()}')";	
			}

			var classNameParameter = this.parameters.Value.FirstOrDefault(param => "ClassName".Equals(param.DM_Name(), StringComparison.OrdinalIgnoreCase));
			if (classNameParameter != null)
			{
				return $"InNetClass('{classNameParameter.DM_Value()}')";
			}

			return $"InNetClass('{DM_FullNetName()}')";
		}

		/// <summary>
		/// Indexes all current items, unlike the typed accessors below, whose index counts only
		/// items of one object kind.
		/// </summary>
		public virtual INetItem DM_AllNetItems(int argIndex)
		{
			return Items.Get<NetItemAdapter>(argIndex);
		}

		public INetItem DM_RemovedNetItems(int argIndex)
		{
			return RemovedItems.Get<NetItemAdapter>(argIndex);
		}

		public INetItem DM_Directives(int argIndex)
		{
			return DirectiveObjects[argIndex];
		}

		public virtual INetItem DM_Pins(int argIndex)
		{
			// Index 0 is the first pin, not the first item, and the valid range is set by
			// DM_PinCount.
			return Items.Get<NetItemAdapter>(argIndex, IDMObjectType.ePin);
		}

		public INetItem DM_PowerObjects(int argIndex)
		{
			return Items.Get<NetItemAdapter>(argIndex, IDMObjectType.ePowerObject);
		}

		public INetItem DM_Ports(int argIndex)
		{
			return Items.Get<NetItemAdapter>(argIndex, IDMObjectType.ePort);
		}

		public ICrossSheet DM_CrossSheetConnectors(int argIndex)
		{
			return Items.Get<NetItemCrossSheetAdapter>(argIndex, IDMObjectType.eCrossSheet);
		}

		public INetItem DM_NetLabels(int argIndex)
		{
			return Items.Get<NetItemAdapter>(argIndex, IDMObjectType.eLabel);
		}

		public INetItem DM_SheetEntrys(int argIndex)
		{
			return Items.Get<NetItemAdapter>(argIndex, IDMObjectType.eSheetEntry);
		}

		public ILine DM_Lines(int argIndex)
		{
			return Lines[argIndex];
		}

		/// <summary>
		/// Sub-wires, splices, inline splices and no-connects are reported as absent; the matching
		/// count methods return 0, so loops bounded by those counts never call these.
		/// </summary>
		public virtual INet DM_SubWires(int argIndex)
		{
			return null;
		}

		public ISplice DM_Splices(int index)
		{
			return null;
		}

		public IInlineSplice DM_InlineSplices(int index)
		{
			return null;
		}

		public INoConnect DM_NoConnects(int index)
		{
			return null;
		}

		public virtual int DM_AllNetItemCount()
		{
			return Items.Count();
		}

		public int DM_RemovedNetItemCount()
		{
			return RemovedItems.Count();
		}

		public int DM_DirectiveCount()
		{
			return DirectiveObjects.Count;
		}

		public virtual int DM_PinCount()
		{
			return Items.Count(IDMObjectType.ePin);
		}

		public int DM_PowerObjectCount()
		{
			return Items.Count(IDMObjectType.ePowerObject);
		}

		public int DM_PortCount()
		{
			return Items.Count(IDMObjectType.ePort);
		}

		public int DM_CrossSheetConnectorCount()
		{
			return Items.Count(IDMObjectType.eCrossSheet);
		}

		public int DM_NetLabelCount()
		{
			return Items.Count(IDMObjectType.eLabel);
		}

		public int DM_SheetEntryCount()
		{
			return Items.Count(IDMObjectType.eSheetEntry);
		}

		public int DM_LineCount()
		{
			return Lines.Count;
		}

		public virtual int DM_SubWireCount()
		{
			return 0;
		}

		public int DM_SpliceCount()
		{
			return 0;
		}

		public int DM_InlineSpliceCount()
		{
			return 0;
		}

		public int DM_NoConnectCount()
		{
			return 0;
		}

		public TPinElectrical DM_Electric()
		{
			return ElectricalType;
		}

		public string DM_ElectricalString()
		{
			return RT_Workspace.Consts.cElectricalStrings[ElectricalType];
		}

		/// <summary>
		/// Reads the signal type chosen by AddItem.
		/// </summary>
		public string DM_SignalType()
		{
			return UDMUtils.GetValueToReturn(SignalType);
		}

		public int DM_AutoNumber()
		{
			return Index;
		}

		public virtual RT_Workspace.TNetScope DM_Scope()
		{
			return GetScope();
		}

		public virtual string DM_CalculatedNetName()
		{
			// Note: Calculated NetName is full net name for Net, but Calculated net name for a BusSection is only the name of the BusSection in specific node
			return DM_FullNetName();
		}

		public string DM_HiddenNetName()
		{
			return null;
		}

		public bool DM_IsAutoGenerated()
		{
			return false;
		}

		public virtual bool DM_IsLocal()
		{
			return IsLocal();
		}

		public string DM_NetNumber()
		{
			return Index.ToString();
		}

		public virtual string DM_NetName()
		{
			return DM_FullNetName();
		}

		private string fullNetName;

		/// <summary>
		/// Returns the cached value; it is null when there is no override and the signal or its
		/// full-name info is null.
		/// </summary>
		public virtual string DM_FullNetName()
		{
			return fullNetName;
		}

		private void UpdateFullNetName()
		{
			fullNetName = CalculateFullNetName(OverrideNetName, Signal);
		}

		/// <summary>
		/// Override "RESET" gives "RESET"; an empty or null override gives the signal's full name.
		/// </summary>
		private static string CalculateFullNetName(string overrideNetName, SignalInfo signal)
		{
			if (!string.IsNullOrEmpty(overrideNetName))
			{
				return overrideNetName;
			}

			return signal?.FullNameInfo?.FullName;
		}

		public string DM_TooltipText(string physicalRoomName)
		{
			return TooltipUtils.GetNetTooltipText(this, physicalRoomName);
		}

		public virtual string DM_BusRange1()
		{
			return null;
		}

		public virtual string DM_BusRange2()
		{
			return null;
		}

		/// <summary>
		/// -1 and a width of 1 describe a single net with no bus range; bus-related classes
		/// override these.
		/// </summary>
		public virtual int DM_BusRangeValue1()
		{
			return -1;
		}

		public virtual int DM_BusRangeValue2()
		{
			return -1;
		}

		public virtual int DM_BusIndex()
		{
			return -1;
		}

		public virtual int DM_BusWidth()
		{
			return 1;
		}

		public virtual TBusKind DM_BusKind()
		{
			// Hench BusSection is the only one what defines DM_BusKind
			return TBusKind.eBusKindUndefined;
		}

		public virtual bool DM_IsBusElement()
		{
			return false;
		}

		public virtual bool DM_IsBusSection()
		{
			return false;
		}

		public virtual bool DM_IsBusMember()
		{
			return false;
		}

		public virtual bool DM_RangeDefinedByValue()
		{
			return false;
		}

		public virtual string DM_BusPrefix()
		{
			return null;
		}

		/// <summary>
		/// Seven items of which four are pins give 3.
		/// </summary>
		public virtual int DM_CountOfNonPinItems()
		{
			return Items.Count() - Items.Count(IDMObjectType.ePin);
		}

		public virtual int DM_CountOfElectricalType(TPinElectrical argElectric)
		{
			return NetAdapterUtils.GetCountOfElectricalType(argElectric, Items);
		}

		/// <summary>
		/// Each directive object is cast to NetItemDirectiveAdapter. The first NoErc directive that
		/// lists error kinds to suppress, has a null or whitespace connection-pair string, or sets
		/// suppress-all makes the result true.
		/// </summary>
		public bool DM_SuppressERC()
		{
			foreach (NetItemDirectiveAdapter netItemDirective in DirectiveObjects)
			{
				if (netItemDirective.Info.Value is NoErc noErc)
				{
					if (noErc.GetErrorKindSetToSuppress().Count > 0 ||
					    string.IsNullOrWhiteSpace(noErc.GetConnectionPairsToSuppress()) || noErc.GetSuppressAll())
					{
						return true;
					}
				}
			}

			return false;
		}

		public virtual INet DM_BusSectionParent()
		{
			// This method has to be overriden in BusSections, as I get the parent Bus out of the Child
			return null;
		}

		public INetItem DM_RemovedHarnessEntries(int argIndex)
		{
			return RemovedHarnessEntries[argIndex];
		}

		public int DM_RemovedHarnessEntryCount()
		{
			return RemovedHarnessEntries.Count;
		}

		public virtual string DM_HarnessType()
		{
			return null;
		}

		/// <summary>
		/// Does nothing when there is no compilator instance or its helper does not implement the
		/// cross-probe interface.
		/// </summary>
		public void DM_DoCrossProbe()
		{
			(SchCompilator.Instance?.GetIDMObjectHelper() as global::DMObjectInteraction.Interfaces.IDMObjectHelper)?.DMObject_DoCrossProbe(this);
		}

		public uint DM_NetColor()
		{
			// Falls back to the constant 0x20000000 when no colour provider exists or the provider
			// returns null.
			return OwnerDocument.Project.GetNetColorsProvider()?.Invoke(DM_FullNetName()) ?? 0x20000000u;
		}

		/// <summary>
		/// A DocumentAdapter matches by case-insensitive full path against a non-empty signal file
		/// path. A physical document must also match the hierarchy path. A global signal matches if
		/// any of its local signals does, and a local signal is checked directly.
		/// </summary>
		public bool DM_HasItemOnDocument(IDocument argDocument)
		{
			if (argDocument is DocumentAdapter docA)
			{
				var docFullPath = docA.DM_FullPath();
				// Static, so it captures nothing and receives the document and its path as
				// arguments.
				static bool IsSignalFromDocument(LocalSignalInfo localSignal, DocumentAdapter document, string fullPath) =>
					localSignal.SchematicData.GetFilePath() is var signalFilePath &&
					!string.IsNullOrEmpty(signalFilePath) &&
					signalFilePath.Equals(fullPath, StringComparison.OrdinalIgnoreCase) &&
					(document is not DocumentPhysicalAdapter ||
					 localSignal.HierarchyPath.Equals(((DocumentPhysicalAdapter)document).HierarchyPath));

				switch (Signal)
				{
					case GlobalSignalInfo globalSignal:
						foreach (var localSignal in globalSignal.LocalSignals)
						{
							if (IsSignalFromDocument(localSignal, docA, docFullPath))
							{
								return true;
							}
						}
						return false;
					case LocalSignalInfo localSignal:
						return IsSignalFromDocument(localSignal, docA, docFullPath);
				}
			}

			// If the document is a UDMFlattenedDocument, net originates from this document per definition.
			return argDocument is DocumentFlattenedAdapter;
		}

		public int DM_DesignatorLocationX()
		{
			// Used only in CrossProbeNetItems (for construction of objects selection set)
			return -9999;
		}

		public int DM_DesignatorLocationY()
		{
			// Used only in CrossProbeNetItems (for construction of objects selection set)
			return -9999;
		}

		public bool DM_IsPowerOrGroundNet()
		{
			// Any power object, or a rule parameter of the power-plane clearance kind, marks the
			// net as power or ground.
			return DM_PowerObjectCount() != 0 || TryGetRuleParameterAdapterOfSpecificKind(TRuleKind.eRule_PowerPlaneClearance, out _);
		}

		/// <summary>
		/// Picks the non-repeatable wire with the shallowest hierarchy path. Lines are visited in
		/// owner file name order and only a strictly smaller depth replaces the choice, so with
		/// depth 2 on both B.SchDoc and A.SchDoc the wire on A.SchDoc wins. Returns null if the net
		/// has no such wire.
		/// </summary>
		public string WireSchHandle()
		{
			LineAdapter chosenLine = null;
			int minHierarchyDepth = int.MaxValue;
			foreach (var line in Lines.OrderBy(line => line.DM_OwnerDocument().DM_FileName()))
			{
				if (line.ObjectId == Rt_Schematic.TObjectId.eWire && !line.IsRepeatable)
				{
					var lineHierarchyDepth = line.HierarchyPath.Length;
					if (lineHierarchyDepth < minHierarchyDepth)
					{
						chosenLine = line;
						minHierarchyDepth = lineHierarchyDepth;
					}
				}
			}

			return chosenLine?.DM_SchHandle();
		}

		public string NetName()
		{
			// E. g. used in OutputModels.SimulationModels.NetlistGeneration.Components.SubcircuitNode.TryGetOutputText
			// to determine if the model has external connections: Node.DM_PortName() will call model.GetNetToPort(this), which can return null
			// if this net is unused and thus ports are not connected to it
			return DM_FullNetName();
		}

		// IDMObject
		public string DM_DisplayName()
		{
			return $"Net '{DM_FullNetName()}'";
		}

		public string DM_AssignedInterfaceName()
		{
			return Signal is GlobalSignalInfo globalSignal ? globalSignal.EsdInterfaceName : string.Empty;
		}

		public string DM_AssignedNetName()
		{
			return Signal is GlobalSignalInfo globalSignal ? globalSignal.EsdSignalName : string.Empty;
		}

		/// <summary>
		/// Only global signals have candidates. An interface is yielded when each of its functions
		/// has at least one implementing schematic path and one of those paths equals a schematic
		/// of the signal (case-insensitive). An interface with no functions passes, because its
		/// loop never clears the flag.
		/// </summary>
		public IEnumerable<IDMInterface> GetAssignableInterfaces()
		{
			if (Signal is not GlobalSignalInfo globalSignal)
			{
				yield break;
			}

			foreach (var interfaceAdapter in OwnerDocument.Project.GetInterfaceAdapters())
			{
				var isInterfaceAssignable = true;
				foreach (var function in interfaceAdapter.FunctionAdapters)
				{
					if (function.FunctionInfo.ImplementingSchematicsFilePaths.IsEmpty())
					{
						isInterfaceAssignable = false;
						break;
					}

					var isFunctionRelatedToNet = false;
					foreach (var implementingSchematicFilePath in function.FunctionInfo.ImplementingSchematicsFilePaths)
					{
						if (globalSignal.SchematicsFilePaths.Any(
							    schematicFilePath => StringExtensions.EqualsIgnoreCase(schematicFilePath, implementingSchematicFilePath)))
						{
							isFunctionRelatedToNet = true;
							break;
						}
					}

					if (!isFunctionRelatedToNet)
					{
						isInterfaceAssignable = false;
						break;
					}
				}

				if (isInterfaceAssignable)
				{
					yield return interfaceAdapter;
				}
			}
		}

		/// <summary>
		/// A wire with an assigned interface takes precedence over the shallowest-wire choice.
		/// </summary>
		public string InterfacedWireSchHandle()
		{
			return WireSchHandleWithAssignedInterface ?? WireSchHandle();
		}

		/// <summary>
		/// Takes the first such wire in Lines order, with no depth or repeatability check.
		/// </summary>
		public string WireSchHandleWithAssignedInterface => Lines.FirstOrDefault(line => line.ObjectId == Rt_Schematic.TObjectId.eWire && line.HasAssignedInterface)?.DM_SchHandle();

		// NetInfo
		public string SchHandle => DM_SchHandle();

		public string DisplayText => DM_FullNetName();

		/// <summary>
		/// A net label with non-empty text is preferred: the label's location is appended to the
		/// primary cross-probe string. Otherwise the first non-null item decides the format. A pin
		/// U1-5 at (100, 200) gives "NetU1_5|LocX=100|LocY=200". An empty net or an item of another
		/// kind gives an empty string.
		/// </summary>
		public string CrossProbe
		{
			get
			{
				// Appends the item's location in the pipe-separated key=value form shared by every
				// branch below.
				string LocationString(INetItem item) => $"|LocX={item.DM_LocationX()}|LocY={item.DM_LocationY()}";

				var labelItem = ListUtils.GetObjects(DM_NetLabelCount(), DM_NetLabels).FirstOrDefault(item => !string.IsNullOrEmpty(item.DM_NetLabelText()));
				if (labelItem != null)
				{
					return DM_PrimaryCrossProbeString() + LocationString(labelItem);
				}

				var firstItem = ListUtils.GetObjects(DM_AllNetItemCount(), DM_AllNetItems).FirstOrDefault(item => item != null);
				if (firstItem == null)
				{
					return string.Empty;
				}

				switch (firstItem.DM_ObjectKind())
				{
					case TWorkspaceObjectId.eIdPin:
						return $"Net{firstItem.DM_Part().DM_FullLogicalDesignator()}_{firstItem.DM_PinNumber()}{LocationString(firstItem)}";
					case TWorkspaceObjectId.eIdPort:
						return firstItem.DM_PortName() + LocationString(firstItem);
					case TWorkspaceObjectId.eIdSheetEntry:
						return firstItem.DM_SheetName() + LocationString(firstItem);
					case TWorkspaceObjectId.eIdPowerObject:
						return firstItem.DM_PowerText() + LocationString(firstItem);
					case TWorkspaceObjectId.eIdCrossSheet:
						return firstItem.DM_CrossSheetText() + LocationString(firstItem);
					default:
						return string.Empty;
				}
			}
		}
	}
}
