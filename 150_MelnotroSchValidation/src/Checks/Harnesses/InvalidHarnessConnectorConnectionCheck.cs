/*
 * Reports a net, bus or signal harness whose first or last junction ends on a harness connector
 * without landing on a pin. Visit(SchematicData) rebuilds two lists per schematic: each
 * connector's rectangle and the segment along its output side. Each connection's end junctions are
 * then looked up in these lists. Each matching end adds its own violation, so one connection can
 * be reported twice.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Harnesses;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.Sch.Validation.Checks.Harnesses
{
	public class InvalidHarnessConnectorConnectionCheck : SchematicViolationCheck
	{
		private readonly List<(HarnessConnector, Box2)> harnessConnectorBounds = new List<(HarnessConnector, Box2)>();

		private readonly List<(HarnessConnector, Box2)> harnessConnectorEdges = new List<(HarnessConnector, Box2)>();

		public InvalidHarnessConnectorConnectionCheck()
			: base(TErrorKind.InvalidHarnessConnectorConnection)
		{
		}

		public override void Visit(SchematicData schematicData)
		{
			base.Visit(schematicData);
			CollectHarnessConnectorsBounds();
		}

		public override void Visit(Net net)
		{
			Check(net);
		}

		public override void Visit(Bus bus)
		{
			Check(bus);
		}

		public override void Visit(SignalHarness signalHarness)
		{
			Check(signalHarness);
		}

		private void CollectHarnessConnectorsBounds()
		{
			harnessConnectorBounds.Clear();
			harnessConnectorEdges.Clear();
			foreach (HarnessConnector harnessConnector in Schematic.GetObjectsByType<HarnessConnector>())
			{
				// The second corner lies Width to the right of Location and Height below it. For
				// example, location (100, 200) with size 50 by 30 gives corners (100, 200) and
				// (150, 170).
				Box2 bounds = new Box2(harnessConnector.Location, harnessConnector.Location.MoveBy(harnessConnector.Width, -harnessConnector.Height));
				harnessConnectorBounds.Add((harnessConnector, bounds));
				Box2 outputEdge = default(Box2);
				switch (harnessConnector.GetHarnessConnectorOutput().Orientation)
				{
				// Any other orientation returns from the method, which ends collection for this
				// connector and every later one. This connector's bounds have already been added.
				default:
					return;
				case TLeftRightSide.eRightSide:
					// Each edge is a degenerate box along one side of the bounds. Here X is fixed
					// at Max.X across the full Y range.
					outputEdge = new Box2(bounds.Max.X, bounds.Min.Y, bounds.Max.X, bounds.Max.Y);
					break;
				case TLeftRightSide.eLeftSide:
					outputEdge = new Box2(bounds.Min.X, bounds.Min.Y, bounds.Min.X, bounds.Max.Y);
					break;
				case TLeftRightSide.eBottomSide:
					outputEdge = new Box2(bounds.Min.X, bounds.Min.Y, bounds.Max.X, bounds.Min.Y);
					break;
				case TLeftRightSide.eTopSide:
					outputEdge = new Box2(bounds.Min.X, bounds.Max.Y, bounds.Max.X, bounds.Max.Y);
					break;
				}
				harnessConnectorEdges.Add((harnessConnector, outputEdge));
			}
		}

		private void Check(Connection connection)
		{
			var junctions = connection.GetJunctions();
			// With fewer than two junctions there are no two ends to test.
			if (junctions.Count < 2)
			{
				return;
			}
			Junction firstJunction = junctions[0];
			Junction lastJunction = junctions[^1];
			CheckJunction(firstJunction, connection);
			CheckJunction(lastJunction, connection);
		}

		private void CheckJunction(Junction junction, Connection connection)
		{
			// An end that sits on a pin counts as connected and is never reported.
			if (junction.HasPin())
			{
				return;
			}
			// Edges are searched first, so a connector whose output side the point touches wins
			// over one whose box merely contains it. Each lookup takes the first match in list
			// order.
			HarnessConnector harnessConnector = FindConnectorByEdge(junction.Location) ?? FindConnectorByInside(junction.Location);
			if (harnessConnector == null)
			{
				return;
			}
			NoErcsCollectiveInfo noErcsCollectiveInfo = Suppression.GetNoErcsCollectiveInfo(connection);
			AddViolation(new InvalidHarnessConnectorConnection(connection, harnessConnector, Schematic), noErcsCollectiveInfo);
		}

		private HarnessConnector FindConnectorByInside(Point location)
		{
			return harnessConnectorBounds.FirstOrDefault(((HarnessConnector Connector, Box2 Bounds) tuple) => tuple.Bounds.Contains(location)).Item1;
		}

		private HarnessConnector FindConnectorByEdge(Point location)
		{
			return harnessConnectorEdges.FirstOrDefault(((HarnessConnector Connector, Box2 Bounds) tuple) => tuple.Bounds.Intersect(location)).Item1;
		}
	}
}
