using System.Collections.Generic;
using Datalib0_intf;
using Melnotro.Pcb.DataModel.Wrappers;
using PrimitiveImplementationEnumerable_intf;
using PrimitiveImplementationEnumerator_intf;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
    /// <summary>
    /// Managed primitives handed to the host as an enumerable of their implementations.
    /// </summary>
    internal sealed class PrimitiveImplementationIEnumerableWrapper : EnumerableWrapperWToI<Primitive, IPrimitiveImplementation>, IPrimitiveImplementationEnumerable
    {
        private PrimitiveImplementationIEnumerableWrapper(IEnumerable<Primitive> enumerable) : base(enumerable)
        {
        }

        /// <summary>
        /// Null for no primitives (null), as the host reads it.
        /// </summary>
        public static IPrimitiveImplementationEnumerable Create(IEnumerable<Primitive> enumerable)
            => enumerable == null ? null : new PrimitiveImplementationIEnumerableWrapper(enumerable);

        IPrimitiveImplementationEnumerator IPrimitiveImplementationEnumerable.GetEnumerator() => new Enumerator(enumerable.GetEnumerator());

        private sealed class Enumerator : EnumeratorWrapperWToI<Primitive, IPrimitiveImplementation>, IPrimitiveImplementationEnumerator
        {
            public Enumerator(IEnumerator<Primitive> enumerator) : base(enumerator)
            {
            }
        }
    }
}
