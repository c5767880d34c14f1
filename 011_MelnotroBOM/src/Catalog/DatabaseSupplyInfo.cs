using System.Linq;
using Melnotro.BOM.Repository;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// The supply info of an item placed from a database library: the table its record comes from
    /// (a component's DBTableName parameter, kept in a BOM document under the same name).
    /// </summary>
    public sealed class DatabaseSupplyInfo : BomSupplyInfo, IBomDatabaseSupplyInfo
    {
        private const string TableNameParameter = "DBTableName";

        public DatabaseSupplyInfo(IBomCatalogItem catalogItem)
            : base(catalogItem)
        {
        }

        public string TableName { get; set; } = string.Empty;

        public override void ImportFrom(IBomRepositoryComponent component)
        {
            var tableName = component.Parameters.GetParameterValue(TableNameParameter, "");
            if (!string.IsNullOrEmpty(tableName))
                TableName = tableName;
        }

        public override void ExportTo(IParameterList parameters)
        {
            parameters.Set(TableNameParameter, TableName);
        }

        public override BomParameterSource ParameterSource => BomParameterSource.DB;
    }
}
