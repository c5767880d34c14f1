/*
 * Models a bus as a Connective that groups member nets in two lists, Wires and Sections, and
 * carries name and range fields used for display. The constructor starts the bus with local scope,
 * a passive electrical type and an empty name, then resets the range fields through
 * ClearCalculatedFields. SetCalculatedFields scans the nets held in Sections to derive Electric
 * and Scope from the port, sheet entry, part and power items it finds. The export methods render
 * the bus into tree and list views, and the tree lists the Wires nets as children.
 * InvalidateForNavigation passes the call on to each Connective held in either list.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using DXP.Intf;
using static DXP.Types;
using System;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class Bus : Connective
	{
		public string BusName
		{
			get;
			set;
		}
		public string Range1
		{
			get;
			set;
		}
		public string Range2
		{
			get;
			set;
		}
		/// <summary>
		/// RangeValue1 and RangeValue2 are -1 after ClearCalculatedFields, and RangeDefinedByValue
		/// treats any negative value as unset.
		/// </summary>
		public int RangeValue1
		{
			get;
			set;
		}
		public int RangeValue2
		{
			get;
			set;
		}

		public ConnectiveList Wires
		{
			get;
			private set;
		}
		public ConnectiveList Sections
		{
			get;
			private set;
		}

		public RT_Workspace.TPinElectrical Electric
		{
			get;
			private set;
		}
		public RT_Workspace.TNetScope Scope
		{
			get;
			private set;
		}
		public Rt_Util.TBusKind BusKind
		{
			get;
			set;
		}
		public int BusWidth
		{
			get;
			set;
		}
		public string SignalType
		{
			get;
			private set;
		}

		public Bus(Connective aDocument)
			: base(aDocument)
		{
			base.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdBus;
			this.Scope = RT_Workspace.TNetScope.eScopeLocal;
			// Both lists are ordered with DocumentUtils.CompareNetNames and accept duplicate
			// entries.
			this.Wires = new ConnectiveList(aDocument, new CompareFunction(DocumentUtils.CompareNetNames), TDuplicates.dupAccept, 10, 50);
			this.Sections = new ConnectiveList(aDocument, new CompareFunction(DocumentUtils.CompareNetNames), TDuplicates.dupAccept, 10, 50);
			this.Electric = RT_Workspace.TPinElectrical.eElectricPassive;
			SignalType = string.Empty;
			this.BusName = string.Empty;
			// Range1 and Range2 become empty, the range values and BusWidth become -1 and BusKind
			// becomes generic, so a new bus has no range.
			ClearCalculatedFields();
		}

		protected override WS_Interfaces.IAdapter DoCreateAdapter()
		{
			return new BusAdapter(this);
		}

		protected override AbstractObject CreateThis(Connective aDocument)
		{
			return new Bus(aDocument);
		}

		/// <summary>
		/// With BusName "D", Range1 "0" and Range2 "7" this gives "D[0..7]"; after
		/// ClearCalculatedFields it gives "D[..]".
		/// </summary>
		public string GetState_FullBusName()
		{
			return $"{BusName}[{Range1}..{Range2}]";
		}

		public override string GetState_TreeDescriptorString()
		{
			return "Bus " + this.GetState_FullBusName();
		}
		public override string GetState_ShortDescriptorString()
		{
			return $"{BusName}[{Range1}..{Range2}]";
		}
		public override string GetState_PrimaryCrossProbeString()
		{
			return $"{BusName}[{Range1}..{Range2}]";
		}

		public override void InvalidateForNavigation()
		{
			// Items that are not a Connective are skipped. The bus itself is invalidated before
			// its members.
			void ProcessConnective(object item)
			{
				Connective p = item as Connective;
				if (p == null)
				{
					return;
				}
				p.InvalidateForNavigation();
			}

			base.InvalidateForNavigation();
			Wires.ForEach(ProcessConnective);
			Sections.ForEach(ProcessConnective);
		}
		public void SetCalculatedFields()
		{
			SetState_CalculateElectricKind();
		}

		/// <summary>
		/// Only the first item of each kind is kept, in Sections order and then in each net's
		/// NetItems order. Electric is reset to passive first, and Scope is not reset, so it keeps
		/// its earlier value when neither a power object nor a port is found.
		/// </summary>
		public void SetState_CalculateElectricKind()
		{
			NetItem port = null;
			NetItem sheetEntry = null;
			NetItem powerObject = null;
			NetItem pin = null;
			NetItem crossSheet = null;
			Electric = RT_Workspace.TPinElectrical.eElectricPassive;
			Sections.ForEach(delegate (object item)
			{
				Net net = item as Net;
				if (net != null)
				{
					net.NetItems.ForEach(delegate (object e)
					{
						NetItem netItem = e as NetItem;
						if (netItem != null)
						{
							switch (netItem.ObjectKind)
							{
								// Sheet symbols are ignored.
								case RT_Workspace.TWorkspaceObjectId.eIdSheetSymbol:
									break;
								case RT_Workspace.TWorkspaceObjectId.eIdSheetEntry:
									if (sheetEntry == null)
									{
										sheetEntry = netItem;
									}
									break;
								case RT_Workspace.TWorkspaceObjectId.eIdPort:
									if (port == null)
									{
										port = netItem;
									}
									break;
								case RT_Workspace.TWorkspaceObjectId.eIdPart:
									if (pin == null)
									{
										pin = netItem;
									}
									break;
								case RT_Workspace.TWorkspaceObjectId.eIdPowerObject:
									if (powerObject == null)
									{
										powerObject = netItem;
									}
									break;
								case RT_Workspace.TWorkspaceObjectId.eIdCrossSheet:
									if (crossSheet == null)
									{
										crossSheet = netItem;
									}
									break;
							}
						}
					});
				}
			});
			// Electric comes from the port if one exists, otherwise from the sheet entry,
			// otherwise from the part; with none of these it stays passive.
			if (port != null)
			{
				Electric = port.Electric;
			}
			else if (sheetEntry != null)
			{
				Electric = sheetEntry.Electric;
			}
			else if (pin != null)
			{
				Electric = pin.Electric;
			}
			if (powerObject != null)
			{
				Scope = RT_Workspace.TNetScope.eScopeGlobal;
			}
			// This runs after the power-object check, so a port gives interface scope even when a
			// power object also exists.
			if (port != null)
			{
				Scope = RT_Workspace.TNetScope.eScopeInterface;
			}
		}
		public void ClearCalculatedFields()
		{
			this.Range1 = string.Empty;
			this.Range2 = string.Empty;
			this.RangeValue1 = -1;
			this.RangeValue2 = -1;
			this.BusWidth = -1;
			this.BusKind = Rt_Util.TBusKind.eBusKindGeneric;
		}

		public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode)
		{
			// The node label is the short descriptor plus " Bus", for example "D[0..7] Bus".
			Rt_TreeListAdapter.ITreeNode childNode = BasicUtils.AddTreeNode(treeView, treeNode, this.GetState_ShortDescriptorString() + " Bus", this.ImageIndex(), this);
			base.Export_ToTreeViewParameters(treeView, childNode);
			// The scope text goes into column 1 only when the view has a second column.
			if (treeView.GetColumnCount() > 1)
			{
				childNode.SetString(1, RT_Workspace.Consts.cNetScopeString[this.Scope]);
			}
			// Child nodes come from Wires only, not from Sections.
			this.Wires.ForEach(delegate (object item)
			{
				Net net = item as Net;
				if (net != null)
				{
					net.Export_ToTreeView(treeView, childNode);
				}
			});
			return childNode;
		}

		public override void Export_ToListView(Rt_TreeListAdapter.ITree listView)
		{
			base.Export_ToListView(listView);
			BasicUtils.AddListViewParameter(listView, "Bus Name", this.BusName);
			BasicUtils.AddListViewParameter(listView, "Range 1", this.Range1);
			BasicUtils.AddListViewParameter(listView, "Range 2", this.Range2);
			BasicUtils.AddListViewParameter(listView, "Range Value 1", this.RangeValue1.ToString());
			BasicUtils.AddListViewParameter(listView, "Range Value 2", this.RangeValue2.ToString());
			BasicUtils.AddListViewParameter(listView, "Element Count", this.Wires.Count.ToString());
			BasicUtils.AddListViewParameter(listView, "Sections Count", Sections.Count.ToString());
			BasicUtils.AddListViewParameter(listView, "Is Local", this.IsLocal().ToString());
			BasicUtils.AddListViewParameter(listView, "Signal Type", this.SignalType);
			BasicUtils.AddListViewParameter(listView, "Bus Type", Edp.Interfaces.WorkspaceManager.Consts.cBusKindStrings[this.BusKind]);
			// The Electric row is added only when its lookup string is non-empty.
			if (!string.IsNullOrEmpty(RT_Workspace.Consts.cElectricalStrings[this.Electric]))
			{
				BasicUtils.AddListViewParameter(listView, "Electric", RT_Workspace.Consts.cElectricalStrings[this.Electric]);
			}
		}
		public bool IsLocal()
		{
			return this.Scope == RT_Workspace.TNetScope.eScopeLocal;
		}

		public bool RangeDefinedByValue()
		{
			// Both values must be non-negative: 7 and 0 give true, while -1 and 0 give false.
			if (RangeValue1 >= 0 && RangeValue2 >= 0)
			{
				return true;
			}
			return false;
		}
	}

}
