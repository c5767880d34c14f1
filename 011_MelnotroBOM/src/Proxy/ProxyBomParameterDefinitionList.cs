/*
 * Adapts a list of schema parameter definitions to RT_BOM2's count, index and enumerator interface
 * over the live list. Each definition is wrapped as a new ProxyBomParameterDefinition whenever
 * GetItem or GetCurrent reads it.
 */
using System.Collections;
using RT_BOM2;
using System.Collections.Generic;

namespace Melnotro.BOM.Proxy;

internal sealed class ProxyBomParameterDefinitionList : IBomParameterDefinitionList
{
    private readonly IList<Melnotro.BOM.Schema.IBomParameterDefinition> items;

    public ProxyBomParameterDefinitionList(IList<Melnotro.BOM.Schema.IBomParameterDefinition> items)
    {
        this.items = items;
    }

    public IBomParameterDefinitionEnumerator GetEnumerator()
    {
        return new ProxyBomParameterDefinitionEnumerator(items.GetEnumerator());
    }

    public int GetCount()
    {
        return items.Count;
    }

    public IBomParameterDefinition GetItem(int index)
    {
        // The index goes to the list indexer unchecked, so valid values run from zero to
        // GetCount() minus one.
        return new ProxyBomParameterDefinition(items[index]);
    }

    private sealed class ProxyBomParameterDefinitionEnumerator : IBomParameterDefinitionEnumerator
    {
        private readonly IEnumerator<Melnotro.BOM.Schema.IBomParameterDefinition> enumerator;

        public ProxyBomParameterDefinitionEnumerator(IEnumerator<Melnotro.BOM.Schema.IBomParameterDefinition> enumerator)
        {
            this.enumerator = enumerator;
        }

        public IBomParameterDefinition GetCurrent()
        {
            return new ProxyBomParameterDefinition(enumerator.Current);
        }

        public bool MoveNext()
        {
            return enumerator.MoveNext();
        }

        public void Reset()
        {
            // Reset is forwarded as is, so whether it works depends on the enumerator the list
            // returned.
            enumerator.Reset();
        }
    }
}
