/*
 * Lists the two database kinds that the connection extension helpers choose between.
 */
namespace ComponentSync.Core.Data;

public enum DatabaseType
{
    OleDb,
    OdbcMySql
}
