using System.Collections.Generic;

namespace Melnotro.Sdk.Ids.Services
{
    /// <summary>
    /// Builds pairs with object values so differently typed telemetry arguments fit one params
    /// array.
    /// </summary>
    internal static class KeyValuePair
    {
        public static KeyValuePair<T1, object> Create<T1, T2>(T1 key, T2 value)
        {
            return new KeyValuePair<T1, object>(key, value);
        }
    }
}
