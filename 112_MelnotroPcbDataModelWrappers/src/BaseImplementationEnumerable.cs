/*
 * Lets managed code enumerate an IBaseImplementationEnumerable with foreach and get BaseWrapper
 * items. Each GetEnumerator call asks the interface for a new enumerator and hands it to
 * BaseImplementationEnumerator. That class forwards MoveNext and GetCurrent, and the inherited
 * Current converts each raw implementation into its managed wrapper.
 */
using System.Collections;
using System.Collections.Generic;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    internal class BaseImplementationEnumerable : EnumerableWrapperIoW<BaseWrapper>
    {
        private readonly BaseImplementationEnumerable_intf.IBaseImplementationEnumerable enumerable;

        private BaseImplementationEnumerable(BaseImplementationEnumerable_intf.IBaseImplementationEnumerable enumerable)
        {
            this.enumerable = enumerable;
        }

        public static BaseImplementationEnumerable Create(BaseImplementationEnumerable_intf.IBaseImplementationEnumerable enumerable)
        {
            // A null enumerable gives null rather than an empty sequence, so callers must check
            // before they use foreach.
            if (enumerable == null)
            {
                return null;
            }
            return new BaseImplementationEnumerable(enumerable);
        }

        public override IEnumerator<BaseWrapper> GetEnumerator()
        {
            return new BaseImplementationEnumerator(enumerable.GetEnumerator());
        }
    }

    internal class BaseImplementationEnumerator : EnumeratorWrapperToWComplex<BaseImplementation_intf.IBaseImplementation, BaseWrapper>
    {
        private BaseImplementationEnumerator_intf.IBaseImplementationEnumerator u;
        public BaseImplementationEnumerator(BaseImplementationEnumerator_intf.IBaseImplementationEnumerator enumerable)
        {
            u = enumerable;
        }
        
        /// <summary>
        /// Returns the raw interface item. The Current property of EnumeratorWrapperToWComplex
        /// converts it to a BaseWrapper.
        /// </summary>
        public override BaseImplementation_intf.IBaseImplementation GetCurrent()
        {
            return u.GetCurrent();
        }

        public override bool MoveNext()
        {
            return u.MoveNext();
        }
    }
}
