/*
 * Adapts the C# BOM schema, parameter lists and persisted state to the RT_BOM2 interfaces. Each
 * getter wraps the underlying object in a new proxy on every call, so callers work on live data
 * rather than snapshots. ProxyParameterList forwards reads and writes straight to the wrapped
 * IParameterList. ProxyPersistState captures the state once and replays it on Restore.
 */
using System;
using System.Collections;
using Melnotro.BOM.Contracts;
using RT_BOM2;

namespace Melnotro.BOM.Proxy;

internal sealed class ProxyBomSchema(Melnotro.BOM.Schema.IBomSchema schema) : RT_BOM2.IBomSchema
{
    public long GetVersion() => schema.Version;

    /// <summary>
    /// The RT_BOM2 side receives the creation time as an OLE Automation date, a double counting
    /// days.
    /// </summary>
    public double GetCreatedAt() => schema.CreatedAt.ToOADate();

    public RT_BOM2.IBomComponentList GetComponents()
    {
        var csharpComponents = schema.Components;
        return new ProxyBomComponentList(csharpComponents);
    }

    public RT_BOM2.IBomParameterDefinitionList GetParameterDefinitions()
    {
        var csharpParameterDefinitions = schema.ParameterDefinitions;
        return new ProxyBomParameterDefinitionList(csharpParameterDefinitions);
    }

    public RT_BOM2.IBomParameterDictionary GetTotals()
    {
        var csharpTotals = schema.Totals;
        return new ProxyBomParameterDictionary(csharpTotals);
    }
}

public sealed class ProxyParameterList(IParameterList parameters) : RT_BOM2.IBomParameterList
{
    public RT_BOM2.IBomParameterListEnumerator GetEnumerator()
    {
        // The cast picks the key/value-pair enumeration of the parameter list. The underlying
        // enumerator is then wrapped so that RT_BOM2 can walk it.
        return new ProxyParameterListEnumerator(
            ((System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>>)parameters).GetEnumerator());
    }

    public int GetCount() => parameters.Count;

    public bool Contains(string name) => parameters.Contains(name);

    public string GetStrValue(string name) => parameters[name];

    /// <summary>
    /// Each typed getter passes a default to Get: false, 0 or 0.0.
    /// </summary>
    public bool GetBoolValue(string name) => parameters.Get(name, false);

    public int GetIntValue(string name) => parameters.Get(name, 0);

    public double GetFloatValue(string name) => parameters.Get(name, 0.0);

    public void SetStrValue(string name, string value) => parameters[name] = value;

    public void SetBoolValue(string name, bool value) => parameters.Set(name, value);

    public void SetIntValue(string name, int value) => parameters.Set(name, value);

    public void SetFloatValue(string name, double value) => parameters.Set(name, value);

    public void Clear() => parameters.Clear();

    public bool Remove(string name) => parameters.Remove(name);

    private sealed class ProxyParameterListEnumerator(System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, string>> enumerator) : RT_BOM2.IBomParameterListEnumerator
    {
        public RT_BOM2.IBomParameterListEnumerableItem GetCurrent()
        {
            // Each call wraps the underlying current pair in a new item object.
            return new ProxyParameterList.ProxyParameterListEnumerator.ProxyParameterListEnumerableItem(enumerator.Current);
        }

        public bool MoveNext() => enumerator.MoveNext();

        public void Reset() => enumerator.Reset();

        private sealed class ProxyParameterListEnumerableItem(System.Collections.Generic.KeyValuePair<string, string> item) : RT_BOM2.IBomParameterListEnumerableItem
        {
            public string GetName() => item.Key;

            public string GetValue() => item.Value;
        }
    }
}

internal class ProxyPersistState : RT_BOM2.IBomPersistState
{
    private readonly IPersistState persistState;
    private readonly object state;

    public ProxyPersistState(IPersistState persistState)
    {
        this.persistState = persistState;
        // The state is captured once, in the constructor. Every later Restore call replays that
        // same captured object, not the state at the time of the call.
        this.state = persistState.GetState();
    }

    public void Restore()
    {
        persistState.RestoreState(state);
    }
}
