/*
 * Holds one compatibility-data identifier both as a braced string and as a parsed Guid.
 */
namespace Melnotro.Sch.Base
{
    public static class SchematicCompatibilityDataGUIDs
    {
        public const string DesignReuse20Str = "{26D73E24-088F-4FD3-8CE4-ECC1C3E5F9DD}";

        public static readonly Guid DesignReuse20 = Guid.Parse(DesignReuse20Str);
    }
}
