/*
 * Holds the inputs for fixing one sheet's unique ids: its file path, the project's recorded unique
 * id for the sheet, and an upper-cased sheet name taken from the file name without its extension.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Interfaces;

namespace Melnotro.Sch.Core.Model.ConsistencyStrategy
{
    public class FixUniqueIdsContext : IFixUniqueIdsContext
    {
        public string SheetFilePath { get; }

        public string SheetName { get; }


        public string SheetUniqueIdFromProject { get; }

        public FixUniqueIdsContext(string sheetFilePath, string sheetUniqueIdFromProject)
        {
            SheetFilePath = sheetFilePath;
            SheetName = PathHelper.GetFileNameWithoutExtension(sheetFilePath).ToUpperInvariant();
            SheetUniqueIdFromProject = sheetUniqueIdFromProject;
        }
    }
}
