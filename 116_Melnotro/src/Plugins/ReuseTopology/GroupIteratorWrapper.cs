/*
 * Makes a group's member primitives enumerable with foreach and LINQ. The constructor asks the
 * group for an iterator, and each enumeration walks from the first object through next calls until
 * null. Dispose returns the iterator to the group for destruction, so results must be materialized
 * before then.
 */
using RT_PCB;
using System.Collections;
using System.Collections.Generic;

namespace Melnotro.Plugins.ReuseTopology;

/// <summary>
/// 将 IPCB_GroupIterator 包装为可foreach
/// </summary>
internal class GroupIteratorWrapper : IDisposable, IEnumerable<IPCB_Primitive>
{
    IPCB_Group group;
    IPCB_GroupIterator groupIterator;
    public GroupIteratorWrapper(IPCB_Group group)
    {
        this.group = group;
        this.groupIterator = this.group.GroupIterator_Create();
    }
    public void Dispose()
    {
        this.group.GroupIterator_Destroy(ref this.groupIterator);
        GC.SuppressFinalize(this);
    }

    public IEnumerator<IPCB_Primitive> GetEnumerator()
    {
        IPCB_Primitive primitive = this.groupIterator.FirstPCBObject();
        while (primitive != null)
        {
            yield return primitive;
            primitive = this.groupIterator.NextPCBObject();
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }
}
