/*
 * Converts group-parameter settings to and from a flat name/value string through ParameterList,
 * carrying each On/Off state as the text "True" or "False". It also lets callers unwrap a proxy
 * manager to the manager it wraps.
 */
using Melnotro.BOM.Options;
using RT_BOM2;

namespace Melnotro.BOM.Proxy;

public static class Extensions
{
    internal static string AsProxyString(this IBomGroupParametersOption groupParameters)
    {
        return
            ParameterList.FromEnumerable(
                    groupParameters.Select(p => new KeyValuePair<string, string>(p.Item1, (p.Item2 == BomGroupParameterState.On).ToString())))
                .AsString(useDelimiterForKeys: false);
    }

    internal static void SetProxyString(this IBomGroupParametersOption groupParameters, string value)
    {
        // Matching ignores case, so "true" and "TRUE" both give On, while any other text, such as
        // "1" or an empty value, gives Off.
        groupParameters.Set(
            ParameterList.FromString(value)
                .Select(p => Tuple.Create(p.Key, string.Equals(p.Value, bool.TrueString, StringComparison.OrdinalIgnoreCase) ? BomGroupParameterState.On : BomGroupParameterState.Off)));
    }

    public static IBomManager GetBomManagerFromProxy(this RT_BOM2.IBomManager bomManager)
    {
        // Returns null for a null argument and for any manager that is not a ProxyBomManager.
        return (bomManager as ProxyBomManager)?.Manager;
    }
}
