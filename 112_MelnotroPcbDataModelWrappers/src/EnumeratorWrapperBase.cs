/*
 * Supplies the adapters that turn enumerators from the wrapper interfaces into .NET
 * IEnumerator<T>. There are two families. Classes deriving from EnumeratorWrapperBase<T> send
 * MoveNext and GetCurrent to an IEnumeratorWrapper<T>. The Complex classes leave MoveNext and the
 * raw current item abstract for subclasses bound to one interface enumerator. The ToW variants
 * convert each raw implementation to its managed wrapper when Current is read, not when MoveNext
 * runs. EnumeratorFactory builds the plain adapter that does no conversion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TypeWrapperInterfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    internal class EnumeratorWrapperBase
    {
        /// <summary>
        /// Dispose has an empty body. The enumerator interfaces require it, but these adapters hold
        /// nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        public void Reset()
        {
            throw new NotImplementedException();
        }
    }

    internal class EnumeratorWrapperBase<T>
    {
        protected readonly IEnumeratorWrapper<T> enumerator;

        public EnumeratorWrapperBase(IEnumeratorWrapper<T> enumerator)
        {
            this.enumerator = enumerator;
        }

        public void Dispose()
        {
        }

        public void Reset()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns whatever the wrapped enumerator reports, so the end-of-sequence rule is the
        /// wrapped enumerator's.
        /// </summary>
        public bool MoveNext()
        {
            return enumerator.MoveNext();
        }
    }

    internal class EnumeratorWrapper<T> : EnumeratorWrapperBase<T>, IEnumerator<T>
    {
        public EnumeratorWrapper(IEnumeratorWrapper<T> enumerator) : base(enumerator)
        {
        }

        /// <summary>
        /// Reads the wrapped enumerator's current item on each access, without caching it.
        /// </summary>
        public T Current => enumerator.GetCurrent();

        object IEnumerator.Current => Current;
    }

    /// <summary>
    /// Takes only Dispose and Reset from the non-generic base. Subclasses supply MoveNext and
    /// Current.
    /// </summary>
    internal abstract class EnumeratorWrapperComplex<T> : EnumeratorWrapperBase, IEnumerator<T>
    {
        public abstract T Current { get; }

        public abstract bool MoveNext();

        object IEnumerator.Current => Current;
    }

    internal class EnumeratorWrapperToW<TInterface, TWrapper> : EnumeratorWrapperBase<TInterface>, IEnumerator<TWrapper> where TWrapper : BaseWrapper where TInterface : BaseImplementation_intf.IBaseImplementation
    {
        public EnumeratorWrapperToW(IEnumeratorWrapper<TInterface> enumerator) : base(enumerator)
        {
        }

        /// <summary>
        /// Converts on every read, so reading Current twice calls GetManagedWrapper twice.
        /// </summary>
        public TWrapper Current => BaseWrapper.GetManagedWrapper<TWrapper>(enumerator.GetCurrent());

        object IEnumerator.Current => Current;
    }

    internal abstract class EnumeratorWrapperToWComplex<TInterface, TWrapper> : EnumeratorWrapperBase, IEnumerator<TWrapper> where TWrapper : BaseWrapper where TInterface : BaseImplementation_intf.IBaseImplementation
    {
        public abstract TInterface GetCurrent();

        /// <summary>
        /// GetCurrent supplies the raw item, and the conversion to TWrapper happens here for every
        /// subclass.
        /// </summary>
        public TWrapper Current => BaseWrapper.GetManagedWrapper<TWrapper>(GetCurrent());

        object IEnumerator.Current => Current;

        public abstract bool MoveNext();
    }

    internal static class EnumeratorFactory
    {
        /// <summary>
        /// A null enumerator gives null, so callers of the returned IEnumerator&lt;T&gt; must
        /// handle that case.
        /// </summary>
        public static IEnumerator<T> Create<T>(IEnumeratorWrapper<T> enumerator)
        {
            if (enumerator != null)
            {
                return new EnumeratorWrapper<T>(enumerator);
            }
            return null;
        }
    }
}
