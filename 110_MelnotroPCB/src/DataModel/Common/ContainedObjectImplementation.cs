using System;
using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Common
{
    /// <summary>
    /// The managed implementation of an object that a container holds: its place in the host's
    /// quad tree and the state pushed before a modification (LastState), which PopState brings
    /// back.
    /// </summary>
    public class ContainedObjectImplementation : BaseImplementation
    {
        public ContainedObjectImplementation()
        {
        }

        public ContainedObjectImplementation(object managedWrapper) : base(managedWrapper)
        {
        }

        /// <summary>
        /// The copy pushed by PushState, null when none is pushed.
        /// </summary>
        public ContainedObject LastState { get; private set; }

        /// <summary>
        /// The host quad tree node that holds this object.
        /// </summary>
        public IntPtr vQuadTreeNode { get; set; }

        public virtual void InitAfterCreation()
        {
        }

        /// <summary>
        /// A new object of this kind holding a copy of this object's state.
        /// </summary>
        public virtual ContainedObject Replicate(TCopyMode copyMode)
        {
            var replica = (ContainedObject)CreateSameKind();
            ImplementationOf<ContainedObjectImplementation>(replica)?.InitAfterCreation();
            CopyTo(replica, copyMode);
            return replica;
        }

        /// <summary>
        /// Copies this object's state into p; each kind copies its own fields after its base's.
        /// </summary>
        public virtual void CopyTo(ContainedObject p, TCopyMode copyMode)
        {
        }

        /// <summary>
        /// Pushes a copy of this object alone (without its children).
        /// </summary>
        public void PushSelfOnly()
        {
            PushState(TCopyMode.eSelfOnly);
        }

        /// <summary>
        /// Keeps a copy of the current state as LastState, replacing any state pushed before.
        /// </summary>
        public void PushState(TCopyMode copyMode)
        {
            ClearLastState();
            LastState = Replicate(copyMode);
        }

        /// <summary>
        /// Brings back the pushed state and drops it; does nothing when none was pushed.
        /// </summary>
        public void PopState()
        {
            var lastState = LastState;
            if (lastState == null)
                return;
            ImplementationOf<ContainedObjectImplementation>(lastState)?.CopyTo((ContainedObject)ObjectWrapper, TCopyMode.eFieldCopy);
            ClearLastState();
        }

        public void ClearLastState()
        {
            LastState = null;
        }

        /// <summary>
        /// The rectangle the object covers; a contained object of no kind covers nothing.
        /// </summary>
        public virtual void GetState_BoundingRectangle(ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            lowX = lowY = highX = highY = 0;
        }

        public virtual TCoordRectWrapper Get_BoundingRectangle()
        {
            var rect = new TCoordRectWrapper();
            GetState_BoundingRectangle(ref rect.lx, ref rect.ly, ref rect.hx, ref rect.hy);
            return rect;
        }

        protected override void Dispose(bool disposing)
        {
            ClearLastState();
            base.Dispose(disposing);
        }
    }
}
