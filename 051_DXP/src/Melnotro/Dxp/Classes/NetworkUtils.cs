using System;
using System.Linq;
using RT_NetworkActivityMonitor.Common;

namespace Melnotro.Dxp.Classes
{
    /// <summary>
    /// The network areas the user allows, as the preferences store them: the names of the areas in
    /// the set, separated by commas.
    /// </summary>
    public static class NetworkUtils
    {
        public static string AllowedNetworkAreasToString(TAllowedNetworkAreas areas)
        {
            return string.Join(",", (areas.RawData == null ? new TAllowedNetworkArea[0] : areas.GetValues()).Select(area => area.ToString()));
        }

        /// <summary>Names that are no area are left out.</summary>
        public static TAllowedNetworkAreas StringToAllowedNetworkAreas(string text)
        {
            var areas = (text ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(name => Enum.TryParse(name.Trim(), out TAllowedNetworkArea area) ? (TAllowedNetworkArea?)area : null)
                .Where(area => area.HasValue)
                .Select(area => area.Value);
            return new TAllowedNetworkAreas(areas.ToArray());
        }
    }
}
