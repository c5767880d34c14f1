/*
 * Bit flags selecting logical, physical, or both kinds of comparison.
 */
using System;

namespace TeldeZa.Contracts
{
    [Flags]
    public enum ComparisonKind
    {
        None = 0,
        Logical = 1,
        Physical = 2,
        All = Logical | Physical,
    }
}
