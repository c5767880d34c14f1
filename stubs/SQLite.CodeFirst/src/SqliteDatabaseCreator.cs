// Stand-in for SQLite.CodeFirst's SqliteDatabaseCreator: makes one table per entity set of an Entity
// Framework model in the database, its columns from the store model's properties (type, NOT NULL)
// and its primary key from the entity's key properties.
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace SQLite.CodeFirst
{
    public class SqliteDatabaseCreator
    {
        public void Create(Database db, DbModel model)
        {
            foreach (var set in model.StoreModel.Container.EntitySets)
            {
                var type = set.ElementType;
                var columns = type.Properties.Select(p => $"[{p.Name}] {p.TypeName}{(p.Nullable ? "" : " NOT NULL")}").ToList();
                columns.Add($"PRIMARY KEY ({string.Join(", ", type.KeyProperties.Select(p => $"[{p.Name}]"))})");
                db.ExecuteSqlCommand($"CREATE TABLE IF NOT EXISTS [{set.Table ?? set.Name}] ({string.Join(", ", columns)})");
            }
        }
    }
}
