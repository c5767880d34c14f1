/*
 * Groups a source document's bus-section nets into Bus objects, then attaches each net that
 * carries bus-element labels to its bus as a wire. Run works in three passes over shared state.
 * Buses are created and registered in mainPrefixList under a lookup key, then their calculated
 * fields are set, then wires are matched against that list. FPGA projects key a bus by its net
 * item's id and leave net prefixes empty. Other projects key it by a name taken from the
 * calculated net name. processedNets records which section nets have already had their lines
 * copied into each wire during a pass.
 */
using System;
using System.Collections.Generic;
using DXP;
using static DXP.Types;
using RT_Workspace;
using Rt_Util;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class BusStructureCreator
	{
		public BusStructureCreator(SourceDocument aSourceDocument)
		{
			sourceDocument = aSourceDocument;
			// Sorted so that Find in GetBusFromId can locate keys; a key is only added after a
			// failed lookup, so accepting duplicates does not add a second bus per key.
			mainPrefixList = new TStringList();
			mainPrefixList.Sorted = true;
			mainPrefixList.Duplicates = TDuplicates.dupAccept;
			// Outer key is a wire net, inner keys are the section nets whose lines were already
			// copied into it.
			processedNets = new Dictionary<Net, Dictionary<Net, Net>>();
		}

		/// <summary>
		/// The order matters: all sections must be added, and ranges widened, before the calculated
		/// fields are set. The range bounds and registered keys must exist before wires are checked
		/// against them.
		/// </summary>
		public void Run()
		{
			CreateBusesFromBusNets();
			SetCalculatedFieldsForBuses();
			FindBusMemberWires();
		}

		private void CreateBusesFromBusNets()
		{
			sourceDocument.Nets.ForEach(delegate (object item)
			{
				Net net = item as Net;
				if (net != null && net.IsBusSection)
				{
					CreateBusAndAddNetToBus(net);
				}
			});
		}

		private void SetCalculatedFieldsForBuses()
		{
			void ProcessBus(object item)
			{
				Bus bus = item as Bus;
				if (bus is null)
				{
					return;
				}
				bus.SetCalculatedFields();
			}

			sourceDocument.Buses.ForEach(ProcessBus);
		}

		private void FindBusMemberWires()
		{
			// Cleared so that pairs recorded by an earlier run do not stop lines being copied
			// again.
			ClearProcessedNets();
			sourceDocument.Nets.ForEach(delegate (object item)
			{
				Net net = item as Net;
				if (net is null)
				{
					return;
				}
				// Non-FPGA nets first try their calculated net name as the bus key. Only if that
				// fails are the labels scanned, and the delegate returns true once a label's bus
				// is found and used.
				if (!FoundBusForCalculatedNetName(net))
				{
					net.NetLabels().FirstThat(delegate (object c)
					{
						bool result = false;
						NetLabel netLabel = c as NetLabel;
						if (netLabel != null && netLabel.IsBusElement())
						{
							Bus busFromId = GetBusFromId(GetBusIdForNetItem(netLabel));
							if (busFromId != null)
							{
								result = true;
								AddWireToBus(net, busFromId);
								if (!(SourceProject() is null) && SourceProject().ObjectKind == TWorkspaceObjectId.eIdProjectFPGA)
								{
									net.PreferredPrefix = string.Empty;
								}
								else
								{
									net.PreferredPrefix = busFromId.BusName;
								}
								// Labels with a VHDL entity skip the check; for a bus 7..0 the
								// bounds are 0 and 7, so index 9 raises a violation.
								if (netLabel.VHDLEntity is null && (netLabel.BusIndex < Math.Min(busFromId.RangeValue1, busFromId.RangeValue2) || netLabel.BusIndex > Math.Max(busFromId.RangeValue1, busFromId.RangeValue2)))
								{
									CreateViolations.CreateViolation_BusIndexOutOfRange(sourceDocument, net, busFromId, netLabel);
								}
							}
						}
						return result;
					});
				}
			});
		}

		/// <summary>
		/// Each pin or net label that is a bus section widens the bus range and adds the net to the
		/// bus's Sections.
		/// </summary>
		private void CreateBusAndAddNetToBus(Net net)
		{
			net.NetItems.ForEach(delegate (object item)
			{
				NetItem netItem = (item as NetItem);
				if (netItem != null && (netItem.ObjectKind == TWorkspaceObjectId.eIdPin || netItem.ObjectKind == TWorkspaceObjectId.eIdPin || netItem.ObjectKind == TWorkspaceObjectId.eIdNetLabel || netItem.ObjectKind == TWorkspaceObjectId.eIdNetLabel) && netItem.IsBusSection())
				{
					Bus bus;
					if (!(SourceProject() is null) && SourceProject().ObjectKind == TWorkspaceObjectId.eIdProjectFPGA)
					{
						bus = FindOrCreateMatchingBus_FPGA(GetBusIdForNetItem(netItem), netItem.BusPrefix);
					}
					else
					{
						string busName;
						// A bus string such as a name with an index range contributes only its
						// prefix; a plain name is used whole.
						if (BasicUtils.IsBusString(net.CalculatedNetName))
						{
							busName = BasicUtils.GetBusPrefixFromId(net.CalculatedNetName);
						}
						else
						{
							busName = net.CalculatedNetName;
						}
						bus = FindOrCreateMatchingBus(busName);
					}
					if (bus != null)
					{
						UpdateIndicesInBus(bus, netItem);
						bus.Sections.Add(net);
						if (!(SourceProject() is null) && SourceProject().ObjectKind == TWorkspaceObjectId.eIdProjectFPGA)
						{
							net.PreferredPrefix = string.Empty;
						}
						else
						{
							net.PreferredPrefix = bus.BusName;
						}
						net.IsBusSection = true;
					}
				}
			});
		}

		private Bus GetBusFromId(string busId)
		{
			int index = 0;
			if (mainPrefixList.Find(busId, ref index))
			{
				return (Bus)mainPrefixList.Objects[index];
			}
			return null;
		}

		/// <summary>
		/// PCB documents key buses by BusPrefix, other documents by the item's state prefix string.
		/// </summary>
		private string GetBusIdForNetItem(NetItem netItem)
		{
			if (sourceDocument.ObjectKind == TWorkspaceObjectId.eIdDocumentPCB)
			{
				return netItem.BusPrefix;
			}
			return netItem.GetState_PrefixString();
		}

		/// <summary>
		/// On non-PCB documents a replica of every line of each section net is added to the wire.
		/// Each section and wire pair is handled at most once per pass.
		/// </summary>
		private void AddWireToBus(Net aWireNet, Bus aBus)
		{
			aBus.Wires.Add(aWireNet);
			if (sourceDocument.ObjectKind != TWorkspaceObjectId.eIdDocumentPCB)
			{
				aBus.Sections.ForEach(delegate (object item)
				{
					Net net = item as Net;
					if (net is null)
					{
						return;
					}
					// A wire that is itself one of the sections receives no copy of its own lines.
					if ((object)net == (object)aWireNet || AlreadyProcessed(net, aWireNet))
					{
						return;
					}
					AddProcessingRecord(net, aWireNet);
					for (int lineIndex = 0, loopTo = net.Lines.Count; lineIndex < loopTo; lineIndex++)
					{
						SpatialLine spatialLine = (SpatialLine)net.Lines[lineIndex];
						SpatialLine line = spatialLine.Replicate(spatialLine.OwnerDocument);
						aWireNet.AddLine(line);
					}
				});
			}
		}

		private Project SourceProject()
		{
			return (Project)sourceDocument.Project;
		}

		/// <summary>
		/// Returns false for FPGA projects. Otherwise it stops at the first bus-element label whose
		/// prefix matches the net's calculated name (by SameText) and whose bus is registered. A
		/// label whose bus is not found lets the scan continue.
		/// </summary>
		private bool FoundBusForCalculatedNetName(Net aNet)
		{
			if (!(SourceProject() is null) && SourceProject().ObjectKind == TWorkspaceObjectId.eIdProjectFPGA)
			{
				return false;
			}
			bool result = false;
			if (aNet != null && aNet.IsBusElement)
			{
				int labelIndex = 0;
				int count = aNet.NetLabels().Count;
				while (labelIndex < count)
				{
					NetLabel netLabel = (NetLabel)aNet.NetLabels()[labelIndex];
					if (netLabel.IsBusElement() && StringUtils.SameText(aNet.CalculatedNetName, netLabel.BusPrefix))
					{
						Bus busFromId = GetBusFromId(aNet.CalculatedNetName);
						if (busFromId != null)
						{
							result = true;
							AddWireToBus(aNet, busFromId);
							aNet.PreferredPrefix = busFromId.BusName;
							// Both branches stop the scan; the violation is raised only when the
							// index lies outside the range and no VHDL entity is set.
							if (!(netLabel.VHDLEntity is null) || netLabel.BusIndex >= Math.Min(busFromId.RangeValue1, busFromId.RangeValue2) && netLabel.BusIndex <= Math.Max(busFromId.RangeValue1, busFromId.RangeValue2))
							{
								break;
							}
							CreateViolations.CreateViolation_BusIndexOutOfRange(sourceDocument, aNet, busFromId, netLabel);
							break;
						}
					}
					labelIndex++;
				}
			}
			return result;
		}

		private void ClearProcessedNets()
		{
			processedNets.Clear();
		}

		private bool AlreadyProcessed(Net aBusNet, Net aWireNet)
		{
			bool result = false;
			if (processedNets.TryGetValue(aWireNet, out Dictionary<Net, Net> value))
			{
				result = value.ContainsKey(aBusNet);
			}
			return result;
		}

		private void AddProcessingRecord(Net aBusNet, Net aWireNet)
		{
			if (!processedNets.TryGetValue(aWireNet, out Dictionary<Net, Net> value))
			{
				value = new Dictionary<Net, Net>();
				processedNets[aWireNet] = value;
			}
			value[aBusNet] = aBusNet;
		}

		/// <summary>
		/// The name serves both as lookup key and as the new bus's name.
		/// </summary>
		private Bus FindOrCreateMatchingBus(string busName)
		{
			Bus busFromId = GetBusFromId(busName);
			if (busFromId is null)
			{
				busFromId = new Bus(sourceDocument);
				busFromId.BusName = busName;
				sourceDocument.Buses.Add(busFromId);
				mainPrefixList.AddObject(busName, busFromId);
			}
			return busFromId;
		}

		/// <summary>
		/// The id is the lookup key, while the prefix becomes the displayed bus name.
		/// </summary>
		private Bus FindOrCreateMatchingBus_FPGA(string busId, string busName)
		{
			Bus busFromId = GetBusFromId(busId);
			if (busFromId is null)
			{
				busFromId = new Bus(sourceDocument);
				busFromId.BusName = busName;
				sourceDocument.Buses.Add(busFromId);
				mainPrefixList.AddObject(busId, busFromId);
			}
			return busFromId;
		}

		/// <summary>
		/// The first item copies its kind and range into an undefined bus; later items widen the
		/// bus to the union of both ranges. For example, a bus of 7..0 plus an item of 3..10 gives
		/// low 0 and high 10, stored as 10..0 with BusWidth 10.
		/// </summary>
		public static void UpdateIndicesInBus(Bus bus, NetItem netItem)
		{
			if (bus.BusKind == TBusKind.eBusKindUndefined)
			{
				bus.BusKind = netItem.BusKind;
				bus.Range1 = netItem.Range1;
				bus.Range2 = netItem.Range2;
				bus.RangeValue1 = netItem.RangeValue1;
				bus.RangeValue2 = netItem.RangeValue2;
			}
			else
			{
				int lowIndex;
				int highIndex;
				// find the limits 
				if (bus.RangeValue1 < bus.RangeValue2)
				{
					lowIndex = bus.RangeValue1;
					highIndex = bus.RangeValue2;
				}
				else
				{
					lowIndex = bus.RangeValue2;
					highIndex = bus.RangeValue1;
				}
				if (netItem.RangeValue1 < lowIndex)
				{
					lowIndex = netItem.RangeValue1;
				}
				if (netItem.RangeValue2 < lowIndex)
				{
					lowIndex = netItem.RangeValue2;
				}
				if (netItem.RangeValue1 > highIndex)
				{
					highIndex = netItem.RangeValue1;
				}
				if (netItem.RangeValue2 > highIndex)
				{
					highIndex = netItem.RangeValue2;
				}
				// those limits are kept in the order of the bus's existing kind: ascending, otherwise descending
				if (bus.BusKind == TBusKind.eBusKindLowValueFirst)
				{
					bus.RangeValue1 = lowIndex;
					bus.RangeValue2 = highIndex;
					bus.Range1 = bus.RangeValue1.ToString();
					bus.Range2 = bus.RangeValue2.ToString();
				}
				else
				{
					bus.RangeValue1 = highIndex;
					bus.RangeValue2 = lowIndex;
					bus.Range1 = bus.RangeValue1.ToString();
					bus.Range2 = bus.RangeValue2.ToString();
				}
				bus.BusWidth = Math.Abs(bus.RangeValue2 - bus.RangeValue1);
			}
		}

		private SourceDocument sourceDocument;
		private TStringList mainPrefixList;
		private Dictionary<Net, Dictionary<Net, Net>> processedNets;
	}
}
