/*
 * Adapts a list of schema components to RT_BOM2's count, index and enumerator interface without
 * copying the list, wrapping each item as a ProxyBomComponent at the moment it is read.
 */
using System.Collections;
using RT_BOM2;
using System.Collections.Generic;

namespace Melnotro.BOM.Proxy;

internal sealed class ProxyBomComponentList : IBomComponentList
{
    private readonly IList<Melnotro.BOM.Schema.IBomComponent> items;

    public ProxyBomComponentList(IList<Melnotro.BOM.Schema.IBomComponent> items)
    {
        this.items = items;
    }

    public IBomComponentEnumerator GetEnumerator()
    {
        return new ProxyBomComponentListEnumerator(items.GetEnumerator());
    }

    public int GetCount()
    {
        return items.Count;
    }

    public IBomComponent GetItem(int index)
    {
        return new ProxyBomComponent(items[index]);
    }

    /// <summary>
    /// Follows the usual enumerator order: MoveNext must return true before GetCurrent is valid,
    /// and each GetCurrent call builds a new wrapper around the current item.
    /// </summary>
    private sealed class ProxyBomComponentListEnumerator : IBomComponentEnumerator
    {
        private readonly IEnumerator<Melnotro.BOM.Schema.IBomComponent> enumerator;

        public ProxyBomComponentListEnumerator(IEnumerator<Melnotro.BOM.Schema.IBomComponent> enumerator)
        {
            this.enumerator = enumerator;
        }

        public IBomComponent GetCurrent()
        {
            return new ProxyBomComponent(enumerator.Current);
        }

        public bool MoveNext()
        {
            return enumerator.MoveNext();
        }

        public void Reset()
        {
            enumerator.Reset();
        }
    }
}
