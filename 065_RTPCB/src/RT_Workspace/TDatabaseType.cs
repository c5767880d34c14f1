/*
 * Five database kinds, numbered 0 to 4, where the last value covers any kind the others do not
 * name.
 */
namespace RT_Workspace;

public enum TDatabaseType
{
    eDatabaseType_SQLServer = 0,
    eDatabaseType_Access = 1,
    eDatabaseType_MySQL = 2,
    eDatabaseType_Oracle = 3,
    eDatabaseType_Other = 4
}

/// <summary>
/// First and Last bound the range 0..4.
/// </summary>
public static class TDatabaseTypeConsts
{
    public const TDatabaseType First = TDatabaseType.eDatabaseType_SQLServer;
    public const TDatabaseType Last = TDatabaseType.eDatabaseType_Other;
}
