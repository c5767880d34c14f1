/*
 * Detects points where an edited wire meets another wire of the same kind head-on, both ends
 * landing inside a perpendicular run with no junction there, and reworks each such crossing
 * whenever a wire is placed, moved or has a property edited. Each vertex of the edited wire is
 * hit-tested: FindCrossJunction sorts the wires found there into one aligned wire and up to two
 * perpendicular wires, and FormACrossJunction, with GetSegment, checks that the perpendicular run
 * passes through the point. ConvertCrossJunctions then hands both colliding ends to
 * JunctionConverting.MiterWireEnd, reattaches or bridges the perpendicular legs, and moves any
 * sheet connection to the aligned wire's new end.
 */
using System;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.HitTest;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.Utils;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Robots
{
	public class CrossWiresAssistant : AbstractAssistant
	{
		/// <summary>
		/// Built once from the same context and shared by the conversion step and the tolerance
		/// check in FormACrossJunction.
		/// </summary>
		readonly JunctionConverting junctionConverting;

		public CrossWiresAssistant(IAssistantContext context): base(context)
		{
			junctionConverting = new JunctionConverting(context);
		}

		/// <summary>
		/// Walks every vertex of the wire as a possible crossing point and converts each crossing
		/// that FindCrossJunction confirms; changes made for one vertex are in place before the
		/// next vertex is tested.
		/// </summary>
		void ConvertCrossJunctions(IWire wire)
		{
			// Returns false, leaving the wire untouched, when fromLocation is not one of its
			// vertices; otherwise moves just that vertex inside a broadcast-modify scope opened
			// for that wire.
			bool MoveVertex(IWire wireToMove, rt_basic.TLocation fromLocation, rt_basic.TLocation toLocation)
			{
				int? movingVertex = wireToMove.GetVertexIndex(fromLocation);
				if (!movingVertex.HasValue)
				{
					return false;
				}
				using (context.RobotManager!.CreateBroadcastModifyScope(wireToMove))
				{
					wireToMove.SetState_Vertex(movingVertex.Value, toLocation);
				}
				return true;
			}
			// A wire needs at least one segment to have a direction, the preference must be on,
			// and harness designated lines are skipped.
			if (wire.GetState_VerticesCount() < 2 || !context.Preferences.Get_ConvertCrossJunctions() || wire is ISchHarnessDesignatedLine)
			{
				return;
			}
			ISchDocument? doc = wire.GetOwnerDocumentExt();
			if (doc == null)
			{
				return;
			}
			// Vertices are 1-based and the bound is read once. i2 is the neighbour that gives the
			// segment direction: with 4 vertices, i = 2 gives i2 = 3, while the last vertex i = 4
			// falls back to i2 = 3.
			for (int i = 1, verticesCount = wire.GetState_VerticesCount(); i <= verticesCount; i++)
			{
				int i2 = (i < wire.GetState_VerticesCount()) ? (i + 1) : (i - 1);
				if (FindCrossJunction(wire, i, i2, out var alignedWire, out var alignedWireExtremity, out var alignedWireLastVertex, out var perpendicularWire, out var perpendicularWire2))
				{
					// Read before MiterWireEnd runs, so the vertex and the connection still
					// sitting at the old points can be found afterwards.
					rt_basic.TLocation initialCrossJunctionLocation = wire.GetState_Vertex(i);
					rt_basic.TLocation initialAlignedWireLocation = alignedWire!.GetState_Vertex(alignedWireExtremity);
					junctionConverting.MiterWireEnd(wire, i, i2, null, doc.GetState_UnitSystem(), out int wireNewExtremity);
					junctionConverting.MiterWireEnd(alignedWire, alignedWireExtremity, alignedWireLastVertex, null, doc.GetState_UnitSystem(), out int alignedWireNewExtremity);
					// Both perpendicular legs belong to the two colliding wires themselves, so no
					// third wire can be reattached; a two-vertex copy of the edited wire, with a
					// fresh unique id, is registered to join their new ends.
					if (perpendicularWire == alignedWire && perpendicularWire2 != null && perpendicularWire2 == wire)
					{
						IWire newWire = (IWire)wire.I_Replicate_ForgetOriginal();
						newWire.SetState_VerticesCount(2);
						newWire.SetState_Vertex(1, wire.GetState_Vertex(wireNewExtremity));
						newWire.SetState_Vertex(2, alignedWire.GetState_Vertex(alignedWireNewExtremity));
						newWire.SetState_UniqueId(doc.GenerateUniqueID());
						doc.I_RegisterInDocument(newWire);
					}
					else if (perpendicularWire == alignedWire && perpendicularWire2 != null)
					{
						// The second perpendicular wire is a separate wire; its vertex at the old
						// crossing is moved onto the aligned wire's new end.
						MoveVertex(perpendicularWire2, initialCrossJunctionLocation, alignedWire.GetState_Vertex(alignedWireNewExtremity));
					}
					else if (perpendicularWire2 != null && perpendicularWire2 == wire)
					{
						// The edited wire continues past the crossing, so the first perpendicular
						// wire's vertex at the old crossing is moved onto the edited wire's new
						// end.
						MoveVertex(perpendicularWire!, initialCrossJunctionLocation, wire.GetState_Vertex(wireNewExtremity));
					}
					UpdateConnectionLocationIfNecessary(alignedWire, alignedWireNewExtremity, initialAlignedWireLocation);
				}
			}
		}

		/// <summary>
		/// Returns true only when the hit test at the vertex finds an aligned wire and a
		/// perpendicular wire, no junction, and FormACrossJunction accepts some segment of the
		/// aligned wire; the out values describe that match and are leftovers from the last attempt
		/// when false is returned.
		/// </summary>
		bool FindCrossJunction(IWire wire, int extremity, int lastVertex,
			out IWire? alignedWire, out int alignedWireExtremity, out int alignedWireLastVertex, out IWire? perpendicularWire, out IWire? perpendicularWire2)
		{
			alignedWire = null;
			alignedWireExtremity = 0;
			alignedWireLastVertex = 0;
			perpendicularWire = null;
			perpendicularWire2 = null;
			ISchDocument? doc = wire.GetOwnerDocumentExt();
			if (doc == null)
			{
				return false;
			}
			IJunction? junction = null;
			// Restricts hits to objects of the wire's own kind plus junctions.
			TObjectSet hitRestrictSet = new TObjectSet(wire.GetState_ObjectId(), TObjectId.eJunction);
			TObjectSet discardSet = default;
			AccessibleObjectsHitTest hitter = new();
			hitter.SetFilteredContext(doc, wire.GetState_Vertex(extremity), ref hitRestrictSet, ref discardSet);
			if (hitter.HitObjectsCount() > 0)
			{
				// hLink is true when the end segment keeps a constant X, vLink when it keeps a
				// constant Y; both hold only when the two vertices coincide.
				bool hLink = wire.GetState_Vertex(lastVertex).X == wire.GetState_Vertex(extremity).X;
				bool vLink = wire.GetState_Vertex(lastVertex).Y == wire.GetState_Vertex(extremity).Y;
				for (int i = 0, hitCount = hitter.HitObjectsCount(); i < hitCount; i++)
				{
					if (hitter.GetHitObjectAtIndex(i) is IWire otherWire && otherWire != wire)
					{
						if (otherWire.GetState_VerticesCount() >= 2)
						{
							// Uses the other wire's vertex at the point if there is one, otherwise
							// the segment index returned by GetState_HitSegment.
							int otherWireSecondVertex = otherWire.GetVertexIndex(wire.GetState_Vertex(extremity)) ?? otherWire.GetState_HitSegment(wire.GetState_Vertex(extremity), 0);
							bool aligned = false;
							bool perpendicular = false;
							// Each neighbour of the other wire's vertex is classified. Example:
							// with hLink and the point at (10,0), a neighbour at (10,20) marks the
							// wire aligned, one at (30,0) marks it perpendicular; one wire can be
							// both.
							if (hLink)
							{
								if (otherWireSecondVertex > 1)
								{
									if (otherWire.GetState_Vertex(otherWireSecondVertex - 1).X == wire.GetState_Vertex(extremity).X)
									{
										aligned = true;
									}
									else
									{
										perpendicular = true;
									}
								}
								if (otherWireSecondVertex < otherWire.GetState_VerticesCount())
								{
									if (otherWire.GetState_Vertex(otherWireSecondVertex + 1).X == wire.GetState_Vertex(extremity).X)
									{
										aligned = true;
									}
									else
									{
										perpendicular = true;
									}
								}
							}
							if (vLink)
							{
								if (otherWireSecondVertex > 1)
								{
									if (otherWire.GetState_Vertex(otherWireSecondVertex - 1).Y == wire.GetState_Vertex(extremity).Y)
									{
										aligned = true;
									}
									else
									{
										perpendicular = true;
									}
								}
								if (otherWireSecondVertex < otherWire.GetState_VerticesCount())
								{
									if (otherWire.GetState_Vertex(otherWireSecondVertex + 1).Y == wire.GetState_Vertex(extremity).Y)
									{
										aligned = true;
									}
									else
									{
										perpendicular = true;
									}
								}
							}
							// Only the first aligned wire and the first two perpendicular wires
							// are kept; later hits are ignored.
							if (aligned && alignedWire == null)
							{
								alignedWire = otherWire;
							}
							if (perpendicular)
							{
								if (perpendicularWire == null)
								{
									perpendicularWire = otherWire;
								}
								else if (perpendicularWire2 == null)
								{
									perpendicularWire2 = otherWire;
								}
							}
						}
					}
					else
					{
						// Non-wire hits, and the edited wire itself, land here; only the first
						// junction found is kept.
						junction ??= hitter.GetHitObjectAtIndex(i) as IJunction;
					}
				}
			}
			// Any junction at the point prevents conversion. Each vertex of the aligned wire is
			// tried with its next and then its previous neighbour as direction.
			if (alignedWire != null && perpendicularWire != null && junction == null)
			{
				for (int J = 1; J <= alignedWire.GetState_VerticesCount(); J++)
				{
					alignedWireExtremity = J;
					if (alignedWireExtremity < alignedWire.GetState_VerticesCount())
					{
						alignedWireLastVertex = alignedWireExtremity + 1;
						if (FormACrossJunction(wire, extremity, lastVertex, alignedWire, alignedWireExtremity, alignedWireLastVertex, perpendicularWire, ref perpendicularWire2, junctionConverting))
						{
							return true;
						}
					}
					if (alignedWireExtremity > 1)
					{
						alignedWireLastVertex = alignedWireExtremity - 1;
						if (FormACrossJunction(wire, extremity, lastVertex, alignedWire, alignedWireExtremity, alignedWireLastVertex, perpendicularWire, ref perpendicularWire2, junctionConverting))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Only sheets hold wire and bus connections; any other owner or object kind leaves the
		/// connection as it was.
		/// </summary>
		void UpdateConnectionLocationIfNecessary(IWire wire, int wireExtremity, rt_basic.TLocation locationToCheck)
		{
			if (wire.GetOwnerDocumentExt() is not ISheet sheet)
			{
				return;
			}
			Rt_Schematic.IConnection? connection = wire.GetState_ObjectId() switch
			{
				TObjectId.eWire => sheet.GetState_WireConnections().GetConnectionAt(locationToCheck),
				TObjectId.eBus => sheet.GetState_BusConnections().GetConnectionAt(locationToCheck),
				_ => null
			};
			if (connection == null)
			{
				return;
			}
			rt_basic.TLocation wireLocation = wire.GetState_Vertex(wireExtremity);
			connection.SetState_Location(wireLocation);
		}


		#region AbstractAssistant implementation

		/// <summary>
		/// Only object edit notifications reach the three success handlers below, each of which
		/// converts crossings on the edited wire.
		/// </summary>
		public override bool CanHandleNotification(IAssistantNotification notification)
		{
			return notification is IEditObjectNotification;
		}
		protected override void Handle_InteractivePlacementSuccess(IAssistantNotification notification)
		{
			if (notification is IEditObjectNotification editNotification && editNotification.GetState_GraphicalObject() is IWire wire)
			{
				ConvertCrossJunctions(wire);
			}
		}

		protected override void Handle_EditLocationSuccess(IAssistantNotification notification)
		{
			if (notification is IEditObjectNotification editNotification && editNotification.GetState_GraphicalObject() is IWire wire)
			{
				ConvertCrossJunctions(wire);
			}
		}

		protected override void Handle_EditPropertySuccess(IAssistantNotification notification)
		{
			if (notification is IEditObjectNotification editNotification && editNotification.GetState_GraphicalObject() is IWire wire)
			{
				ConvertCrossJunctions(wire);
			}
		}

		#endregion AbstractAssistant implementation

		/// <summary>
		/// Accepts the match when the aligned wire's vertex sits on the crossing point, its segment
		/// points exactly opposite the edited wire's (angles in degrees, compared after adding
		/// 180), and the crossing lies strictly inside a perpendicular run.
		/// </summary>
		static bool FormACrossJunction(IWire wire, int extremity, int lastVertex, IWire alignedWire, int alignedWireExtremity, int alignedWireLastVertex, IWire perpendicularWire, ref IWire? perpendicularWire2, JunctionConverting junctionConverting)
		{
			double wireAngle = wire.GetState_Vertex(extremity).GetAngleFromLocations(wire.GetState_Vertex(lastVertex));
			if (!wire.GetState_Vertex(extremity).LocationsEqual(alignedWire.GetState_Vertex(alignedWireExtremity)))
			{
				return false;
			}
			double alignedWireAngle = alignedWire.GetState_Vertex(alignedWireExtremity).GetAngleFromLocations(alignedWire.GetState_Vertex(alignedWireLastVertex));
			if (!wireAngle.NormalizedAnglesEqual(alignedWireAngle + 180))
			{
				return false;
			}
			int initialSegmentNumber = 0;
			// Finds the perpendicular wire's segment at 90 degrees to the wire: the segment before
			// the shared vertex is tried first, then the one after; with no shared vertex the hit
			// segment is used, and 0 means none was found.
			if (perpendicularWire.GetVertexIndex(wire.GetState_Vertex(extremity)) is int perpendicularWireSecondVertex)
			{
				if (perpendicularWireSecondVertex > 1)
				{
					double perpendicularWireAngle = perpendicularWire.GetState_Vertex(perpendicularWireSecondVertex - 1).GetAngleFromLocations(perpendicularWire.GetState_Vertex(perpendicularWireSecondVertex));
					if (wireAngle.NormalizedAnglesEqual(perpendicularWireAngle + 90) || wireAngle.NormalizedAnglesEqual(perpendicularWireAngle - 90))
					{
						initialSegmentNumber = perpendicularWireSecondVertex - 1;
					}
				}
				if (initialSegmentNumber == 0 && perpendicularWireSecondVertex < perpendicularWire.GetState_VerticesCount())
				{
					double perpendicularWireAngle = perpendicularWire.GetState_Vertex(perpendicularWireSecondVertex).GetAngleFromLocations(perpendicularWire.GetState_Vertex(perpendicularWireSecondVertex + 1));
					if (wireAngle.NormalizedAnglesEqual(perpendicularWireAngle + 90) || wireAngle.NormalizedAnglesEqual(perpendicularWireAngle - 90))
					{
						initialSegmentNumber = perpendicularWireSecondVertex;
					}
				}
			}
			else
			{
				initialSegmentNumber = perpendicularWire.GetState_HitSegment(wire.GetState_Vertex(extremity), 0);
			}
			if (initialSegmentNumber == 0)
			{
				return false;
			}
			// GetSegment may set perpendicularWire2 to the edited wire; through the ref this
			// reaches ConvertCrossJunctions and chooses its reattachment case.
			GetSegment(wire, extremity, lastVertex, perpendicularWire, initialSegmentNumber, ref perpendicularWire2,
				out var firstLocation, out var lastLocation);
			double perpendicularFinalWireAngle = firstLocation.GetAngleFromLocations(lastLocation);
			if (!wireAngle.NormalizedAnglesEqual(perpendicularFinalWireAngle + 90) && !wireAngle.NormalizedAnglesEqual(perpendicularFinalWireAngle - 90))
			{
				return false;
			}
			// Both ends of the run must lie farther than the tolerance from the crossing, so a run
			// that merely ends at the point is rejected.
			int crossJunctionTolerance = junctionConverting.GetCrossJunctionTolerance();
			return wire.GetState_Vertex(extremity).GetDistanceBetweenLocations(firstLocation) > crossJunctionTolerance && wire.GetState_Vertex(extremity).GetDistanceBetweenLocations(lastLocation) > crossJunctionTolerance;
		}
		/// <summary>
		/// Moves location2 to location3 when all three share an X or all share a Y. Example: (0,0),
		/// (0,10), (0,20) turns location2 into (0,20), extending a run to a collinear neighbour.
		/// </summary>
		internal static void TestInclusion(rt_basic.TLocation location1, ref rt_basic.TLocation location2, rt_basic.TLocation location3)
		{
			if (location2.X == location1.X && location2.X == location3.X)
			{
				location2 = location3;
			}
			if (location2.Y == location1.Y && location2.Y == location3.Y)
			{
				location2 = location3;
			}
		}
		/// <summary>
		/// Grows the perpendicular segment into the longest run of exactly equal angle on its wire,
		/// then extends its ends along collinear neighbours on the second perpendicular wire and on
		/// the edited wire.
		/// </summary>
		internal static void GetSegment(IWire wire1, int extremity1, int lastVertex1, IWire perpendicularWire1, int initialSegmentNumber, ref IWire? perpendicularWire21, out rt_basic.TLocation firstLocation, out rt_basic.TLocation lastLocation)
		{
			firstLocation = perpendicularWire1.GetState_Vertex(initialSegmentNumber);
			lastLocation = perpendicularWire1.GetState_Vertex(initialSegmentNumber + 1);
			double angle = firstLocation.GetAngleFromLocations(lastLocation);
			int I = initialSegmentNumber;
			// The backward walk stops at the first segment whose angle differs; the forward walk
			// below does the same.
			while (I > 1)
			{
				I--;
				if (perpendicularWire1.GetState_Vertex(I).GetAngleFromLocations(perpendicularWire1.GetState_Vertex(I + 1)) != angle)
				{
					break;
				}
				firstLocation = perpendicularWire1.GetState_Vertex(I);
			}
			I = initialSegmentNumber;
			while (I + 1 < perpendicularWire1.GetState_VerticesCount())
			{
				I++;
				if (perpendicularWire1.GetState_Vertex(I).GetAngleFromLocations(perpendicularWire1.GetState_Vertex(I + 1)) != angle)
				{
					break;
				}
				lastLocation = perpendicularWire1.GetState_Vertex(I + 1);
			}
			int? editedWireVertex;
			// When a separate second perpendicular wire shares a run end as a vertex, the end is
			// extended to that wire's collinear neighbours.
			if (perpendicularWire21 != null && perpendicularWire21 != wire1)
			{
				editedWireVertex = perpendicularWire21.GetVertexIndex(firstLocation);
				if (editedWireVertex > 0)
				{
					if (editedWireVertex > 1)
					{
						TestInclusion(lastLocation, ref firstLocation, perpendicularWire21.GetState_Vertex(editedWireVertex.Value - 1));
					}
					if (editedWireVertex < perpendicularWire21.GetState_VerticesCount())
					{
						TestInclusion(lastLocation, ref firstLocation, perpendicularWire21.GetState_Vertex(editedWireVertex.Value + 1));
					}
				}
				editedWireVertex = perpendicularWire21.GetVertexIndex(lastLocation);
				if (editedWireVertex > 0)
				{
					if (editedWireVertex > 1)
					{
						TestInclusion(firstLocation, ref lastLocation, perpendicularWire21.GetState_Vertex(editedWireVertex.Value - 1));
					}
					if (editedWireVertex < perpendicularWire21.GetState_VerticesCount())
					{
						TestInclusion(firstLocation, ref lastLocation, perpendicularWire21.GetState_Vertex(editedWireVertex.Value + 1));
					}
				}
			}
			// The edited wire's vertex on the far side of the crossing from lastVertex: extremity
			// 3 with lastVertex 4 gives 3 + Sign(-1) = 2. At an end vertex this falls outside 1 to
			// count and the step is skipped.
			editedWireVertex = extremity1 + Math.Sign(extremity1 - lastVertex1);
			if (editedWireVertex >= 1 && editedWireVertex <= wire1.GetState_VerticesCount())
			{
				if (firstLocation.LocationsEqual(wire1.GetState_Vertex(extremity1)))
				{
					TestInclusion(lastLocation, ref firstLocation, wire1.GetState_Vertex(editedWireVertex.Value));
					if (perpendicularWire21 == null)
					{
						perpendicularWire21 = wire1;
					}
				}
				if (lastLocation.LocationsEqual(wire1.GetState_Vertex(extremity1)))
				{
					TestInclusion(firstLocation, ref lastLocation, wire1.GetState_Vertex(editedWireVertex.Value));
					if (perpendicularWire21 == null)
					{
						perpendicularWire21 = wire1;
					}
				}
			}
		}
	}
}
