/*
 * Iterates the members of a group by walking the group's container iterator. Items that fail the
 * object set, layer set or custom filter are skipped in managed code. First and Next both loop
 * until an item passes SkipByFilters or the container runs out. Area filtering is forwarded to the
 * container iterator, the layer set is held locally, and deletions are cancelled from the group's
 * warehouse on Dispose.
 */
using System;
using System.Linq;
using RT_PCB;
using xPCBTypes;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Iterators
{
	public sealed class GroupIterator : AbstractIterator
	{
		private IPCB_LayerSet FSearchLayerSet;

		private CustomPrimitiveFilterMethod FCustomPrimitiveFilterMethod;

		private readonly ContainerIterator ContainerIterator;

		public GroupIterator()
		{
		}

		public GroupIterator(Primitive aOwner)
		{
			ContainerIterator = ((Group)(object)aOwner).Container.CreateIterator();
			FCustomPrimitiveFilterMethod = null;
			AbstractIteratorConstructor(aOwner);
		}

		public GroupIterator(Group aGroup, TObjectSet aBoardPrimitiveSet)
		{
			ContainerIterator = aGroup.Container.CreateIterator();
			AbstractIteratorConstructor(aGroup);
			SetState_Default();
			// Set after SetState_Default, which would otherwise reset it to all objects. No hook
			// is needed, since SkipByFilters reads the field directly.
			PrimitiveIdSet = aBoardPrimitiveSet;
		}

		public GroupIterator(Group aOwner)
			: this((Primitive)aOwner)
		{
			FCustomPrimitiveFilterMethod = null;
		}

		public override void Dispose()
		{
			((BaseWrapper)ContainerIterator)?.Dispose();
			// The container iterator is disposed before the base class applies queued deletions.
			base.Dispose();
		}

		/// <summary>
		/// Returns true to skip an item. The object set is checked first, and with no layer set
		/// only the custom filter decides. With a layer set, a polygon is kept only if the set
		/// includes the signal-layer partition. A layer-independent object is kept only if the set
		/// includes the non-signal partition. Any other item is kept only if the set includes the
		/// item's own layer. In each case the custom filter must also accept the item.
		/// </summary>
		private bool SkipByFilters(Primitive aPrimitive)
		{
			TObjectId objectID = aPrimitive.ObjectID;
			if (!PrimitiveIdSet.ContainsValue(objectID))
			{
				return true;
			}
			bool result;
			if (FSearchLayerSet == null)
			{
				result = ((!IsPrimitiveAcceptable(aPrimitive)) ? true : false);
				return result;
			}
			if (objectID == TObjectId.Polygon)
			{
				result = !FSearchLayerSet.Contains((Basic.TV7_Layer)new TV7_LayerWrapper(TLayerPartition.SignalLayers));
				if (!result && !IsPrimitiveAcceptable(aPrimitive))
				{
					result = true;
				}
				return result;
			}
			if (xPCBTypes.Consts.LayerIndependantObjects.Contains(objectID))
			{
				result = !FSearchLayerSet.Contains((Basic.TV7_Layer)new TV7_LayerWrapper(TLayerPartition.NonSignalLayers));
				if (!result && !IsPrimitiveAcceptable(aPrimitive))
				{
					result = true;
				}
				return result;
			}
			result = ((!IsPrimitiveAcceptable(aPrimitive)) ? true : false);
			result = (result || !FSearchLayerSet.Contains((Basic.TV7_Layer)aPrimitive.Layer));
			return result;
		}

		public override Primitive First()
		{
			if (ContainerIterator == null)
			{
				return null;
			}
			Primitive primitive = (Primitive)(object)ContainerIterator.First();
			while (primitive != null && SkipByFilters(primitive))
			{
				primitive = (Primitive)(object)ContainerIterator.Next();
			}
			return primitive;
		}

		public override Primitive Next()
		{
			if (ContainerIterator == null)
			{
				return null;
			}
			Primitive primitive = (Primitive)(object)ContainerIterator.Next();
			while (primitive != null && SkipByFilters(primitive))
			{
				primitive = (Primitive)(object)ContainerIterator.Next();
			}
			return primitive;
		}

		public override void SetState_Default()
		{
			base.SetState_Default();
			// Null clears the layer restriction, and SkipByFilters reads null as no layer
			// filtering.
			OnChangeSearchLayerSet(null);
		}

		public override void SetState_FilterArea(int ax1, int ay1, int ax2, int ay2)
		{
			base.SetState_FilterArea(ax1, ay1, ax2, ay2);
			// The base class stores normalized corners, while the container receives the raw ones.
			ContainerIterator?.SetState_FilterArea(ax1, ay1, ax2, ay2);
		}

		public void SetState_CustomPrimitiveFilter(CustomPrimitiveFilterMethod aCustomPrimitiveFilterMethod)
		{
			// The filter is stored directly and read on each SkipByFilters call.
			FCustomPrimitiveFilterMethod = aCustomPrimitiveFilterMethod;
		}

		protected override void RemoveDeletedItems()
		{
			if (DeletedItems == null || DeletedItems.Count == 0)
			{
				return;
			}
			// Owner must be a Group; the cast throws for any other owner.
			Group group = (Group)(object)Owner;
			foreach (Primitive deletedItem in DeletedItems)
			{
				group.CancelGroupWarehouseRegistration(deletedItem);
			}
			DeletedItems.Clear();
		}

		protected override void OnChangeSearchLayerSet(IPCB_LayerSet aSearchLayerSet)
		{
			FSearchLayerSet = aSearchLayerSet;
		}

		private bool IsPrimitiveAcceptable(Primitive aPrimitive)
		{
			bool result = true;
			if (FCustomPrimitiveFilterMethod != null)
			{
				result = FCustomPrimitiveFilterMethod(aPrimitive);
			}
			return result;
		}
	}
}
