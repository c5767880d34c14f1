/*
 * Keeps the bounding boxes of a schematic's compile masks and answers whether a given object lies
 * inside one of them. The CollectChanges overloads keep the box list in step with masks that are
 * added, deleted, moved or collapsed, and every IsMasked overload tests against the current list.
 * The CoreObject overloads dispatch by type to the pin, junction, connection-link and
 * schematic-object checks. The schematic-object check uses the nested visitor to pick a
 * containment rule for each object kind. With an empty list every query returns false without
 * examining the object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Utils;

namespace Melnotro.Sch.Core.Collectors
{
	public class CompileMasksCollector
	{
		/// <summary>
		/// Holds one entry per mask box; equal boxes from different masks are stored as separate
		/// entries, and List.Remove drops only the first equal one.
		/// </summary>
		private readonly List<Box2> compileMasks;

		public CompileMasksCollector()
		{
			compileMasks = new List<Box2>();
		}

		public CompileMasksCollector(CompileMasksCollector compileMasksCollector)
		{
			// Copies into a new list, so later changes to either collector's list do not show up
			// in the other.
			compileMasks = new List<Box2>(compileMasksCollector.compileMasks);
		}

		public void CollectChanges(IEnumerable<ChangeModel<CompileMask>> changes)
		{
			foreach (ChangeModel<CompileMask> changeModel in changes)
			{
				if (changeModel.IsAdded)
				{
					compileMasks.Add(changeModel.NewObject.BoundingBox());
				}
				else if (changeModel.IsDeleted)
				{
					compileMasks.Remove(changeModel.OrgObject.BoundingBox());
				}
				else if (changeModel.IsUpdated && !changeModel.OrgObject.BoundingBox().Equals(changeModel.NewObject.BoundingBox()))
				{
					// An update matters only when the mask's box changed; the old box is removed
					// and the new one is added in its place.
					compileMasks.Remove(changeModel.OrgObject.BoundingBox());
					compileMasks.Add(changeModel.NewObject.BoundingBox());
				}
			}
		}

		public void CollectChanges(IEnumerable<ChangeModel<SchematicObject>> changes)
		{
			foreach (ChangeModel<SchematicObject> changeModel in changes)
			{
				// A mask that turns into its collapsed form arrives as a schematic-object change,
				// and its box is dropped so it no longer counts as a mask here.
				if (changeModel.OrgObject is CompileMask compileMask && changeModel.NewObject is CompileMaskCollapsed)
				{
					compileMasks.Remove(compileMask.BoundingBox());
				}
			}
		}

		public bool IsMasked(Layer2Id id, IObjectProvider objectProvider)
		{
			if (IsActive())
			{
				CoreObject coreObject = objectProvider.GetObject(id);
				// An id the provider cannot resolve is reported as not masked.
				if (coreObject != null)
				{
					return IsMasked(coreObject, objectProvider);
				}
			}
			return false;
		}

		public bool IsMasked(PinBase pinBase)
		{
			if (IsActive())
			{
				foreach (Box2 compileMask in compileMasks)
				{
					if (compileMask.Contains(pinBase.Location))
					{
						return true;
					}
				}
			}
			return false;
		}

		public bool IsMasked(Junction junction)
		{
			if (IsActive())
			{
				foreach (Box2 compileMask in compileMasks)
				{
					if (compileMask.Contains(junction.Location))
					{
						return true;
					}
				}
			}
			return false;
		}

		public bool IsMasked(Segment segment)
		{
			if (IsActive())
			{
				foreach (Box2 compileMask in compileMasks)
				{
					// A segment counts only when both endpoints fall in the same mask; endpoints
					// split across two different masks do not qualify.
					if (compileMask.Contains(segment.GetPoint1()) && compileMask.Contains(segment.GetPoint2()))
					{
						return true;
					}
				}
			}
			return false;
		}

		public bool IsMasked(ConnectionLink connectionLink, IObjectProvider objectProvider)
		{
			if (IsActive())
			{
				List<Connection> list = Melnotro.Sch.Base.ObjectPooling.SchematicObjectPool.GetList<Connection>();
				// The using scope is disposed on every exit path, including the early false return
				// inside the loop.
				using (Melnotro.Sch.Base.ObjectPooling.ListReturnScope.For(list))
				{
					connectionLink.CollectConnections(objectProvider, list);
					// Every collected connection must be masked: the first unmasked one returns
					// false, and a link with no collected connections returns true.
					foreach (Connection item in list)
					{
						if (!IsMasked(item))
						{
							return false;
						}
					}
					return true;
				}
			}
			return false;
		}

		public bool IsMasked(SchematicObject schObject)
		{
			if (IsActive())
			{
				using List<Box2>.Enumerator enumerator = compileMasks.GetEnumerator();
				while (enumerator.MoveNext())
				{
					Box2 compileMask = enumerator.Current;
					// A fresh visitor is made for each mask because HasCommonPoint is set by
					// whichever Visit method Accept dispatches to; the first mask that reports
					// true ends the search.
					CompileMaskIntersection compileMaskIntersection = new CompileMaskIntersection(compileMask);
					schObject.Accept(compileMaskIntersection);
					if (compileMaskIntersection.HasCommonPoint)
					{
						return true;
					}
				}
			}
			return false;
		}

		public bool IsMasked(CoreObject coreObject, IObjectProvider objectProvider)
		{
			if (IsActive())
			{
				// The types are checked in this order and the first match wins; any other
				// CoreObject type throws ArgumentException, but only when at least one mask
				// exists.
				if (coreObject is PinBase pinBase)
				{
					return IsMasked(pinBase);
				}
				if (coreObject is Junction junction)
				{
					return IsMasked(junction);
				}
				if (coreObject is ConnectionLink connectionLink)
				{
					return IsMasked(connectionLink, objectProvider);
				}
				if (coreObject is SchematicObject schObject)
				{
					return IsMasked(schObject);
				}
				throw new ArgumentException("Unhandled object type: " + coreObject.GetType().Name);
			}
			return false;
		}

		public bool IsMasked(Box2 boundingBox)
		{
			if (IsActive())
			{
				foreach (Box2 compileMask in compileMasks)
				{
					// The whole box must lie inside one mask; partial overlap is not enough.
					if (compileMask.Contains(boundingBox))
					{
						return true;
					}
				}
			}
			return false;
		}

		private bool IsActive()
		{
			return compileMasks.Count != 0;
		}

		internal IReadOnlyList<Box2> GetCompileMasks()
		{
			// Returns the live list rather than a copy, so callers see later CollectChanges
			// updates.
			return compileMasks;
		}

		/// <summary>
		/// Decides, for one mask box, whether the visited object counts as inside it. Boxed objects
		/// need their whole rectangle contained, connections need one segment with both ends
		/// inside, and point-like objects need their location inside. Parts also need every pin
		/// inside. Kinds that set false never count, and HasCommonPoint stays false until a Visit
		/// method sets it.
		/// </summary>
		private class CompileMaskIntersection : ISchObjectVisitor, IObjectVisitor
		{
			private readonly Box2 compileMask;

			public bool HasCommonPoint { get; private set; }

			internal CompileMaskIntersection(Box2 compileMask)
			{
				this.compileMask = compileMask;
			}

			public void Visit(Blanket blanket)
			{
				HasCommonPoint = compileMask.Contains(blanket.BoundingBox());
			}

			public void Visit(Bus bus)
			{
				VisitConnection(bus);
			}

			public void Visit(BusEmpty busEmpty)
			{
				VisitConnectionEmpty(busEmpty);
			}

			public void Visit(BusEntry busEntry)
			{
				VisitPartBase(busEntry);
			}

			public void Visit(CompileMask compileMask)
			{
				HasCommonPoint = this.compileMask.Contains(compileMask.BoundingBox());
			}

			public void Visit(CrossSheetConnector crossSheet)
			{
				VisitPartBase(crossSheet);
			}

			public void Visit(DifferentialPair diffPair)
			{
				VisitParameterSetBase(diffPair);
			}

			public void Visit(HarnessConnector harnessConnector)
			{
				VisitPartBase(harnessConnector);
			}

			public void Visit(ManualJunction manualJunction)
			{
				// The cast selects the Net overload, so a manual junction is tested like any other
				// connection.
				Visit((Net)manualJunction);
			}

			public void Visit(Net net)
			{
				VisitConnection(net);
			}

			public void Visit(NetEmpty netEmpty)
			{
				VisitConnectionEmpty(netEmpty);
			}

			public void Visit(NetLabel netLabel)
			{
				// The cast selects the Label overload, which tests the label's computed rectangle.
				Visit((Label)netLabel);
			}

			public void Visit(NoErc noErc)
			{
				VisitDirectiveObject(noErc);
			}

			public void Visit(ParameterSet parameterSet)
			{
				VisitParameterSetBase(parameterSet);
			}

			public void Visit(Part part)
			{
				VisitPartBase(part);
			}

			public void Visit(Port port)
			{
				VisitPartBase(port);
			}

			public void Visit(PowerObject powerObject)
			{
				VisitPartBase(powerObject);
			}

			public void Visit(Probe probe)
			{
				VisitDirectiveObject(probe);
			}

			public void Visit(SheetSymbol sheetSymbol)
			{
				VisitPartBase(sheetSymbol);
			}

			public void Visit(SignalHarness signalHarness)
			{
				VisitConnection(signalHarness);
			}

			public void Visit(SignalHarnessEmpty signalHarnessEmpty)
			{
				VisitConnectionEmpty(signalHarnessEmpty);
			}

			public void Visit(BaseObject baseObject)
			{
				HasCommonPoint = false;
			}

			public void Visit(Polygon polygon)
			{
				HasCommonPoint = false;
			}

			public void Visit(NoErcInactive noErcInactive)
			{
				HasCommonPoint = false;
			}

			public void Visit(BlanketCollapsed blanketCollapsed)
			{
				HasCommonPoint = false;
			}

			public void Visit(CompileMaskCollapsed compileMaskCollapsed)
			{
				HasCommonPoint = false;
			}

			public void Visit(Label label)
			{
				var rect = BoundingRectangleCalculator.Calculate(label.SchData, true);
				// The rectangle is turned into a Box2 from its left, bottom, right and top edges
				// before the containment test.
				Box2 objectBox = new Box2(rect.Left, rect.Bottom, rect.Right, rect.Top);
				HasCommonPoint = compileMask.Contains(objectBox);
			}

			public void Visit(Parameter parameter)
			{
				var rect = BoundingRectangleCalculator.Calculate(parameter.SchData, true);
				Box2 objectBox = new Box2(rect.Left, rect.Bottom, rect.Right, rect.Top);
				HasCommonPoint = compileMask.Contains(objectBox);
			}

			public void Visit(TextFrame textFrame)
			{
				HasCommonPoint = false;
			}

			public void Visit(Melnotro.Sch.Core.Design.ElectronicsSystemDesign.FunctionalBlock functionalBlock)
			{
				HasCommonPoint = false;
			}

			public void Visit(Melnotro.Sch.Core.Design.ElectronicsSystemDesign.FunctionalConnectionLine functionalConnectionLine)
			{
				VisitConnection(functionalConnectionLine);
			}

			public void Visit(SchematicBlock schematicBlock)
			{
				var rect = BoundingRectangleCalculator.Calculate(schematicBlock.SchData, true);
				Melnotro.Sch.Base.Geometry.Box2 objectBox = new Melnotro.Sch.Base.Geometry.Box2(rect.Left, rect.Bottom, rect.Right, rect.Top);
				HasCommonPoint = compileMask.Contains(objectBox);
			}

			public void Visit(ReuseSheetSymbol reuseSheetSymbol)
			{
				VisitPartBase(reuseSheetSymbol);
			}

			private void VisitParameterSetBase(ParameterSetBase parameterSetBase)
			{
				VisitDirectiveObject(parameterSetBase);
			}

			private void VisitConnection(Connection connection)
			{
				// True when any one segment has both endpoints inside this mask. For example, a
				// net with one segment fully inside and others outside still counts, while a
				// connection with no segments gives false.
				HasCommonPoint = connection.GetSegments(false).Any(delegate(Segment segment)
				{
					Box2 box = compileMask;
					return box.Contains(segment.GetPoint1()) && box.Contains(segment.GetPoint2());
				});
			}

			private void VisitConnectionEmpty(IConnectionEmpty connectionEmpty)
			{
				HasCommonPoint = compileMask.Contains(connectionEmpty.GetLocation());
			}

			private void VisitDirectiveObject(DirectiveObject directiveObject)
			{
				HasCommonPoint = compileMask.Contains(directiveObject.Location);
			}

			private void VisitPartBase(PartBase partBase)
			{
				// The part's location and all of its pins must lie in the mask. A part with no
				// pins is judged by its location alone, and a single pin outside makes the result
				// false.
				HasCommonPoint = compileMask.Contains(partBase.Location) && partBase.GetPinsBase(true).All((PinBase pin) => compileMask.Contains(pin.Location));
			}
		}
	}
}
