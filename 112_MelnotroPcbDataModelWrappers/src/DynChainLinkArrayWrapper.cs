/*
 * Presents a TChainLink array as IDynChainLinkArray and reuses BaseDynamicArrayWrapper for indexed
 * access. The explicit GetEnumerator returns the nested Enumerator. That class is the generic
 * index walker, also typed as IChainLinkEnumerator, so the interface gets the enumerator type it
 * declares.
 */
using ConnectivityGraphDefs;
using TypeWrapperInterfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    internal class DynChainLinkArrayWrapper : BaseDynamicArrayWrapper<TChainLink>, DynChainLinkArray_intf.IDynChainLinkArray
    {
        public DynChainLinkArrayWrapper(TChainLink[] array) : base(array)
        {
        }

        public static DynChainLinkArrayWrapper Create(TChainLink[] array)
        {
            // Create turns null into null. The public constructor does not check, and a wrapper
            // around null reports a length of 0.
            if (array == null)
            {
                return null;
            }
            return new DynChainLinkArrayWrapper(array);
        }

        ChainLinkEnumerator_intf.IChainLinkEnumerator DynChainLinkArray_intf.IDynChainLinkArray.GetEnumerator()
        {
            return new Enumerator(this);
        }

        private class Enumerator : DynArrayEnumeratorWrapper<TChainLink>, ChainLinkEnumerator_intf.IChainLinkEnumerator
        {
            public Enumerator(IDynamicArray<TChainLink> arr) : base(arr)
            {
            }
        }
    }
}
