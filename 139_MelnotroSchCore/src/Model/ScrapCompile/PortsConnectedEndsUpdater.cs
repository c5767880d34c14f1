/*
 * Refreshes the stored connected-end state of ports after an edit. Candidates come from ports
 * changed and not deleted in the executor, then from ports reachable from objects whose compile
 * masks changed, with duplicate ids removed. For each candidate owned by an ISchPort, the state is
 * recomputed through PortsConnectedEndsCalculator. It is written, and the port id reported through
 * the callback, only when it differs from the stored state. The lookups are lazy iterators, so
 * ports are found while Update loops.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Core.BuilderTools;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Editor.Interfaces;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Model.ScrapCompile;

public static class PortsConnectedEndsUpdater
{
	public static void Update(SchematicData schematic, CommandExecutor executor, IReadOnlyList<Layer2Id> compileMasksAffectedObjectsIds, Action<Layer2Id> addUpdatedObjectId)
	{
		foreach (Port port in GetPortsToAnalyze(schematic, executor, compileMasksAffectedObjectsIds))
		{
			if (port.SchData.GetOwner() is ISchPort schPort)
			{
				TPortConnectedEnd connectedEnd = PortsConnectedEndsCalculator.Calculate(port, schematic);
				// Writing only on a change keeps addUpdatedObjectId limited to ports whose state
				// actually moved.
				if (connectedEnd != schPort.GetState_ConnectedEnd())
				{
					schPort.SetState_ConnectedEnd(connectedEnd);
					addUpdatedObjectId(port.Id);
				}
			}
		}
	}

	/// <summary>
	/// returnedPortsIds is passed by ref into both loops, so a port that was both edited and
	/// mask-affected is yielded once, at its first appearance.
	/// </summary>
	private static IEnumerable<Port> GetPortsToAnalyze(SchematicData schematic, CommandExecutor executor, IReadOnlyList<Layer2Id> compileMasksAffectedObjectsIds)
	{
		List<Layer2Id> returnedPortsIds = null;
		foreach (Port changedPort in from change in executor.GetChanges<Port>((IChange change) => !change.IsDeleted)
			select change.GetObject())
		{
			if (!ShouldPortBeReturned(changedPort.Id, ref returnedPortsIds))
			{
				continue;
			}
			yield return changedPort;
		}
		foreach (Port affectedPort in GetPortsToAnalyze(schematic, compileMasksAffectedObjectsIds))
		{
			if (!ShouldPortBeReturned(affectedPort.Id, ref returnedPortsIds))
			{
				continue;
			}
			yield return affectedPort;
		}
	}

	/// <summary>
	/// Maps each affected object to the ports that share a connection link with it. All lambdas
	/// capture one processedConnectionLinksIds list, so each link is expanded at most once across
	/// every affected object. Objects of types not matched below contribute nothing.
	/// </summary>
	private static IEnumerable<Port> GetPortsToAnalyze(SchematicData schematic, IReadOnlyList<Layer2Id> compileMasksAffectedObjectsIds)
	{
		List<Layer2Id> processedConnectionLinksIds = null;
		foreach (Layer2Id affectedObjectId in compileMasksAffectedObjectsIds)
		{
			switch (schematic.GetCoreObject(affectedObjectId))
			{
			case Connection connection:
				// A connection expands its link only when the link holds real connections; the
				// other cases ask for links with only empty connections. The predicate runs before
				// the emptiness test, so a link the test rejects is still recorded as processed.
				foreach (Port connectedPort in GetPortsToAnalyze(connection.Id, schematic, delegate(Layer2Id connectionLinkId)
				{
					if (processedConnectionLinksIds == null)
					{
						processedConnectionLinksIds = new List<Layer2Id>();
					}
					if (!processedConnectionLinksIds.Contains(connectionLinkId))
					{
						processedConnectionLinksIds.Add(connectionLinkId);
						return true;
					}
					return false;
				}, shouldConnectionLinkContainOnlyEmptyConnections: false))
				{
					yield return connectedPort;
				}
				break;
			case NetLabel netLabel:
				foreach (Layer2Id connectionId in netLabel.GetConnectionsIds())
				{
					foreach (Port connectedPort in GetPortsToAnalyze(connectionId, schematic, delegate(Layer2Id connectionLinkId)
					{
						if (processedConnectionLinksIds == null)
						{
							processedConnectionLinksIds = new List<Layer2Id>();
						}
						if (!processedConnectionLinksIds.Contains(connectionLinkId))
						{
							processedConnectionLinksIds.Add(connectionLinkId);
							return true;
						}
						return false;
					}, shouldConnectionLinkContainOnlyEmptyConnections: true))
					{
						yield return connectedPort;
					}
				}
				break;
			// A part that is a port is yielded itself, before the ports reached through its pins.
			// Hidden pins are requested here but dropped by the pin overload.
			case PartBase partBase:
				if (partBase is Port port)
				{
					yield return port;
				}
				foreach (PinBase pin in partBase.GetPinsBase(ignoreHidden: false))
				{
					foreach (Port connectedPort in GetPortsToAnalyze(pin, schematic, delegate(Layer2Id connectionLinkId)
					{
						if (processedConnectionLinksIds == null)
						{
							processedConnectionLinksIds = new List<Layer2Id>();
						}
						if (!processedConnectionLinksIds.Contains(connectionLinkId))
						{
							processedConnectionLinksIds.Add(connectionLinkId);
							return true;
						}
						return false;
					}))
					{
						yield return connectedPort;
					}
				}
				break;
			case PinBase pinBase:
				foreach (Port connectedPort in GetPortsToAnalyze(pinBase, schematic, delegate(Layer2Id connectionLinkId)
				{
					if (processedConnectionLinksIds == null)
					{
						processedConnectionLinksIds = new List<Layer2Id>();
					}
					if (!processedConnectionLinksIds.Contains(connectionLinkId))
					{
						processedConnectionLinksIds.Add(connectionLinkId);
						return true;
					}
					return false;
				}))
				{
					yield return connectedPort;
				}
				break;
			case DirectiveObject directiveObject:
				foreach (Layer2Id connectionId in directiveObject.GetConnectionsIds())
				{
					foreach (Port connectedPort in GetPortsToAnalyze(connectionId, schematic, delegate(Layer2Id connectionLinkId)
					{
						if (processedConnectionLinksIds == null)
						{
							processedConnectionLinksIds = new List<Layer2Id>();
						}
						if (!processedConnectionLinksIds.Contains(connectionLinkId))
						{
							processedConnectionLinksIds.Add(connectionLinkId);
							return true;
						}
						return false;
					}, shouldConnectionLinkContainOnlyEmptyConnections: true))
					{
						yield return connectedPort;
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// Hidden pins and pins whose connection id is Layer2Id.Empty give no ports. Any other pin
	/// defers to the link overload, which accepts only links with only empty connections.
	/// </summary>
	private static IEnumerable<Port> GetPortsToAnalyze(PinBase pinBase, SchematicData schematic, Func<Layer2Id, bool> shouldConnectionLinkBeProcessed)
	{
		if (pinBase is HiddenPin)
		{
			return Array.Empty<Port>();
		}
		Layer2Id connectionId = pinBase.GetConnectionId();
		if (connectionId == Layer2Id.Empty)
		{
			return Array.Empty<Port>();
		}
		return GetPortsToAnalyze(connectionId, schematic, shouldConnectionLinkBeProcessed, shouldConnectionLinkContainOnlyEmptyConnections: true);
	}

	/// <summary>
	/// Yields each unmasked port that owns a pin on the link. As an iterator, it runs the predicate
	/// and the emptiness check only when enumeration starts, and it disposes the pooled scope when
	/// iteration ends or the enumerator is disposed.
	/// </summary>
	private static IEnumerable<Port> GetPortsToAnalyze(Layer2Id connectionId, SchematicData schematic, Func<Layer2Id, bool> shouldConnectionLinkBeProcessed, bool shouldConnectionLinkContainOnlyEmptyConnections)
	{
		ConnectionLink connectionLink = schematic.GetConnectionLink(connectionId);
		if (!shouldConnectionLinkBeProcessed(connectionLink.Id) || connectionLink.ContainsOnlyEmptyConnections(schematic.CoreObjectProvider) != shouldConnectionLinkContainOnlyEmptyConnections)
		{
			yield break;
		}
		using PooledObjectsReturnScope scope = new PooledObjectsReturnScope();
		foreach (PinBase pin in connectionLink.GetConnectedPins(schematic, in scope))
		{
			if (pin.OwnerObject is Port port && !schematic.IsMasked(port))
			{
				yield return port;
			}
		}
	}

	/// <summary>
	/// Creates the list on first use and returns true once per id, recording it; later calls with
	/// that id return false. Contains is a linear scan, so each check costs time proportional to
	/// the ids seen.
	/// </summary>
	private static bool ShouldPortBeReturned(Layer2Id portId, ref List<Layer2Id> returnedPortsIds)
	{
		if (returnedPortsIds == null)
		{
			returnedPortsIds = new List<Layer2Id>();
		}
		if (!returnedPortsIds.Contains(portId))
		{
			returnedPortsIds.Add(portId);
			return true;
		}
		return false;
	}
}
