/*
 * Adapts a sequence of TCalculatedReliefData to the ICalculatedReliefDataEnumerable and
 * ICalculatedReliefDataEnumerator interfaces and their generic wrapper counterparts. The
 * enumerable wrapper holds the source sequence and wraps a fresh enumerator from it on each
 * GetEnumerator call. The enumerator wrapper forwards MoveNext and Current directly, so the usual
 * order applies: MoveNext must return true before Current is read.
 */
using System.Collections.Generic;
using CalculatedReliefDataEnumerable_intf;
using CalculatedReliefDataEnumerator_intf;
using TypeWrapperInterfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    internal sealed class CalculatedReliefDataEnumerableWrapper : ICalculatedReliefDataEnumerable, IEnumerableWrapper<global::PcbCustomReliefDefs.TCalculatedReliefData>
    {
        #region interface methods
        public ICalculatedReliefDataEnumerator GetEnumerator()
        {
            return new CalculatedReliefDataEnumeratorWrapper(enumerable.GetEnumerator());
        }

        /// <summary>
        /// The explicit generic implementation routes to the public method, so both interfaces hand
        /// out the same wrapper type.
        /// </summary>
        IEnumeratorWrapper<global::PcbCustomReliefDefs.TCalculatedReliefData> IEnumerableWrapper<global::PcbCustomReliefDefs.TCalculatedReliefData>.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region interface properties
        #endregion

        #region fields

        private readonly IEnumerable<global::PcbCustomReliefDefs.TCalculatedReliefData> enumerable;

        #endregion

        #region construction and destruction

        public CalculatedReliefDataEnumerableWrapper(IEnumerable<global::PcbCustomReliefDefs.TCalculatedReliefData> enumerable)
        {
            this.enumerable = enumerable;
        }

        #endregion
    }

    internal sealed class CalculatedReliefDataEnumeratorWrapper : ICalculatedReliefDataEnumerator, IEnumeratorWrapper<global::PcbCustomReliefDefs.TCalculatedReliefData>
    {
        #region interface methods
        public global::PcbCustomReliefDefs.TCalculatedReliefData GetCurrent()
        {
            return enumerator.Current;
        }

        public bool MoveNext()
        {
            return enumerator.MoveNext();
        }

        #endregion

        #region interface properties
        /// <summary>
        /// Current and GetCurrent read the same underlying value and are interchangeable.
        /// </summary>
        public global::PcbCustomReliefDefs.TCalculatedReliefData Current => GetCurrent();

        #endregion

        #region fields

        private readonly IEnumerator<global::PcbCustomReliefDefs.TCalculatedReliefData> enumerator;

        #endregion

        #region construction and destruction

        public CalculatedReliefDataEnumeratorWrapper(IEnumerator<global::PcbCustomReliefDefs.TCalculatedReliefData> enumerator)
        {
            this.enumerator = enumerator;
        }

        #endregion

    }

}
