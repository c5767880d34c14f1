/*
 * A growable list of string pairs; unlike the vertex list, GetItem takes a 0-based index and
 * passes it straight to the list.
 */
using System.Collections.Generic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Objects;

public class SchStringPairArray : ISchStringPairArray
{
    public ISchStringPair GetItem(int argIndex) => list[argIndex];

    public int GetCount() => list.Count;

    public void AddItem(ISchStringPair item) => list.Add(item);

    private readonly List<ISchStringPair> list = new();
}
