/*
 * Checks that all objects naming one bus connection agree with each other. For a bus link it
 * gathers active net labels, plus connected pins that name a signal (or the pins' owners when
 * those name it), and skips bus connector pins. Each object goes into two multimaps: one keyed by
 * signal count and one keyed by bus kind. Both maps are cleared for every link, so one instance
 * can serve many links. Schematics and CompiledData must be set before Check is called. Violations
 * are passed to the reporter delegate given to the constructor rather than collected here.
 */
using System;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Utils;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations;
using Melnotro.Sch.Validation.Violations.Buses;
using Rt_Util;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Buses
{
	public class BusNamingCheck
	{
		public ISchematicsCollection Schematics { get; set; }
		public CompiledData CompiledData { get; set; }

		/// <summary>
		/// Maps a bus width to every naming object with that width. The map is cleared and reused
		/// for each link.
		/// </summary>
		private readonly MemoryRetainingMultiMap<int, CoreObject> busWidthToNamingObjects = new MemoryRetainingMultiMap<int, CoreObject>(100);
		private readonly MemoryRetainingMultiMap<TBusKind, CoreObject> busKindToNamingObjects = new MemoryRetainingMultiMap<TBusKind, CoreObject>(4, 100);
		private readonly Action<SchViolation, NoErcsCollectiveInfo> violationReporter;

		public BusNamingCheck(Action<SchViolation, NoErcsCollectiveInfo> violationReporter)
		{
			this.violationReporter = violationReporter;
		}

		public void Check(ConnectionLink connectionLink, SuppressionProvider suppressionProvider)
		{
			if (!connectionLink.Is(ConnectionType.eBus))
			{
				return;
			}
			// Clearing here keeps entries from a previous link from mixing into this one.
			busWidthToNamingObjects.Clear();
			busKindToNamingObjects.Clear();

			SchematicData schematicData = Schematics.Get(connectionLink.GetSchematicId());
			var scopeToken = new PooledObjectsReturnScope();
			try
			{
				foreach (NetLabel netLbl in connectionLink.GetNetLabelsActive(schematicData, true, ref scopeToken))
				{
					Check(netLbl.Signals.Value, netLbl);
				}

				foreach (PinBase connectedPin in connectionLink.GetConnectedPinsActive(schematicData, ref scopeToken))
				{
					if (IsBusConnectorPin(connectedPin))
					{
						continue;
					}
					// A pin that names the signal itself is recorded. Otherwise its owner is
					// recorded if the owner names the signal. A pin for which neither applies is
					// ignored.
					if (ConnectionSignalUtils.IsNamingObject(connectedPin))
					{
						Check(connectedPin.Signals.Value, connectedPin);
					}
					else if (ConnectionSignalUtils.IsNamingObject(connectedPin.OwnerObject))
					{
						Check(connectedPin.Signals.Value, connectedPin.OwnerObject);
					}
				}
				// A second width key means the objects disagree. For example, a label with 8
				// signals and a pin with 4 give keys 8 and 4, so one MismatchedBusWidths is
				// reported that lists both.
				if (busWidthToNamingObjects.Count > 1)
				{
					violationReporter.Invoke(new MismatchedBusWidths(TErrorKind.eErrorKind_MismatchedBusWidths, CompiledData, connectionLink,
						busWidthToNamingObjects), suppressionProvider.GetNoErcsCollectiveInfo(connectionLink));
				}
				// A single kind key never reports anything. When low-first, high-first and generic
				// keys are all present, both the ordering violation and the mixed-generic
				// violation are reported for the same link.
				if (busKindToNamingObjects.Count > 1)
				{
					if (busKindToNamingObjects.ContainsKey(TBusKind.eBusKindLowValueFirst) &&
						busKindToNamingObjects.ContainsKey(TBusKind.eBusKindHighValueFirst))
					{
						violationReporter.Invoke(new MismatchedBusLabelOrdering(TErrorKind.eErrorKind_MismatchedBusLabelOrdering,
							CompiledData, connectionLink, busKindToNamingObjects), suppressionProvider.GetNoErcsCollectiveInfo(connectionLink));
					}
					if (busKindToNamingObjects.ContainsKey(TBusKind.eBusKindGeneric))
					{
						violationReporter.Invoke(new MixedGenericAndNumericBusLabels(TErrorKind.eErrorKind_MixedGenericAndNumericBusLabels,
							CompiledData, connectionLink, busKindToNamingObjects), suppressionProvider.GetNoErcsCollectiveInfo(connectionLink));
					}
				}
			}
			finally
			{
				scopeToken.Dispose();
			}
		}

		private void Check(BusSignals busSignals, CoreObject namingObject)
		{
			int busWidth = busSignals.Count();
			// Objects with zero signals are left out of the width map, so they cannot cause a
			// width mismatch.
			if (busWidth > 0)
			{
				busWidthToNamingObjects.Add(busWidth, namingObject);
			}
			TBusKind busKind = busSignals.BusKind;
			// An undefined bus kind is left out, so it takes no part in ordering or generic-mix
			// checks.
			if (busKind != TBusKind.eBusKindUndefined)
			{
				busKindToNamingObjects.Add(busKind, namingObject);
			}
		}

		private bool IsBusConnectorPin(PinBase pinBase)
		{
			if (pinBase is Pin pin)
			{
				string designItemId = pin.OwnerObject.SchData.GetDesignItemId();
				// Design item ids are compared case-insensitively against a fixed list. A part
				// with a null id is never treated as a bus connector.
				if (designItemId != null && (designItemId.Equals("BUSCONNECTOR_I_O", StringComparison.OrdinalIgnoreCase)
					|| designItemId.Equals("BUSCONNECTOR_O_I", StringComparison.OrdinalIgnoreCase)
					|| designItemId.Equals("BUSCONNECTOR_IO", StringComparison.OrdinalIgnoreCase)
					|| designItemId.Equals("JB", StringComparison.OrdinalIgnoreCase)))
				{
					return true;
				}
			}
			return false;
		}
	}
}
