using Melnotro.Infrastructure.Globalization;

namespace Melnotro.ExtensibleLibraries.DataSource.Implementation
{
    /// <summary>One value of an enum property, as the data source holds it.</summary>
    public class DSEnumValue : IEnumValue
    {
        public object Value { get; set; }
        public LString DisplayName { get; set; }
        public LString Description { get; set; }
        public int DefaultOrdering { get; set; }
    }
}
