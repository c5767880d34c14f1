/*
 * Adapts between the .NET IEnumerator<T> and IEnumeratorWrapper<T> in both directions. Each
 * adapter forwards MoveNext and the current item to the enumerator it holds. EnumeratorWrapperTI
 * exposes a wrapper as IEnumerator<T>. IEnumeratorWrapperII wraps one wrapper inside another.
 * EnumeratorWrapperIT exposes an IEnumerator<T> as a wrapper. Each Create returns null for a null
 * input instead of building an adapter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TypeWrapperInterfaces;

namespace Melnotro.Pcb
{
    public class EnumeratorWrapperTI<T> : IEnumerator<T>
    {
        protected IEnumeratorWrapper<T> FEnumerator;

        protected EnumeratorWrapperTI(IEnumeratorWrapper<T> aEnumerator)
        {
            FEnumerator = aEnumerator;
        }
        public static IEnumerator<T> Create(IEnumeratorWrapper<T> aEnumerator)
        {
            if (aEnumerator == null) return null; else return new EnumeratorWrapperTI<T>(aEnumerator);
        }

        public bool MoveNext()
        {
            return FEnumerator.MoveNext();
        }
        public T DoGetCurrent()
        {
            return FEnumerator.GetCurrent();
        }

        /// <summary>
        /// Reset does nothing, so the sequence cannot be restarted through this adapter. Dispose
        /// only suppresses finalization and does not touch the held wrapper.
        /// </summary>
        public void Reset() { }
        public void Dispose() { GC.SuppressFinalize(this); }

        public T Current => DoGetCurrent();
        object IEnumerator.Current => Current;

    }

    public class IEnumeratorWrapperII<T> : IEnumeratorWrapper<T>
    {
        protected IEnumeratorWrapper<T> FEnumerator;

        protected IEnumeratorWrapperII(IEnumeratorWrapper<T> aEnumerator)
        {
            FEnumerator = aEnumerator;
        }
        public static IEnumeratorWrapperII<T> Create(IEnumeratorWrapper<T> aEnumerator)
        {
            if (aEnumerator == null) return null; else return new IEnumeratorWrapperII<T>(aEnumerator);
        }

        public bool MoveNext()
        {
            return FEnumerator.MoveNext();
        }
        public T GetCurrent()
        {
            return FEnumerator.GetCurrent();
        }

        public T Current => GetCurrent();
    }


    public class EnumeratorWrapperIT<T> : IEnumeratorWrapper<T>
    {
        protected IEnumerator<T> FEnumerator;

        public EnumeratorWrapperIT(IEnumerator<T> aEnumerator)
        {
            FEnumerator = aEnumerator;
        }
        /// <summary>
        /// Protected no-op; the held IEnumerator&lt;T&gt; is never disposed through this adapter.
        /// </summary>
        protected void Dispose() { }
        public static EnumeratorWrapperIT<T> Create(IEnumerator<T> aEnumerator)
        {
            if (aEnumerator == null) return null;
            return new EnumeratorWrapperIT<T>(aEnumerator);
        }

        public bool MoveNext()
        {
            return FEnumerator.MoveNext();
        }
        public T GetCurrent()
        {
            // Reads Current from the held enumerator, so its value is valid only after MoveNext
            // has returned true.
            return FEnumerator.Current;
        }
        
        public T Current => GetCurrent();

    }

}
