/*
 * Provides shared bookkeeping for port-like parts. Each part is tracked by name and, when its
 * signals are in bus format, also by each signal, and this collector is registered with the
 * project-scope collector under each of these keys. Bus-format names are also grouped by bus
 * prefix, and the collector stays registered under a prefix while at least one name remains in it.
 * Subclasses call AddedObject and RemovedObject with the part and its signals.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Collectors
{
	public abstract class PortRelativesBaseCollector : BaseCollector
	{
		/// <summary>
		/// Maps each bus prefix, compared case-insensitively, to the names registered under it; an
		/// entry exists only while its list is non-empty.
		/// </summary>
		private readonly Dictionary<string, List<string>> busPrefixToPortRelativesNames;

		protected PortRelativesBaseCollector(Layer2Id schematicId)
			: base(schematicId)
		{
			busPrefixToPortRelativesNames = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
		}

		protected PortRelativesBaseCollector(PortRelativesBaseCollector portRelativesBaseCollector)
			: base(portRelativesBaseCollector)
		{
			busPrefixToPortRelativesNames = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
			foreach (var kvp in portRelativesBaseCollector.busPrefixToPortRelativesNames)
			{
				// Each list is copied, so the two collectors do not share mutable lists.
				busPrefixToPortRelativesNames.Add(kvp.Key, new List<string>(kvp.Value));
			}
		}

		protected void AddedObject(IProjectScopeObjectsCollector projectCollector, PartBase portRelative, BusSignals portRelativeSignals)
		{
			var portRelativeName = portRelative.GetName();
			if (TryAdd(portRelativeName, portRelative.Id))
			{
				projectCollector.AddCollector(portRelativeName, this);
				if (portRelativeSignals.IsBusSignalsLabel())
				{
					// Example: adding names A and then B under prefix P creates the list and
					// registers P when A arrives, then only appends B.
					if (!busPrefixToPortRelativesNames.TryGetValue(portRelativeSignals.BusPrefix, out List<string> value))
					{
						busPrefixToPortRelativesNames.Add(portRelativeSignals.BusPrefix, value = new List<string>());
						projectCollector.AddCollectorByBusPrefix(portRelativeSignals.BusPrefix, this);
					}
					value.Add(portRelativeName);
				}
			}
			if (!portRelativeSignals.IsBusSignalsLabel())
			{
				return;
			}
			foreach (string signal in portRelativeSignals.GetSignals())
			{
				if (TryAdd(signal, portRelative.Id))
				{
					projectCollector.AddCollector(signal, this);
				}
			}
		}

		protected void RemovedObject(IProjectScopeObjectsCollector projectCollector, PartBase portRelative, BusSignals portRelativeSignals)
		{
			var portRelativeName = portRelative.GetName();
			if (TryRemove(portRelativeName, portRelative.Id))
			{
				projectCollector.RemoveCollector(portRelativeName, this);
				if (portRelativeSignals.IsBusSignalsLabel() && busPrefixToPortRelativesNames.TryGetValue(portRelativeSignals.BusPrefix, out List<string> value))
				{
					value.Remove(portRelativeName);
					// Continuing the example: removing A leaves [B]; removing B empties the list,
					// so P is deleted and unregistered.
					if (value.Count == 0)
					{
						busPrefixToPortRelativesNames.Remove(portRelativeSignals.BusPrefix);
						projectCollector.RemoveCollectorByBusPrefix(portRelativeSignals.BusPrefix, this);
					}
				}
			}
			if (!portRelativeSignals.IsBusSignalsLabel())
			{
				return;
			}
			foreach (string signal in portRelativeSignals.GetSignals())
			{
				if (TryRemove(signal, portRelative.Id))
				{
					projectCollector.RemoveCollector(signal, this);
				}
			}
		}

		public Dictionary<string, List<string>>.KeyCollection GetBusPrefixes()
		{
			return busPrefixToPortRelativesNames.Keys;
		}

		public IReadOnlyList<string> GetPortRelativesNamesByBusPrefix(string busPrefix)
		{
			busPrefixToPortRelativesNames.TryGetValue(busPrefix, out List<string> value);
			// An unknown prefix yields an empty array rather than null.
			return (IReadOnlyList<string>)value ?? Array.Empty<string>();
		}
	}
}
