/*
 * Collects the objects under a hit location that the user can act on, and replaces each
 * inaccessible hit with its nearest accessible owner container. Every Set...Context override
 * resets the four mode fields before it calls the base class, so a context call must come before
 * gathering; only the pin, cross-select and handle variants set any of them. GatherHitObjects
 * filters, deduplicates and reorders the raw hits. The Remove... methods and
 * ProcessObjectsInContextOfSchematicBlock then prune HitObjects in place. In handle mode,
 * IsObjectHit and GetParentContainerToBeRemoved also ask the view for its own hit result on
 * selected objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.Base.Extensions;
using RT_ClientServerInterface;
using RT_SchDataModel;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.HitTest
{
	public class AccessibleObjectsHitTest : AbstractHitTest
	{
		/// <summary>
		/// True only after SetUseHandleContext; together with a non-null view it turns on the
		/// view-based checks in IsObjectHit and GetParentContainerToBeRemoved.
		/// </summary>
		private bool useHandle = false;

		/// <summary>
		/// When true, the owner-container walk stops at a pin even if that pin is not accessible.
		/// </summary>
		private bool canAccessPins = false;

		/// <summary>
		/// Set only by the cross-select context; it lets schematic block objects count as hits even
		/// when they are not accessible.
		/// </summary>
		private bool canAccessReadOnlyObjects = false;

		private ISCH_GraphicalViewInterface view;

		public override void SetBaseContext(IGraphicalObject graphicalObject, TLocation location)
		{
			useHandle = false;
			view = null;
			canAccessPins = false;
			canAccessReadOnlyObjects = false;
			base.SetBaseContext(graphicalObject, location);
		}

		/// <summary>
		/// Resets the mode fields the same way SetBaseContext does, then records the gridded-cursor
		/// flag once the base context is set.
		/// </summary>
		public override void SetGriddedCursorContext(IGraphicalObject graphicalObject, TLocation location, bool argGriddedCursor)
		{
			useHandle = false;
			view = null;
			canAccessPins = false;
			canAccessReadOnlyObjects = false;
			base.SetBaseContext(graphicalObject, location);
			GriddedCursor = argGriddedCursor;
		}

		public override void SetFilteredContext(IGraphicalObject graphicalObject, TLocation location, ref TObjectSet objectSet, ref TObjectSet parentObjectSet)
		{
			useHandle = false;
			view = null;
			canAccessPins = false;
			canAccessReadOnlyObjects = false;
			base.SetFilteredContext(graphicalObject, location, ref objectSet, ref parentObjectSet);
		}

		/// <summary>
		/// Read-only block objects are always allowed here, but pins only when the server reports
		/// fast cross-select; if no ISCHServerInterface is resolved, pins stay excluded.
		/// </summary>
		public override void SetFiltered_IncludePinsForCrossSelectContext(IGraphicalObject graphicalObject, TLocation location, ref TObjectSet objectSet, ref TObjectSet parentObjectSet)
		{
			useHandle = false;
			view = null;
			canAccessPins = false;
			canAccessReadOnlyObjects = true;
			ISCHServerInterface serverInterface = Melnotro.Sch.Base.Utils.IoCProvider.Resolve<IServerModule>() as ISCHServerInterface;
			if (serverInterface != null)
			{
				canAccessPins = serverInterface.GetState_CanFastCrossSelect_Emit();
			}
			base.SetFilteredContext(graphicalObject, location, ref objectSet, ref parentObjectSet);
		}

		public override void SetFiltered_IncludePinsContext(IGraphicalObject graphicalObject, TLocation location, ref TObjectSet objectSet, ref TObjectSet parentObjectSet)
		{
			useHandle = false;
			view = null;
			canAccessPins = true;
			canAccessReadOnlyObjects = false;
			base.SetFilteredContext(graphicalObject, location, ref objectSet, ref parentObjectSet);
		}

		/// <summary>
		/// Keeps the view for later GetState_HitTestResult calls; pins and read-only objects are
		/// excluded.
		/// </summary>
		public override void SetUseHandleContext(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view, TLocation location)
		{
			useHandle = true;
			this.view = view;
			canAccessPins = false;
			canAccessReadOnlyObjects = false;
			base.SetBaseContext(graphicalObject, location);
		}

		/// <summary>
		/// Adds an object at most once. It skips the object when a filter is active and the object
		/// id is missing from FilterObjectSet. Always-on-top ids go to objectsOnTop instead of
		/// HitObjects.
		/// </summary>
		private void AddToHitObjectsList(IGraphicalObject graphicalObject, HashSet<IGraphicalObject> addedHitObjects, List<IGraphicalObject> objectsOnTop)
		{
			if (Filtered && !FilterObjectSet.ContainsValue(graphicalObject.GetState_ObjectId()))
			{
				return;
			}
			if (!addedHitObjects.Contains(graphicalObject))
			{
				addedHitObjects.Add(graphicalObject);
				if (Array.IndexOf(SCHInterfaces.Consts.cAlwaysOnTopObjectsIds, graphicalObject.GetState_ObjectId()) < 0)
				{
					HitObjects.Add(graphicalObject);
				}
				else
				{
					objectsOnTop.Add(graphicalObject);
				}
			}
		}

		/// <summary>
		/// Several raw hits can resolve to the same owner container, and the shared set keeps one
		/// entry for it. Always-on-top objects are appended last. For raw hits [inaccessible text T
		/// in accessible C, C, J], where J's id is in cAlwaysOnTopObjectsIds, the result is [C, J].
		/// </summary>
		protected override void GatherHitObjects()
		{
			HitObjects.Clear();
			List<IGraphicalObject> objectsAtLocation = new List<IGraphicalObject>();
			List<IGraphicalObject> objectsOnTop = new List<IGraphicalObject>();
			GetAllObjectsAtHitLocation(objectsAtLocation);
			HashSet<IGraphicalObject> addedHitObjects = new HashSet<IGraphicalObject>();
			foreach (IGraphicalObject item in objectsAtLocation)
			{
				if (item != null)
				{
					// Inaccessible schematic block objects are added directly only in the
					// cross-select context.
					if (item.GetState_IsAccessible() || (canAccessReadOnlyObjects && item.GetState_IsSchematicBlockObject()))
					{
						AddToHitObjectsList(item, addedHitObjects, objectsOnTop);
						continue;
					}
					// The item is dropped if it has no accessible container or if the walk ends on
					// a document or library object.
					IGraphicalObject firstAccessibleOwnerContainer = GetFirstAccessibleOwnerContainer(item);
					if (firstAccessibleOwnerContainer != null)
					{
						AddToHitObjectsList(firstAccessibleOwnerContainer, addedHitObjects, objectsOnTop);
					}
				}
			}
			if (objectsOnTop.Count > 0)
			{
				HitObjects.AddRange(objectsOnTop);
			}
		}

		/// <summary>
		/// Returns the object itself when it is null or accessible. Otherwise it climbs through
		/// GetState_GraphicalContainer and returns the first accessible container, or, when pins
		/// are allowed, the first pin it meets, which can be the object itself. It returns null
		/// when the chain runs out or stops on a document or library object.
		/// </summary>
		public IGraphicalObject GetFirstAccessibleOwnerContainer(IGraphicalObject graphicalObject)
		{
			IGraphicalObject result = graphicalObject;
			if (graphicalObject == null || graphicalObject.GetState_IsAccessible())
			{
				return result;
			}
			result = null;
			IGraphicalObject container;
			// The loop body is empty: the condition does all the work and leaves container at the
			// stopping object, or null.
			for (container = graphicalObject; container != null && !container.GetState_IsAccessible() && (!canAccessPins || container.GetState_ObjectId() != TObjectId.ePin); container = container.GetState_GraphicalContainer())
			{
			}
			if (container != null && !Melnotro.Sch.DataModel.EngineObjects.Utils.DocumentUtils.IsDocumentOrLibraryObjectId(container.GetState_ObjectId()))
			{
				result = container;
			}
			return result;
		}

		/// <summary>
		/// In handle mode, a selected container whose outer edge or corner lies under the hit
		/// location is not reported, so null replaces the base result; any other view result keeps
		/// the base result.
		/// </summary>
		protected override IRectangularEntryContainer GetParentContainerToBeRemoved(IBasicEntry basicEntry)
		{
			IRectangularEntryContainer rectangularEntryContainer = base.GetParentContainerToBeRemoved(basicEntry);
			if (rectangularEntryContainer == null || !rectangularEntryContainer.GetState_Selection() || !useHandle || view == null)
			{
				return rectangularEntryContainer;
			}
			switch (view.GetState_HitTestResult(rectangularEntryContainer, HitLocation.X, HitLocation.Y))
			{
			case THitTestResult.eOuterHorizontalEdge:
			case THitTestResult.eOuterLeftEdge:
			case THitTestResult.eOuterRightEdge:
			case THitTestResult.eOuterTopEdge:
			case THitTestResult.eOuterUpperLeftCorner:
			case THitTestResult.eOuterLowerLeftCorner:
			case THitTestResult.eOuterUpperRightCorner:
			case THitTestResult.eOuterLowerRightCorner:
				rectangularEntryContainer = null;
				break;
			}
			return rectangularEntryContainer;
		}

		/// <summary>
		/// For a selected object in handle mode, any view result except none, no-action, inner hit
		/// or border hit counts as a hit without the geometric test. Otherwise, and in every other
		/// mode, the base test decides.
		/// </summary>
		public override bool IsObjectHit(IGraphicalObject graphicalObject, int tolerance)
		{
			bool isHit = false;
			if (graphicalObject.GetState_Selection() && useHandle && view != null)
			{
				switch (view.GetState_HitTestResult(graphicalObject, HitLocation.X, HitLocation.Y))
				{
				case THitTestResult.eNone:
				case THitTestResult.eHitTest_NoAction:
				case THitTestResult.eInnerHit:
				case THitTestResult.eBorderHit:
					isHit = false;
					break;
				default:
					isHit = true;
					break;
				}
			}
			if (!isHit)
			{
				isHit = base.IsObjectHit(graphicalObject, tolerance);
			}
			return isHit;
		}

		/// <summary>
		/// Drops hits that are graphically locked themselves, or entries whose owner entry
		/// container is locked.
		/// </summary>
		public override void RemoveLockedObjects()
		{
			// Removals are collected first because removing from HitObjects while enumerating it
			// would invalidate the enumerator.
			List<IGraphicalObject> toRemove = new List<IGraphicalObject>();
			foreach (IGraphicalObject hitObject in HitObjects)
			{
				if (hitObject.GetState_GraphicallyLocked())
				{
					toRemove.Add(hitObject);
					continue;
				}
				if (hitObject is IBasicEntry basicEntry)
				{
					IRectangularEntryContainer ownerContainer = basicEntry.GetState_OwnerEntryContainer();
					if (ownerContainer != null && ownerContainer.GetState_GraphicallyLocked())
					{
						toRemove.Add(hitObject);
					}
				}
			}
			HitObjects.RemoveAll((IGraphicalObject t) => toRemove.Contains(t));
		}

		/// <summary>
		/// Checks each hit against its owner document's selection filter; hits with no owner
		/// document are kept.
		/// </summary>
		public override void RemoveNonSelectableObjects()
		{
			HashSet<IGraphicalObject> toRemove = new HashSet<IGraphicalObject>();
			foreach (IGraphicalObject hitObject in HitObjects)
			{
				if (hitObject != null)
				{
					ISchDocument ownerDocument = SchInterfaces.GetOwnerDocument(hitObject);
					if (ownerDocument != null && !ownerDocument.GetState_SelectionFilter().IsSelectionAllowed(hitObject))
					{
						toRemove.Add(hitObject);
					}
				}
			}
			HitObjects.RemoveAll((IGraphicalObject t) => toRemove.Contains(t));
		}

		/// <summary>
		/// Yields only the block's first-level children that are schematic block objects; the cast
		/// requires the block to be an IBasicContainer.
		/// </summary>
		private static IEnumerable<IGraphicalObject> GetSchematicBlockObjects(IGraphicalObject schematicBlock)
		{
			SchIterator schIterator = new SchIterator((IBasicContainer)schematicBlock, TLookupDepth.eLookupFirstLevel);
			return from obj in schIterator.GetObjects<IGraphicalObject>()
				where obj.GetState_IsSchematicBlockObject()
				select obj;
		}

		/// <summary>
		/// Resolves overlaps in HitObjects between schematic blocks and their own objects. A single
		/// hit, or a list with no block, is left unchanged.
		/// </summary>
		public override void ProcessObjectsInContextOfSchematicBlock()
		{
			if (HitObjects.Count == 1)
			{
				return;
			}
			IGraphicalObject[] schematicBlocks = HitObjects.Where((IGraphicalObject obj) => obj is ISchSchematicBlock).ToArray();
			if (schematicBlocks.Length == 0)
			{
				return;
			}
			// Each block's child list is built once, so the selection checks below do not iterate
			// the block again.
			Dictionary<IGraphicalObject, List<IGraphicalObject>> blockObjects = schematicBlocks.ToDictionary((IGraphicalObject block) => block, (IGraphicalObject block) => GetSchematicBlockObjects(block).ToList());
			HashSet<IGraphicalObject> toRemove = new HashSet<IGraphicalObject>();
			bool processAllBlocks = true;
			// With exactly two hits, block is the first hit if it is a block, otherwise the
			// second. When the other hit is selected and exactly one of the block's children is
			// selected, only one of the pair is removed and the general pass is skipped.
			if (HitObjects.Count == 2)
			{
				IGraphicalObject block;
				IGraphicalObject other;
				if (HitObjects[0] is ISchSchematicBlock)
				{
					block = HitObjects[0];
					other = HitObjects[1];
				}
				else
				{
					block = HitObjects[1];
					other = HitObjects[0];
				}
				if (other.GetState_Selection() && blockObjects[block].Count((IGraphicalObject item) => item.GetState_Selection()) == 1)
				{
					// If the other hit's object id is in ReuseBlockEditableObjectsArray, the block
					// is dropped and the other hit kept; otherwise the other hit is dropped and
					// the block kept.
					toRemove.Add(Rt_Schematic.Consts.ReuseBlockEditableObjectsArray.Contains(other.GetState_ObjectId()) ? block : other);
					processAllBlocks = false;
				}
			}
			if (processAllBlocks)
			{
				foreach (IGraphicalObject key in blockObjects.Keys)
				{
					List<IGraphicalObject> objects = blockObjects[key];
					// A block that is selected, or has a selected child, is removed itself. An
					// unselected block with no selected child stays, and its children are removed
					// instead: for example, hits [B, c1, w] with nothing selected become [B, w]
					// when c1 is one of B's block objects.
					if (key.GetState_Selection() || objects.Any((IGraphicalObject item) => item.GetState_Selection()))
					{
						toRemove.Add(key);
					}
					else
					{
						toRemove.AddRange(objects);
					}
				}
			}
			HitObjects.RemoveAll((IGraphicalObject obj) => toRemove.Contains(obj));
		}
	}
}
