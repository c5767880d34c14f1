/*
 * Base container in which operations throw EMethodCallNotAllowedException until a subclass
 * overrides them, apart from a few defaults: the kind comes from fContainerKind, KeyOf returns the
 * item itself, RequiresRebuild answers false and Exists relies on IndexOf. The sealed set
 * operations CopyTo, Add, Subtract and Intersect are written only in terms of CreateIterator,
 * Insert, Delete and Exists, so a subclass gets them once it overrides those.
 */
using AbstractContainer;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.Direct
{
    public class TContainerBase : TContainer
    {
        protected TContainerKind fContainerKind;

        protected override int Compare(object key1, object key2) =>
            throw new EMethodCallNotAllowedException("Container doesn't support [Compare] method (Make sure this is a sorted container).");

        protected override int GetRebuildThreshold() =>
            throw new EMethodCallNotAllowedException("Container doesn't support [GetRebuilThreshold] method.");

        protected override void SetRebuildThreshold(int value) =>
            throw new EMethodCallNotAllowedException("Container doesn't support [SetRebuilThreshold] method.");

        protected override TContainerKind GetContainerKind() =>
            fContainerKind;

        protected override object GetFirst() =>
            throw new EMethodCallNotAllowedException("Container doesn't support [GetFirst] method.");

        protected override object GetLast() =>
            throw new EMethodCallNotAllowedException("Container doesn't support [GetLast] method.");

        public TContainerBase()
        {
            fOnCompare = null;
        }

        public override void Insert(object p) =>
            throw new EMethodCallNotAllowedException("Container doesn't support [Insert] method.");

        public override void Delete(object p) =>
            throw new EMethodCallNotAllowedException("Container doesn't support [Delete] method.");

        public override void DeleteAll() =>
            throw new EMethodCallNotAllowedException("Container doesn't support [DeleteAll] method.");

        public override object At(int i) =>
            throw new EMethodCallNotAllowedException("Container doesn't support [At] method.");

        public override void AtPut(int i, object p) =>
            throw new EMethodCallNotAllowedException("Container doesn't support [AtPut] method.");

        public override void AtInsert(int i, object p) =>
            throw new EMethodCallNotAllowedException("Container doesn't support [AtInsert] method.");

        public override int IndexOf(object p) =>
            throw new EMethodCallNotAllowedException("Container doesn't support [IndexOf] method.");

        public override int Count() =>
            throw new EMethodCallNotAllowedException("Container doesn't support [Count] method.");

        public override void ProcessItems(ItemMethod proc) =>
            throw new EMethodCallNotAllowedException("Container doesn't support [ProcessItems] method.");

        public override void ProcessItemsAllowAbort(ItemFuncMethod funcMethod) =>
            throw new EMethodCallNotAllowedException("Container doesn't support [ProcessItemsAllowAbort] method.");

        public override void Rebuild() =>
            throw new EMethodCallNotAllowedException("Container doesn't support [Rebuild] method.");

        /// <summary>
        /// Returning false keeps TSTreeContainerIterator.First, which asks before calling Rebuild,
        /// from reaching the throwing Rebuild above.
        /// </summary>
        public override bool RequiresRebuild() => false;

        public override int MemoryUsed() =>
            throw new EMethodCallNotAllowedException("Container doesn't support [MemoryUsed] method.");

        public override void Pack() =>
            throw new EMethodCallNotAllowedException("Container doesn't support [Pack] method.");

        public override void FreeAll() =>
            throw new EMethodCallNotAllowedException("Container doesn't support [FreeAll] method.");

        public override object KeyOf(object item) => item;

        public override bool Search(object key, ref int index) =>
            throw new EMethodCallNotAllowedException("Container doesn't support [Search] method.");

        public override void AcceptDuplicates(bool b) =>
            throw new EMethodCallNotAllowedException("Container doesn't support [AcceptDuplicates] method.");

        /// <summary>
        /// Exists throws whenever IndexOf is not overridden, and so do Add and Subtract, which call
        /// it; any index of zero or more counts as present.
        /// </summary>
        public override bool Exists(object item) => IndexOf(item) > -1;

        public sealed override void CopyTo(TContainer aContainer)
        {
            // A null argument makes this and the other three set operations below return without
            // change.
            if (aContainer is null || aContainer == null)
            {
                return;
            }
            // Copies every item this container's iterator yields into aContainer without checking
            // for duplicates; the walk ends at the first null the iterator returns.
            var iterator = this.CreateIterator();
            ContainedObject ContainedObj = iterator.First();
            while (ContainedObj is object)
            {
                aContainer.Insert(ContainedObj);
                ContainedObj = iterator.Next();
            }
        }

        public sealed override void Add(TContainer aContainer)
        {
            if (aContainer is null || aContainer == null)
            {
                return;
            }
            var iterator = aContainer.CreateIterator();
            ContainedObject ContainedObj = iterator.First();
            while (ContainedObj is object)
            {
                // Only items not already present are inserted, so the result behaves as a union;
                // with a TSTreeContainer each Exists call goes through IndexOf and may trigger a
                // rebuild.
                if (!Exists(ContainedObj))
                {
                    this.Insert(ContainedObj);
                }
                ContainedObj = iterator.Next();
            }
        }

        public sealed override void Subtract(TContainer aContainer)
        {
            if (aContainer is null || aContainer == null)
            {
                return;
            }
            var iterator = aContainer.CreateIterator();
            ContainedObject ContainedObj = iterator.First();
            while (ContainedObj is object)
            {
                // Items of aContainer found here are removed through Delete, one call per item.
                if (Exists(ContainedObj))
                {
                    this.Delete(ContainedObj);
                }
                ContainedObj = iterator.Next();
            }
        }

        public sealed override void Intersect(TContainer aContainer)
        {
            if (aContainer is null || aContainer == null)
            {
                return;
            }
            var iterator = CreateIterator();
            ContainedObject ContainedObj = iterator.First();
            while (ContainedObj is object)
            {
                // Items missing from aContainer are handed to the iterator's Delete rather than
                // this.Delete; TContainerIteratorBase.Delete only records them in its pending
                // list.
                if (!aContainer.Exists(ContainedObj))
                {
                    iterator.Delete(ContainedObj);
                }
                ContainedObj = iterator.Next();
            }
        }

        public override TContainerIterator CreateIterator() =>
            throw new EMethodCallNotAllowedException("Container doesn't support [CreateIterator] method.");
    }
}
