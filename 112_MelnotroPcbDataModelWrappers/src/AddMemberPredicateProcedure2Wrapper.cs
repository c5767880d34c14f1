/*
 * Connects an AddMemberPredicateProcedure2 delegate with the
 * Datalib0_intf.IAddMemberPredicateProcedure2 interface in both directions. Create wraps a managed
 * delegate so the interface side can call it. Invoke turns the incoming primitive and container
 * implementations into managed wrappers before it calls the delegate. GetManagedCallback goes the
 * other way and unwraps a wrapper made here instead of adding a second layer around it.
 */
using System.Runtime.InteropServices;
using TypeWrapperInterfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    internal class AddMemberPredicateProcedure2Wrapper : Datalib0_intf.IAddMemberPredicateProcedure2, IProc<Datalib0_intf.IPrimitiveImplementation,AbstractContainer_intf.IContainerImplementation>
    {
        private readonly AddMemberPredicateProcedure2 callback;

        private AddMemberPredicateProcedure2Wrapper(AddMemberPredicateProcedure2 callback)
        {
            this.callback = callback;
        }

        public void Invoke(Datalib0_intf.IPrimitiveImplementation p, AbstractContainer_intf.IContainerImplementation container)
        {
            callback(BaseWrapper.GetManagedWrapper<Primitive>(p), BaseWrapper.GetManagedWrapper<Container>(container));
        }

        public static AddMemberPredicateProcedure2Wrapper Create(AddMemberPredicateProcedure2 callback)
        {
            // A null delegate gives a null wrapper. The constructor is private, so every instance
            // holds a non-null delegate.
            if (callback == null)
            {
                return null;
            }
            return new AddMemberPredicateProcedure2Wrapper(callback);
        }

        public static AddMemberPredicateProcedure2 GetManagedCallback(Datalib0_intf.IAddMemberPredicateProcedure2 callback)
        {
            if (callback == null)
            {
                return null;
            }

            AddMemberPredicateProcedure2Wrapper w = callback as AddMemberPredicateProcedure2Wrapper;
            if (w != null)
            {
                return w.callback;
            }
            else
            {
                // Any other implementation gets a lambda that passes each argument's
                // Implementation, or null when the managed argument is null.
                return (p, group) => callback.Invoke(p?.Implementation, group?.Implementation);
            }
        }
    }
}
