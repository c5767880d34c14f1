/*
 * Exposes a schema parameter dictionary through RT_BOM2 by forwarding lookups, typed reads and
 * writes, removal and clearing, all keyed by parameter name. Typed access goes through the
 * dictionary's per-type indexers. Parameters are wrapped in new ProxyBomParameter objects when
 * handed out, and GetNameValuePairs flattens the dictionary into a single string.
 */
using System.Collections;
using RT_BOM2;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM.Proxy;

internal sealed class ProxyBomParameterDictionary : IBomParameterDictionary
{
    private readonly Melnotro.BOM.Schema.IBomParameterDictionary parameters;

    public ProxyBomParameterDictionary(Melnotro.BOM.Schema.IBomParameterDictionary parameters)
    {
        this.parameters = parameters;
    }

    public int GetCount()
    {
        return parameters.Count;
    }

    public IBomParameterEnumerator GetEnumerator()
    {
        return new ProxyBomParameterEnumerator(parameters.GetEnumerator());
    }

    public IBomParameter GetItem(string name)
    {
        return new ProxyBomParameter(parameters[name]);
    }

    public bool Contains(string name)
    {
        return parameters.Contains(name);
    }

    public bool TryGetParameter(string name, out IBomParameter parameter)
    {
        // On success the found parameter is wrapped; on failure the out value is set to null,
        // because an out parameter must be assigned on every path.
        if (parameters.TryGet(name, out var schemaParameter))
        {
            parameter = new ProxyBomParameter(schemaParameter);
            return true;
        }
        parameter = null;
        return false;
    }

    public bool TryGetValue(string name, out object value)
    {
        // Unlike TryGetParameter, this returns the raw value object unwrapped, straight from the
        // dictionary's TryGet.
        return parameters.TryGet(name, out value);
    }

    public object GetValue(string name)
    {
        return parameters.Value[name];
    }

    public string GetStrValue(string name)
    {
        return parameters.StrValue[name];
    }

    public bool GetBoolValue(string name)
    {
        return parameters.BoolValue[name];
    }

    public int GetIntValue(string name)
    {
        return parameters.IntValue[name];
    }

    public double GetFloatValue(string name)
    {
        return parameters.FloatValue[name];
    }

    public void Clear()
    {
        parameters.Clear();
    }

    public bool Remove(string name)
    {
        return parameters.Remove(name);
    }

    public void SetValue(string name, object value)
    {
        parameters.Value[name] = value;
    }

    public void SetStrValue(string name, string value)
    {
        parameters.StrValue[name] = value;
    }

    public void SetBoolValue(string name, bool value)
    {
        parameters.BoolValue[name] = value;
    }

    public void SetIntValue(string name, int value)
    {
        parameters.IntValue[name] = value;
    }

    public void SetFloatValue(string name, double value)
    {
        parameters.FloatValue[name] = value;
    }

    public string GetNameValuePairs(bool includeSystemParameters)
    {
        // System parameters are dropped unless includeSystemParameters is true, and values are
        // taken in string form. For example, with A = "1" and a system parameter S, false yields
        // only A and true yields A and S.
        var result = ParameterList.FromEnumerable(parameters.Where(p => includeSystemParameters || !p.IsSystem).Select(p => new KeyValuePair<string, string>(p.Name, p.StrValue)));
        return result.AsString(useDelimiterForKeys: false);
    }

    /// <summary>
    /// Each GetCurrent call wraps the current schema parameter anew, and MoveNext must have
    /// returned true first.
    /// </summary>
    private sealed class ProxyBomParameterEnumerator : IBomParameterEnumerator
    {
        private readonly IEnumerator<Melnotro.BOM.Schema.IBomParameter> enumerator;

        public ProxyBomParameterEnumerator(IEnumerator<Melnotro.BOM.Schema.IBomParameter> enumerator)
        {
            this.enumerator = enumerator;
        }

        public IBomParameter GetCurrent()
        {
            return new ProxyBomParameter(enumerator.Current);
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
