/*
 * Supply information that also records the name of the table it comes from.
 */
namespace Melnotro.BOM.Catalog
{
    public interface IBomDatabaseSupplyInfo : IBomSupplyInfo
    {
        string TableName { get; set; }
    }
}
