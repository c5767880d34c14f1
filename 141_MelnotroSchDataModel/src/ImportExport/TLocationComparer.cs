/*
 * Compares locations by X and Y only; the hash XORs the two, so equal locations always hash alike.
 */
using System.Collections.Generic;
using rt_basic;

namespace Melnotro.Sch.DataModel.ImportExport
{
    public class TLocationComparer : IEqualityComparer<TLocation>
    {
        public bool Equals(TLocation x, TLocation y)
        {
            return (x.X == y.X) && (x.Y == y.Y);
        }

        public int GetHashCode(TLocation obj)
        {
            return obj.X ^ obj.Y;
        }
    }
}
