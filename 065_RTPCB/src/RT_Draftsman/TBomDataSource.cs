/*
 * Stores two BOM data sources, board (0) and project (1), in one byte, with First and Last
 * constants.
 */
namespace RT_Draftsman;

public enum TBomDataSource : byte
{
    bdsBoard = 0,
    bdsProject = 1,
}

public static class TBomDataSourceConsts
{
    public const TBomDataSource First = TBomDataSource.bdsBoard;
    public const TBomDataSource Last = TBomDataSource.bdsProject;
}
