/*
 * Combinable search filter bits; None, zero, sets no bit.
 */
using System;

namespace PartSource.Interface.Data
{
    [Flags]
    public enum SearchFilterFlag
    {
        None = 0,
        InStock = 1
    }
}
