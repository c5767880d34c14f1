/*
 * Iterates a board's primitives by delegating to a flat iterator created from the board's data
 * model, and wraps each native item as its managed Primitive. The filter hooks forward the object
 * set and layer set to that flat iterator. In turn, the flat iterator calls back into this class
 * to ask whether an item is free and, once a custom filter is set, whether it is acceptable. With
 * no owner there is no flat iterator, so First and Next return null and the filter setters do
 * nothing.
 */
using PCBDataModel.Interfaces.ClientMapper;
using PCBDataModel.Interfaces.Iterators;
using RT_PCB;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Iterators
{
	public sealed class BoardIterator : AbstractIterator, IPCBDM_IsFreePrimitiveCallback, IPCBDM_IsCustomPrimitiveCallback
	{
		private IPCB_LayerSet FSearchLayerSet;

		private IPCBDM_FlatIterator fDMFlatIterator;

		private CustomPrimitiveFilterMethod FCustomPrimitiveFilterMethod;

		public BoardIterator()
		{
		}

		public BoardIterator(Primitive aOwner)
		{
			FCustomPrimitiveFilterMethod = null;
			if (aOwner != null)
			{
				// The free-primitive callback is registered for every board iterator; the custom
				// callback is registered only when a filter is supplied.
				fDMFlatIterator = ((Board)(object)aOwner).DataModel.CreateFlatIterator();
				fDMFlatIterator.SetFreePrimitiveCallback(this);
			}
			// Runs after the flat iterator exists, because SetState_Default pushes the default
			// object set into it.
			AbstractIteratorConstructor(aOwner);
		}

		private static bool IsFreePrimitive(IPCBDM_ClientMapper aPrim)
		{
			Primitive primitive = aPrim?.GetClientDataHandle()?.GetOrCreateManagedWrapper() as Primitive;
			return primitive != null && primitive.IsFreePrimitive();
		}

		private bool IsPrimitiveAcceptable(IPCBDM_ClientMapper aPrim)
		{
			Primitive aPrimitive = aPrim?.GetClientDataHandle()?.GetOrCreateManagedWrapper() as Primitive;
			// With no custom filter, every primitive is acceptable.
			return FCustomPrimitiveFilterMethod?.Invoke(aPrimitive) ?? true;
		}

		protected override void RemoveDeletedItems()
		{
			if (DeletedItems == null || DeletedItems.Count == 0)
			{
				return;
			}
			if (null == Owner)
			{
				return;
			}
			// Each deletion is cancelled from the board's primary warehouse, and the queue is
			// emptied so a later call does nothing.
			Board board = (Board)(object)Owner;
			foreach (Primitive deletedItem in DeletedItems)
			{
				board.CancelPrimaryWarehouseRegistration(deletedItem);
			}
			DeletedItems.Clear();
		}

		protected override void OnChangeSearchLayerSet(IPCB_LayerSet aSearchLayerSet)
		{
			fDMFlatIterator?.FilterLayers(aSearchLayerSet);
			FSearchLayerSet = aSearchLayerSet;
		}

		protected override void OnChangePrimitiveIdSet()
		{
			fDMFlatIterator?.FilterObject(PrimitiveIdSet);
		}

		public override Primitive Next()
		{
			return fDMFlatIterator?.Next()?.GetOrCreateManagedWrapper() as Primitive;
		}

		public override Primitive First()
		{
			return fDMFlatIterator?.First()?.GetOrCreateManagedWrapper() as Primitive;
		}

		public override void SetState_Default()
		{
			base.SetState_Default();
			// Reset runs after the base reset has sent the default object set to the flat
			// iterator.
			fDMFlatIterator?.Reset();
		}

		public void SetState_FilterMethod(RT_PCB.TIterationMethod aMethod)
		{
			fDMFlatIterator?.FilterMethod(aMethod);
		}

		/// <summary>
		/// Area requests have no effect on board iteration: the area fields and the flat iterator
		/// stay untouched.
		/// </summary>
		public override void SetState_FilterArea(int ax1, int ay1, int ax2, int ay2)
		{
		}

		public void SetEnablePolygonsOnInternalLayers(bool aEnabled)
		{
			fDMFlatIterator?.SetEnablePolygonsOnInternalLayers(aEnabled);
		}

		public void SetState_CustomPrimitiveFilter(CustomPrimitiveFilterMethod aCustomPrimitiveFilterMethod)
		{
			// A filter set before a flat iterator exists is dropped, since nothing would call it.
			if (fDMFlatIterator != null)
			{
				FCustomPrimitiveFilterMethod = aCustomPrimitiveFilterMethod;
				fDMFlatIterator.SetCustomPrimitiveCallback(this);
			}
			else
			{
				FCustomPrimitiveFilterMethod = null;
			}
		}

		public override void AssignTo(AbstractIterator iterator)
		{
			// The target must be a BoardIterator, as Replicate produces; the cast throws
			// otherwise.
			fDMFlatIterator.AssignTo(((BoardIterator)(object)iterator).fDMFlatIterator);
		}

		bool IPCBDM_IsFreePrimitiveCallback.IsFreePrimitive(IPCBDM_ClientMapper aPrim)
		{
			return IsFreePrimitive(aPrim);
		}

		bool IPCBDM_IsCustomPrimitiveCallback.IsPrimitiveAcceptable(IPCBDM_ClientMapper aPrim)
		{
			return IsPrimitiveAcceptable(aPrim);
		}
	}
}
