using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sdk.DxpAppServer.Extentions
{
    public static class DatabaseExtensions
    {
        /// <summary>
        /// The vault filter that matches the given values of a property: GUID IN ('a','b''c'),
        /// each value quoted with its single quotes doubled.
        /// </summary>
        public static string GenerateSqlInClause(this IEnumerable<string> values, string propertyName) =>
            $"{propertyName} IN ({string.Join(",", values.Select(v => "'" + v?.Replace("'", "''") + "'"))})";
    }
}
