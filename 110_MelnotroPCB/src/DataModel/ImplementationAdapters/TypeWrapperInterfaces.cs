/*
 * Shows a managed sequence of wrapper objects to callers as a sequence of interfaces. The
 * enumerable wrapper hands out an enumerator wrapper over the inner enumerator, and each Current
 * maps a wrapper to its Implementation.
 */
using System.Collections.Generic;

using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.DataModel.Interop;

//Define types that will be exposed to native operations

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
    internal class EnumerableWrapperWToI<TWrapper, TInterface> : TypeWrapperInterfaces.IEnumerableWrapper<TInterface>
        where TWrapper : BaseWrapper
		where TInterface : BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Held by reference and not enumerated until GetEnumerator is called. Each call starts a
        /// fresh inner enumerator.
        /// </summary>
        protected readonly IEnumerable<TWrapper> enumerable;

        public EnumerableWrapperWToI(IEnumerable<TWrapper> enumerable)
        {
            this.enumerable = enumerable;
        }

        public TypeWrapperInterfaces.IEnumeratorWrapper<TInterface> GetEnumerator()
        {
            return new EnumeratorWrapperWToI<TWrapper, TInterface>(enumerable.GetEnumerator());
        }
    }

    internal class EnumeratorWrapperWToI<TWrapper, TInterface>
        : TypeWrapperInterfaces.IEnumeratorWrapper<TInterface>
        where TWrapper : BaseWrapper
		where TInterface : BaseImplementation_intf.IBaseImplementation
    {
        private IEnumerator<TWrapper> fp;

        public EnumeratorWrapperWToI(IEnumerator<TWrapper> enumerator)
        {
            fp = enumerator;
        }

        public TInterface Current
        {
            get { return GetCurrent(); }
        }

        public TInterface GetCurrent()
        {
            // Going through object lets the cast compile for any TInterface. A null Current
            // produces null for interface type arguments, and an Implementation of another type
            // throws InvalidCastException.
            return (TInterface)(object)fp.Current?.Implementation;
        }

        public bool MoveNext()
        {
            return fp.MoveNext();
        }
    }
}
