/*
 * Defines the abstract contract that every container kind implements. It covers item insertion,
 * deletion and positional access, key search, whole-container set operations, iteration, and
 * maintenance such as rebuild and pack. The four public properties only forward to protected
 * abstract getters and a setter, so subclasses supply those values through those methods.
 */
using AbstractContainer;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.Direct
{
    /// <summary>
    /// A container of contained objects: the operations every container kind answers (TContainerBase
    /// refuses those a kind does not support), its rebuild threshold, kind and ends.
    /// </summary>
    public abstract class TContainer
    {
        /// <summary>
        /// The comparison of a sorted container; null for an unsorted one.
        /// </summary>
        protected ContainerSortCompare fOnCompare;

        protected abstract int Compare(object key1, object key2);
        protected abstract int GetRebuildThreshold();
        protected abstract void SetRebuildThreshold(int value);
        protected abstract TContainerKind GetContainerKind();
        protected abstract object GetFirst();
        protected abstract object GetLast();

        public abstract void Insert(object p);
        public abstract void Delete(object p);
        public abstract void DeleteAll();
        public abstract object At(int i);
        public abstract void AtPut(int i, object p);
        public abstract void AtInsert(int i, object p);
        public abstract int IndexOf(object p);
        public abstract int Count();
        public abstract void ProcessItems(ItemMethod proc);
        public abstract void ProcessItemsAllowAbort(ItemFuncMethod funcMethod);
        public abstract void Rebuild();
        /// <summary>
        /// Pairs with Rebuild and RebuildThreshold, and each kind decides how the threshold
        /// produces its answer.
        /// </summary>
        public abstract bool RequiresRebuild();
        public abstract int MemoryUsed();
        public abstract void Pack();
        public abstract void FreeAll();
        public abstract object KeyOf(object item);
        /// <summary>
        /// The boolean result says whether the key was found, and the ref parameter lets the method
        /// write a position back into the caller's variable.
        /// </summary>
        public abstract bool Search(object key, ref int index);
        public abstract void AcceptDuplicates(bool b);
        public abstract bool Exists(object item);
        /// <summary>
        /// These four take any container kind as the other operand, because the parameter is the
        /// abstract TContainer.
        /// </summary>
        public abstract void CopyTo(TContainer aContainer);
        public abstract void Add(TContainer aContainer);
        public abstract void Subtract(TContainer aContainer);
        public abstract void Intersect(TContainer aContainer);
        public abstract TContainerIterator CreateIterator();

        /// <summary>
        /// Both the read and the write forward to the protected abstract methods, so each kind
        /// handles the threshold inside them.
        /// </summary>
        public int RebuildThreshold { get => GetRebuildThreshold(); set => SetRebuildThreshold(value); }
        public TContainerKind ContainerKind => GetContainerKind();
        public object First => GetFirst();
        public object Last => GetLast();
    }
}
