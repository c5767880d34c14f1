/*
 * Reports a wire link that ends on no active pin and no net label, yet has junctions at two or
 * more different locations. All three queries share one pooled-object scope, which is disposed
 * when Check returns.
 */
using System.Linq;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Nets;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Nets
{
	public class UnconnectedWireCheck : SchematicViolationCheck
	{
		public UnconnectedWireCheck()
			: base(TErrorKind.UnconnectedWire)
		{
		}

		public override void Visit(ConnectionLink connectionLink)
		{
			Check(connectionLink);
		}

		private void Check(ConnectionLink connectionLink)
		{
			using PooledObjectsReturnScope scope = new PooledObjectsReturnScope();
			// The && chain stops at the first failing test, so junctions are scanned only for
			// links that have neither pins nor labels.
			if (!connectionLink.GetConnectedPinsActive(Schematic, in scope).Any() && !connectionLink.GetNetLabelsActive(Schematic, withoutRepetition: true, in scope).Any() && HasAtLeastTwoDifferentLocationJunctions(connectionLink, in scope))
			{
				NoErcsCollectiveInfo noErcsCollectiveInfo = Suppression.GetNoErcsCollectiveInfo(connectionLink);
				AddViolation(new UnconnectedWire(TErrorKind.UnconnectedWire, connectionLink, Schematic), noErcsCollectiveInfo);
			}
		}

		private bool HasAtLeastTwoDifferentLocationJunctions(ConnectionLink connectionLink, in PooledObjectsReturnScope scope)
		{
			Junction junction = null;
			foreach (Junction item in connectionLink.GetJunctionsActive(Schematic, in scope))
			{
				if (junction == null)
				{
					// The first junction is the reference point. Junctions at (0,0), (0,0), (10,0)
					// return true at the third, while junctions all at one point return false.
					junction = item;
				}
				else if (item.Location != junction.Location)
				{
					return true;
				}
			}
			return false;
		}
	}
}
