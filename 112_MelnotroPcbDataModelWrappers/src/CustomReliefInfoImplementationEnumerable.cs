/*
 * Lets managed code enumerate an ICustomReliefInfoImplementationEnumerable and get
 * CustomReliefInfo wrappers. Each GetEnumerator call gets a new enumerator from the interface and
 * wraps it in CustomReliefInfoImplementationEnumerator. That class forwards MoveNext and
 * GetCurrent, and the inherited Current converts each raw implementation into its wrapper.
 */
using System.Collections;
using System.Collections.Generic;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    internal class CustomReliefInfoImplementationEnumerable : EnumerableWrapperIoW<CustomReliefInfo>
    {
        private readonly PcbCustomRelief_intf.ICustomReliefInfoImplementationEnumerable enumerable;

        private CustomReliefInfoImplementationEnumerable(PcbCustomRelief_intf.ICustomReliefInfoImplementationEnumerable enumerable)
        {
            this.enumerable = enumerable;
        }

        public static CustomReliefInfoImplementationEnumerable Create(PcbCustomRelief_intf.ICustomReliefInfoImplementationEnumerable enumerable)
        {
            // A null enumerable gives null rather than an empty sequence, so foreach over the
            // result needs a null check first.
            if (enumerable == null)
            {
                return null;
            }
            return new CustomReliefInfoImplementationEnumerable(enumerable);
        }

        public override IEnumerator<CustomReliefInfo> GetEnumerator()
        {
            // The wrapper is built on every call, so each foreach loop gets its own interface
            // enumerator.
            return new CustomReliefInfoImplementationEnumerator(enumerable.GetEnumerator());
        }
    }

    internal class CustomReliefInfoImplementationEnumerator : EnumeratorWrapperToWComplex<PcbCustomRelief_intf.ICustomReliefInfoImplementation, CustomReliefInfo>
    {
        private PcbCustomRelief_intf.ICustomReliefInfoImplementationEnumerator w;
        public CustomReliefInfoImplementationEnumerator(PcbCustomRelief_intf.ICustomReliefInfoImplementationEnumerator enumerable)
        {
            w = enumerable;
        }

        /// <summary>
        /// Returns the raw interface item. The base class's Current turns it into a
        /// CustomReliefInfo.
        /// </summary>
        public override PcbCustomRelief_intf.ICustomReliefInfoImplementation GetCurrent()
        {
            return w.GetCurrent();
        }

        public override bool MoveNext()
        {
            return w.MoveNext();
        }
    }
}
