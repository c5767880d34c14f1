/*
 * Base for the managed enumerables. Subclasses supply the generic GetEnumerator, and the
 * non-generic IEnumerable version forwards to it.
 */
using System.Collections;
using System.Collections.Generic;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    internal abstract class EnumerableWrapperIoW<TWrapper> : IEnumerable<TWrapper>
    {
        public abstract IEnumerator<TWrapper> GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
