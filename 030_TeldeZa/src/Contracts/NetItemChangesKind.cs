/*
 * Change state of a net item: unchanged, added or removed.
 */
using System;

namespace TeldeZa.Contracts
{
    public enum NetItemChangesKind
    {
        NotChanged,
        Added,
        Removed,
    }
}
