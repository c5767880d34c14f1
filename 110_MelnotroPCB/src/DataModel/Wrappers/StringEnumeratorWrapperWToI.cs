/*
 * Exposes an enumerator of strings as IWideStringEnumerator and leaves enumeration itself to the
 * base class. Create maps a null enumerator to null and otherwise wraps it, and the protected
 * constructor makes Create the way in.
 */
using System.Collections.Generic;
using StdTypesEnumerator_intf;
using TypeWrapperInterfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{

    public class StringEnumeratorWrapperWToI : Melnotro.Pcb.EnumeratorWrapperIT<string>, IWideStringEnumerator, IEnumeratorWrapper<string>
    {
        protected StringEnumeratorWrapperWToI(IEnumerator<string> aEnumerator) : base(aEnumerator)
        {
        }

        public static IWideStringEnumerator Create(IEnumerator<string> aEnumerator)
        {
            if (aEnumerator == null)
            {
                return null;
            }
            else
            {
                return new StringEnumeratorWrapperWToI(aEnumerator);
            }
        }
    }
}
