/*
 * Create turns a managed sequence of StackObject into the host's
 * IStackObjectImplementationEnumerable, and GetEnumerator hands out an Enumerator over the same
 * sequence. The generic wrapper bases carry the element conversion, while these two classes add
 * only the host's interface types.
 */
using System.Collections.Generic;
using Melnotro.Pcb.DataModel.Wrappers;
using StackObj_intf;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
    /// <summary>
    /// Managed stack objects (a via's back drills) handed to the host as an enumerable of their
    /// implementations.
    /// </summary>
    internal sealed class StackObjectImplementationIEnumerableWrapper : EnumerableWrapperWToI<StackObject, IStackObjectImplementation>, IStackObjectImplementationEnumerable
    {
        private StackObjectImplementationIEnumerableWrapper(IEnumerable<StackObject> enumerable) : base(enumerable)
        {
        }

        /// <summary>
        /// A null sequence gives null rather than an empty wrapper, so callers must check the
        /// result.
        /// </summary>
        public static IStackObjectImplementationEnumerable Create(IEnumerable<StackObject> enumerable)
            => enumerable == null ? null : new StackObjectImplementationIEnumerableWrapper(enumerable);

        /// <summary>
        /// Each call starts a fresh enumeration of the wrapped sequence.
        /// </summary>
        IStackObjectImplementationEnumerator IStackObjectImplementationEnumerable.GetEnumerator() => new Enumerator(enumerable.GetEnumerator());

        private sealed class Enumerator : EnumeratorWrapperWToI<StackObject, IStackObjectImplementation>, IStackObjectImplementationEnumerator
        {
            public Enumerator(IEnumerator<StackObject> enumerator) : base(enumerator)
            {
            }
        }
    }
}
