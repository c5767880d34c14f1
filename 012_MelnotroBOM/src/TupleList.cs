using System;
using System.Collections.Generic;

namespace Melnotro.BOM
{
    /// <summary>
    /// A list of pairs that a collection initializer fills pair by pair: { { "Comment", "Name" } }.
    /// </summary>
    public class TupleList<T1, T2> : List<Tuple<T1, T2>>
    {
        public void Add(T1 item1, T2 item2) => Add(Tuple.Create(item1, item2));
    }
}
