/*
 * Adapts a standard IEnumerable<T> to the IEnumerableWrapper<T> interface. Each GetEnumerator call
 * takes a fresh enumerator from the wrapped sequence and hands it to
 * EnumeratorWrapperIT<T>.Create.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;

using TypeWrapperInterfaces;

namespace Melnotro.Pcb
{
    public class EnumerableWrapperIT<T> : IEnumerableWrapper<T>
    {
        protected IEnumerable<T>    FEnumerable;
        
        public EnumerableWrapperIT(IEnumerable<T> aEnumerable)
        {
            FEnumerable = aEnumerable;
        }
        
        public virtual IEnumeratorWrapper<T> GetEnumerator()
        {
            return EnumeratorWrapperIT<T>.Create(FEnumerable.GetEnumerator());
        }
        
        public static EnumerableWrapperIT<T> Create(IEnumerable<T> aEnumerable)
        {
            // A null sequence gives a null wrapper instead of an exception, so callers must check
            // the result before use.
            if (aEnumerable == null)
            {
                return null;
            }

            return new EnumerableWrapperIT<T>(aEnumerable);
        }
    }
}
