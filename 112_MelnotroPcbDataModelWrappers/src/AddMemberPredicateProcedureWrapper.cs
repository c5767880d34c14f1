/*
 * Connects an AddMemberPredicateProcedure delegate with the IAddMemberPredicateProcedure
 * interface, taking a primitive and a group. Invoke converts both incoming implementations to
 * Primitive and Group wrappers before it calls the delegate. GetManagedCallback returns the stored
 * delegate when the interface is one of these wrappers, and otherwise builds a forwarding lambda.
 */
using System.Runtime.InteropServices;
using TypeWrapperInterfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    internal class AddMemberPredicateProcedureWrapper : Datalib0_intf.IAddMemberPredicateProcedure, IProc<Datalib0_intf.IPrimitiveImplementation,Datalib0_intf.IGroupImplementation>
    {
        private readonly AddMemberPredicateProcedure callback;

        private AddMemberPredicateProcedureWrapper(AddMemberPredicateProcedure callback)
        {
            this.callback = callback;
        }

        public void Invoke(Datalib0_intf.IPrimitiveImplementation p, Datalib0_intf.IGroupImplementation group)
        {
            callback(BaseWrapper.GetManagedWrapper<Primitive>(p), BaseWrapper.GetManagedWrapper<Group>(group));
        }

        public static AddMemberPredicateProcedureWrapper Create(AddMemberPredicateProcedure callback)
        {
            // Null in gives null out, so an absent callback passes through as absent.
            if (callback == null)
            {
                return null;
            }
            return new AddMemberPredicateProcedureWrapper(callback);
        }

        public static AddMemberPredicateProcedure GetManagedCallback(Datalib0_intf.IAddMemberPredicateProcedure callback)
        {
            if (callback == null)
            {
                return null;
            }
            
            AddMemberPredicateProcedureWrapper w = callback as AddMemberPredicateProcedureWrapper;
            if (w != null)
            {
                return w.callback;
            }
            else
            {
                // The lambda hands back each argument's Implementation, or null for a null
                // argument, to the interface's Invoke.
                return (p, group) => callback.Invoke(p?.Implementation, group?.Implementation);
            }
        }
    }
}
