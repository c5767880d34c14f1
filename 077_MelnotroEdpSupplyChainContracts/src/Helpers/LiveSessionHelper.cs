using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Edp.SupplyChain.Contracts.Helpers;

/// <summary>
/// The live session a request runs under, carried among its options as "LiveSessionId=&lt;id&gt;".
/// </summary>
public static class LiveSessionHelper
{
    private const string LiveSessionPrefix = "LiveSessionId=";

    /// <summary>
    /// The id of the first live-session option; null when there is none.
    /// </summary>
    public static string GetLiveSessionId(this IEnumerable<string> options)
    {
        return options?.FirstOrDefault(item => item != null && item.StartsWith(LiveSessionPrefix))?.Substring(LiveSessionPrefix.Length);
    }

    public static IEnumerable<string> DeleteLiveSession(this IEnumerable<string> options)
    {
        return options?.Where(item => item == null || !item.StartsWith(LiveSessionPrefix));
    }
}
