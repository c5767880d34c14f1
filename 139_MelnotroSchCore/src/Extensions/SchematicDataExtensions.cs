/*
 * Links a schematic to its project container for harness work: it derives the harness file path
 * from the schematic's path and passes harness refresh and removal notices up to the owner.
 * Notices are silently dropped when there is no project or no owner. Formula label invalidation is
 * skipped while the schematic is opening or closing; otherwise it goes to FormulaUpdateUtils with
 * the given parameter names.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.DesignUtils;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Editor.Interfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.DataModel.Objects;

namespace Melnotro.Sch.Core.Extensions
{
    public static class SchematicDataExtensions
    {        
        public static string GetRelatedHarnessFilePath(this SchematicData schematic)
        {
            return FileExtensionsHelper.ChangeToHarnessFilePath(schematic.GetFilePath());
        }

        public static void NotifyApplicationAboutHarnessDefinitionsRefresh(this SchematicData schematic)
        {
            schematic.GetProjectOwner()?.NotifyAboutHarnessDefinitionsRefresh();
        }

        public static void NotifyApplicationAboutHarnessFileRemoval(this SchematicData schematic, string harnessFilePath)
        {
            schematic.GetProjectOwner()?.NotifyAboutHarnessFileRemoval(harnessFilePath);
        }

        private static IProjectContainer GetProjectOwner(this SchematicData schematic)
        {
            return schematic.GetProject()?.Owner;
        }

        public static void GraphicallyInvalidateFormulaLabels(this SchematicData schematic, string[] parameterNames)
        {
            if (schematic.State == SchematicDataState.OPENING || schematic.IsClosing)
                return;

            FormulaUpdateUtils.GraphicallyInvalidateFormulaLabels(schematic.SchData, parameterNames);
        }
    }
}
