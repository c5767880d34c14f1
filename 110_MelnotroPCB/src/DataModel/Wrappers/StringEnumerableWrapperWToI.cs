/*
 * Exposes a sequence of strings as IWideStringEnumerable. Create returns null for a null source
 * instead of a wrapper, and each GetEnumerator call wraps a new enumerator of the stored sequence
 * through StringEnumeratorWrapperWToI.Create.
 */
using System.Collections.Generic;
using StdTypesEnumerable_intf;
using StdTypesEnumerator_intf;
using TypeWrapperInterfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class StringEnumerableWrapperWToI : Melnotro.Pcb.EnumerableWrapperIT<string>, IWideStringEnumerable, IEnumerableWrapper<string>
    {
        /// <summary>
        /// Protected, so instances come only from Create.
        /// </summary>
        protected StringEnumerableWrapperWToI(IEnumerable<string> aEnumerable) : base(aEnumerable)
        {
        }

        public static IWideStringEnumerable Create(IEnumerable<string> aEnumerable)
        {
            if (aEnumerable == null)
            {
                return null;
            }
            else { return new StringEnumerableWrapperWToI(aEnumerable); }
        }

        IWideStringEnumerator IWideStringEnumerable.GetEnumerator()
        {
            return StringEnumeratorWrapperWToI.Create(FEnumerable.GetEnumerator());
        }
    }
}
