/*
 * Extension methods let adapter code write implementation.GetManagedWrapper<T>() or
 * callback.GetManagedCallback() without naming each wrapper class. Each one passes its argument
 * unchanged to the static method of the matching wrapper, and overload resolution on the host
 * callback interface picks which wrapper that is.
 */
using System;
using AbstractContainer_intf;
using BaseImplementation_intf;
using Datalib0_intf;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
    /// <summary>
    /// The adapters' short forms of the wrappers' conversions: a native implementation to its
    /// managed wrapper, a native callback to the managed one.
    /// </summary>
    internal static class WrapperConversions
    {
        /// <summary>
        /// T is limited to BaseWrapper types. Which wrapper comes back, and what a missing one
        /// yields, is decided by BaseWrapper.GetManagedWrapper.
        /// </summary>
        public static T GetManagedWrapper<T>(this IBaseImplementation implementation) where T : BaseWrapper
            => BaseWrapper.GetManagedWrapper<T>(implementation);

        public static ItemMethod GetManagedCallback(this IItemMethod callback)
            => ItemMethodWrapper.GetManagedCallback(callback);

        public static Action<Primitive> GetManagedCallback(this IProcPrimitive callback)
            => ProcPrimitiveWrapper.GetManagedCallback(callback);

        public static PredicateFunction GetManagedCallback(this IPredicateFunction callback)
            => PredicateFunctionWrapper.GetManagedCallback(callback);

        public static AddMemberPredicateProcedure GetManagedCallback(this IAddMemberPredicateProcedure callback)
            => AddMemberPredicateProcedureWrapper.GetManagedCallback(callback);

        public static AddMemberPredicateProcedure2 GetManagedCallback(this IAddMemberPredicateProcedure2 callback)
            => AddMemberPredicateProcedure2Wrapper.GetManagedCallback(callback);
    }
}
