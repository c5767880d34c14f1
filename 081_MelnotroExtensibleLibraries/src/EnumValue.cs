/*
 * Mutable enumeration choice holding a raw value, a localized display name, a description and a
 * default sort position.
 */
using Melnotro.Infrastructure.Globalization;

namespace Melnotro.ExtensibleLibraries
{
    public class EnumValue : IEnumValue
    {
        public object Value { get; set; }
        public LString DisplayName { get; set; }
        public LString Description { get; set; }
        public int DefaultOrdering { get; set; }
    }
}
