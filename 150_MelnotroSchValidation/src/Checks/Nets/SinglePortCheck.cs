/*
 * Holds port-occurrence helpers for a project-wide single-port check. One helper filters
 * occurrences, and the other adds accepted ones to a descriptor without repeating a port.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Validation.Violations.Nets;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.CheckEngine;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Nets
{
	public class SinglePortCheck : ProjectViolationCheck
	{
		/// <summary>
		/// The list must be created before OnValidPortDetected is called.
		/// </summary>
		private struct PortConnectivityDescriptor
		{
			public List<PortInfo> matchingPortsOccurrences;
		}

		public SinglePortCheck()
			: base(TErrorKind.SinglePort)
		{
		}

		private static bool IsValidPortOccurrence(PortInfo portOccurrence)
		{
			// An occurrence passes only at bottom global index 0. If it has a harness entries
			// path, that path must be empty. Otherwise it passes with no bus signal index or with
			// index -1.
			if (portOccurrence.HierarchyPath.GetBottomGlobalIndex() != 0)
			{
				return false;
			}
			if (portOccurrence.HarnessEntriesPath != null)
			{
				return portOccurrence.HarnessEntriesPath.IsEmpty();
			}
			if (portOccurrence.BusSignalIndex.HasValue)
			{
				return portOccurrence.BusSignalIndex.Value == -1;
			}
			return true;
		}

		private static void OnValidPortDetected(PortInfo portOccurrence, ref PortConnectivityDescriptor descriptor)
		{
			Port port = portOccurrence.Value;
			// Ports are compared by Id in a linear scan, so a port reached through several
			// occurrences is added once.
			if (descriptor.matchingPortsOccurrences.All((PortInfo matchingPortOccurrence) => matchingPortOccurrence.Value.Id != port.Id))
			{
				descriptor.matchingPortsOccurrences.Add(portOccurrence);
			}
		}
	}
}
