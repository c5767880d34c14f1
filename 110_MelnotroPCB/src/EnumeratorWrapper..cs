/*
 * Forwards MoveNext and GetCurrent to another IEnumeratorWrapper<T> and also exposes the current
 * element as a Current property. The constructor is protected, so outside subclasses instances
 * come only from Create, which turns null input into a null result.
 */
using System.Collections.Concurrent;

using TypeWrapperInterfaces;


namespace Melnotro.Pcb
{    
    public class EnumeratorWrapperII<T> : IEnumeratorWrapper<T>
    {
        protected IEnumeratorWrapper<T>     FEnumerator;
        
        protected EnumeratorWrapperII(IEnumeratorWrapper<T> aEnumerator)
        {
            FEnumerator = aEnumerator;
        }

        public static EnumeratorWrapperII<T> Create(IEnumeratorWrapper<T> aEnumerator)
        {
            if (aEnumerator == null)
            {
                return null;
            }

            return new EnumeratorWrapperII<T>(aEnumerator);
        }
        
        // Wrapped methods:
        public bool MoveNext()
        {
            return FEnumerator.MoveNext();
        }
        
        public T    GetCurrent()
        {
            return FEnumerator.GetCurrent();
        }

        // Wrapped properties:

        public T   Current
        {
            // Current keeps no cached value and asks the wrapped enumerator again on every read.
            get { return GetCurrent();}
        }
        
    }
}
