using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.Direct
{
    /// <summary>
    /// Walks the objects of a container, optionally only those touching a filter area; deletions
    /// asked for during the walk are queued by the iterator.
    /// </summary>
    public abstract class TContainerIterator
    {
        public abstract ContainedObject First();
        public abstract ContainedObject Next();
        public abstract void ProcessItems(ItemMethod method);
        public abstract void ProcessItemsAllowAbort(ItemFuncMethod funcMethod);
        public abstract void SetState_FilterArea(int ax1, int ay1, int ax2, int ay2);
        public abstract void Delete(ContainedObject p);
        public abstract void ChangeOwnerContainer(TContainer newOwner);
    }
}
