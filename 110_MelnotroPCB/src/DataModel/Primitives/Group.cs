using System;
using RT_PCB;
using System.Numerics;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Primitives

{
    /// <summary>
    /// Group primitive container
    /// </summary>
    public class GroupContainerImplementation : GroupImplementation
    {
        /// <summary>
        /// Free resources
        /// </summary>
        /// <param name="disposing"> is method called in dispose phase</param>
        protected override void Dispose(bool disposing)
        {
            // Unregister primitives in the container from groups
            CancelAllPrimitiveRegistrations();
            // Registrations are cancelled before the base class disposes, so the group's
            // primitives are released while the container still exists.
            base.Dispose(disposing);
        }
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="nativeWrapper"> native object</param>
        public GroupContainerImplementation(object nativeWrapper) 
            : base(nativeWrapper) { }
        /// <summary>
        /// ctor
        /// </summary>
        public GroupContainerImplementation() { }
    }
    /// <summary>
    /// Wraps a group so a caller's callback can run over its items. The callback is held only for
    /// the length of one ProcessItems call.
    /// </summary>
    public class GroupItemsProcessor : Melnotro.Pcb.DataModel.Common.Disposable
    {
        /// <summary>
        /// Group primitive
        /// </summary>
        private readonly Melnotro.Pcb.DataModel.Wrappers.Group FGroup;
        /// <summary>
        /// local member
        /// </summary>
        private Action<Wrappers.ContainedObject> FMethod = null;
        /// <summary>
        /// "black box" method
        /// </summary>
        /// <param name="aObject"></param>
        private void Processor(Wrappers.ContainedObject aObject)
        {
            // if group processor method is not nil 
            if (FMethod != null)
                FMethod(aObject);
        }
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="aGroup"> group</param>
        public GroupItemsProcessor(Wrappers.Group aGroup)
        {
            // A null group is accepted here. ProcessItems then does nothing instead of throwing.
            FGroup = aGroup;
        }
        /// <summary>
        /// Processes group members 
        /// </summary>
        /// <param name="aMethod">  user method  that accepts each item in the group</param>
        /// <param name="aObjectSet"> object set  </param>
        public void ProcessItems(Action<Wrappers.ContainedObject> aMethod,
                                   TObjectSet aObjectSet)
        {
            // if both params are good
            if (FGroup != null && aMethod != null)
            {
                // set local method
                FMethod = aMethod;
                // The finally block clears the stored callback even when the group iteration
                // throws, so this object never keeps the caller's delegate alive. A nested
                // ProcessItems call on the same instance would replace FMethod, and the inner
                // call's finally would then clear it for the outer one.
                try
                {
                    // Processor is passed instead of aMethod, so the group only ever sees this
                    // instance's forwarding method.
                    FGroup.ProcessItems((ItemMethod)Processor, aObjectSet);
                }
                finally
                {
                    // free link to user method
                    FMethod = null;
                }
            }
        }
    }
}
