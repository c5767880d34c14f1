/*
 * A list of doubles that also serves IDoubleListNet, passing its indexer and count through.
 */
namespace Melnotro.Dxf.Tools
{
    using RT_ExpImpDxf;
    using System.Collections.Generic;

    class DoubleList : List<double>, IDoubleListNet
    {
        public double Get(int argIndex)
        {
            return this[argIndex];
        }

        public int GetCount()
        {
            return Count;
        }
    }
}
