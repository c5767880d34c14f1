/*
 * Adapts a list of catalog part choices to RT_BOM2's count, index and enumerator interface,
 * wrapping each choice as a new ProxyBomPartChoice when it is read. ProxyBomComponent passes it a
 * copied list, so the list shows the part choices as they were when GetPartChoices ran.
 */
using System.Collections;
using RT_BOM2;
using System.Collections.Generic;

namespace Melnotro.BOM.Proxy;

internal sealed class ProxyBomPartChoiceList : IBomPartChoiceList
{
    private readonly IList<Melnotro.BOM.Catalog.IBomPartChoice> items;

    public ProxyBomPartChoiceList(IList<Melnotro.BOM.Catalog.IBomPartChoice> items)
    {
        this.items = items;
    }

    public IBomPartChoiceEnumerator GetEnumerator()
    {
        return new ProxyBomPartChoiceListEnumerator(items.GetEnumerator());
    }

    public int GetCount()
    {
        return items.Count;
    }

    public IBomPartChoice GetItem(int index)
    {
        return new ProxyBomPartChoice(items[index]);
    }

    private sealed class ProxyBomPartChoiceListEnumerator : IBomPartChoiceEnumerator
    {
        private readonly IEnumerator<Melnotro.BOM.Catalog.IBomPartChoice> enumerator;

        public ProxyBomPartChoiceListEnumerator(IEnumerator<Melnotro.BOM.Catalog.IBomPartChoice> enumerator)
        {
            this.enumerator = enumerator;
        }

        /// <summary>
        /// GetCurrent is only valid after MoveNext has returned true, and it builds a new wrapper
        /// on each call.
        /// </summary>
        public IBomPartChoice GetCurrent()
        {
            return new ProxyBomPartChoice(enumerator.Current);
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
