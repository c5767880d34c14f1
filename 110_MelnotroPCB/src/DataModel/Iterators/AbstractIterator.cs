/*
 * Base for iterators over primitives: subclasses supply First and Next, and this class builds the
 * shared processing loops, filter state and deferred deletion on top of them. Each filter setter
 * stores the area, object set or layer set and then calls the matching OnChange hook. Those hooks
 * do nothing here; subclasses use them to push the filter into their own source. Primitives passed
 * to Delete are only queued, and RemoveDeletedItems runs from Dispose, so removal happens after
 * iteration ends. Every ProcessItems loop starts with First and stops on a null item or when the
 * global abort flag is set.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Primitives;
using Basic;
using RT_PCB;
using TObjectSet = RT_PCB.TObjectSet;
using TV7_Layer = Basic.TV7_Layer;
using TV7_LayerWrapper = RT_PCB.TV7_LayerWrapper;
using TLayerPartition = RT_PCB.TLayerPartition;
using TLayerPartitionSet = RT_PCB.TLayerPartitionSet;
using System.Linq;
using DatamodelCompatibility_intf;

namespace Melnotro.Pcb.DataModel.Iterators
{
	public abstract class AbstractIterator : IDisposable
	{
		/// <summary>
		/// Primitives queued by Delete. RemoveDeletedItems acts on them when the iterator is
		/// disposed.
		/// </summary>
		protected List<Primitive> DeletedItems;

		protected Primitive Owner;

		protected int AreaX1;

		protected int AreaY1;

		protected int AreaX2;

		protected int AreaY2;

		protected TObjectSet PrimitiveIdSet;

		protected TV7_Layer CurrentLayer;

		protected Primitive CurrentPrimitive;

		private IGlobalVariables globalVariables;

		internal Primitive OwnerPrimitive => Owner;

		internal TObjectSet PrimitiveIdSetValue => PrimitiveIdSet;

		/// <summary>
		/// Read on every loop step from the global variables fetched at construction, so an abort
		/// stops ProcessItems between items.
		/// </summary>
		protected virtual bool SystemAborted => globalVariables.GetSystemAborted();

		protected AbstractIterator()
		{
			AbstractIteratorConstructor();
		}

		protected void AbstractIteratorConstructor()
		{
			DeletedItems = new List<Primitive>();
			globalVariables = EntryPoint.Instance.GetGlobalVariables();
		}

		/// <summary>
		/// Subclass constructors call this after their own setup. SetState_Default fires the
		/// virtual OnChange hooks, and those hooks may use subclass fields that must already exist.
		/// </summary>
		protected void AbstractIteratorConstructor(Primitive aOwner)
		{
			AbstractIteratorConstructor();
			Owner = aOwner;
			SetState_Default();
		}

		public virtual void Dispose()
		{
			// Applies the queued deletions now that iteration is over, then empties the queue.
			RemoveDeletedItems();
			DeletedItems.Clear();
			GC.SuppressFinalize(this);
		}

		public virtual Primitive First()
		{
			return null;
		}

		public virtual Primitive Next()
		{
			return null;
		}

		/// <summary>
		/// The cast throws InvalidCastException if the current item is not a T; a null at the end
		/// of the sequence passes through as null.
		/// </summary>
		public T First<T>() where T : Primitive
		{
			return (T)First();
		}

		public T Next<T>() where T : Primitive
		{
			return (T)Next();
		}

		public void ProcessItems(Action<Primitive> aProcedure, PrimMethodBoolean aCheckEarlyExitCallback, int aCheckPassCount)
		{
			int processedCount = 0;
			bool earlyExit = false;
			for (Primitive arg = First(); arg != null && !earlyExit && !SystemAborted; arg = Next())
			{
				aProcedure(arg);
				processedCount++;
				// The early-exit callback runs only every aCheckPassCount items: with 100 it is
				// asked after items 100, 200 and so on. A count of zero or less never asks it.
				if (aCheckPassCount > 0 && processedCount % aCheckPassCount == 0)
				{
					earlyExit = aCheckEarlyExitCallback(arg);
				}
			}
		}

		public void ProcessItems(PrimDataProcedure aProcedure, object memento)
		{
			for (Primitive prim = First(); prim != null && !SystemAborted; prim = Next())
			{
				aProcedure.Invoke(prim, memento);
			}
		}

		public void ProcessItems(Action<Primitive> aProc)
		{
			for (Primitive arg = First(); arg != null && !SystemAborted; arg = Next())
			{
				aProc(arg);
			}
		}

		public virtual void ParallelProcess(Action<Primitive> proc)
		{
			void DoUsual(Action<Primitive> action)
			{
				Primitive arg;
				for (arg = First(); arg != null; arg = Next())
				{
					action.Invoke(arg);
				}
			}
			void DoMultiThreaded(Action<Primitive> action)
			{
				int processorCount = Environment.ProcessorCount;
				List<Primitive>[] buckets = new List<Primitive>[processorCount];
				for (int i = 0; i < processorCount; i++)
				{
					buckets[i] = new List<Primitive>();
				}
				int position = 0;
				for (Primitive primitive = First(); primitive != null; primitive = Next())
				{
					// Primitives are dealt round-robin by their position in the whole sequence:
					// with 4 processors the item at position 5 goes to bucket 1.
					List<Primitive> bucket = buckets[position % processorCount];
					// Only tracks and vias go into a bucket; other primitives are passed over but
					// still advance the position.
					if (primitive.ObjectID == TObjectId.Track || primitive.ObjectID == TObjectId.Via)
					{
						bucket.Add(primitive);
					}
					position++;
				}
				// One task per bucket, so the action runs concurrently across buckets and must
				// tolerate parallel calls.
				Parallel.For(0, processorCount, delegate (int t)
				{
					List<Primitive> bucket = buckets[t];
					for (int j = 0; j < bucket.Count; j++)
					{
						action.Invoke(bucket[j]);
					}
				});
			}
			// A product feature switch picks the parallel path or the sequential one, which calls
			// the action on every item in order.
			if (ProductFeatures.PCB.Multithreading.MultiThreadedIterator)
			{
				DoMultiThreaded(proc);
			}
			else
			{
				DoUsual(proc);
			}
		}

		public virtual void SetState_Default()
		{
			AreaX1 = 0;
			AreaY1 = 0;
			// Both far corners get the same fixed default bound, so the default area is a square
			// starting at the origin.
			AreaX2 = 999990000;
			AreaY2 = 999990000;
			PrimitiveIdSet = Utils.AllObjects;
			CurrentPrimitive = null;
			CurrentLayer = (TV7_Layer)TV7_LayerWrapper.NoLayer();
			// The hooks fire after every field is reset, so a subclass sees the complete default
			// state.
			OnChangeFilterArea();
			OnChangePrimitiveIdSet();
		}

		public void SetState_FilterObject(TObjectSet aBoardPrimitiveSet)
		{
			PrimitiveIdSet = aBoardPrimitiveSet;
			OnChangePrimitiveIdSet();
		}

		public void SetState_Filter(int aX1, int aY1, int aX2, int ay2, TLayerPartitionSet aSearchLayerSet, TObjectSet aBoardPrimitiveSet)
		{
			SetState_Filter(aX1, aY1, aX2, ay2, Utils.CreateLayerSet(aSearchLayerSet), aBoardPrimitiveSet);
		}

		public void SetState_Filter(int aX1, int aY1, int aX2, int ay2, IPCB_LayerSet aSearchLayerSet, TObjectSet aBoardPrimitiveSet)
		{
			AreaX1 = aX1;
			AreaY1 = aY1;
			AreaX2 = aX2;
			AreaY2 = ay2;
			PrimitiveIdSet = aBoardPrimitiveSet;
			OnChangeFilterArea();
			OnChangeSearchLayerSet(aSearchLayerSet);
			OnChangePrimitiveIdSet();
		}

		public void SetState_FilterA(int aX1, int aY1, int aX2, int ay2, TV7_Layer[] aSearchLayerSet, TObjectSet aBoardPrimitiveSet)
		{
			SetState_Filter(aX1, aY1, aX2, ay2, Utils.CreateLayerSet(aSearchLayerSet), aBoardPrimitiveSet);
		}

		public virtual void SetState_FilterArea(int ax1, int ay1, int ax2, int ay2)
		{
			// Corners are normalized so either diagonal order works: (10, 50, 5, 20) becomes X
			// 5..10 and Y 20..50.
			AreaX1 = Math.Min(ax1, ax2);
			AreaY1 = Math.Min(ay1, ay2);
			AreaX2 = Math.Max(ax1, ax2);
			AreaY2 = Math.Max(ay1, ay2);
			OnChangeFilterArea();
		}

		public void SetState_FilterLayers(TLayerPartitionSet aSearchLayerSet)
		{
			OnChangeSearchLayerSet(Utils.CreateLayerSet(aSearchLayerSet));
		}

		public void SetState_FilterLayersS(TLayerPartitionSet aSearchLayerSet)
		{
			OnChangeSearchLayerSet(Utils.CreateLayerSet(aSearchLayerSet));
		}

		public void SetState_FilterLayersA(TV7_Layer[] aSearchLayerSet)
		{
			OnChangeSearchLayerSet(Utils.CreateLayerSet(aSearchLayerSet));
		}

		public void SetState_FilterLayers(IPCB_LayerSet aSearchLayerSet)
		{
			OnChangeSearchLayerSet(aSearchLayerSet);
		}

		public void SetState_FilterLayers(TV7_LayerWrapper aSearchLayerSet)
		{
			OnChangeSearchLayerSet(Utils.CreateLayerSet((TV7_Layer)aSearchLayerSet));
		}

		public void SetState_FilterAllLayers()
		{
			// Null is passed as the layer set, and the subclass hook decides how to read it.
			OnChangeSearchLayerSet(null);
		}

		public void SetState_FilterAll()
		{
			SetState_Default();
		}

		public void Delete(Primitive p)
		{
			DeletedItems.Add(p);
		}

		public AbstractIterator Replicate()
		{
			// Creates the runtime subclass through a constructor that accepts the owner, then
			// AssignTo copies subclass state. Activator throws if no such public constructor
			// exists.
			AbstractIterator abstractIterator = (AbstractIterator)Activator.CreateInstance(GetType(), Owner);
			if (abstractIterator == null) throw new ArgumentNullException("result");
			AssignTo(abstractIterator);
			return abstractIterator;
		}

		public virtual void AssignTo(AbstractIterator iterator)
		{
		}

		protected virtual void OnChangeSearchLayerSet(IPCB_LayerSet aSearchLayerSet)
		{
		}

		protected virtual void OnChangePrimitiveIdSet()
		{
		}

		protected virtual void OnChangeFilterArea()
		{
		}

		protected virtual void RemoveDeletedItems()
		{
		}
	}
}
