/*
 * Supplies a sheet's file path, name and project-level unique id.
 */
namespace Melnotro.Sch.DataModel.Interfaces;

public interface IFixUniqueIdsContext
{
    public string SheetFilePath { get; }
    public string SheetName { get; }
    public string SheetUniqueIdFromProject { get; }
}
