/*
 * Reports bus members whose index falls outside the range declared by the bus's net label. It
 * handles only bus connection links named by a net label that has parsed signals. For each active
 * bus entry on such a link, it crosses to the entry's other endpoint and reads the name of the
 * member connection attached there. It then tests that name against the label's signals and adds
 * one BusIndexOutOfRange violation per offending member.
 */
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Utils;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Buses;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Buses
{
	public class BusIndexOutOfRangeCheck : SchematicViolationCheck
	{
		public BusIndexOutOfRangeCheck() : base(new TErrorKind[] { TErrorKind.eErrorKind_BusIndexOutOfRange })
		{
		}

		public override void Visit(ConnectionLink connectionLink)
		{
			if (!connectionLink.Is(ConnectionType.eBus))
			{
				return;
			}

			SignalName busLabel = connectionLink.GetConnectionName(Schematic);
			// A bus whose name comes from something other than a net label is not checked.
			if (!(busLabel.SourceObject is NetLabel busNetLabel))
			{
				return;
			}

			var busBusWidthInfo = busNetLabel.Signals.Value;
			if (busBusWidthInfo == null)
			{
				return;
			}

			// The scope is passed by ref to the endpoint enumeration. It is disposed in the
			// finally block, so disposal also happens when the loop throws.
			var scOpt = new PooledObjectsReturnScope();
			try
			{
				foreach (var busEntryEndpoint in connectionLink.GetBusEntryEndpointsActive(Schematic, true, ref scOpt))
				{
					var memberEndpoint = busEntryEndpoint.OwnerObject.GetOtherEndpoint(busEntryEndpoint.Id);
					// A bus entry whose far end touches no wire has no member name to test.
					if (!memberEndpoint.HasConnection())
					{
						continue;
					}
					var connectionId = memberEndpoint.GetConnectionId();
					var memberConnection = Schematic.GetConnectionLink(connectionId);
					SignalName memberName = memberConnection.GetConnectionName(Schematic);
					// Only the eIndexOutOfRange result is reported. Any other result of
					// CheckIfContains adds nothing here.
					if (busBusWidthInfo.CheckIfContains(memberName.Value) == Core.Model.BusSignalsContentCheckResult.eIndexOutOfRange)
					{
						// Suppression information comes from the bus link, not from the member
						// connection.
						NoErcsCollectiveInfo noErcsCollectiveInfo = Suppression.GetNoErcsCollectiveInfo(connectionLink);
						AddViolation(new BusIndexOutOfRange(TErrorKind.eErrorKind_BusIndexOutOfRange, connectionLink, memberConnection,
								memberName.SourceObject as NetLabel), noErcsCollectiveInfo);
					}
				}
			}
			finally
			{
				scOpt.Dispose();
			}
		}
	}
}
